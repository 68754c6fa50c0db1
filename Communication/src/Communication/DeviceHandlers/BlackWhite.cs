/*
 * Drives one terminal model through the `Zk` SDK object. It loads and clears work codes
 * ("incidents"), uploads and deletes employees, pushes access settings and holidays, reads
 * attendance logs, and moves fingerprint templates. Each task method uses the lists and ids held
 * by `DeviceHandler`, such as `_eventsToUpload`, `_employeesToUpload`, `_deviceId`,
 * `dwMachineNumber` and `m_companyId`. It reports progress and messages through the `Raise*`
 * events, then writes one `TerminalLog` with `SaveTerminalLog`. Success counters are compared with
 * the list size to choose between the "complete" and "incomplete" log message, and the outcome is
 * returned as a `TaskExecResultItem`. Most loops stop as soon as `IsCommOk()` turns false.
 */
using System;
using System.Linq;
using System.Security;
using System.Collections.Specialized;

using Communication.DeviceClasses;

using CommonData;
using CommonData.AccessSettings;
using Communication;
using CommonData.CodeLenghts;

using Utils;
using BD;
using CommonData.Constants;
using BrabeTro;
using NorreTra.Communication;

namespace Communication.DeviceHandlers
{

    public class BlackWhite : DeviceHandler
    {

        /// <summary>
        /// Both constructors only pass their argument to `DeviceHandler`: one takes a communication
        /// manager, the other a company id.
        /// </summary>
        internal BlackWhite(BrabeTro.CommunicationManagerBase communicationManager)
            : base(communicationManager)
        {
        }

        internal BlackWhite(string companyId)
            : base(companyId)
        {
        }

        /// <summary>
        /// Envía los eventos de la lista al terminal
        /// </summary>
        /// <param name="order">Si es clkLoadEvents, se borran antes los eventos del terminal</param>
        protected override TaskExecResultItem LoadIncidents(Orders order)
        {
            bool ok = true;
            bool chkEvents = true;
            string Code;
            int events = 0;
            int i;

            // The result item is always created for `clkLoadEvents`, whatever `order` was passed.
            TaskExecResultItem taskResult = TaskExecResult.CreateTaskResultItem(Orders.clkLoadEvents);


            RaiseNewMessage(Communication.Idioma.Miscelanea.LoadingIncidents, Orders.clkLoadEvents);
            RaiseProgressChanged(false, 1, _eventsToUpload.Count);

            // With `clkLoadEvents` the device's work codes are wiped first, so the list replaces
            // them. Any other order adds to what is already stored. The clear result is not
            // checked.
            if (order == Orders.clkLoadEvents)
            {
                Zk.ClearWorkCode();
            }

            // The loop ends early on lost communication. Entries not reached are then counted as
            // missing in the incomplete log below.
            for (i = 0; i < _eventsToUpload.Count && IsCommOk(); i++)
            {
                Code = _eventsToUpload[i].Code;

                string Description = _eventsToUpload[i].Description;

                // A code that converts to 0 is not sent. `ok` then keeps its value from the
                // previous entry (true on the first), and that decides whether the entry is
                // counted.
                if (Utils.Conversor.StringToInt(Code) != 0)
                {
                    // The numeric code is passed as both arguments. `Description` is read above
                    // but not sent.
                    ok = Zk.SetWorkCode(Conversor.StringToInt(Code), Conversor.StringToInt(Code));
                }

                if (ok)
                {
                    events++;
                    RaiseProgressChanged(false, 1);
                }
            }

            // `chkEvents` is still true here, so a log is written on every run. The save result
            // becomes the task result.
            if (chkEvents)
            {
                if (events == _eventsToUpload.Count)
                {
                    // For example, 10 events with 7 sent gives `EventsLoadIncomplete` with 7
                    // loaded and 3 missing. Only 10 of 10 gives `EventsLoaded`.
                    chkEvents = SaveTerminalLog(new TerminalLog(_deviceId, Orders.clkLoadEvents, LogMessage.EventsLoaded, events, 0, 0, 0, 0, DateTime.Now), m_companyId);
                }
                else
                {
                    chkEvents = SaveTerminalLog(new TerminalLog(_deviceId, Orders.clkLoadEvents, LogMessage.EventsLoadIncomplete, events, _eventsToUpload.Count - events, 0, 0, 0, DateTime.Now), m_companyId);
                }
            }

            RaiseProgressChanged(true, events);
            RaiseNewMessage(Communication.Idioma.Miscelanea.IncidentsLoaded, Orders.clkLoadEvents);
            // `Ok` reflects only whether the log was saved, not how many work codes reached the
            // device.
            taskResult.Ok = chkEvents;

            return taskResult;
        }

