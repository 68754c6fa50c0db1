/*
 * Card-reader device wrapper. Every IDevice call is forwarded to the SSR_ or plain SDK call of the
 * same purpose, and Connect and Disconnect come from GeneralDevice. Fingerprint upload is the one
 * operation this wrapper refuses.
 */
using CommonData.Communications.StandaloneSDK;
using CommonData.Devices;
using StandaloneSDK.Classes.SDK;
using StandaloneSDK.Exceptions;
using StandaloneSDK.Language;

namespace StandaloneSDK.Classes.Devices
{
    internal class IclockCard : GeneralDevice, IDevice
    {
        #region constructors

        public IclockCard(DeviceLocator locator, ISDK sdk) : base(locator, sdk) { }

        #endregion

        #region IDevice implementation

        public void ClearGLog()
        {
            m_sdk.ClearGLog();
        }

        /// <summary>
        /// Loads the general log into SDK memory so that DownloadPunch calls can read it.
        /// </summary>
        public void LoadPunchesInMemory()
        {
            m_sdk.ReadGeneralLogData();
        }

        public int GetDeviceStatus(int field)
        {
            return m_sdk.GetDeviceStatus(field);
        }

        /// <summary>
        /// Each call returns the next punch from the log that LoadPunchesInMemory loaded.
        /// </summary>
        public StandaloneSDKPunch DownloadPunch()
        {
            return m_sdk.SSR_GetGeneralLogData();
        }

        public void SetUserGroup(int employeeCode, int groupId)
        {
            m_sdk.SetUserGroup(employeeCode, groupId);
        }

        /// <summary>
        /// Always throws, with the locator attached, so callers can report which device refused the
        /// upload.
        /// </summary>
        public void SetUserFingerprint(StandaloneSDKFingerprint fingerprint)
        {
            throw new OperationNotSupportedException(ExceptionTexts.UploadFingerprintsNotSupported, m_deviceLocator);
        }

        /// <summary>
        /// The time zone goes through as a string, unchanged.
        /// </summary>
        public void SetUserTZ(int employeeID, string tz)
        {
            m_sdk.SetUserTZStr(employeeID, tz);
        }

        /// <summary>
        /// The employee is passed to the SDK unchanged, with no alias trimming.
        /// </summary>
        public void SetUserInfo(StandaloneSDKEmployee employee)
        {
            m_sdk.SSR_SetUserInfo(employee);
        }

        public void SetWorkCode(StandaloneSDKEvent workCode)
        {
            m_sdk.SSR_SetWorkCode(workCode);
        }

        #endregion
    }
}
