/*
 * Seeds the day-type table with three codes instead of the five in DayTypeTable: 0 as a
 * non-working holiday, 1 as a working day and 2 as a non-working day. The override does not call
 * the base method, and the first failed insert skips the rest.
 */
using BD;

using TelneBex.Idioma;

namespace TelneBex.Database.CompanyTables
{
    public class StandardDayTypeTable : DayTypeTable
    {
        public override bool InsertDefaults(string companyId, IDB transaction)
        {
            bool success;
            string[] cols = new string[] { "Codigo", "Descripcion", "Laborable" };
            
            success = SaveValue(transaction, companyId, cols, new string[] { "0", Miscelanea.Holiday, 0.ToString() });            
            if (success)success = SaveValue(transaction, companyId, cols, new string[] { "1", Miscelanea.WorkingDay, 1.ToString() });            
            if (success) success = SaveValue(transaction, companyId, cols, new string[] { "2", Miscelanea.NonWorkingDay, 0.ToString() });

            return success;
        }
    }
}
