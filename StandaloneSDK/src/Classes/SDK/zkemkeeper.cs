/*
 * Wraps a CZKEMClass object for the single device named by the locator handed to the base class.
 * Most methods pass the locator's DeviceID, converted with ToInt, as the first argument. Most also
 * turn a false return into a zkemkeeperException whose message and code come from GetLastError.
 * That exception carries the locator and, where given, the data being sent. Read methods collect
 * ref and out locals and map them into StandaloneSDKPunch, StandaloneSDKEmployee or
 * StandaloneSDKFingerprint objects. Disconnect, ReadAllGLogData and IsTFTMachine never check for a
 * false result and never throw from it.
 */
using CommonData.Communications.StandaloneSDK;
using CommonData.Devices;
using ExtensionMethods;
using StandaloneSDK.Exceptions;

namespace StandaloneSDK.Classes.SDK
{
    internal partial class zkemkeeper : GeneralSDK, ISDK
    {
        /// <summary>
        /// Built once in the constructor and used by every method here; each new wrapper has its
        /// own object.
        /// </summary>
        private global::zkemkeeper.CZKEMClass m_sdk;

        public zkemkeeper(DeviceLocator locator) : base(locator)
        {
            m_sdk = new global::zkemkeeper.CZKEMClass();
        }

        /// <summary>
        /// Always throws. The error code is fetched from the library just after the failed call,
        /// and GetErrorMessageFromLastError maps it to its DeviceError name, or to its digits when
        /// no name is defined. For example, a code of 5 with no matching name yields the message
        /// "5". dataThatFailed is null by default; write methods set it to the object they were
        /// sending.
        /// </summary>
        protected void ThrowzkemkeeperException(object dataThatFailed = null)
        {
            int errorCode = this.GetLastError();
            throw new zkemkeeperException(GetErrorMessageFromLastError(errorCode), errorCode, m_deviceLocator, dataThatFailed);
        }

        #region General Manipulation
        public void Connect_Net()
        {
            // The IP is sent in its string form along with the locator's port; a false result
            // throws.
            if (!m_sdk.Connect_Net(m_deviceLocator.DeviceIP.ToString(), m_deviceLocator.Port))
            {
                this.ThrowzkemkeeperException();
            }
        }

        public void Connect_Com()
        {
            // Opens a serial link with the device's Puerto value and the DeviceID as a number,
            // plus a fixed 9600 as the last argument.
            if (!m_sdk.Connect_Com(m_deviceLocator.Device.Puerto, m_deviceLocator.DeviceID.ToInt(), 9600))
            {
                this.ThrowzkemkeeperException();
            }
        }

        public void ClearGLog()
        {
            if (!m_sdk.ClearGLog(m_deviceLocator.DeviceID.ToInt()))
            {
                this.ThrowzkemkeeperException();
            }
        }

        public void ReadGeneralLogData()
        {
            if (!m_sdk.ReadGeneralLogData(m_deviceLocator.DeviceID.ToInt()))
            {
                this.ThrowzkemkeeperException();
            }
        }

        /// <summary>
        /// The library's return value is ignored. The local starts at 0, so 0 is returned when the
        /// library leaves it untouched.
        /// </summary>
        public int GetLastError()
        {
            int lastError = 0;
            m_sdk.GetLastError(ref lastError);
            return lastError;
        }

        /// <summary>
        /// Reads one log record into out locals and copies them, in the same order, into a
        /// StandaloneSDKPunch. The punch also gets the locator and the by-ref nErrorCode, which
        /// starts at 0. A false return throws before any punch exists, with no data attached.
        /// </summary>
        public StandaloneSDKPunch SSR_GetGeneralLogData()
        {
            int dwEnrollNumber;
            int dwManipulation;
            int dwCardNumber;
            int dwDay;
            int dwHour;
            int dwMinute;
            int dwSecond;
            int dwWorkCode;
            string verifyMode;
            int nErrorCode = 0;
            if (!m_sdk.SSR_GetGeneralLogData(
                m_deviceLocator.DeviceID.ToInt(),
                out verifyMode,
                out dwEnrollNumber,
                out dwManipulation,
                out dwCardNumber,
                out dwDay,
                out dwHour,
                out dwMinute,
                out dwSecond,
                out dwWorkCode,
                ref nErrorCode))
            {
                this.ThrowzkemkeeperException();
            }
            return new StandaloneSDKPunch(m_deviceLocator, verifyMode, dwEnrollNumber, dwManipulation, dwCardNumber, dwDay, dwHour, dwMinute, dwSecond, dwWorkCode, nErrorCode);
        }

