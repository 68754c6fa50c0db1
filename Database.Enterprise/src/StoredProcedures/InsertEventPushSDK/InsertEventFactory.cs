/*
 * Creates InsertEventPostgreSQL with the software type stored at construction; CreateSQLServer
 * returns null, so this procedure has no SQL Server form.
 */
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.StoredProcedures.InsertEventPushSDK
{
    public class InsertEventFactory : DBStoredProcedureFactory
    {
        public InsertEventFactory(SoftwareType software)
        {
            _softwareType = software;
        }

        protected override IStoredProcedure CreatePostgreSQL()
        {
            return new InsertEventPostgreSQL(_softwareType);
        }

        protected override IStoredProcedure CreateSQLServer()
        {
            return null;
        }
    }
}
