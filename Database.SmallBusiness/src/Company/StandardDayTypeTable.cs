/*
 * Seeds a company's day-type table with three default rows (holiday, working day, non-working day)
 * through the caller's transaction, replacing the base table's defaults.
 */
using Database.Enterprise.Language;
using BD;
using Shared.Common;
using CommonData.DayTypes;

namespace Database.SmallBusiness.Company
{
    public class StandardDayTypeTable : Database.Enterprise.Company.DayTypeTable
    {
        public StandardDayTypeTable(SoftwareType software) : base(software)
        {
        }

        public override bool InsertDefaults(string companyId, IDB transaction)
        {
            bool result;
            // Each value array follows this column order: the code, the localized description, and
            // the DayType enum value as an integer string.
            string[] fields = { "Codigo", "Descripcion", "Laborable" };

            // Each insert runs only if the previous one succeeded, so a failure stops the rest and
            // returns false.
            result = SaveValue(transaction, companyId, fields, new string[] { "0", Texts.Holiday, ((int)DayType.Holiday).ToString() });
            if (result)
                result = SaveValue(transaction, companyId, fields, new string[] { "1", Texts.WorkingDay, ((int)DayType.WorkingDay).ToString() });
            if (result)
                result = SaveValue(transaction, companyId, fields, new string[] { "2", Texts.NonWorkingDay, ((int)DayType.Relaxed).ToString() });

            // True only when all three inserts succeeded.
            return result;
        }
    }
}
