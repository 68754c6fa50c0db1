/*
 * Public entry point for punch downloads from a device locator, with ways to cancel downloads,
 * uploads or both.
 */
using CommonData.Communications.StandaloneSDK;
using CommonData.Devices;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace StandaloneSDK
{
    public interface IStandaloneSDK
    {
        void CancelAllDownloadTasks();
        void CancelAllUploadTasks();
        void CancelAllTasks();
        /// <summary>
        /// Both callbacks default to null; DownloadPunchMethods skips a null per-punch callback.
        /// </summary>
        Task<IEnumerable<StandaloneSDKPunch>> DownloadPunchesFromDevice(DeviceLocator locator, StandaloneSDKProcessDownloadedDataDelegate<StandaloneSDKPunch> backupMethod = null, ReportProgressDelegate reportProgressMethod = null);
    }
}
