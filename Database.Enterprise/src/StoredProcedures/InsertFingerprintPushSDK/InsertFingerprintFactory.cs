/*
 * Creates InsertFingerprintPostgreSQL with the software type stored at construction;
 * CreateSQLServer returns null, so this procedure exists only for PostgreSQL.
 */
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.StoredProcedures.InsertFingerprintPushSDK
{
    public class InsertFingerprintFactory : DBStoredProcedureFactory
    {
        public InsertFingerprintFactory(SoftwareType software)
        {
            _softwareType = software;
        }

        protected override IStoredProcedure CreatePostgreSQL()
        {
            return new InsertFingerprintPostgreSQL(_softwareType);
        }

        protected override IStoredProcedure CreateSQLServer()
        {
            return null;
        }
    }
}
