/*
 * Supplies the PostgreSQL or SQL Server variant of InsertEmployeePushSDK; the base factory chooses
 * which override runs.
 */
using DB.Clases;

namespace Database.Enterprise.StoredProcedures.InsertEmployeePushSDK
{
    public class InsertEmployeePushSDKFactory : DBStoredProcedureFactory
    {
        protected override IStoredProcedure CreatePostgreSQL()
        {
            return new InsertEmployeePushSDKPostgreSQL();
        }

        protected override IStoredProcedure CreateSQLServer()
        {
            return new InsertEmployeePushSDKSQLServer();
        }
    }
}
