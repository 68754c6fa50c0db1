/*
 * Creates InsertAttendancePhotoPostgreSQL with the software type stored at construction;
 * CreateSQLServer returns null, so this procedure has no SQL Server form.
 */
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.StoredProcedures.InsertAttendancePhotoPushSDK
{
    public class InsertAttendancePhotoFactory : DBStoredProcedureFactory
    {
        public InsertAttendancePhotoFactory(SoftwareType software)
        {
            _softwareType = software;
        }

        protected override IStoredProcedure CreatePostgreSQL()
        {
            return new InsertAttendancePhotoPostgreSQL(_softwareType);
        }

        protected override IStoredProcedure CreateSQLServer()
        {
            return null;
        }
    }
}
