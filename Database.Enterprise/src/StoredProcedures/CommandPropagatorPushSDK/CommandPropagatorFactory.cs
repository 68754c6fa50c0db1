/*
 * Creates the PostgreSQL command-propagator procedure with the software type stored at
 * construction; CreateSQLServer returns null, so only PostgreSQL has this procedure.
 */
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.StoredProcedures.CommandPropagatorPushSDK
{
    public class CommandPropagatorFactory : DBStoredProcedureFactory
    {
        public CommandPropagatorFactory(SoftwareType software)
        {
            _softwareType = software;
        }

        protected override IStoredProcedure CreatePostgreSQL()
        {
            return new CommandPropagatorPostgreSQL(_softwareType);
        }

        protected override IStoredProcedure CreateSQLServer()
        {
            return null;
        }
    }
}
