/*
 * Runs the SQL read from Functions\DBLinkPostgreSQL.sql as one non-query in the caller's
 * transaction and returns its success flag; the name DBLink and version 1.808 go to the base. Both
 * CreateScript overloads append the path directly to appPath, with no separator added before the
 * folder. They differ only in the user passed to ReadScript with the company id: the static
 * IDB.User, or the transaction's own DatabaseSettings.User.
 */
using BD;
using DB.Clases;

namespace Database.Enterprise.Functions
{
    public class DBLinkPostgreSQL : DBScript
    {
        /// <summary>
        /// Establece el nombre de la subcarpeta
        /// </summary>
        public override string scriptFolder => "Functions";

        /// <summary>
        /// Establece el nombre del archivo
        /// </summary>
        public override string scriptFile => "DBLinkPostgreSQL.sql";

        public DBLinkPostgreSQL() :
            base("DBLink", 1.808, false)
        { }

        protected override bool CreateScript(IDB transaction, string companyID)
        {
            return transaction.TransactionalNonQuery(ReadScript(appPath + scriptFolder + @"\" + scriptFile,
                                                                companyID,
                                                                IDB.User));
        }
        protected override bool CreateScript(TELVORIA transaction, string companyID)
        {
            return transaction.TransactionalNonQuery(ReadScript(appPath + scriptFolder + @"\" + scriptFile,
                                                                companyID,
                                                                transaction.DatabaseSettings.User));
        }
    }
}
