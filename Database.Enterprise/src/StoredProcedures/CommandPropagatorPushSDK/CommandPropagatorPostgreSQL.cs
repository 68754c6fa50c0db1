/*
 * PostgreSQL form of the command propagator: it hands version 1.805 to CommandPropagator in place
 * of the base default 1.799, and names its SQL file CommandPropagator followed by
 * ServerType.PostgreSQL112 and .sql.
 */
using BD;
using DB.Clases;
using Shared.Common;
using Database.Enterprise.StoredProcedures.Propagator;

namespace Database.Enterprise.StoredProcedures.CommandPropagatorPushSDK
{
    class CommandPropagatorPostgreSQL : CommandPropagator
    {
        // Ultima versión de este procedimiento
        private const double ProcedureCurrentVersion = 1.805;

        public CommandPropagatorPostgreSQL(SoftwareType software) :
            base(software, ProcedureCurrentVersion)
        { }

        protected override string FileName => $"CommandPropagator{ServerType.PostgreSQL112}.sql";
    }
}
