/*
 * PostgreSQL form of the attendance-photo procedure, kept at the initial version 1.817 and reading
 * its SQL from InsertAttendancePhoto plus ServerType.PostgreSQL112.
 */
using BD;
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.StoredProcedures.InsertAttendancePhotoPushSDK
{
    class InsertAttendancePhotoPostgreSQL : InsertAttendancePhoto
    {
        protected override string FileName => $"InsertAttendancePhoto{ServerType.PostgreSQL112}.sql";

        public InsertAttendancePhotoPostgreSQL(SoftwareType software) :
            base(software, InitialProcedureVersion)
        {
        }
    }
}
