using BD;
using Utils;

namespace TelneBex.Database
{
    /// <summary>
    /// Picks the database manager that matches the product edition.
    /// </summary>
    public class DbManagerSelector
    {
        public DbManagerSelector()
        {
        }

        /// <summary>
        /// Any unknown edition falls back to the Enterprise manager.
        /// </summary>
        public DbManagerBase GetDbManager(SoftwareType softwareType)
        {
            DbManagerBase dbManager;

            switch(softwareType)
            {
                case SoftwareType.Enterprise:
                    dbManager = new EnterpriseDbManager();
                    break;

                case SoftwareType.SmallBusiness:
                    dbManager = new SmallBusinessDbManager();
                    break;

                default:
                    dbManager = new EnterpriseDbManager();
                    break;
            }

            return dbManager;        
        }

        /// <summary>
        /// Same choice as above, but passes on the labels for departments and work centres.
        /// </summary>
        public DbManagerBase GetDbManager(string departmentLabel, string centerLabel, SoftwareType softwareType)
        {
            DbManagerBase dbManager;

            switch(softwareType)
            {
                case SoftwareType.Enterprise:
                    dbManager = new EnterpriseDbManager(departmentLabel, centerLabel);
                    break;

                case SoftwareType.SmallBusiness:
                    dbManager = new SmallBusinessDbManager(departmentLabel, centerLabel);
                    break;

                default:
                    dbManager = new EnterpriseDbManager(departmentLabel, centerLabel);
                    break;
            }

            return dbManager;
        }
    }
}
