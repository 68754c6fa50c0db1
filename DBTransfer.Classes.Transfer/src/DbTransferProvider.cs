/*
 * Picks the transfer implementation for a source software value and hands it the settings, the
 * company pairs and the caller's UI culture.
 */
using BD;
using CommonData.DbTransfer;
using Shared.Common;
using System.Collections.Generic;
using System.Threading;

namespace DBTransfer.Classes.Transfer
{
    public static class DbTransferProvider
    {
        /// <summary>
        /// Builds the transfer but does not start it. The current thread's CurrentUICulture is
        /// captured at this call, so the transfer gets the culture in effect here, not at start
        /// time.
        /// </summary>
        public static IToEnterpriseDbTransfer GetDbTransfer(Software software, DbManagerBase dbManager,
            DbSettings originDbSettings, DbSettings enterpriseDbSettings, string defaultCalendarId,
            string defaultWorkdayId, string defaultProfileId, List<ConflictedCompany> companiesToTransfer,
            SoftwareType destinationSoftwareType)
        {

            IToEnterpriseDbTransfer transfer;

            switch (software)
            {
                case Software.ZKTimeLite:
                    transfer = new LiteToEnterpriseDbTransfer(dbManager, originDbSettings, 
                        enterpriseDbSettings, defaultCalendarId, defaultWorkdayId,
                        defaultProfileId, companiesToTransfer, destinationSoftwareType, 
                        Thread.CurrentThread.CurrentUICulture);
                    break;
                // Every value other than the lite one falls here, and the calendar, workday and
                // profile ids and the destination software type are not passed on.
                default:
                    transfer = new ProToEnterpriseDbTransfer(dbManager, originDbSettings, 
                        enterpriseDbSettings, companiesToTransfer, Thread.CurrentThread.CurrentUICulture);
                    break;
            }

            return transfer;
        }
    }
}