        /// <summary>
        /// Borra todos los eventos programados de un dispositivo
        /// </summary>
        protected override TaskExecResultItem DeleteIncidents()
        {
            bool ok = true;
            int events = 0;
            // The log is prefilled with zero counters, and the branches below fill in only the
            // fields that differ.
            TerminalLog terminalLog = new TerminalLog();
            terminalLog.DeviceId = _deviceId;
            terminalLog.CompanyId = m_companyId;
            terminalLog.order = Orders.clkDeleteEvents;

            terminalLog.ignored = 0;
            terminalLog.updated = 0;
            terminalLog.invalid = 0;
            terminalLog.misc = 0;
            terminalLog.DateAndTime = DateTime.Now;

            TaskExecResultItem taskResult = TaskExecResult.CreateTaskResultItem(Orders.clkDeleteEvents);


            RaiseNewMessage(Communication.Idioma.Miscelanea.LoadingIncidents, Orders.clkDeleteEvents);

            // Collects the codes actually removed so the caller learns exactly which ones are gone
            // from the device.
            StringCollection deletedEvents = new StringCollection();
            // A null list means delete every work code with one `ClearWorkCode` call. An empty,
            // non-null list takes the loop branch, deletes nothing and logs `EventsDeleted` with
            // 0.
            if (_eventsToDelete == null)
            {
                ok = Zk.ClearWorkCode();
                if (ok)
                {
                    terminalLog.messageId = LogMessage.EventsDeleted;
                    terminalLog.newData = 0;
                }
                else
                {
                    terminalLog.messageId = LogMessage.EventsDeleteIncomplete;
                    terminalLog.ignored = 0;
                }
            }
            else
            {
                // `ok` is part of the loop condition, so the first failed delete stops the loop.
                // For example, with 5 codes where the third fails, `events` is 2, so `ignored` is
                // 3 and `newData` is 2.
                for (int i = 0; ok && i < _eventsToDelete.Count; i++)
                {
                    ok = Zk.DeleteWorkCode(Conversor.StringToInt(_eventsToDelete[i]));
                    if (ok)
                    {
                        events++;
                        deletedEvents.Add(_eventsToDelete[i]);
                    }
                }

                if (events == _eventsToDelete.Count)
                {
                    terminalLog.messageId = LogMessage.EventsDeleted;
                    terminalLog.newData = _eventsToDelete.Count;
                }
                else
                {
                    terminalLog.messageId = LogMessage.EventsDeleteIncomplete;
                    terminalLog.ignored = _eventsToDelete.Count - events;
                    terminalLog.newData = events;
                }
            }

            RaiseNewMessage(Idioma.Miscelanea.NoTerminals, Orders.clkDeleteEvents);

            // `ok` is overwritten by the log save result. After this line, `taskResult` is cast to
            // `UpdateIncidentResultItem` to attach `deletedEvents`, so the factory must return
            // that subtype for `clkDeleteEvents`.
            ok = SaveTerminalLog(terminalLog, m_companyId);

            ((UpdateIncidentResultItem)taskResult).DeletedIncidents = deletedEvents;
            taskResult.Ok = ok;

            return taskResult;
        }



        /// <summary>
        /// `deviceId` is passed to the SDK as the machine number.
        /// </summary>
        public override bool GetUserInfo(int deviceId, out string strEmployee, out string strName, out string strPasswd, out int intPrivileges, out bool boolEnabled)
        {
            int dwEnrollNumber = 0;
            // Outputs are set before the call so they hold defined defaults if the SDK call fails.
            // The numeric enroll number is returned as a string.
            strName = string.Empty;
            strPasswd = string.Empty;
            intPrivileges = 0;
            boolEnabled = false;

            bool ok = Zk.GetAllUserInfo(deviceId, ref dwEnrollNumber, ref strName, ref strPasswd, ref intPrivileges, ref boolEnabled);

            strEmployee = dwEnrollNumber.ToString();

            return ok;
        }

