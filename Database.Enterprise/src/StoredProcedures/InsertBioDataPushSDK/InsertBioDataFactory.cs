/*
 * Creates InsertBioDataPostgreSQL with the software type stored at construction; CreateSQLServer
 * returns null, so this procedure exists only for PostgreSQL.
 */
using CommonData.FENVOVIO;
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.StoredProcedures.InsertBioDataPushSDK
{
    public class InsertBioDataFactory : DBStoredProcedureFactory
    {
        public InsertBioDataFactory(SoftwareType software)
        {
            _softwareType = software;
        }

        protected override IStoredProcedure CreatePostgreSQL()
        {
            return new InsertBioDataPostgreSQL(_softwareType);
        }

        protected override IStoredProcedure CreateSQLServer()
        {
            return null;
        }
    }
}
