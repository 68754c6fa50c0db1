/*
 * Supplies the PostgreSQL or SQL Server variant of InsertFingerprintPushSDK; the base factory
 * decides which of the two overrides is called.
 */
using DB.Clases;

namespace Database.Enterprise.StoredProcedures.InsertFingerprintPushSDK
{
    public class InsertFingerprintPushSDKFactory : DBStoredProcedureFactory
    {
        protected override IStoredProcedure CreatePostgreSQL()
        {
            return new InsertFingerprintPushSDKPostgreSQL();
        }

        protected override IStoredProcedure CreateSQLServer()
        {
            return new InsertFingerprintPushSDKSQLServer();
        }
    }
}
