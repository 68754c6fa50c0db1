/*
 * Operations the download and upload method classes perform on one device, no matter which wrapper
 * class sits behind it. Each call is forwarded to the device's SDK.
 */
using CommonData.Communications.StandaloneSDK;
using CommonData.Devices;

namespace StandaloneSDK.Classes.Devices
{
    internal interface IDevice
    {
        DeviceLocator Locator { get; }

        void Connect();
        void ClearGLog();
        /// <summary>
        /// Download calls this before reading any punch.
        /// </summary>
        void LoadPunchesInMemory();
        void Disconnect();
        /// <summary>
        /// The caller passes a status field code. The punch download passes 6 and treats the result
        /// as the number of punches to read.
        /// </summary>
        int GetDeviceStatus(int field);
        /// <summary>
        /// Returns one punch per call.
        /// </summary>
        StandaloneSDKPunch DownloadPunch();
        void SetUserGroup(int employeeCode, int groupId);
        void SetUserFingerprint(StandaloneSDKFingerprint fingerprint);
        void SetUserTZ(int employeeID, string tz);
        void SetUserInfo(StandaloneSDKEmployee employee);
        void SetWorkCode(StandaloneSDKEvent workCode);
    }
}
