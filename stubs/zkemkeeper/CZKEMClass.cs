// Stand-in for the terminals' SDK coclass zkemkeeper.CZKEMClass, a COM object that Mono cannot create (the first
// commit's ComImport declaration, zkemkeeper/src/CZKEMClass.cs, stays out of the build). Only the members the
// suite calls, with the interop's signatures. A connection opens the in-memory StandInTerminal at that address of this
// machine: what is sent is kept there and read back from there; serial lines are not there.
// Error codes are the ones the callers name (CommonData.Communications.DeviceError).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace zkemkeeper
{
    /// <summary>
    /// Keeps a connection to an in-memory terminal in m_terminal, and every call except the
    /// card-number pair first runs Connected(), which records NotConnected and gives false while
    /// there is none. Ok and Fail set the code that GetLastError hands back. Reads and writes of
    /// the terminal's users, templates, punches and settings hold m_terminal.Sync. ReadAllUserID
    /// and ReadGeneralLogData copy the users' numbers or the punches into this instance's queues,
    /// which the GetAll and GetGeneralLogData calls then drain one entry per call, so a read must
    /// come before each pass. m_cardNumber carries a card number between SetStrCardNumber,
    /// GetStrCardNumber and the user calls.
    /// </summary>
    public class CZKEMClass
    {
        protected const int Succeeded = 1, NoData = 0, InvalidParameter = 4, IoError = -2, NotConnected = -7;

        protected StandInTerminal m_terminal;
        protected int m_lastError;
        private string m_cardNumber = string.Empty;
        private Queue<StandInTerminal.PunchRecord> m_readPunches = new Queue<StandInTerminal.PunchRecord>();
        private Queue<string> m_readUsers = new Queue<string>();
        private bool m_eventsRegistered;

        public event _IZKEMEvents_OnAttTransactionExEventHandler OnAttTransactionEx;
        /// <summary>
        /// OnEnrollFinger and OnEnrollFingerEx are never raised by this class, and RegEvent hooks
        /// only punches for any nonzero mask, whereas the SDK raises each event type that the mask
        /// selects.
        /// </summary>
        public event _IZKEMEvents_OnEnrollFingerEventHandler OnEnrollFinger;
        public event _IZKEMEvents_OnEnrollFingerExEventHandler OnEnrollFingerEx;

        #region Connection and errors
        public virtual bool Connect_Net(string IPAdd, int Port)
        {
            Disconnect();
            m_terminal = StandInTerminal.At(IPAdd, Port);
            return m_terminal != null ? Ok() : Fail(NotConnected);
        }

        public virtual bool Connect_Com(int ComPort, int MachineNumber, int BaudRate)
        {
            Disconnect();
            return Fail(NotConnected);
        }

        public virtual void Disconnect()
        {
            if (m_terminal != null && m_eventsRegistered)
                m_terminal.Punched -= RaiseAttTransaction;
            m_eventsRegistered = false;
            m_terminal = null;
        }

        public virtual void GetLastError(ref int dwErrorCode)
        {
            dwErrorCode = m_lastError;
        }

        public virtual bool RegEvent(int dwMachineNumber, int EventMask)
        {
            if (!Connected()) return false;
            if (!m_eventsRegistered && EventMask != 0)
                m_terminal.Punched += RaiseAttTransaction;
            else if (m_eventsRegistered && EventMask == 0)
                m_terminal.Punched -= RaiseAttTransaction;
            m_eventsRegistered = EventMask != 0;
            return Ok();
        }

        private void RaiseAttTransaction(StandInTerminal.PunchRecord p)
        {
            OnAttTransactionEx?.Invoke(p.EnrollNumber, 0, p.InOutMode, p.VerifyMode, p.Time.Year, p.Time.Month, p.Time.Day, p.Time.Hour, p.Time.Minute, p.Time.Second, p.WorkCode);
        }

        public virtual bool ReadRTLog(int dwMachineNumber) => Connected() && Ok();

        /// <summary>Real-time punches are raised as OnAttTransactionEx when they happen, so no log is left to read.</summary>
        public virtual bool GetRTLog(int dwMachineNumber) => Connected() && Fail(NoData);

        /// <summary>
        /// The SDK's EnableDevice(false) stops the terminal from taking input. Here the flag is
        /// only written to the settings as "EnableDevice", and nothing in this class reads it back.
        /// </summary>
        public virtual bool EnableDevice(int dwMachineNumber, bool bFlag) => Store("EnableDevice", bFlag ? "1" : "0");
        public virtual bool RefreshData(int dwMachineNumber) => Connected() && Ok();
        /// <summary>
        /// The SDK holds uploads made after BeginBatchUpdate until BatchUpdate sends them. Here
        /// every write is applied to the terminal at once, and these two calls only check the
        /// connection.
        /// </summary>
        public virtual bool BeginBatchUpdate(int dwMachineNumber, int UpdateFlag) => Connected() && Ok();
        public virtual bool BatchUpdate(int dwMachineNumber) => Connected() && Ok();

        public virtual bool RestartDevice(int dwMachineNumber)
        {
            if (!Connected()) return false;
            Disconnect();
            return Ok();
        }
        #endregion

        #region Device information, options and clock
        public virtual bool GetSerialNumber(int dwMachineNumber, out string dwSerialNumber)
        {
            dwSerialNumber = m_terminal?.SerialNumber ?? string.Empty;
            return Connected() && Ok();
        }

        public virtual bool GetPlatform(int dwMachineNumber, ref string Platform)
        {
            if (!Connected()) return false;
            Platform = m_terminal.Platform;
            return Ok();
        }

        public virtual bool GetFirmwareVersion(int dwMachineNumber, ref string strVersion)
        {
            if (!Connected()) return false;
            strVersion = m_terminal.FirmwareVersion;
            return Ok();
        }

        public virtual bool GetDeviceFirmwareVersion(int dwMachineNumber, ref string strVersion) => GetFirmwareVersion(dwMachineNumber, ref strVersion);

        public virtual bool IsTFTMachine(int dwMachineNumber) => Connected() && m_terminal.IsTFT && Ok();

        /// <summary>Status 2 counts the users and 6 the punches, as the callers read them.</summary>
        public virtual bool GetDeviceStatus(int dwMachineNumber, int dwStatus, ref int dwValue)
        {
            if (!Connected()) return false;
            lock (m_terminal.Sync)
            {
                switch (dwStatus)
                {
                    case 2: dwValue = m_terminal.Users.Count; return Ok();
                    case 6: dwValue = m_terminal.Punches.Count; return Ok();
                    // Only status codes 2 and 6 are answered. Any other code fails with
                    // InvalidParameter, whereas the SDK reports further counts for other codes.
                    default: return Fail(InvalidParameter);
                }
            }
        }

        public virtual bool GetSysOption(int dwMachineNumber, string Option, out string Value)
        {
            Value = string.Empty;
            if (!Connected()) return false;
            lock (m_terminal.Sync)
                return m_terminal.Options.TryGetValue(Option ?? string.Empty, out Value) ? Ok() : Fail(NoData, out Value);
        }

        public virtual bool SetSysOption(int dwMachineNumber, string Option, string Value)
        {
            if (!Connected()) return false;
            if (string.IsNullOrEmpty(Option)) return Fail(InvalidParameter);
            lock (m_terminal.Sync)
                m_terminal.Options[Option] = Value ?? string.Empty;
            return Ok();
        }

        public virtual bool GetDeviceTime(int dwMachineNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            if (!Connected()) return false;
            DateTime now = m_terminal.Now;
            dwYear = now.Year; dwMonth = now.Month; dwDay = now.Day;
            dwHour = now.Hour; dwMinute = now.Minute; dwSecond = now.Second;
            return Ok();
        }

        /// <summary>Sets the terminal's clock to this computer's.</summary>
        public virtual bool SetDeviceTime(int dwMachineNumber)
        {
            if (!Connected()) return false;
            m_terminal.ClockOffset = TimeSpan.Zero;
            return Ok();
        }

        /// <summary>Sets the terminal's clock to the given date and time.</summary>
        public virtual bool SetDeviceTime2(int dwMachineNumber, int dwYear, int dwMonth, int dwDay, int dwHour, int dwMinute, int dwSecond)
        {
            if (!Connected()) return false;
            m_terminal.ClockOffset = new DateTime(dwYear, dwMonth, dwDay, dwHour, dwMinute, dwSecond) - DateTime.Now;
            return Ok();
        }

        public virtual bool GetDaylight(int dwMachineNumber, ref int Support, ref string BeginTime, ref string EndTime)
        {
            if (!Connected()) return false;
            lock (m_terminal.Sync)
            {
                if (!m_terminal.SettingsStore.TryGetValue("Daylight/Support", out string support)) return Fail(NoData);
                Support = int.Parse(support);
                BeginTime = m_terminal.SettingsStore["Daylight/Begin"];
                EndTime = m_terminal.SettingsStore["Daylight/End"];
            }
            return Ok();
        }

        public virtual bool SetDaylight(int dwMachineNumber, int Support, string BeginTime, string EndTime)
        {
            if (!Connected()) return false;
            lock (m_terminal.Sync)
            {
                m_terminal.Set("Daylight/Support", Support.ToString());
                m_terminal.Set("Daylight/Begin", BeginTime ?? string.Empty);
                m_terminal.Set("Daylight/End", EndTime ?? string.Empty);
            }
            return Ok();
        }

        public virtual bool SendFile(int dwMachineNumber, string FileName)
        {
            if (!Connected()) return false;
            if (!File.Exists(FileName)) return Fail(IoError);
            lock (m_terminal.Sync)
                m_terminal.Files[Path.GetFileName(FileName)] = File.ReadAllBytes(FileName);
            return Ok();
        }

        /// <summary>
        /// The SDK opens the door lock for Delay. Here the delay is only written to the settings
        /// under "ACUnlock".
        /// </summary>
        public virtual bool ACUnlock(int dwMachineNumber, int Delay) => Store("ACUnlock", Delay.ToString());
        #endregion

        #region Users and cards
        public virtual bool SetStrCardNumber(string ACardNumber)
        {
            m_cardNumber = ACardNumber ?? string.Empty;
            return true;
        }

        public virtual bool GetStrCardNumber(out string ACardNumber)
        {
            ACardNumber = m_cardNumber;
            return true;
        }

        /// <summary>Keeps the user with the card number last given to SetStrCardNumber.</summary>
        public virtual bool SSR_SetUserInfo(int dwMachineNumber, string dwEnrollNumber, string Name, string Password, int Privilege, bool Enabled)
        {
            if (!Connected()) return false;
            if (string.IsNullOrEmpty(dwEnrollNumber)) return Fail(InvalidParameter);
            lock (m_terminal.Sync)
            {
                if (!m_terminal.Users.TryGetValue(dwEnrollNumber, out StandInTerminal.User user))
                    m_terminal.Users[dwEnrollNumber] = user = new StandInTerminal.User();
                user.Name = Name ?? string.Empty;
                user.Password = Password ?? string.Empty;
                user.Privilege = Privilege;
                user.Enabled = Enabled;
                user.Card = m_cardNumber;
            }
            return Ok();
        }

        public virtual bool SetUserInfo(int dwMachineNumber, int dwEnrollNumber, string Name, string Password, int Privilege, bool Enabled)
            => SSR_SetUserInfo(dwMachineNumber, dwEnrollNumber.ToString(), Name, Password, Privilege, Enabled);

        /// <summary>Gives the user back and makes its card number the one GetStrCardNumber gives.</summary>
        public virtual bool SSR_GetUserInfo(int dwMachineNumber, string dwEnrollNumber, out string Name, out string Password, out int Privilege, out bool Enabled)
        {
            Name = Password = string.Empty; Privilege = 0; Enabled = false;
            if (!Connected()) return false;
            lock (m_terminal.Sync)
            {
                if (dwEnrollNumber == null || !m_terminal.Users.TryGetValue(dwEnrollNumber, out StandInTerminal.User user)) return Fail(NoData);
                Name = user.Name; Password = user.Password; Privilege = user.Privilege; Enabled = user.Enabled;
                m_cardNumber = user.Card;
            }
            return Ok();
        }

        public virtual bool GetUserInfo(int dwMachineNumber, int dwEnrollNumber, ref string Name, ref string Password, ref int Privilege, ref bool Enabled)
        {
            if (!SSR_GetUserInfo(dwMachineNumber, dwEnrollNumber.ToString(), out string name, out string password, out int privilege, out bool enabled)) return false;
            Name = name; Password = password; Privilege = privilege; Enabled = enabled;
            return true;
        }

        /// <summary>Loads the users' numbers for GetAllUserInfo and SSR_GetAllUserInfo to give one a call.</summary>
        public virtual bool ReadAllUserID(int dwMachineNumber)
        {
            if (!Connected()) return false;
            lock (m_terminal.Sync)
                m_readUsers = new Queue<string>(m_terminal.Users.Keys);
            return Ok();
        }

        public virtual bool SSR_GetAllUserInfo(int dwMachineNumber, out string dwEnrollNumber, out string Name, out string Password, out int Privilege, out bool Enabled)
        {
            dwEnrollNumber = Name = Password = string.Empty; Privilege = 0; Enabled = false;
            if (!Connected()) return false;
            while (m_readUsers.Count > 0)
            {
                dwEnrollNumber = m_readUsers.Dequeue();
                if (SSR_GetUserInfo(dwMachineNumber, dwEnrollNumber, out Name, out Password, out Privilege, out Enabled)) return true;
            }
            dwEnrollNumber = string.Empty;
            return Fail(NoData);
        }

        /// <summary>Gives only the users whose number is numeric, as its int parameter can hold.</summary>
        public virtual bool GetAllUserInfo(int dwMachineNumber, ref int dwEnrollNumber, ref string Name, ref string Password, ref int Privilege, ref bool Enabled)
        {
            while (SSR_GetAllUserInfo(dwMachineNumber, out string number, out string name, out string password, out int privilege, out bool enabled))
            {
                if (!int.TryParse(number, out int enrollNumber)) continue;
                dwEnrollNumber = enrollNumber; Name = name; Password = password; Privilege = privilege; Enabled = enabled;
                return true;
            }
            return false;
        }

        /// <summary>Backup numbers 0 to 9 delete that finger's template, 10 the password, 12 the user with all its data.</summary>
        public virtual bool SSR_DeleteEnrollData(int dwMachineNumber, string dwEnrollNumber, int dwBackupNumber)
        {
            if (!Connected()) return false;
            lock (m_terminal.Sync)
            {
                if (dwEnrollNumber == null || !m_terminal.Users.TryGetValue(dwEnrollNumber, out StandInTerminal.User user)) return Fail(NoData);
                if (dwBackupNumber >= 0 && dwBackupNumber <= 9)
                    return m_terminal.Templates.Remove(StandInTerminal.TemplateKey(dwEnrollNumber, dwBackupNumber)) ? Ok() : Fail(NoData);
                if (dwBackupNumber == 10)
                    user.Password = string.Empty;
                else if (dwBackupNumber == 12)
                {
                    m_terminal.DeleteUser(dwEnrollNumber);
                }
                else
                    return Fail(InvalidParameter);
            }
            return Ok();
        }

        public virtual bool SSR_DeleteEnrollDataExt(int dwMachineNumber, string dwEnrollNumber, int dwBackupNumber)
            => SSR_DeleteEnrollData(dwMachineNumber, dwEnrollNumber, dwBackupNumber);

        public virtual bool DeleteEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber)
            => SSR_DeleteEnrollData(dwMachineNumber, dwEnrollNumber.ToString(), dwBackupNumber);

        public virtual bool SetUserValidDate(int dwMachineNumber, string UserID, int Expires, int ValidCount, string StartDate, string EndDate)
        {
            if (!Connected()) return false;
            lock (m_terminal.Sync)
            {
                if (UserID == null || !m_terminal.Users.TryGetValue(UserID, out StandInTerminal.User user)) return Fail(NoData);
                user.Expires = Expires; user.ValidCount = ValidCount;
                user.StartDate = StartDate ?? string.Empty; user.EndDate = EndDate ?? string.Empty;
            }
            return Ok();
        }

        public virtual bool GetUserValidDate(int dwMachineNumber, string UserID, out int Expires, out int ValidCount, out string StartDate, out string EndDate)
        {
            Expires = ValidCount = 0; StartDate = EndDate = string.Empty;
            if (!Connected()) return false;
            lock (m_terminal.Sync)
            {
                if (UserID == null || !m_terminal.Users.TryGetValue(UserID, out StandInTerminal.User user)) return Fail(NoData);
                Expires = user.Expires; ValidCount = user.ValidCount; StartDate = user.StartDate; EndDate = user.EndDate;
            }
            return Ok();
        }

        public virtual bool SetUserGroup(int dwMachineNumber, int dwEnrollNumber, int UserGrp) => StoreForUser(dwEnrollNumber.ToString(), "UserGroup", UserGrp.ToString());
        public virtual bool SetUserTZStr(int dwMachineNumber, int dwEnrollNumber, string TZs) => StoreForUser(dwEnrollNumber.ToString(), "UserTZStr", TZs);
        public virtual bool SetUserTZs(int dwMachineNumber, int dwEnrollNumber, ref int TZs) => StoreForUser(dwEnrollNumber.ToString(), "UserTZs", TZs.ToString());
        public virtual bool SSR_SetUserSMS(int dwMachineNumber, string dwEnrollNumber, int SMSID) => StoreForUser(dwEnrollNumber, "UserSMS", SMSID.ToString(), "/" + SMSID);

        public virtual bool SSR_DeleteUserSMS(int dwMachineNumber, string dwEnrollNumber, int SMSID) => Remove("UserSMS/" + dwEnrollNumber + "/" + SMSID);
        #endregion

        #region Fingerprints and faces
        public virtual bool SetUserTmpExStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, int Flag, string TmpData)
        {
            if (!Connected()) return false;
            if (string.IsNullOrEmpty(dwEnrollNumber) || dwFingerIndex < 0 || dwFingerIndex > 9 || string.IsNullOrEmpty(TmpData)) return Fail(InvalidParameter);
            lock (m_terminal.Sync)
            {
                if (!m_terminal.Users.ContainsKey(dwEnrollNumber)) return Fail(NoData);
                m_terminal.Templates[StandInTerminal.TemplateKey(dwEnrollNumber, dwFingerIndex)] = new KeyValuePair<int, string>(Flag, TmpData);
            }
            return Ok();
        }

        public virtual bool SSR_SetUserTmpStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, string TmpData)
            => SetUserTmpExStr(dwMachineNumber, dwEnrollNumber, dwFingerIndex, 1, TmpData);

        public virtual bool SetUserTmpStr(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex, string TmpData)
            => SetUserTmpExStr(dwMachineNumber, dwEnrollNumber.ToString(), dwFingerIndex, 1, TmpData);

        public virtual bool GetUserTmpExStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out int Flag, out string TmpData, out int TmpLength)
        {
            Flag = 0; TmpData = string.Empty; TmpLength = 0;
            if (!Connected()) return false;
            lock (m_terminal.Sync)
            {
                if (!m_terminal.Templates.TryGetValue(StandInTerminal.TemplateKey(dwEnrollNumber, dwFingerIndex), out var template)) return Fail(NoData);
                Flag = template.Key; TmpData = template.Value; TmpLength = template.Value.Length;
            }
            return Ok();
        }

        public virtual bool SSR_GetUserTmpStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out string TmpData, out int TmpLength)
            => GetUserTmpExStr(dwMachineNumber, dwEnrollNumber, dwFingerIndex, out int flag, out TmpData, out TmpLength);

        public virtual bool GetUserTmpStr(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex, ref string TmpData, ref int TmpLength)
        {
            if (!GetUserTmpExStr(dwMachineNumber, dwEnrollNumber.ToString(), dwFingerIndex, out int flag, out string data, out int length)) return false;
            TmpData = data; TmpLength = length;
            return true;
        }

        /// <summary>The templates are kept in the terminal's memory, so there is nothing more to load.</summary>
        public virtual bool ReadAllTemplate(int dwMachineNumber) => Connected() && Ok();

        public virtual bool SSR_DelUserTmp(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex)
        {
            if (!Connected()) return false;
            lock (m_terminal.Sync)
                return m_terminal.Templates.Remove(StandInTerminal.TemplateKey(dwEnrollNumber, dwFingerIndex)) ? Ok() : Fail(NoData);
        }

        public virtual bool SSR_DelUserTmpExt(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex) => SSR_DelUserTmp(dwMachineNumber, dwEnrollNumber, dwFingerIndex);
        public virtual bool DelUserTmp(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex) => SSR_DelUserTmp(dwMachineNumber, dwEnrollNumber.ToString(), dwFingerIndex);

        public virtual bool SetUserFaceStr(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex, string TmpData, int TmpLength)
        {
            if (!Connected()) return false;
            if (string.IsNullOrEmpty(dwEnrollNumber) || string.IsNullOrEmpty(TmpData)) return Fail(InvalidParameter);
            lock (m_terminal.Sync)
            {
                if (!m_terminal.Users.ContainsKey(dwEnrollNumber)) return Fail(NoData);
                m_terminal.Faces[StandInTerminal.TemplateKey(dwEnrollNumber, dwFaceIndex)] = TmpData;
            }
            return Ok();
        }

        public virtual bool GetUserFaceStr(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex, ref string TmpData, ref int TmpLength)
        {
            if (!Connected()) return false;
            lock (m_terminal.Sync)
            {
                if (!m_terminal.Faces.TryGetValue(StandInTerminal.TemplateKey(dwEnrollNumber, dwFaceIndex), out string face)) return Fail(NoData);
                TmpData = face; TmpLength = face.Length;
            }
            return Ok();
        }

        public virtual bool DelUserFace(int dwMachineNumber, string dwEnrollNumber, int dwFaceIndex)
        {
            if (!Connected()) return false;
            lock (m_terminal.Sync)
                return m_terminal.Faces.Remove(StandInTerminal.TemplateKey(dwEnrollNumber, dwFaceIndex)) ? Ok() : Fail(NoData);
        }

        /// <summary>Starts an enrolment at the terminal. No finger is ever laid on this one, so no enrolment event follows.</summary>
        public virtual bool StartEnrollEx(string UserID, int FingerID, int Flag)
        {
            if (!Connected()) return false;
            return string.IsNullOrEmpty(UserID) || FingerID < 0 || FingerID > 9 ? Fail(InvalidParameter) : Ok();
        }
        #endregion

        #region Punches
        /// <summary>Loads the punches for SSR_GetGeneralLogData and GetGeneralExtLogData to give one a call.</summary>
        public virtual bool ReadGeneralLogData(int dwMachineNumber)
        {
            if (!Connected()) return false;
            lock (m_terminal.Sync)
            {
                m_readPunches = new Queue<StandInTerminal.PunchRecord>(m_terminal.Punches);
                return m_readPunches.Count > 0 ? Ok() : Fail(NoData);
            }
        }

        public virtual bool ReadAllGLogData(int dwMachineNumber) => ReadGeneralLogData(dwMachineNumber);

        public virtual bool SSR_GetGeneralLogData(int dwMachineNumber, out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, ref int dwWorkCode)
        {
            dwEnrollNumber = string.Empty;
            dwVerifyMode = dwInOutMode = dwYear = dwMonth = dwDay = dwHour = dwMinute = dwSecond = 0;
            if (!Connected()) return false;
            if (m_readPunches.Count == 0) return Fail(NoData);
            StandInTerminal.PunchRecord p = m_readPunches.Dequeue();
            dwEnrollNumber = p.EnrollNumber; dwVerifyMode = p.VerifyMode; dwInOutMode = p.InOutMode; dwWorkCode = p.WorkCode;
            dwYear = p.Time.Year; dwMonth = p.Time.Month; dwDay = p.Time.Day;
            dwHour = p.Time.Hour; dwMinute = p.Time.Minute; dwSecond = p.Time.Second;
            return Ok();
        }

        /// <summary>Gives only the punches whose user number is numeric, as its int parameter can hold.</summary>
        public virtual bool GetGeneralExtLogData(int dwMachineNumber, ref int dwEnrollNumber, ref int dwVerifyMode, ref int dwInOutMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond, ref int dwWorkCode, ref int dwReserved)
        {
            int workCode = 0;
            while (SSR_GetGeneralLogData(dwMachineNumber, out string number, out int verify, out int inOut, out int year, out int month, out int day, out int hour, out int minute, out int second, ref workCode))
            {
                if (!int.TryParse(number, out int enrollNumber)) continue;
                dwEnrollNumber = enrollNumber; dwVerifyMode = verify; dwInOutMode = inOut; dwWorkCode = workCode;
                dwYear = year; dwMonth = month; dwDay = day; dwHour = hour; dwMinute = minute; dwSecond = second;
                return true;
            }
            return false;
        }

        public virtual bool ClearGLog(int dwMachineNumber)
        {
            if (!Connected()) return false;
            lock (m_terminal.Sync)
                m_terminal.Punches.Clear();
            m_readPunches.Clear();
            return Ok();
        }
        #endregion

        #region Device data tables
        public virtual bool SSR_SetDeviceData(int dwMachineNumber, string TableName, string Datas, string Options)
        {
            if (!Connected()) return false;
            if (string.IsNullOrEmpty(TableName) || string.IsNullOrEmpty(Datas)) return Fail(InvalidParameter);
            lock (m_terminal.Sync)
                m_terminal.SetTableRows(TableName, Datas);
            return Ok();
        }

        public virtual bool SSR_GetDeviceData(int dwMachineNumber, out string Buffer, int BufferSize, string TableName, string FiledNames, string Filter, string Options)
        {
            Buffer = string.Empty;
            if (!Connected()) return false;
            lock (m_terminal.Sync)
            {
                var rows = m_terminal.TableRows(TableName ?? string.Empty, Filter);
                if (rows.Count == 0) return Fail(NoData);
                Buffer = m_terminal.TableText(TableName, rows, FiledNames);
            }
            return Ok();
        }

        public virtual int SSR_GetDeviceDataCount(string TableName, string Filter, string Options)
        {
            if (!Connected()) return NotConnected;
            lock (m_terminal.Sync)
                return m_terminal.TableRows(TableName ?? string.Empty, Filter).Count;
        }

        public virtual bool SSR_DeleteDeviceData(int dwMachineNumber, string TableName, string Datas, string Options)
        {
            if (!Connected()) return false;
            lock (m_terminal.Sync)
                m_terminal.DeleteTableRows(TableName ?? string.Empty, Datas);
            return Ok();
        }
        #endregion

        #region Access settings, messages, work codes and keys
        public virtual bool SetTZInfo(int dwMachineNumber, int TZIndex, string TZ) => Store("TZInfo/" + TZIndex, TZ);
        public virtual bool SetGroupTZStr(int dwMachineNumber, int GroupIndex, string TZs) => Store("GroupTZStr/" + GroupIndex, TZs);

        public virtual bool SSR_SetGroupTZ(int dwMachineNumber, int GroupNo, int Tz1, int Tz2, int Tz3, int VaildHoliday, int VerifyStyle)
            => Store("GroupTZ/" + GroupNo, string.Join(",", Tz1, Tz2, Tz3, VaildHoliday, VerifyStyle));

        public virtual bool SetUnlockGroups(int dwMachineNumber, string Grps) => Store("UnlockGroups", Grps);
        public virtual bool SetHoliday(int dwMachineNumber, string Holiday) => Store("Holiday/" + (Holiday ?? string.Empty).Split(':')[0], Holiday);

        public virtual bool SSR_SetHoliday(int dwMachineNumber, int HolidayID, int BeginMonth, int BeginDay, int EndMonth, int EndDay, int TimeZoneID)
            => Store("Holiday/" + HolidayID, string.Join(",", BeginMonth, BeginDay, EndMonth, EndDay, TimeZoneID));

        public virtual bool SetSMS(int dwMachineNumber, int ID, int Tag, int ValidMinutes, string StartTime, string Content)
            => Store("SMS/" + ID, string.Join(",", Tag, ValidMinutes, StartTime) + "," + Content);

        public virtual bool SetWorkCode(int WorkCodeID, int AWorkCode) => Store("WorkCode/" + WorkCodeID, AWorkCode.ToString());
        public virtual bool SSR_SetWorkCode(int AWorkCode, string Name) => Store("WorkCode/" + AWorkCode, Name);
        public virtual bool DeleteWorkCode(int WorkCodeID) => Remove("WorkCode/" + WorkCodeID);
        public virtual bool SSR_DeleteWorkCode(int PIN) => Remove("WorkCode/" + PIN);
        public virtual bool ClearWorkCode() => RemoveAll("WorkCode/");
        public virtual bool SSR_ClearWorkCode() => RemoveAll("WorkCode/");

        public virtual bool SetShortkey(int dwMachineNumber, int ShortKeyID, string ShortKeyName, string FunctionName, int ShortKeyFun, int StateCode, string StateName, string Description, int StateAutoChange, string StateAutoChangeTime)
            => Store("Shortkey/" + ShortKeyID, string.Join(",", ShortKeyName, FunctionName, ShortKeyFun, StateCode, StateName, Description, StateAutoChange, StateAutoChangeTime));
        #endregion

        #region Helpers
        protected bool Connected() => m_terminal != null || Fail(NotConnected);

        protected bool Ok()
        {
            m_lastError = Succeeded;
            return true;
        }

        protected bool Fail(int error)
        {
            m_lastError = error;
            return false;
        }

        private bool Fail(int error, out string value)
        {
            value = string.Empty;
            return Fail(error);
        }

        protected bool Store(string key, string value)
        {
            if (!Connected()) return false;
            lock (m_terminal.Sync)
                m_terminal.Set(key, value ?? string.Empty);
            return Ok();
        }

        protected bool StoreForUser(string enrollNumber, string call, string value, string suffix = "")
        {
            if (!Connected()) return false;
            lock (m_terminal.Sync)
            {
                if (enrollNumber == null || !m_terminal.Users.ContainsKey(enrollNumber)) return Fail(NoData);
                m_terminal.Set(call + "/" + enrollNumber + suffix, value ?? string.Empty);
            }
            return Ok();
        }

        protected bool Remove(string key)
        {
            if (!Connected()) return false;
            lock (m_terminal.Sync)
                return m_terminal.SettingsStore.Remove(key) ? Ok() : Fail(NoData);
        }

        protected bool RemoveAll(string prefix)
        {
            if (!Connected()) return false;
            lock (m_terminal.Sync)
                m_terminal.RemoveSettings(prefix);
            return Ok();
        }
        #endregion
    }
}
