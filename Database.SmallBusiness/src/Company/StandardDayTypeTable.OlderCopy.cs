/*
 * Seeds a company's day-type table with three rows through the inherited SaveValue: holiday,
 * working day and non-working day.
 */
using BD;
using Database.Enterprise.Company.Captions;
using Database.Enterprise.Language;
using Database.Enterprise.Company;
namespace Database.SmallBusiness.Company
{
    public class StandardDayTypeTable : Database.Enterprise.Company.DayTypeTable
    {
        public override bool InsertDefaults(string companyId, IDB transaction)
        {
            bool result;
            // The column order here must match the order of every value array below: code,
            // description, working flag.
            string[] fields = new string[] { "Codigo", "Descripcion", "Laborable" };
            result = SaveValue(transaction, companyId, fields, new string[] { 0.ToString(), Texts.Holiday, 0.ToString() });
            // Each insert runs only if the previous one succeeded, so the first failure skips the
            // rest and false is returned.
            if (result) result = SaveValue(transaction, companyId, fields, new string[] { 1.ToString(), Texts.WorkingDay, 1.ToString() });
            if (result) result = SaveValue(transaction, companyId, fields, new string[] { 2.ToString(), Texts.NonWorkingDay, 0.ToString() });
            return result;
        }
    }
}