        /// <summary>
        /// Carga empleados a un Black & White
        /// </summary>
        public override TaskExecResultItem LoadEmployees()
        {
            // `master` stays true when a connection already existed. When this method opens the
            // connection itself, it also closes it after a successful run.
            bool master = true;
            bool saved;
            int code;
            int loaded = 0;
            int loadedNew = 0;
            int priv;
            string alias;
            string pwd;
            string CardCode = string.Empty;

            TaskExecResultItem taskResult = TaskExecResult.CreateTaskResultItem(Orders.clkLoadEmployees);

            // One synchronous connect attempt is made, and `_online` is checked again right after
            // it.
            if (!_online)
            {
                ConnectSynchronous();
                master = false;
            }

            if (_online)
            {

                RaiseNewMessage(Idioma.Miscelanea.LoadingEmployees, Orders.clkLoadEmployees);
                RaiseProgressChanged(false, 0, _employeesToUpload.Count);


                for (int i = 0; IsCommOk() && i < _employeesToUpload.Count; i++)
                {
                    EmployeeDeviceInfo employeeToUpload = _employeesToUpload[i];

                    // An employee whose settings for this device say "no access" is removed from
                    // the terminal instead of uploaded. Such an employee is added to neither
                    // counter, so it shows up as ignored in the log.
                    if (employeeToUpload.Load.AccessSettings && employeeToUpload.AccessConfiguration != null
                        && employeeToUpload.AccessConfiguration.TryGetValue(_deviceId, out UserAccessSettings settings) && !settings.HasAccess)
                    {
                        // El usuario no tiene acceso, lo borramos.

                        DeleteEmployee(employeeToUpload.Code);

                        Zk.IsTFTMachine(dwMachineNumber);

                        continue;
                    }

                    code = Utils.Conversor.StringToInt(employeeToUpload.Code);
                    // Whether the employee is new is checked before any write, so the counts can
                    // be split into new and updated records.
                    bool isNewEmployee = IsNewEmployee(code);
                    priv = employeeToUpload.Privileges;

                    alias = employeeToUpload.Alias;

                    // The alias is cut to 8 characters. For example, "Alexandra" becomes
                    // "Alexandr".
                    if (alias.Length > 8)
                    {
                        alias = alias.Substring(0, 8);
                    }

                    // The UTF-8 bytes of the alias are decoded with `Encoding.Default`, and that
                    // string is what `SetUserInfo` receives. The 8-character cut above counts
                    // characters, not bytes.
                    byte[] byteName = System.Text.Encoding.UTF8.GetBytes(alias);

                    alias = System.Text.Encoding.Default.GetString(byteName);

                    // A password longer than 5 characters is sent as empty rather than cut. For
                    // example, "123456" becomes "" while "12345" is kept.
                    if (employeeToUpload.Password.Length > 5)
                    {
                        pwd = string.Empty;
                    }
                    else
                    {
                        pwd = employeeToUpload.Password;
                    }

                    // Lost communication ends the loop unless the employee is new, in which case
                    // the writes below are still attempted.
                    if (!IsCommOk() && !isNewEmployee)
                    {
                        break;
                    }

                    // The card number is set before `SetUserInfo` below. With no card on record,
                    // the number currently held by `Zk` is read and set again.
                    if (employeeToUpload.Load.Card)
                    {
                        if (!string.IsNullOrEmpty(employeeToUpload.Card))
                        {
                            Zk.SetStrCardNumber(employeeToUpload.Card);
                        }
                        else
                        {
                            Zk.GetStrCardNumber(out CardCode);
                            Zk.SetStrCardNumber(CardCode);
                        }
                    }

                    if (employeeToUpload.Load.EmployeeInfo)
                    {
                        // The `SetUserInfo` result is not checked. Success is judged later only
                        // through `IsCommOk()`.
                        Zk.SetUserInfo(dwMachineNumber, code, alias, pwd, priv, employeeToUpload.Enabled);
                    }


                    if (employeeToUpload.Load.Fingerprints && IsCommOk() && HasFpSensor)
                    {
                        LoadFingerprintTemplates(dwMachineNumber, employeeToUpload);
                    }


                    if (employeeToUpload.Load.Biometries && IsCommOk() && HasBiometries)
                    {
                        LoadBiometryTemplates(dwMachineNumber, employeeToUpload);
                    }
                    // Access settings are not sent to `Zem560` devices.
                    if (employeeToUpload.Load.AccessSettings && IsCommOk() && DeviceType != CommonData.Devices.DeviceType.Zem560)
                    {
                        LoadAccessSettings(employeeToUpload);
                    }

                    Zk.IsTFTMachine(dwMachineNumber);

                    // An employee is counted as loaded only if communication is still up after all
                    // its writes, whatever the individual SDK calls returned.
                    if (IsCommOk())
                    {
                        if (isNewEmployee)
                        {
                            loadedNew++;
                        }
                        else
                        {
                            loaded++;
                        }
                    }
                    RaiseProgressChanged(false, 1);
                }

                TerminalLog TerminalLog = new TerminalLog();
                TerminalLog.DeviceId = _deviceId;
                TerminalLog.order = Orders.clkLoadEmployees;
                TerminalLog.newData = loadedNew;
                TerminalLog.misc = 0;
                TerminalLog.invalid = 0;
                TerminalLog.updated = loaded;
                TerminalLog.DateAndTime = DateTime.Now;
                TerminalLog.CompanyId = this.m_companyId;

                // For example, 10 to upload with 6 updated and 2 new gives
                // `EmployeeLoadIncomplete` with `ignored` equal to 2.
                if (loadedNew + loaded < _employeesToUpload.Count)
                {
                    TerminalLog.messageId = LogMessage.EmployeeLoadIncomplete;

                    TerminalLog.ignored = _employeesToUpload.Count - (loadedNew + loaded);
                    saved = SaveTerminalLog(TerminalLog, m_companyId);
                }
                else
                {
                    TerminalLog.messageId = LogMessage.EmployeesLoaded;
                    TerminalLog.ignored = 0;

                    saved = SaveTerminalLog(TerminalLog, m_companyId);
                }
                TerminalLog.Id = Guid.NewGuid();

                RaiseProgressChanged(true, 1, _employeesToUpload.Count);

                // If the log can't be saved, the database error is raised as a warning, the same
                // log is raised again as `DbError`, and the method returns false before
                // `RefreshData`.
                if (!saved)
                {
                    RaiseWarningOccured(IDB.Err.Description, this.GetType().ToString());
                    TerminalLog.messageId = LogMessage.DbError;
                    RaiseSaveTerminalLogOccured(TerminalLog);
                    taskResult.Ok = false;
                    return taskResult;
                }

                RaiseNewMessage(Idioma.Miscelanea.LoadedEmployees, Orders.clkLoadEmployees);

                // `RefreshData` runs once after all uploads so the terminal applies the changes.
                Zk.RefreshData(dwMachineNumber);
                if (!master)
                {
                    Disconnect();
                }
                taskResult.Ok = saved;
            }
            else
            {
                // Reached when the synchronous connect above did not bring the device online.
                taskResult.Ok = false;
                RaiseNewMessage(Idioma.Error.CannotCommunicate, Orders.clkLoadEmployees);
            }

            return taskResult;
        }

