/*
 * Creates InsertEmployeePhotoPostgreSQL with the software type stored at construction;
 * CreateSQLServer returns null, so this procedure has no SQL Server form.
 */
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.StoredProcedures.InsertEmployeePhotoPushSDK
{
    public class InsertEmployeePhotoFactory : DBStoredProcedureFactory
    {
        public InsertEmployeePhotoFactory(SoftwareType software)
        {
            _softwareType = software;
        }

        protected override IStoredProcedure CreatePostgreSQL()
        {
            return new InsertEmployeePhotoPostgreSQL(_softwareType);
        }

        protected override IStoredProcedure CreateSQLServer()
        {
            return null;
        }
    }
}
