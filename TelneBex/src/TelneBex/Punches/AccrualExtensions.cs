/*
 * Applies accrual operations to in-memory balance rows and then saves them. CalculateAccruals adds
 * or subtracts an event's time and count on every balance row whose AccrualId matches each source
 * accrual's Code, and it flags those rows for saving. The two Save overloads then write the list
 * through SaveMe, one overload for each transaction type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TelneBex.Punches {
    public static class AccrualExtensions {
        public static Boolean Save(this List<AccrualsBalance> accruals, NorreTra.EmployeeSpace.Employee employee, NorreTra.Punches.ClosureDate closureDate, BD.IDB transaction, String companyId) {
            Boolean result = true;
            // The save happens in the loop's increment clause, so each SaveMe runs before the next
            // check of result. The first false stops the loop and leaves later entries unsaved. An
            // empty list returns true without any call.
            for (int i = 0; result && i < accruals.Count; result = accruals[i].SaveMe(employee, closureDate, transaction, companyId), i++) ;
            return result;
        }


        public static Boolean Save(this List<AccrualsBalance> accruals, NorreTra.EmployeeSpace.Employee employee, NorreTra.Punches.ClosureDate closureDate, BD.TELVORIA transaction) {
            Boolean result = true;
            // Same early-stopping loop as the overload above, but without a companyId.
            for (int i = 0; result && i < accruals.Count; result = accruals[i].SaveMe(employee, closureDate, transaction), i++) ;
            return result;
        }

        #region CalculateAccruals

        public static void CalculateAccruals(this List<AccrualsBalance> targetAccruals, List<NorreTra.Accrual> sourceAccruals, Int32 eventTime, Int32 sum) {
            for (Int32 i = 0; i < sourceAccruals.Count; i++) {
                NorreTra.Accrual accrual = sourceAccruals[i];
                // Source accruals are applied in list order, each with eventTime as the time
                // amount and sum as the occurrence count.
                targetAccruals.CalculateAccruals(accrual.Code, accrual.Operation, eventTime, sum);
            }
        }

        private static void CalculateAccruals(this List<AccrualsBalance> targetAccruals, String accrualId, NorreTra.Punches.AccrualOperations method, Int32 total, Int32 sum) {
            // Every balance with that AccrualId is collected, so duplicates all receive the
            // change; when nothing matches, nothing is changed or flagged.
            List<AccrualsBalance> partial = targetAccruals.Where(ab => ab.ById(accrualId)).ToList();

            for (Int32 i = 0; i < partial.Count; i++) {
                AccrualsBalance row = partial[i];
                switch (method) {
                    //Add, Add_Counter, Positive
                    case NorreTra.Punches.AccrualOperations.Add:
                    case NorreTra.Punches.AccrualOperations.Add_Counter:
                    case NorreTra.Punches.AccrualOperations.Positive:
                        // Add changes only Time, Add_Counter only Occurrences, and Positive both.
                        // For example, Time 60 and Occurrences 1, with total 30 and sum 1 under
                        // Positive, become 90 and 2.
                        if (method != NorreTra.Punches.AccrualOperations.Add_Counter)
                            row.Time += total;
                        if (method != NorreTra.Punches.AccrualOperations.Add)
                            row.Occurrences += sum;
                        break;
                    //Subtract, Subtract_Counter, Negative
                    case NorreTra.Punches.AccrualOperations.Subtract:
                    case NorreTra.Punches.AccrualOperations.Subtract_Counter:
                    case NorreTra.Punches.AccrualOperations.Negative:
                        // Mirror of the add case: Subtract changes only Time, Subtract_Counter
                        // only Occurrences, and Negative both.
                        if (method != NorreTra.Punches.AccrualOperations.Subtract_Counter)
                            row.Time -= total;
                        if (method != NorreTra.Punches.AccrualOperations.Subtract)
                            row.Occurrences -= sum;
                        break;
                }
                // Set for each matched row, even when the operation matches no case and the values
                // are left unchanged.
                row.Save = true;
            }
        }

        private static Boolean ById(this AccrualsBalance accruals, String accrualId) {
            return accruals.AccrualId == accrualId;
        }

        #endregion
    }
}