        /// <summary>
        /// The employee counts as new when the device returns no user for that code. Any failed
        /// lookup therefore counts as new.
        /// </summary>
        protected override bool IsNewEmployee(int employeeId)
        {
            string nullString = string.Empty;
            int privilege = 0;
            bool enabled = true;

            // The same variable receives both name and password, and all looked-up values are
            // discarded.
            return !(Zk.GetUserInfo(dwMachineNumber, employeeId, ref nullString, ref nullString, ref privilege, ref enabled));
        }

        protected override void LoadAccessSettings(EmployeeDeviceInfo employee)
        {
            int code = Conversor.StringToInt(employee.Code);

            // With no settings for this device, the user's time-zone string is reset to
            // "00:00:00". Settings with `HasAccess` false write nothing.
            if (employee.AccessConfiguration != null && employee.AccessConfiguration.TryGetValue(_deviceId, out UserAccessSettings userAccessSettings))
            {
                if (userAccessSettings.HasAccess)
                {
                    if (userAccessSettings.AccessMode == AccessMode.UserSlots)
                    {
                        // In slot mode the three slot ids are joined with ':'. For example, slots
                        // 1, 3 and 0 give "1:3:0".
                        Zk.SetUserTZStr(dwMachineNumber, code, userAccessSettings.SlotId1 + ":" + userAccessSettings.SlotId2 + ":" + userAccessSettings.SlotId3);
                    }
                    else
                    {
                        // In group mode the user's own time-zone string is reset, the group id is
                        // stored, and `SetUserTZs` is called with `par` at 0.
                        int par = 0;
                        
                        Zk.SetUserTZStr(dwMachineNumber, code, "00:00:00");
                        Zk.SetUserGroup(dwMachineNumber, code, Conversor.StringToInt(userAccessSettings.GroupId));
                        Zk.SetUserTZs(dwMachineNumber, code, ref par);

                    }
                }
            }
            else
            {
                Zk.SetUserTZStr(dwMachineNumber, code, "00:00:00");
            }
        }

