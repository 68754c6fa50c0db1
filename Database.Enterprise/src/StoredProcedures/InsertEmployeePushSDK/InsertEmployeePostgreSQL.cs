/*
 * PostgreSQL form of the employee procedure: it starts at 1.799 and sets CurrentVersion to 1.812
 * when DatabaseCommon.Use1812 holds for the software, otherwise keeping 1.799. Its SQL file is
 * InsertEmployee plus ServerType.PostgreSQL112.
 */
using BD;
using DB.Clases;
using Shared.Common;
using static CommonData.ConditionalBehaviours;

namespace Database.Enterprise.StoredProcedures.InsertEmployeePushSDK
{
    class InsertEmployeePostgreSQL : InsertEmployee
    {
        protected override string FileName => $"InsertEmployee{ServerType.PostgreSQL112}.sql";

        public InsertEmployeePostgreSQL(SoftwareType software) :
            base(software, InitialProcedureVersion)
        {
            // Ultima versión de este procedimiento
            CurrentVersion = DatabaseCommon.Use1812(Software) ? 1.812 : InitialProcedureVersion;
        }
    }
}
