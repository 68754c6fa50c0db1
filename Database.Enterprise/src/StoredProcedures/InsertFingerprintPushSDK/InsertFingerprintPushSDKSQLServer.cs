/*
 * SQL Server variant. The DROP is guarded by OBJECT_ID with type 'P', so it runs only when the
 * company's procedure exists. Creation reads InsertFingerprintPushSDKSQLServer.sql from the
 * scripts folder under _appPath and runs it in the given transaction.
 */
using BD;
using DB.Clases;

namespace Database.Enterprise.StoredProcedures.InsertFingerprintPushSDK
{
    class InsertFingerprintPushSDKSQLServer : InsertFingerprintPushSDK
    {
        private const string _scriptFile = "InsertFingerprintPushSDKSQLServer.sql";

        public override bool DropStoredProcedure(IDB transaction, string companyID)
        {
            return transaction.TransactionalNonQuery(string.Format(@"IF OBJECT_ID ( '{0}', 'P' ) IS NOT NULL
DROP PROCEDURE {1}", GetProcedureName(companyID), GetProcedureName(companyID)));
        }

        protected override bool CreateStoredProcedure(IDB transaction, string companyID)
        {
            return transaction.TransactionalNonQuery(ReadScript(string.Format(@"{0}{1}{2}", _appPath, _scriptsFolder, _scriptFile), companyID));
        }
    }
}
