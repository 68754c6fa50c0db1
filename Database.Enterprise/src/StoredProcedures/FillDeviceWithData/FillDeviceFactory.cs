/*
 * Creates FillDevicePostgreSQL with the software type stored at construction, which that class
 * uses to choose its current version; CreateSQLServer returns null, so the procedure exists only
 * for PostgreSQL.
 */
using BD;
using DB.Clases;
using Shared.Common;
using Shared.Common.Serialization.OptionalBehaviour;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using ExtensionMethods;
using CommonData.CodeLenghts;

namespace Database.Enterprise.StoredProcedures.FillDeviceWithData
{
    public class FillDeviceFactory : DBStoredProcedureFactory
    {
        public FillDeviceFactory(SoftwareType software)
        {
            _softwareType = software;
        }

        protected override IStoredProcedure CreatePostgreSQL()
        {
            return new FillDevicePostgreSQL(_softwareType);
        }

        protected override IStoredProcedure CreateSQLServer()
        {
            return null;
        }
    }
}
