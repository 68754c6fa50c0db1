/*
 * Stores one fingerprint template through the company's INSERT_FINGERPRINT_PUSHSDK procedure,
 * initial version 1.799. The static ExecuteProcedure converts two string arguments to integers and
 * sends four named parameters. It throws DatabaseConnectionErrorException with the error
 * description and exception when the call returns false.
 */
using System.Collections.Generic;
using BD;
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.StoredProcedures.InsertFingerprintPushSDK
{
    public abstract class InsertFingerprint : DBStoredProcedure
    {
        // Versión de la 2.9.x
        protected const double InitialProcedureVersion = 1.799;

        protected override string Folder => "InsertFingerprint\\";

        protected InsertFingerprint(SoftwareType software, double version = InitialProcedureVersion) :
            base(software, "INSERT_FINGERPRINT_PUSHSDK{0}", version, false)
        { }

        public static void ExecuteProcedure(TELVORIA dr, string employeeId, string fingerId, string bioKeyVersion, string template)
        {
            // fingerId and bioKeyVersion go through int.Parse, so a non-numeric or empty value
            // throws FormatException before any database call. employeeId is sent as given.
            var parameters = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("employee_id", employeeId),
                new KeyValuePair<string, object>("finger_id", int.Parse(fingerId)),
                new KeyValuePair<string, object>("biokey_version", int.Parse(bioKeyVersion)),
                new KeyValuePair<string, object>("finger_template", template)
            };

            var database = $"INSERT_FINGERPRINT_PUSHSDK{dr.CompanyId}";

            if (!dr.ExecuteProcedure(database, parameters))
                throw new DB.Exceptions.DatabaseConnectionErrorException(dr.Err.Description, dr.DBException);
        }
    }
}