        /// <summary>
        /// Borra empleados de un dispositivo Black & White
        /// </summary>
        protected override TaskExecResultItem DeleteEmployees()
        {
            // Every id is tried even after a failure, and each attempt advances the progress bar.
            int deleted = 0;
            StringCollection deletedEmployees = new StringCollection();
            TaskExecResultItem taskResult = TaskExecResult.CreateTaskResultItem(Orders.clkDeleteEmployees);

            RaiseNewMessage(Idioma.Miscelanea.DeletingEmployees, Orders.clkDeleteEmployees);
            RaiseProgressChanged(false, deleted, _employeesToDelete.Count);

            for (int i = 0; i < _employeesToDelete.Count; i++)
            {
                if (DeleteEmployee(_employeesToDelete[i]))
                {
                    deleted++;
                    deletedEmployees.Add(_employeesToDelete[i]);
                }
                RaiseProgressChanged(false, 1);
            }

            ((UpdateEmployeeResultItem)taskResult).DeletedEmployees = deletedEmployees;

            // `taskResult` was cast to `UpdateEmployeeResultItem` just above, so the factory must
            // return that subtype for `clkDeleteEmployees`.
            RaiseProgressChanged(true, 1);
            RaiseNewMessage(Idioma.Miscelanea.DeletedEmployees, Orders.clkDeleteEmployees);

            TerminalLog terminalLog = new TerminalLog();

            terminalLog.CompanyId = m_companyId;
            terminalLog.DateAndTime = DateTime.Now;
            // This log takes its `DeviceId` from `dwMachineNumber`, zero-padded to
            // `CodeLengths.DeviceId`, not from `_deviceId`.
            terminalLog.DeviceId = dwMachineNumber.ToString().PadLeft(CodeLengths.DeviceId, '0');
            terminalLog.order = Orders.clkDeleteEmployees;
            terminalLog.updated = deleted;

            // For example, 4 ids with 3 deleted gives `NotAllEmpDeleted` with `updated` 3 and
            // `ignored` 1.
            if (deleted == _employeesToDelete.Count)
            {
                terminalLog.messageId = LogMessage.EmployeesDeleted;
                terminalLog.ignored = 0;
                terminalLog.invalid = 0;
                terminalLog.misc = 0;
                terminalLog.newData = 0;
            }
            else
            {
                terminalLog.messageId = LogMessage.NotAllEmpDeleted;
                terminalLog.ignored = _employeesToDelete.Count - deleted;
                terminalLog.invalid = 0;
                terminalLog.misc = 0;
                terminalLog.newData = 0;
            }

            SaveTerminalLog(terminalLog, terminalLog.CompanyId);
            // `Ok` is set to true whatever the delete count or the log save result.
            taskResult.Ok = true;

            return taskResult;
        }

        protected override bool DeleteEmployee(string employeeId)
        {
            int code;
            int priv = 0;
            string alias = string.Empty;
            string pwd = string.Empty;
            bool enabled = true;
            // `deleted` starts true, so an employee not found on the device counts as deleted.
            bool deleted = true;

            code = Conversor.StringToInt(employeeId);

            // Fingerprints and biometrics are removed before the enroll data, and only for an
            // employee the device reports.
            if (GetEmployeeInfo(code, ref priv, ref alias, ref pwd, ref enabled))
            {
                DeleteFingerprints(code);
                DeleteBiometries(code);
                deleted = DeleteEnrollData(code, pwd);
            }
            return deleted;
        }

