/*
 * Public entry point, held as one shared instance. A punch download builds the device from the
 * locator, wraps the optional callbacks in DownloadPunchMethods and hands both to the shared
 * downloader. The cancel calls reach the shared downloader and uploader. A cancel replaces their
 * token sources, so later requests start uncancelled.
 */
using CommonData.Communications;
using CommonData.Communications.StandaloneSDK;
using CommonData.Devices;
using StandaloneSDK.Classes.Devices;
using StandaloneSDK.Classes.Downloaders;
using StandaloneSDK.Classes.Methods;
using System.Collections.Generic;

namespace StandaloneSDK
{
    public class StandaloneSDK : IStandaloneSDK
    {
        private static IStandaloneSDK m_instance;
        public static IStandaloneSDK GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new StandaloneSDK();
            }
            return m_instance;
        }

        private StandaloneSDK()
        {

        }

        #region Cancellation

        public void CancelAllDownloadTasks()
        {
            GeneralStandaloneSDKDownloader.GetInstance().CancelAllTasks();
        }

        public void CancelAllUploadTasks()
        {
            GeneralStandaloneSDKUploader.GetInstance().CancelAllTasks();
        }

        /// <summary>
        /// Only tasks whose token was taken before this call are stopped.
        /// </summary>
        public void CancelAllTasks()
        {
            GeneralStandaloneSDKDownloader.GetInstance().CancelAllTasks();
            GeneralStandaloneSDKUploader.GetInstance().CancelAllTasks();
        }
        #endregion

        /// <summary>
        /// The device lookup runs on the caller's thread before the task starts, so a failure there
        /// is thrown directly instead of faulting the task.
        /// </summary>
        public System.Threading.Tasks.Task<IEnumerable<StandaloneSDKPunch>> DownloadPunchesFromDevice(DeviceLocator locator, StandaloneSDKProcessDownloadedDataDelegate<StandaloneSDKPunch> backupMethod = null, ReportProgressDelegate reportProgressMethod = null)
        {
            var device = DeviceFactory.GetInstance().GetDeviceFromLocator(locator);
            IDownloadMethods<StandaloneSDKPunch> methods = new DownloadPunchMethods(backupMethod, reportProgressMethod);
            return GeneralStandaloneSDKDownloader.GetInstance()
                .DownloadDataAsync(device, methods);
        }
    }
}
