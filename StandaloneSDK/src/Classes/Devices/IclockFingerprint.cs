/*
 * Fingerprint-reader device wrapper, and the type DeviceFactory returns for every locator. Each
 * IDevice call is forwarded to a single SDK call, and Connect and Disconnect come from
 * GeneralDevice. Fingerprints upload through SSR_SetUserTmpStr.
 */
using CommonData.Communications.StandaloneSDK;
using CommonData.Devices;
using StandaloneSDK.Classes.SDK;

namespace StandaloneSDK.Classes.Devices
{
    internal class IclockFingerprint : GeneralDevice, IDevice
    {
        #region constructors

        public IclockFingerprint(DeviceLocator locator, ISDK sdk) : base(locator, sdk) { }

        #endregion

        #region IDevice implementation
                
        public void ClearGLog()
        {
            m_sdk.ClearGLog();      
        }

        /// <summary>
        /// Loads the general log into SDK memory so that DownloadPunch can read it one record at a
        /// time.
        /// </summary>
        public void LoadPunchesInMemory()
        {
            m_sdk.ReadGeneralLogData();
        }

        public int GetDeviceStatus(int field)
        {
            return m_sdk.GetDeviceStatus(field);
        }

        public StandaloneSDKPunch DownloadPunch()
        {
            // Gives the next punch from the loaded log on each call.
            return m_sdk.SSR_GetGeneralLogData();
        }

        public void SetUserGroup(int employeeCode, int groupId)
        {
            m_sdk.SetUserGroup(employeeCode, groupId);
        }

        public void SetUserFingerprint(StandaloneSDKFingerprint fingerprint)
        {
            // Sends the whole fingerprint object; the SDK call handles its fields.
            m_sdk.SSR_SetUserTmpStr(fingerprint);
        }

        public void SetUserTZ(int employeeID, string tz)
        {
            m_sdk.SetUserTZStr(employeeID, tz);
        }

        public void SetUserInfo(StandaloneSDKEmployee employee)
        {
            // Sends the employee unchanged; the alias is not trimmed here.
            m_sdk.SSR_SetUserInfo(employee);
        }

        public void SetWorkCode(StandaloneSDKEvent workCode)
        {
            m_sdk.SSR_SetWorkCode(workCode);
        }

        #endregion
    }
}
