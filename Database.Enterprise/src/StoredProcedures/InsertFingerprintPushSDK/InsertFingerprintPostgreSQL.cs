/*
 * PostgreSQL form of the fingerprint procedure, kept at version 1.799 and reading
 * InsertFingerprint plus ServerType.PostgreSQL112 as its SQL file.
 */
using BD;
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.StoredProcedures.InsertFingerprintPushSDK
{
    class InsertFingerprintPostgreSQL : InsertFingerprint
    {
        // Ultima versión de este procedimiento
        private const double ProcedureCurrentVersion = 1.799;

        protected override string FileName => $"InsertFingerprint{ServerType.PostgreSQL112}.sql";

        public InsertFingerprintPostgreSQL(SoftwareType software) :
            base(software, ProcedureCurrentVersion)
        { }
    }
}
