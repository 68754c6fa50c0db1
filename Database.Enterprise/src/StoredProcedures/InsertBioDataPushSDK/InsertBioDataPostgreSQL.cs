/*
 * PostgreSQL form of the biodata procedure: it passes version 1.805 to InsertBioData instead of
 * the base default 1.799, and reads InsertBioData plus ServerType.PostgreSQL112 as its SQL file.
 */
using BD;
using DB.Clases;
using Shared.Common;
using static CommonData.ConditionalBehaviours;

namespace Database.Enterprise.StoredProcedures.InsertBioDataPushSDK
{
    class InsertBioDataPostgreSQL : InsertBioData
    {
        // Ultima versión de este procedimiento
        private const double ProcedureCurrentVersion = 1.805;

        public InsertBioDataPostgreSQL(SoftwareType software) :
            base(software, ProcedureCurrentVersion)
        { }

        protected override string FileName => $"InsertBioData{ServerType.PostgreSQL112}.sql";
    }
}
