/*
 * PostgreSQL form of the employee-photo procedure: it raises the version from the base's 1.805 to
 * 1.806, and reads InsertEmployeePhoto plus ServerType.PostgreSQL112 as its SQL file.
 */
using BD;
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.StoredProcedures.InsertEmployeePhotoPushSDK
{
    class InsertEmployeePhotoPostgreSQL : InsertEmployeePhoto
    {
        // Ultima versión de este procedimiento
        private const double ProcedureCurrentVersion = 1.806;
        protected override string FileName => $"InsertEmployeePhoto{ServerType.PostgreSQL112}.sql";
        public InsertEmployeePhotoPostgreSQL(SoftwareType software) :
            base(software, ProcedureCurrentVersion)
        {
        }
    }
}
