/*
 * Saves one biometric template for an employee through the company's INSERT_BIODATA_PUSHSDK
 * procedure. The base receives the name template, the InsertBioData folder and initial version
 * 1.799. The static ExecuteProcedure maps its arguments onto named parameters and appends
 * dr.CompanyId to the procedure name. It throws DatabaseConnectionErrorException with
 * dr.Err.Description and dr.DBException when the call returns false.
 */
using System.Collections.Generic;
using BD;
using DB.Clases;
using Shared.Common;
using Shared.Common.Serialization.OptionalBehaviour;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using ExtensionMethods;
using CommonData.CodeLenghts;

namespace Database.Enterprise.StoredProcedures.InsertBioDataPushSDK
{
    public abstract class InsertBioData : DBStoredProcedure
    {
        // Versión de la 2.9.x
        protected const double InitialProcedureVersion = 1.799;

        protected override string Folder => "InsertBioData\\";

        protected InsertBioData(SoftwareType software, double version = InitialProcedureVersion) :
            base(software, "INSERT_BIODATA_PUSHSDK{0}", version, false)
        { }

        public static void ExecuteProcedure(TELVORIA dr, string employeeId, int bioNumber, int bioIndex, bool duress, int bioType, string bioVersion, int formatType, string template)
        {
            // The employee id goes through ToDatabaseField with CodeLengths.EmployeeId, and duress
            // is turned into an integer. Type, number, index, format, version string and template
            // are sent exactly as received, with no checks here.
            var parameters = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("biotype", bioType),
                new KeyValuePair<string, object>("bionumber", bioNumber),
                new KeyValuePair<string, object>("bioindex", bioIndex),
                new KeyValuePair<string, object>("employee_id", employeeId.ToDatabaseField(CodeLengths.EmployeeId)),
                new KeyValuePair<string, object>("duress", duress.ToStringExt().ToInt()),
                new KeyValuePair<string, object>("bioversion", bioVersion),
                new KeyValuePair<string, object>("bioformat", formatType),
                new KeyValuePair<string, object>("biodata_template", template)
            };

            var database = $"INSERT_BIODATA_PUSHSDK{dr.CompanyId}";

            if (!dr.ExecuteProcedure(database, parameters))
                throw new DB.Exceptions.DatabaseConnectionErrorException(dr.Err.Description, dr.DBException);
        }
    }
}
