/*
 * Punch-specific steps for a download. The device's log is loaded into memory first. Status field
 * 6 then gives how many punches to read, and each punch read is handed to an optional callback.
 * Afterwards the device log is cleared if the locator asks for it. Connect, disconnect and
 * progress reporting come from GeneralMethods.
 */
using CommonData.Communications.StandaloneSDK;
using StandaloneSDK.Classes.Devices;

namespace StandaloneSDK.Classes.Methods
{
    // define Download specific methods
    internal class DownloadPunchMethods : GeneralMethods, IDownloadMethods<StandaloneSDKPunch>
    {
        /// <summary>
        /// Optional per-punch callback; it may be null.
        /// </summary>
        private StandaloneSDKProcessDownloadedDataDelegate<StandaloneSDKPunch> m_copFileMethod;

        #region constructors

        public DownloadPunchMethods(StandaloneSDKProcessDownloadedDataDelegate<StandaloneSDKPunch> copFileMethod, ReportProgressDelegate reportProgressMethod) : base(reportProgressMethod)
        {
            m_copFileMethod = copFileMethod;
        }

        #endregion

        public void PrepareDevice(IDevice device)
        {
            device.LoadPunchesInMemory();
        }

        /// <summary>
        /// For example, if field 6 returns 120, the download reads 120 punches.
        /// </summary>
        public int GetIterations(IDevice device)
        {
            return device.GetDeviceStatus(6);
        }

        public StandaloneSDKPunch DownloadData(IDevice device)
        {
            return device.DownloadPunch();
        }

        // process data - send back to program
        public void MethodToCallWithDownloadedData(StandaloneSDKPunch punch)
        {
            // A null callback skips processing, and the punch is not passed on.
            if (m_copFileMethod != null)
            {
                m_copFileMethod(punch);
            }
        }

        // post download: delete all general logs if the locator requests it
        public void PostDownloadMethod(IDevice device)
        {
            // The log is cleared only after the download and the callback calls have run, so
            // punches are not deleted before they are read.
            if(device.Locator.DeletePunchesAfterCapture)
            {
                device.ClearGLog();
            }
        }
    }
}
