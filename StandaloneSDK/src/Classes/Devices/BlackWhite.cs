/*
 * Wraps a device on the shared SDK that loads its punches with ReadAllGLogData. It also prepares
 * an employee alias before upload. It does not implement IDevice itself; it only reuses the
 * connection handling of GeneralDevice.
 */
using CommonData.Communications.StandaloneSDK;
using CommonData.Devices;
using StandaloneSDK.Classes.SDK;
using System.Text;

namespace StandaloneSDK.Classes.Devices
{
    internal class BlackWhite : GeneralDevice
    {
        #region constructors

        public BlackWhite(DeviceLocator locator, ISDK sdk) : base(locator, sdk) { }

        #endregion

        #region device methods

        public void LoadPunchesInMemory()
        {
            m_sdk.ReadAllGLogData();
        }

        public void SetUserInfo(StandaloneSDKEmployee employee)
        {
            // Aliases longer than 8 characters keep only their first 8; for example, a
            // 10-character alias loses its last 2.
            if (employee.Alias.Length > 8)
            {
                employee.Alias = employee.Alias.Substring(0, 8);
            }
            // The alias is turned into UTF-8 bytes, and those bytes are read back with
            // Encoding.Default. The employee object is changed in place.
            byte[] buffer = Encoding.UTF8.GetBytes(employee.Alias);
            //SDK: set the alias to ANSI format, standard is to use the ANSI characters + CP1250 encoding
            employee.Alias = Encoding.Default.GetString(buffer);
        }

        #endregion
    }
}
