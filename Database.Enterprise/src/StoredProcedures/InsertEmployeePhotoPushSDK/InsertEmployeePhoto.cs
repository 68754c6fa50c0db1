/*
 * Stores an employee's photo through the company's INSERT_EMPLOYEEPHOTO_PUSHSDK procedure, with
 * initial version 1.805. The EmployeePhoto overload passes null when ContainsPhoto is false, and
 * the string overload returns at once on null. As a result, no database call happens for an
 * employee without a photo.
 */
using System.Collections.Generic;
using BD;
using DB.Clases;
using Shared.Common;
using Shared.Common.Serialization.OptionalBehaviour;
using CommonData.PushSDK;
using ExtensionMethods;
using CommonData.CodeLenghts;

namespace Database.Enterprise.StoredProcedures.InsertEmployeePhotoPushSDK
{
    public abstract class InsertEmployeePhoto : DBStoredProcedure
    {
        // Versión para la versión de la 3.0.8, es diferente al anterior y no tiene por qué subirse siempre
        protected const double InitialProcedureVersion = 1.805;

        protected override string Folder => "InsertEmployeePhoto\\";

        protected InsertEmployeePhoto(SoftwareType software, double version = InitialProcedureVersion) :
            base(software, "INSERT_EMPLOYEEPHOTO_PUSHSDK{0}", version, false)
        { }

        public static void ExecuteProcedure(TELVORIA dr, EmployeePhoto photo)
        {
            ExecuteProcedure(dr, photo.EmployeeID, photo.ContainsPhoto() ? photo.PhotoImage : null);
        }

        public static void ExecuteProcedure(TELVORIA dr, string employeeId, string photo)
        {
            if (photo == null)
                return;

            // An empty but non-null photo still reaches the procedure as an empty string. The id
            // is fitted with ToDatabaseField to CodeLengths.EmployeeId, and a false result throws
            // DatabaseConnectionErrorException.
            var parameters = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("employee_id", employeeId.ToDatabaseField(CodeLengths.EmployeeId)),
                new KeyValuePair<string, object>("employee_photo", !string.IsNullOrEmpty(photo) ? photo : string.Empty)
            };

            var database = $"INSERT_EMPLOYEEPHOTO_PUSHSDK{dr.CompanyId}";

            if (!dr.ExecuteProcedure(database, parameters))
                throw new DB.Exceptions.DatabaseConnectionErrorException(dr.Err.Description, dr.DBException);
        }
    }
}