        protected override bool DeleteEnrollData(int code, string password)
        {
            // The finger record is removed only when the stored password is empty. Password and
            // card records are removed in both cases.
            if (password == string.Empty)
            {
                // idFlag 0 - Finger
                Zk.DeleteEnrollData(dwMachineNumber, code, dwMachineNumber, 0);
                // idFlag 10 - Password
                Zk.DeleteEnrollData(dwMachineNumber, code, dwMachineNumber, 10);
                // idFlag 12 - Card
                Zk.DeleteEnrollData(dwMachineNumber, code, dwMachineNumber, 12);
            }
            else
            {
                // idFlag 10 - Password
                Zk.DeleteEnrollData(dwMachineNumber, code, dwMachineNumber, 10);
                // idFlag 12 - Card
                Zk.DeleteEnrollData(dwMachineNumber, code, dwMachineNumber, 12);
            }

            // The individual delete results are ignored. The outcome is whether communication is
            // still up.
            return IsCommOk();
        }

        protected override void DeleteFingerprints(int code)
        {
            if (HasFpSensor)
            {
                // Finger indexes run from 9 down to 0, with a refresh after each delete. Nothing
                // is deleted without a fingerprint sensor.
                for (int fingerIndex = 9; fingerIndex > -1; fingerIndex--)
                {
                    Zk.DelUserTmp(dwMachineNumber, code, fingerIndex);
                    Zk.RefreshData(dwMachineNumber);
                }
            }
        }

        protected override bool LoadPublicHolidays()
        {
            string holidays = string.Empty;
            int i = 0;

            TerminalNoAccesDay[] terminalNoAccesDays = GetTerminalNoAccessDays(_deviceId, m_companyId);

            // The table name is the prefix plus only the letters, digits and underscores of the
            // company id. A null id leaves just the prefix.
            string companyTable = "TERMINALES_SIN_ACCESO" + new string((m_companyId ?? string.Empty).Where(ch => char.IsLetterOrDigit(ch) || ch == '_').ToArray());
            // Single quotes in the device id are doubled before it goes into the SQL text.
            string deviceIdValue = (_deviceId ?? string.Empty).Replace("'", "''");
            int rowCount = (int)IDB.Scalar("SELECT COUNT(*) FROM " + companyTable + " WHERE IdTerminal = '" + deviceIdValue + "'");
            // The progress total is the row count plus one.
            rowCount = rowCount + 1;

            TerminalLog terminalLog = new TerminalLog();

            terminalLog.CompanyId = m_companyId;
            terminalLog.DeviceId = dwMachineNumber.ToString().PadLeft(CodeLengths.DeviceId, '0');
            terminalLog.order = Orders.clkLoadHolidays;

            RaiseProgressChanged(false, i, rowCount);

            if (terminalNoAccesDays != null && terminalNoAccesDays.Length > 0)
            {
                foreach (TerminalNoAccesDay terminalNoAccessDay in terminalNoAccesDays)
                {
                    // Each holiday range is turned into its device string, and all of them are
                    // concatenated for one `SetHoliday` call.
                    holidays += BuildHolidayString(terminalNoAccessDay.DayFromDb, terminalNoAccessDay.DayToDb);
                }

                // The write is all or nothing. Success logs every range as new, and failure logs
                // every range as ignored.
                if (Zk.SetHoliday(dwMachineNumber, holidays))
                {
                    terminalLog.DateAndTime = DateTime.Now;
                    terminalLog.ignored = 0;
                    terminalLog.invalid = 0;
                    terminalLog.messageId = LogMessage.PublicHolidaysLoaded;
                    terminalLog.misc = 0;
                    terminalLog.newData = terminalNoAccesDays.Length;
                    terminalLog.updated = 0;
                }
                else
                {
                    terminalLog.DateAndTime = DateTime.Now;
                    terminalLog.ignored = terminalNoAccesDays.Length;
                    terminalLog.invalid = 0;
                    terminalLog.messageId = LogMessage.PublicHolidayLoadIncomplete;
                    terminalLog.misc = 0;
                    terminalLog.newData = 0;
                    terminalLog.updated = 0;
                }

                SaveTerminalLog(terminalLog, terminalLog.CompanyId);
                RaiseProgressChanged(true, rowCount);
            }
            else if (terminalNoAccesDays == null)
            {
                terminalLog.DateAndTime = DateTime.Now;
                terminalLog.messageId = LogMessage.DbError;
                RaiseSaveTerminalLogOccured(terminalLog);
            }

            return terminalNoAccesDays != null;
        }