        /// <summary>
        /// Returns the value the library writes for the requested status field. The local starts at
        /// 0, and a false return throws instead.
        /// </summary>
        public int GetDeviceStatus(int field)
        {
            int statusValue = 0;
            if (!m_sdk.GetDeviceStatus(m_deviceLocator.DeviceID.ToInt(), field, ref statusValue))
            {
                this.ThrowzkemkeeperException();
            }
            return statusValue;
        }
        #endregion
        #region Device Manipulation

        public void SetUserGroup(int employeeCode, int groupId)
        {
            if (!m_sdk.SetUserGroup(
                m_deviceLocator.DeviceID.ToInt(),
                employeeCode,
                groupId
                ))
            {
                this.ThrowzkemkeeperException();
            }
        }

        /// <summary>
        /// EmployeeID is passed as a string and FingerID through ToInt; on failure the fingerprint
        /// is the exception's data.
        /// </summary>
        public void SSR_SetUserTmpStr(StandaloneSDKFingerprint fingerprint)
        {
            if (!m_sdk.SSR_SetUserTmpStr(
                  m_deviceLocator.DeviceID.ToInt(),
                  fingerprint.EmployeeID,
                  fingerprint.FingerID.ToInt(),
                  fingerprint.Template))
            {
                this.ThrowzkemkeeperException(fingerprint);
            }
        }

        /// <summary>
        /// Here EmployeeID goes through ToInt as well as FingerID, unlike SSR_SetUserTmpStr.
        /// </summary>
        public void SetUserTmpStr(StandaloneSDKFingerprint fingerprint)
        {
            if (!m_sdk.SetUserTmpStr(
                  m_deviceLocator.DeviceID.ToInt(),
                  fingerprint.EmployeeID.ToInt(),
                  fingerprint.FingerID.ToInt(),
                  fingerprint.Template))
            {
                this.ThrowzkemkeeperException(fingerprint);
            }
        }

        /// <summary>
        /// The tz string is passed as given; a failure throws with no data.
        /// </summary>
        public void SetUserTZStr(int employeeID, string tz)
        {
            if (!m_sdk.SetUserTZStr(
                    m_deviceLocator.DeviceID.ToInt(),
                    employeeID,
                    tz))
            {
                this.ThrowzkemkeeperException();
            }
        }

        /// <summary>
        /// Sends the string ID, alias, password, privileges and enabled flag together. On failure
        /// the employee object rides in the exception.
        /// </summary>
        public void SSR_SetUserInfo(StandaloneSDKEmployee employee)
        {
            if (!m_sdk.SSR_SetUserInfo(
                    m_deviceLocator.DeviceID.ToInt(),
                    employee.EmployeeID,
                    employee.Alias,
                    employee.Password,
                    employee.Privileges,
                    employee.Enabled))
            {
                this.ThrowzkemkeeperException(employee);
            }
        }

        /// <summary>
        /// Only the code, through ToInt, and its description are sent; no machine number is passed.
        /// </summary>
        public void SSR_SetWorkCode(StandaloneSDKEvent workCode)
        {
            if (!m_sdk.SSR_SetWorkCode(
                    workCode.Code.ToInt(),
                    workCode.Description))
            {
                this.ThrowzkemkeeperException(workCode);
            }
        }

        /// <summary>
        /// The library result goes unchecked, so a failed disconnect raises nothing.
        /// </summary>
        public void Disconnect()
        {
            m_sdk.Disconnect();
        }

