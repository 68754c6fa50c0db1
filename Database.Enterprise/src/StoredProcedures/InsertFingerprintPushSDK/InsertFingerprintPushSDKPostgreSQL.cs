/*
 * PostgreSQL variant. DROP PROCEDURE IF EXISTS succeeds even when the procedure is absent.
 * Creation reads InsertFingerprintPushSDKPostgreSQL.sql from the scripts folder under _appPath,
 * passes the company ID to ReadScript and runs the result in the given transaction.
 */
using BD;
using DB.Clases;

namespace Database.Enterprise.StoredProcedures.InsertFingerprintPushSDK
{
    class InsertFingerprintPushSDKPostgreSQL : InsertFingerprintPushSDK
    {
        private const string _scriptFile = "InsertFingerprintPushSDKPostgreSQL.sql";

        public override bool DropStoredProcedure(IDB transaction, string companyID)
        {
            return transaction.TransactionalNonQuery(string.Format(@"DROP PROCEDURE IF EXISTS {0};", GetProcedureName(companyID)));
        }

        protected override bool CreateStoredProcedure(IDB transaction, string companyID)
        {
            return transaction.TransactionalNonQuery(ReadScript(string.Format(@"{0}{1}{2}", _appPath, _scriptsFolder, _scriptFile), companyID));
        }

    }
}
