/*
 * Supplies the PostgreSQL or SQL Server variant of InsertEventPushSDK; the base factory decides
 * which override is called.
 */
using DB.Clases;

namespace Database.Enterprise.StoredProcedures.InsertEventPushSDK
{
    public class InsertEventPushSDKFactory : DBStoredProcedureFactory
    {
        protected override IStoredProcedure CreatePostgreSQL()
        {
            return new InsertEventPushSDKPostgreSQL();
        }

        protected override IStoredProcedure CreateSQLServer()
        {
            return new InsertEventPushSDKSQLServer();
        }
    }
}