        /// <summary>
        /// As with Disconnect, the result is dropped and nothing is thrown.
        /// </summary>
        public void ReadAllGLogData()
        {
            m_sdk.ReadAllGLogData(m_deviceLocator.DeviceID.ToInt());
        }

        /// <summary>
        /// No machine number is passed; a false result throws without data.
        /// </summary>
        public void ClearWorkcode()
        {
            if (!m_sdk.ClearWorkCode())
            {
                this.ThrowzkemkeeperException();
            }
        }

        public void SetWorkCode(StandaloneSDKEvent workCode)
        {
            if (!m_sdk.SetWorkCode(
                workCode.Code.ToInt(),
                workCode.Code.ToInt()))
            {
                this.ThrowzkemkeeperException(workCode);
            }
        }

        /// <summary>
        /// The work code number itself becomes the exception's data.
        /// </summary>
        public void DeleteWorkCode(int workCode)
        {
            if (!m_sdk.DeleteWorkCode(workCode))
            {
                this.ThrowzkemkeeperException(workCode);
            }
        }

        /// <summary>
        /// EmployeeID and FingerID both go through ToInt before the delete call.
        /// </summary>
        public void DelUserTmp(StandaloneSDKFingerprint fingerprint)
        {
            if (!m_sdk.DelUserTmp(
                    m_deviceLocator.DeviceID.ToInt(),
                    fingerprint.EmployeeID.ToInt(),
                    fingerprint.FingerID.ToInt()))
            {
                this.ThrowzkemkeeperException(fingerprint);
            }
        }

        /// <summary>
        /// EmployeeID goes as a string, with a fixed 0 placed between the finger index and the
        /// template.
        /// </summary>
        public void SetUserTmpExStr(StandaloneSDKFingerprint fingerprint)
        {
            if (!m_sdk.SetUserTmpExStr(
                    m_deviceLocator.DeviceID.ToInt(),
                    fingerprint.EmployeeID,
                    fingerprint.FingerID.ToInt(),
                    0,
                    fingerprint.Template))
            {
                this.ThrowzkemkeeperException(fingerprint);
            }
        }

        #endregion
        #region Upload/Download Data

        /// <summary>
        /// Reads one user into ref locals that start at 0, empty strings and false, then builds the
        /// employee. The enroll number turns into the string ID, so 15 yields EmployeeID "15". A
        /// failure throws without data.
        /// </summary>
        public StandaloneSDKEmployee GetAllUserInfo()
        {
            int dwEnrollNumber = 0;
            int dwPrivilege = 0;
            bool bEnabled = false;
            string strName = string.Empty;
            string strPassword = string.Empty;
            if (!m_sdk.GetAllUserInfo(m_deviceLocator.DeviceID.ToInt(), ref dwEnrollNumber, ref strName, ref strPassword, ref dwPrivilege, ref bEnabled))
            {
                this.ThrowzkemkeeperException();
            }
            return new StandaloneSDKEmployee
            {
                Alias = strName,
                EmployeeID = dwEnrollNumber.ToString(),
                Enabled = bEnabled,
                Password = strPassword,
                Privileges = dwPrivilege,
            };
        }

        /// <summary>
        /// Fetches one template for the given employee and finger, returned with BiokeyVersion
        /// fixed at 9 and both IDs as strings. For example, employee 7 and finger 2 give "7" and
        /// "2". On failure the employee number, not a fingerprint, is attached as data.
        /// </summary>
        public StandaloneSDKFingerprint GetUserTmpStr(int employeeId, int fingerId)
        {
            string fingerTemplate = string.Empty;
            int actualSize = 0;
            if (!m_sdk.GetUserTmpStr(m_deviceLocator.DeviceID.ToInt(), employeeId, fingerId, ref fingerTemplate, ref actualSize))
            {
                this.ThrowzkemkeeperException(employeeId);
            }
            return new StandaloneSDKFingerprint
            {
                BiokeyVersion = 9,
                EmployeeID = employeeId.ToString(),
                FingerID = fingerId.ToString(),
                Template = fingerTemplate,
            };
        }
        #endregion

