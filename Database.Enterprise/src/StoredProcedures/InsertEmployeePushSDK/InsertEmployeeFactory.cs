/*
 * Creates InsertEmployeePostgreSQL with the software type stored at construction; CreateSQLServer
 * returns null, so only PostgreSQL has this procedure.
 */
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.StoredProcedures.InsertEmployeePushSDK
{
    public class InsertEmployeeFactory : DBStoredProcedureFactory
    {
        public InsertEmployeeFactory(SoftwareType software)
        {
            _softwareType = software;
        }

        protected override IStoredProcedure CreatePostgreSQL()
        {
            return new InsertEmployeePostgreSQL(_softwareType);
        }

        protected override IStoredProcedure CreateSQLServer()
        {
            return null;
        }
    }
}
