/*
 * Gives Backup a version-update step that records the backup version synchronously for the
 * destination company through a new IDB. If that company has no Descripcion setting yet, the step
 * also saves the company name under that key. No working directory is passed to the base class.
 */
using BD;
using CommonData;
using CommonData.Class;
using CommonData.CodeLenghts;
using CommonData.PushSDK.BioData;
using Microsoft.Deployment.Compression.Cab;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Exceptions;
using System.Data.Common;
using System.IO;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Windows.Forms;
using TelneBex.Database.SystemTables;

namespace Backups
{
    public class ManualBackup : Backup
    {
        public ManualBackup(BD.DbManagerBase manager)
            : base(manager, null)
        { /* Empty */ }

        protected override bool UpdateVersion(string destCompanyId, string companyName, double backupVersion)
        {
            IDB idb = IDB.Create();
            var res = m_manager.UpdateVersionSynchronous(idb, destCompanyId, backupVersion, true);
            // The description is written only when the Descripcion entry is missing, so a name
            // already stored for the company is never replaced by the backup's company name.
            if (m_manager.GetCompanyConfiguration(destCompanyId, null).GetConfig("Descripcion") == null)
            {
                var config =
                    CompanyConfiguration.Create((m_manager.GetCompanyTable()).CompanyField, destCompanyId,
                        BaseConfiguration.Create("Descripcion", companyName));
                // The result of the save is combined with the version update result, so a failed
                // version update is still reported after a successful save.
                res &= m_manager.SaveCompanyConfiguration(config);
            }
            return res;
        }
    }
}
