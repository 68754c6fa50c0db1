/*
 * Creates InsertFacePostgreSQL with the software type stored at construction; CreateSQLServer
 * returns null, so only PostgreSQL has this procedure.
 */
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.StoredProcedures.InsertFacePushSDK
{
    public class InsertFaceFactory : DBStoredProcedureFactory
    {
        public InsertFaceFactory(SoftwareType software)
        {
            _softwareType = software;
        }

        protected override IStoredProcedure CreatePostgreSQL()
        {
            return new InsertFacePostgreSQL(_softwareType);
        }

        protected override IStoredProcedure CreateSQLServer()
        {
            return null;
        }
    }
}
