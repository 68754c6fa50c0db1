/*
 * PostgreSQL form of the fill-device procedure: after the base starts at 1.799, CurrentVersion
 * becomes 1.817 if Use1817 holds for the software, else 1.812 if Use1812 holds, else 1.81.
 */
using BD;
using DB.Clases;
using Shared.Common;
using static CommonData.ConditionalBehaviours;

namespace Database.Enterprise.StoredProcedures.FillDeviceWithData
{
    class FillDevicePostgreSQL : FillDevice
    {
        public FillDevicePostgreSQL(SoftwareType software) :
            base(software, InitialProcedureVersion)
        {
            // Ultima versión de este procedimiento
            CurrentVersion = DatabaseCommon.Use1817(Software) ? 1.817 : DatabaseCommon.Use1812(Software) ? 1.812 : 1.81;
        }
        protected override string FileName => $"FillDevice{ServerType.PostgreSQL112}.sql";
    }
}
