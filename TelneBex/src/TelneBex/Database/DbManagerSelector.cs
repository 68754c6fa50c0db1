/*
 * Picks the database manager class for a software edition. The Enterprise case and every
 * unrecognised edition build an EnterpriseDbManager; only SmallBusiness builds the manager from
 * the global Database.SmallBusiness namespace. The class holds no state, so one instance can serve
 * any number of calls.
 */
using BD;
using Utils;
using SoftwareType = Shared.Common.SoftwareType;

namespace TelneBex.Database
{
    public class DbManagerSelector
    {
        public DbManagerSelector()
        {
        }

        /// <summary>
        /// Any unknown edition falls back to the Enterprise manager. existsDatabase and version go
        /// on to the manager (see DbManagerBase).
        /// </summary>
        public DbManagerBase GetDbManager(SoftwareType softwareType, bool existsDatabase = true, double? version = null)
        {
            DbManagerBase dbManager;

            switch(softwareType)
            {
                case SoftwareType.Enterprise:
                    dbManager = new EnterpriseDbManager(softwareType, existsDatabase, version);
                    break;

                case SoftwareType.SmallBusiness:
                    dbManager = new global::Database.SmallBusiness.SmallBusinessDbManager(existsDatabase, version);
                    break;

                default:
                    dbManager = new EnterpriseDbManager(softwareType, existsDatabase, version);
                    break;
            }

            return dbManager;        
        }

        /// <summary>
        /// Makes the same edition choice as the other overload but passes the department and centre
        /// labels instead of the existence flag and version. Only the Enterprise manager also
        /// receives the edition value.
        /// </summary>
        public DbManagerBase GetDbManager(string departmentLabel, string centerLabel, SoftwareType softwareType)
        {
            DbManagerBase dbManager;

            switch(softwareType)
            {
                case SoftwareType.Enterprise:
                    dbManager = new EnterpriseDbManager(softwareType, departmentLabel, centerLabel);
                    break;

                case SoftwareType.SmallBusiness:
                    dbManager = new global::Database.SmallBusiness.SmallBusinessDbManager(departmentLabel, centerLabel);
                    break;

                default:
                    dbManager = new EnterpriseDbManager(softwareType, departmentLabel, centerLabel);
                    break;
            }

            return dbManager;
        }
    }
}