        protected override TaskExecResultItem DeleteAccessSettings()
        {
            RaiseNewMessage(Idioma.Miscelanea.Communicating, Orders.All);
            TaskExecResultItem taskResult = TaskExecResult.CreateTaskResultItem(Orders.clkDeleteAccessSettings);

            string mySameSetting = string.Empty;

            // Builds seven copies of the same eight-character block into one 56-character string.
            for (int i = 0; i < 7; i++)
            {
                mySameSetting += "00002359";
            }

            // Borrado de todas las franjas horarias
            for (int i = 1; i < 51; i++)
            {
                _ = Zk.SetTZInfo(dwMachineNumber, i, mySameSetting);
            }

            // Groups 1 through 5 are set to "1:0:0".
            for (int i = 1; i < 6; i++)
            {
                _ = Zk.SetGroupTZStr(dwMachineNumber, i, "1:0:0");
            }
            // `Ok` is set without depending on the SDK calls above, so the success message is
            // always raised.
            taskResult.Ok = true;

            if (taskResult.Ok)
            {
                RaiseNewMessage("Configuración de accesos borrada con éxito", Orders.clkDeleteAccessSettings);
            }

            return taskResult;
        }

        protected override TaskExecResultItem UploadMessage()
        {
            // No device call is made. A default result item is returned.
            return new TaskExecResultItem();
        }

        protected override bool ReadGeneralLogData()
        {
            return Zk.ReadAllGLogData(dwMachineNumber);
        }

        protected override bool GetGeneralLogData(ref string dwEnrollNumber, ref int dwVerifyMode, ref int dwInOutMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond, ref int dwWorkCode, ref int dwMask, ref string dwTemperature)
        {
            int enrollNumber = 0;
            int workCode = 0;

            // The local `workCode` receives the last output and is not used.
            bool ok = Zk.GetGeneralExtLogData(dwMachineNumber, ref enrollNumber, ref dwVerifyMode, ref dwInOutMode, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond, ref dwWorkCode, ref workCode);

            dwEnrollNumber = enrollNumber.ToString();
            // The mask and temperature are set to fixed values, because the SDK call above does
            // not supply them.
            dwMask = 0xff;
            dwTemperature = "255";

            return ok;
        }

        protected override bool GetEmployeeInfo(int code, ref int privileges, ref string alias, ref string password, ref bool enabled)
        {
            // The SDK argument order is alias, password, privileges, which differs from this
            // method's order.
            return Zk.GetUserInfo(dwMachineNumber, code, ref alias, ref password, ref privileges, ref enabled);
        }

        public override bool ClearUserTemplates(int deviceId, string employee, bool overwrite)
        {
            int emp = Conversor.StringToInt(employee);

            // Only with `overwrite` are finger indexes 0 to 9 cleared, stopping if communication
            // drops. The result is true in every case.
            if (overwrite)
            {
                for (int i = 0; i <= 9 && IsCommOk(); i++)
                {
                    Zk.DelUserTmp(deviceId, emp, i);
                }
            }

            return true;
        }

        public override bool SetUserTemplate(int deviceId, string employee, int fingerIndex, string fingerTemplate, bool overwrite)
        {
            bool ok = false;

            int emp = Conversor.StringToInt(employee);
            //borrado de huella 

            if (!overwrite)
            {
                ok = Zk.DelUserTmp(deviceId, emp, fingerIndex);
            }

            // `UseOldFuncion` selects the call that takes a numeric code. The other call takes the
            // string code with flag 0.
            if (!UseOldFuncion)
            {
                ok = Zk.SetUserTmpExStr(deviceId, employee, fingerIndex, 0, fingerTemplate);
            }
            else
            {
                ok = Zk.SetUserTmpStr(deviceId, emp, fingerIndex, fingerTemplate);
            }

            return ok;
        }

        public override bool GetUserTemplate(int deviceId, string strEmployee, int i, out int flag, out string strHuella, out int intLenght, int biokeyVersion)
        {
            strHuella = string.Empty;
            intLenght = 0;
            flag = 0;

            // With `biokeyVersion` 9 the numeric-code call is used and `flag` stays 0. Any other
            // version uses the extended call, which also returns the flag.
            if (biokeyVersion == 9)
            {
                return Zk.GetUserTmpStr(deviceId, Conversor.StringToInt(strEmployee), i, ref strHuella, ref intLenght);
            }
            else
            {
                return Zk.GetUserTmpExStr(deviceId, strEmployee, i, out flag, out strHuella, out intLenght);
            }
        }
    }

}
