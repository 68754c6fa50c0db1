/*
 * PostgreSQL form of the event procedure, kept at version 1.799 and reading InsertEvent plus
 * ServerType.PostgreSQL112 as its SQL file.
 */
using BD;
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.StoredProcedures.InsertEventPushSDK
{
    class InsertEventPostgreSQL : InsertEvent
    {
        // Ultima versión de este procedimiento
        private const double ProcedureCurrentVersion = 1.799;

        protected override string FileName => $"InsertEvent{ServerType.PostgreSQL112}.sql";
        public InsertEventPostgreSQL(SoftwareType software) :
            base(software, ProcedureCurrentVersion)
        { }
    }
}
