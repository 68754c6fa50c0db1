using BD;
using System.Linq;

namespace TelneBex.Database
{
    /// <summary>
    /// Provides operations for general purpouse over entities of type <see cref="Database.Enterprise.Entities.EMPLEADO"/>
    /// </summary>
    public class EmployeeSelector
    {
        /// <summary>
        /// Gets the first available primary key of type <see cref="Database.Enterprise.Entities.EMPLEADO"/> from database.
        /// </summary>
        /// <returns>A primary key with format.</returns>
        public static string GetFirstAvailableEmployeeCodeFromDatabase(string companyId)
        {
            bool found = false;
            // Only letters, digits and underscores of companyId reach the table name, which is
            // concatenated into the SQL.
            string safeCompanyId = new string((companyId ?? string.Empty).Where(ch => char.IsLetterOrDigit(ch) || ch == '_').ToArray());
            string query = "SELECT Codigo FROM EMPLEADOS" + safeCompanyId + " ORDER BY Codigo ASC";
            long index = 0;

            using (IDB dataBase = IDB.Create(query))
            {
                // Codes are read in ascending order and compared with 0, 1, 2…; the first mismatch
                // marks the gap. With codes 0,1,3 the result is 2; with none it is 0.
                while (!found && dataBase.Read())
                {
                    found = (dataBase.GetLong("Codigo") != index);
                    index += 1;
                }

                dataBase.CloseReader();
            }

            // index was incremented past the gap, so step back once.
            if (found)
                index -= 1;

            return index.ToString().PadLeft(CommonData.CodeLenghts.CodeLengths.EmployeeId, '0');
        }
    }
}