        #region Unused Methods

        /// <summary>
        /// SetStrCardNumber: Sets the current card number to be scan. 
        /// D: Color model: 85
        /// I: cardnumber
        /// RF:
        /// O: 0
        /// P: 0
        /// </summary>
        /// <param name="cardNumber"></param>
        public void SetStrCardNumber(string cardNumber)
        {
            // No machine number is passed; on failure the card number string is attached as the
            // exception's data.
            if (!m_sdk.SetStrCardNumber(cardNumber))
            {
                this.ThrowzkemkeeperException(cardNumber);
            }
        }

        /// <summary>
        /// IsTFTMachine: Identifl, color machines.
        /// D: Color model: 80
        /// I: i
        /// RF: true, false
        /// O: 0
        /// P: 0
        /// </summary>
        /// <returns></returns>
        public bool IsTFTMachine()
        {
            // Hands back the library's boolean directly and never throws.
            return m_sdk.IsTFTMachine(m_deviceLocator.DeviceID.ToInt());
        }

        /// <summary>
        /// RefreshData: Refrescates the data inside device.
        /// D: Color model: 61
        /// I: i
        /// RF: true, false
        /// O: 0
        /// P: 0
        /// </summary>
        public void RefreshData()
        {
            if (!m_sdk.RefreshData(m_deviceLocator.DeviceID.ToInt()))
            {
                this.ThrowzkemkeeperException();
            }
        }

        /// <summary>
        /// DeleteEnrollData: Deletes the fingerprint for the given employee.
        /// D: Color model: 15
        /// I: i, dwNumer, dwFingerIndex
        /// RF: true, false
        /// O: 0
        /// P: 0
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="fingerId"></param>
        public void DeleteEnrollData(int employeeId, int fingerId)
        {
            if (!m_sdk.DeleteEnrollData(
                  m_deviceLocator.DeviceID.ToInt(),
                  employeeId,
                  m_deviceLocator.DeviceID.ToInt(),
                    fingerId))
            {
                this.ThrowzkemkeeperException();
            }
        }

        /// <summary>
        /// SetTZInfo: Sets new time structure (index)
        /// D: Color model: 65
        /// I: i, index, time slots
        /// RF: true, false
        /// O: 0
        /// P: 0
        /// </summary>
        /// <param name="index"></param>
        /// <param name="timeSlots"></param>
        public void SetTZInfo(int index, string timeSlots)
        {
            // The index and time-slot string pass through unchanged; a failure throws with no
            // data.
            if (!m_sdk.SetTZInfo(m_deviceLocator.DeviceID.ToInt(), index, timeSlots))
            {
                this.ThrowzkemkeeperException();
            }
        }

        /// <summary>
        /// SetGroupTZStr: Sets a new group timezone structure (index)
        /// D: Color model: 69
        /// I: i, index, time slots
        /// RF: true, false
        /// O: 0
        /// P: 0
        /// </summary>
        /// <param name="index"></param>
        /// <param name="timeSlots"></param>
        public void SetGroupTZStr(int index, string timeSlots)
        {
            if (!m_sdk.SetGroupTZStr(m_deviceLocator.DeviceID.ToInt(), index, timeSlots))
            {
                this.ThrowzkemkeeperException();
            }
        }

        /// <summary>
        /// SetSysOption: Sets a new system option with the specified value.
        /// D: Color model: 50
        /// I: i, option, value
        /// RF: true, false
        /// O: 0
        /// P: 0
        /// </summary>
        /// <param name="option"></param>
        /// <param name="value"></param>
        public void SetSysOption(string option, string value)
        {
            // Option and value go as strings; a false result throws with no data attached.
            if (!m_sdk.SetSysOption(m_deviceLocator.DeviceID.ToInt(), option, value))
            {
                this.ThrowzkemkeeperException();
            }
        }
        #endregion
    }
}
