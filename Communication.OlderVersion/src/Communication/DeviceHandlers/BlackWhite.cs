/*
 * Runs a terminal's upload, download and delete tasks through calls on Zk, and records each
 * outcome as a TerminalLog that is saved with SaveTerminalLog or raised through
 * RaiseSaveTerminalLogOccured. The task methods take the lists held by the base class
 * (_eventsToUpload, _eventsToDelete, _employeesToUpload, _employeesToDelete), loop over them,
 * count successes, and report through RaiseProgressChanged and RaiseNewMessage. Employee upload
 * chains IsNewEmployee, card setup, SetUserInfo, LoadFingerprintTemplates and LoadAccessSettings
 * for each employee. Deletion runs DeleteEmployee, then GetEmployeeInfo, DeleteFingerprints and
 * DeleteEnrollData. Punch download reads records one by one, saves each through the manager's
 * PunchManager and copies it to a cop file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Linq;

using BD;
using BD.Config;

using Communication.DeviceClasses;
using Communication.Idioma;

using CommonData;
using CommonData.AccessSettings;
using CommonData.CodeLenghts;
using CommonData.Devices;
using CommonData.Enterprise;
using CommonData.Folders;

using BrabeTro;
using NorreTra.Communication;
using Utils;
using Utils.Files;
using Utils.MD;

namespace Communication.DeviceHandlers
{
	/// <summary>
	/// Supplies the device-specific steps for the tasks declared by DeviceHandler, using its task
	/// lists, connection state, company id and log helpers.
	/// </summary>
	public class BlackWhite : DeviceHandler
	{
        public BlackWhite(CommunicationManagerBase manager) : base(manager) { }

        /// <summary>
        /// Sends each code in _eventsToUpload with Zk.SetWorkCode, using the numeric code for both
        /// arguments, and logs EventsLoaded when every entry counted or EventsLoadIncomplete
        /// otherwise. The order argument only decides whether Zk.ClearWorkCode runs first; the log
        /// and the result always use Orders.UploadIncidents.
        /// </summary>
        protected override TaskExecResultItem LoadIncidents(Orders order)
        {
            bool deleteProcessOk = true;
            bool printOk = true;

            string code;
            int loaded = 0;
            int i;

            TaskExecResultItem taskResult = TaskExecResult.CreateTaskResultItem(Orders.UploadIncidents);

            RaiseNewMessage(Miscelanea.LoadingIncidents, Orders.UploadIncidents);

            RaiseProgressChanged(false, 1, _eventsToUpload.Count);

            if (order == Orders.UploadIncidents)
            {
                Zk.ClearWorkCode();
            }

            // A loss of communication ends the loop early, which leaves loaded below the count and
            // leads to the incomplete log.
            for (i = 0; i < _eventsToUpload.Count && IsCommOk(); i++)
            {
                code = _eventsToUpload[i].Code;
                string description = _eventsToUpload[i].Description;

                // A code that converts to 0 is not sent, and deleteProcessOk keeps its previous
                // value, so that entry still counts as loaded when the previous send succeeded or
                // when nothing has been sent yet.
                if (Conversor.StringToInt(code) != 0)
                {
                    deleteProcessOk = Zk.SetWorkCode(Conversor.StringToInt(code), Conversor.StringToInt(code));
                }

                if (deleteProcessOk)
                {
                    loaded++;
                    RaiseProgressChanged(false, 1);
                }
            }

            if (printOk)
            {
                if (loaded == _eventsToUpload.Count)
                {
                    printOk = SaveTerminalLog(new TerminalLog(_deviceId, Orders.UploadIncidents, LogMessage.EventsLoaded, loaded, 0, 0, 0, 0, DateTime.Now), m_companyId);
                }
                else
                {
                    // Example: with 10 events and 7 loaded, the log receives 7 and then the 3
                    // missing as its first two counts.
                    printOk = SaveTerminalLog(new TerminalLog(_deviceId, Orders.UploadIncidents, LogMessage.EventsLoadIncomplete, loaded, _eventsToUpload.Count - loaded, 0, 0, 0, DateTime.Now), m_companyId);
                }
            }

            RaiseProgressChanged(true, loaded);

            RaiseNewMessage(Miscelanea.IncidentsLoaded, Orders.UploadIncidents);
            // Ok reflects whether the log was saved, not whether every code reached the terminal.
            taskResult.Ok = printOk;

            return taskResult;
        }

        /// <summary>
        /// With _eventsToDelete null, calls Zk.ClearWorkCode once for everything. Otherwise it
        /// deletes the listed codes one at a time and returns the ones removed in DeletedIncidents,
        /// so the caller knows which succeeded.
        /// </summary>
        protected override TaskExecResultItem DeleteIncidents()
        {
            bool deleteProcessOk = true;
            int deleted = 0;
            TerminalLog log = new TerminalLog();
            log.DeviceId = _deviceId; log.CompanyId = m_companyId; log.order = Orders.DeleteEvents;
            log.ignored = 0; log.updated = 0; log.invalid = 0; log.misc = 0;log.DateAndTime = DateTime.Now;
            TaskExecResultItem result = TaskExecResult.CreateTaskResultItem(Orders.DeleteEvents);
            RaiseNewMessage(Miscelanea.LoadingIncidents,Orders.DeleteEvents);
            var incidentsList = new StringCollection();

            if (_eventsToDelete == null)
            {
                if (Zk.ClearWorkCode())
                {
                    log.messageId = LogMessage.EventsDeleted;
                    log.newData = 0;
                }
                else
                {
                    log.messageId = LogMessage.EventsDeleteIncomplete;
                }
            }
            else
            {
                // deleteProcessOk is part of the loop condition, so codes after the first failure
                // are never tried and count as ignored. Example: 5 codes and the third fails gives
                // newData 2 and ignored 3.
                for (int i = 0; deleteProcessOk && i < _eventsToDelete.Count; i++)
                {
                    deleteProcessOk = Zk.DeleteWorkCode(Conversor.StringToInt(_eventsToDelete[i]));
                    if(deleteProcessOk)
                    {
                        deleted++;
                        incidentsList.Add(_eventsToDelete[i]);
                    }
                }
                if (deleted == _eventsToDelete.Count)
                {
                    log.messageId = LogMessage.EventsDeleted;
                    log.newData = _eventsToDelete.Count;
                }
                else
                {
                    log.messageId = LogMessage.EventsDeleteIncomplete; log.ignored = _eventsToDelete.Count - deleted;
                    log.newData = deleted;
                }
            }
            
            RaiseNewMessage(Miscelanea.NoTerminals, Orders.DeleteEvents);

            // The result's Ok comes only from saving the log.
            deleteProcessOk = SaveTerminalLog( log, m_companyId);
            (result as UpdateIncidentResultItem).DeletedIncidents = incidentsList;
            result.Ok = deleteProcessOk;

            return result;
        }

        /// <summary>
        /// Writes only templates whose BiokeyVersion matches this handler and whose text is not
        /// empty. With overWriteFingerprints, a first pass removes every matching finger before any
        /// is written. Without it, each finger is removed right before its own write. UseOldFuncion
        /// chooses between SetUserTmpExStr, which takes the string code and flag 0, and
        /// SetUserTmpStr, which takes the integer code.
        /// </summary>
        protected override void LoadFingerprintTemplates(int deviceId, EmployeeDeviceInfo employee, bool overWriteFingerprints)
        {
            int i = 0;
            string code = string.Empty;
            bool oldFuncion = UseOldFuncion;
            // The code goes through Conversor.StringToInt so that the string given to
            // SetUserTmpExStr matches the integer used by the other calls.
            code = Conversor.StringToInt(employee.Code).ToString();

            List<FingerprintTemplate> fingerprints = employee.Fingerprints.Where(fingerprint => fingerprint.BiokeyVersion == this.BiokeyVersion && !string.IsNullOrEmpty(fingerprint.Template)).ToList();
            if (overWriteFingerprints)
            {
                for (i = 0; i < fingerprints.Count && IsCommOk(); i++)
                {
                    Zk.DelUserTmp(deviceId, Conversor.StringToInt(employee.Code), fingerprints[i].FingerId);
                }
            }

            for (i = 0; i < fingerprints.Count && IsCommOk(); i++)
            {
                if (!overWriteFingerprints)
                {
                    Zk.DelUserTmp(deviceId, Conversor.StringToInt(employee.Code), fingerprints[i].FingerId);
                }
                if (!oldFuncion)
                    Zk.SetUserTmpExStr(deviceId, code, fingerprints[i].FingerId, 0, fingerprints[i].Template);
                else
                    Zk.SetUserTmpStr(deviceId, Conversor.StringToInt(employee.Code), fingerprints[i].FingerId, fingerprints[i].Template);
            }
        }

        /// <summary>
        /// Gets the record count with Zk.GetDeviceStatus, then fetches records one at a time with
        /// GetGeneralExtLogData. Each record is turned into fixed-width date, time, employee and
        /// event strings, saved through PunchManager.SaveSimplePunch and written to the cop file.
        /// The loop stops when communication drops or a cop file write fails. Afterwards the method
        /// logs the counts, may clear the terminal log, and moves PunchManager.ClosureEnding
        /// forward to the terminal's date.
        /// </summary>
        protected override TaskExecResultItem DownloadPunches()
        {
            CommonData.Enterprise.SavePunchResult savePunchResult = SavePunchResult.Success;
            
            string enrollNumber, date, hour, eventCode;
            
            int count = 0;
            RaiseNewMessage(Miscelanea.DownloadingChecks, Orders.DownloadChecks);
            string message = string.Empty;

            int dwEnrollNumber = 0;
            int dwVerifyMode = 0;
            int dwInOutMode = 0;
            int dwYear = 0;
            int dwMonth = 0;
            int dwDay = 0;
            int dwHour = 0;
            int dwMinute = 0;
            int dwSecond = 0;
            int eventId = 0;
            int dwReserved = 0;

            int insertnew = 0;
            int ignored = 0;
            int updated = 0;
            int invalid = 0;
            int punchChecked;
            bool databaseErrorOccurred = false;

            int punchesNumber = 0;
            // If punchesNumber is still 0 after this call, ReadAllGLogData and the loop are
            // skipped and NoChecks is logged.
            Zk.GetDeviceStatus(_iDeviceId, 6, ref punchesNumber);
            int punchesWritten = 0;
            
            bool copFileWriteOk = true;
            DownloadCheckResultItem item = new DownloadCheckResultItem();
            item.PunchesCount = punchesNumber;

            if (punchesNumber > 0)
            {
                Zk.ReadAllGLogData(_iDeviceId);
            }

            RaiseProgressChanged(false, 0, punchesNumber);
            CopFileWriter copFileWriter = new CopFileWriter(m_bAddHeader, m_copFileFormat.HeaderFormat, 
                m_copFileFormat.BodyFormat, m_copFileFormat.FileName, m_companyId, _deviceId, 
                m_copFileFormat.EmployeePadding, m_copFileFormat.IncidentPadding, m_copFileFormat.TerminalPadding, m_copFileFormat.DuplicatePath);
            copFileWriter.EntryChar = m_copFileFormat.EntryChar;
            copFileWriter.ExitChar = m_copFileFormat.ExitChar;
            // m_copFileName is taken from the writer, so the rest of the handler sees the name the
            // writer settled on.
            m_copFileName = copFileWriter.FileName;
            // The single & always evaluates IsCommOk(). punchChecked equals punchesNumber
            // afterwards only if every record was processed, and that gates ClearGLog below.
            for (punchChecked = 0; IsCommOk() & copFileWriteOk && punchChecked < punchesNumber; punchChecked++)
            {
                Zk.GetGeneralExtLogData(_iDeviceId,
                    ref dwEnrollNumber, ref dwVerifyMode,
                    ref dwInOutMode,
                    ref dwYear, ref dwMonth, ref dwDay,
                    ref dwHour, ref dwMinute, ref dwSecond,
                    ref eventId, ref dwReserved);
                
                // Each part is zero-padded, so hour 9, minute 5 and second 2 give "090502"; the
                // date is built the same way as year, month and day.
                date = dwYear.ToString().PadLeft(4, '0') + dwMonth.ToString().PadLeft(2, '0') + dwDay.ToString().PadLeft(2, '0');
                hour = dwHour.ToString().PadLeft(2, '0') +dwMinute.ToString().PadLeft(2, '0') + dwSecond.ToString().PadLeft(2, '0');
                enrollNumber = dwEnrollNumber.ToString().PadLeft(CodeLengths.EmployeeId, '0');

                if (m_eventPunchType == EventPunchType.EntryExit)
                {
                        // In EntryExit mode the event code comes from the in/out mode, and 255
                        // maps to all zeros; otherwise it comes from eventId. If
                        // CodeLengths.EventId is 4, mode 1 gives "0001" and mode 255 gives "0000".
                        eventCode = dwInOutMode.ToString() == "255" ? "0".PadLeft(CodeLengths.EventId, '0') : dwInOutMode.ToString().PadLeft(CodeLengths.EventId, '0');
                }
                else
                {
                        eventCode = eventId.ToString().PadLeft(CodeLengths.EventId, '0');
                }
                // savePunchResult is overwritten on every punch, so a DatabaseError on any punch is
                // also remembered separately for the check after the loop.
                savePunchResult = _manager.PunchManager.SaveSimplePunch(enrollNumber, date, hour, eventCode, _deviceId, dwInOutMode);

                // Duplicated counts as ignored, Updated as updated and NotValid as invalid.
                // DatabaseError only sets the flag and adds to no counter.
                switch (savePunchResult)
                {
                    case SavePunchResult.Success:
                        insertnew++;
                        break;
                    case SavePunchResult.Duplicated:
                        ignored++;
                        break;
                    case SavePunchResult.Updated:
                        updated++;
                        break;
                    case SavePunchResult.NotValid:
                        invalid++;
                        break;
                    case SavePunchResult.DatabaseError:
                        databaseErrorOccurred = true;
                        break;
                }

                // After a failed write the flag stays false and the loop condition ends the run,
                // but the current punch has already been saved to the database.
                if (copFileWriteOk)
                {
                    // The cop file always gets eventId padded to 4 digits, whatever
                    // m_eventPunchType is, unlike eventCode.
                    copFileWriteOk = copFileWriter.WriteLine(_deviceId, enrollNumber, date, hour, eventId.ToString().PadLeft(4, '0'), dwInOutMode);
                    if (copFileWriteOk)
                    {
                        punchesWritten++;
                    }
                }

                count++;
                RaiseProgressChanged(false, 1);
            }
            copFileWriter.Dispose();
            if (databaseErrorOccurred) savePunchResult = SavePunchResult.DatabaseError;
            RaiseProgressChanged(true, count);
            TerminalLog terminalLog = new TerminalLog();
            terminalLog.DeviceId = _deviceId; terminalLog.order = Orders.DownloadChecks;
            terminalLog.CompanyId = m_companyId; terminalLog.DateAndTime = DateTime.Now; terminalLog.newData = insertnew; 
            terminalLog.ignored = ignored; terminalLog.updated = updated; terminalLog.invalid = invalid; terminalLog.misc = punchesWritten;
            // A cop file failure returns Ok=false before ClearGLog and before the ClosureEnding
            // update are reached.
            if (!copFileWriteOk)
            {
                terminalLog.messageId = LogMessage.CopFileWriteErr;
                SaveTerminalLog(terminalLog, terminalLog.CompanyId);
                item.Ok = false;
                return item;
            }

            terminalLog.Id = Guid.NewGuid();

            if (savePunchResult != SavePunchResult.DatabaseError)
            {
                // The terminal log is cleared only when every record was read, none was invalid
                // and DeleteAfterDownload is set. Duplicates and updates do not block it.
                if (punchChecked == punchesNumber && invalid == 0 && _manager.PunchManager.DeleteAfterDownload)
                {
                    Zk.ClearGLog(_iDeviceId);
                }

                if (punchesNumber > 0)
                {
                    RaiseNewMessage(Miscelanea.DownloadComplete, Orders.DownloadChecks);
                    terminalLog.messageId = LogMessage.DownloadComplete;
                    SaveTerminalLog(terminalLog, m_companyId);
                }
                else
                {
                    RaiseNewMessage(Miscelanea.NoChecks, Orders.DownloadChecks);
                    terminalLog.messageId = LogMessage.NoChecks;
                    SaveTerminalLog(terminalLog, m_companyId);
                }
            }
            else
            {
                // On a database error the log is raised as an event rather than saved.
                terminalLog.messageId = LogMessage.DbError;
                RaiseSaveTerminalLogOccured(terminalLog);
            }

            int y = 0, m = 0, d = 0, h = 0, me = 0, s = 0;

            // When the terminal time can be read, ClosureEnding moves forward to the terminal's
            // date with the time part dropped, and never moves back. This also runs after a
            // database error.
            if (Zk.GetDeviceTime(_iDeviceId, ref y, ref m, ref d, ref h, ref me, ref s))
                if (_manager.PunchManager.ClosureEnding < new DateTime(y, m, d))
                    _manager.PunchManager.ClosureEnding = new DateTime(y, m, d);

            item.Ok = savePunchResult != SavePunchResult.DatabaseError;
            return item;
        }

		/// <summary>
		/// Takes one user record from Zk.GetAllUserInfo and returns the numeric id as a string. The
		/// outputs are set before the call, so they have values even when it fails.
		/// </summary>
		public override bool GetUserInfo(int deviceId, out string strEmployee, out string strName, out string strPasswd, out int intPrivileges, out bool boolEnabled)
        {
            int employeeID = 0;
            strName = string.Empty;
            strPasswd = string.Empty;
            intPrivileges = 0;
            boolEnabled = false;
            bool result = Zk.GetAllUserInfo(deviceId, ref employeeID, ref strName, ref strPasswd, ref intPrivileges, 
                ref boolEnabled);
            strEmployee = employeeID.ToString();
            return result;
        }

        /// <summary>
        /// biokeyVersion 9 uses GetUserTmpStr with the integer id and leaves flag at 0. Any other
        /// version uses GetUserTmpExStr with the string id, which sets flag itself.
        /// </summary>
        public override bool GetUserTemplate(int deviceId, string strEmployee, int i, out int flag, out string strHuella, out int intLenght,int biokeyVersion)
        {
            strHuella = string.Empty; intLenght = 0; flag = 0;
            if (biokeyVersion == 9)
            {
                return Zk.GetUserTmpStr(deviceId, Conversor.StringToInt(strEmployee), i, ref strHuella, ref intLenght);
            }
            return Zk.GetUserTmpExStr(deviceId, strEmployee, i, out flag, out strHuella, out intLenght);
        }

        /// <summary>
        /// Connects synchronously if not already online. Disconnect then runs at the end when
        /// needDisconnection is false, which is the case where this method opened the connection.
        /// </summary>
        public override TaskExecResultItem LoadEmployees()
        {
            bool needDisconnection = true;
            int updated = 0;
            int loaded = 0;

            string card = string.Empty;
            
            TaskExecResultItem taskResult = TaskExecResult.CreateTaskResultItem(Orders.UploadEmployees);
            
            if (!_online)
            {
                ConnectSynchronous();
                needDisconnection = false;
            }

            if (_online)
            {
                RaiseNewMessage(Miscelanea.LoadingEmployees, Orders.UploadEmployees);

                RaiseProgressChanged(false, 0, _employeesToUpload.Count);
                for (int i = 0; IsCommOk() && i < _employeesToUpload.Count; i++)
                {
                    // An employee whose configuration for this device denies access is deleted
                    // from the terminal instead of uploaded. It counts as neither loaded nor
                    // updated, so it makes the log EmployeeLoadIncomplete.
                    if (_employeesToUpload[i].AccessConfiguration != null && _employeesToUpload[i].AccessConfiguration.ContainsKey(_deviceId) &&
                        !_employeesToUpload[i].AccessConfiguration[_deviceId].HasAccess)
                    {
                        DeleteEmployee(_employeesToUpload[i].Code);
                        Zk.IsTFTMachine(_iDeviceId);
                    }
                    else
                    {
                        int employeeId = Conversor.StringToInt(_employeesToUpload[i].Code);
                        // Checked before SetUserInfo so the later count can tell new employees
                        // from updated ones.
                        bool isNewEmployee = IsNewEmployee(employeeId);
                        int privilege = _employeesToUpload[i].Privileges;
                        string @alias = _employeesToUpload[i].Alias;
                        // The alias is cut to 8 characters, so an alias of 12 characters keeps its
                        // first 8. Its UTF-8 bytes are then decoded with Encoding.Default.
                        if (@alias.Length > 8) @alias = @alias.Substring(0, 8);
                        byte[] encodedBytes = System.Text.Encoding.UTF8.GetBytes(@alias);
                        @alias = System.Text.Encoding.Default.GetString(encodedBytes);

                        string password;
                        // A password longer than 5 characters is sent as empty.
                        if (_employeesToUpload[i].Password.Length > 5)
                            password = string.Empty;
                        else
                            password = _employeesToUpload[i].Password;

                        // When communication has failed, the loop ends for an existing employee,
                        // while a new employee still goes on to the calls below.
                        if (!IsCommOk() && !isNewEmployee)
                            break;
                        // With no card on record, the current card value is read back and set
                        // again before SetUserInfo.
                        if(!string.IsNullOrEmpty(_employeesToUpload[i].Card))
                        {
                            Zk.SetStrCardNumber(_employeesToUpload[i].Card);
                        }
                        else
                        {
                            Zk.GetStrCardNumber(out card);
                            Zk.SetStrCardNumber(card);
                        }

                        Zk.SetUserInfo(_iDeviceId, employeeId, @alias, password, privilege, _employeesToUpload[i].Enabled);

                        // Fingerprints are loaded only when the terminal has a sensor. Access
                        // settings are loaded for every device type except AIPhone.
                        if (IsCommOk() && HasFpSensor)
                            LoadFingerprintTemplates(_iDeviceId, _employeesToUpload[i], _employeesToUpload[i].OverwriteFingerprint);
                        if (IsCommOk() && DeviceType != DeviceType.AIPhone)
                            LoadAccessSettings(_employeesToUpload[i]);
                        Zk.IsTFTMachine(_iDeviceId);
                        
                        // An employee counts only if communication is still up after all its
                        // steps.
                        if(IsCommOk())
                        {
                            if (isNewEmployee)
                                loaded++;
                            else
                                updated++;
                        }


                        RaiseProgressChanged(false, 1);
                    }
                    
                }

                TerminalLog log = new TerminalLog();
                log.DeviceId = _deviceId; log.order = Orders.UploadEmployees; log.newData = loaded;
                log.misc = 0; log.invalid = 0; log.updated = updated; log.DateAndTime = DateTime.Now;
                log.CompanyId = m_companyId;
                bool userUploadOk;
                // Example: 20 employees with 12 new and 5 updated gives EmployeeLoadIncomplete
                // with ignored 3.
                if (loaded + updated < _employeesToUpload.Count)
                {
                    log.messageId = LogMessage.EmployeeLoadIncomplete; log.ignored = _employeesToUpload.Count - (loaded + updated);
                    userUploadOk = SaveTerminalLog(log, m_companyId);
                }
                else
                {
                    log.messageId = LogMessage.EmployeesLoaded; log.ignored = 0;
                    userUploadOk = SaveTerminalLog(log, m_companyId);
                }
                // The Id is replaced after saving, so a DbError log raised below carries a
                // different Id from the saved entry.
                log.Id = Guid.NewGuid();

                RaiseProgressChanged(true, 1, _employeesToUpload.Count);

                // If saving fails, a warning with IDB.Err.Description and a DbError log are
                // raised, and Ok=false is returned.
                if (!userUploadOk)
                {
                    RaiseWarningOccured(IDB.Err.Description, GetType().ToString());
                    log.messageId = LogMessage.DbError;
                    RaiseSaveTerminalLogOccured(log);
                    taskResult.Ok = false;
                    return taskResult;
                }

                RaiseNewMessage(Miscelanea.LoadedEmployees, Orders.UploadEmployees);
                Zk.RefreshData(_iDeviceId);


                if (!needDisconnection)
                {
                    Disconnect();
                }

                taskResult.Ok = userUploadOk;
            }
            else
            {
                taskResult.Ok = false;
                RaiseNewMessage(Communication.Idioma.Error.CannotCommunicate, Orders.UploadEmployees);
            }
            return taskResult;
		}

        /// <summary>
        /// An employee is new when Zk.GetUserInfo fails for its id. sName takes both the name and
        /// the password because only the return value is used.
        /// </summary>
        protected override bool IsNewEmployee(int employeeId)
        {
            string sName = string.Empty;
            int privileges = 0;
            bool enabled = true;
            return !Zk.GetUserInfo(_iDeviceId, employeeId, ref sName, ref sName, ref privileges, ref enabled);
        }

        /// <summary>
        /// TimeSlot mode sends the three slot ids joined by colons, so 1, 4 and 0 give "1:4:0".
        /// Other modes reset the user's zones to "00:00:00", set the group from GroupId and call
        /// SetUserTZs. With no entry for this device the zones are reset. An entry without access
        /// changes nothing.
        /// </summary>
        protected override void LoadAccessSettings(EmployeeDeviceInfo employee)
        {
            int employeeCode = Conversor.StringToInt(employee.Code);

            UserAccessSettings accessSettings;
            if (employee.AccessConfiguration != null && employee.AccessConfiguration.TryGetValue(_deviceId, out accessSettings))
            {
                if (accessSettings.HasAccess)
                {
                    if (accessSettings.AccessMode == AccessMode.TimeSlot)
                        Zk.SetUserTZStr(_iDeviceId, employeeCode, accessSettings.SlotId1 + ":" + accessSettings.SlotId2 + ":" + accessSettings.SlotId3);
                    else
                    {
                        int ret = 0;
                        Zk.SetUserTZStr(_iDeviceId, employeeCode, "00:00:00");
                        Zk.SetUserGroup(_iDeviceId, employeeCode, Conversor.StringToInt(accessSettings.GroupId));
                        Zk.SetUserTZs(_iDeviceId, employeeCode, ref ret);
                    }
                }
            }
            else
            {
                Zk.SetUserTZStr(_iDeviceId, employeeCode, "00:00:00");
            }
        }

        /// <summary>
        /// Tries every code without checking IsCommOk() and returns the successes in
        /// DeletedEmployees. The log puts deleted in updated and the rest in ignored. Ok is true
        /// whatever the outcome.
        /// </summary>
        protected override TaskExecResultItem DeleteEmployees()
        {
            int deleted = 0;

            StringCollection deletedEmpList = new StringCollection();

            TaskExecResultItem taskResult = TaskExecResult.CreateTaskResultItem(Orders.DeleteEmployees);
            RaiseNewMessage(Miscelanea.DeletingEmployees, Orders.DeleteEmployees);

            RaiseProgressChanged(false, deleted, _employeesToDelete.Count);
            for (int i = 0; i < _employeesToDelete.Count; i++)
            {
                if (DeleteEmployee(_employeesToDelete[i]))
                {
                    deleted++;
                    deletedEmpList.Add(_employeesToDelete[i]);
                }
                RaiseProgressChanged(false, 1);
            }
            (taskResult as UpdateEmployeeResultItem).DeletedEmployees = deletedEmpList;

            RaiseProgressChanged(true, 1);
            RaiseNewMessage(Miscelanea.DeletedEmployees, Orders.DeleteEmployees);
            TerminalLog log = new TerminalLog();
            log.CompanyId = m_companyId; log.DateAndTime = DateTime.Now;
            // This log builds its device id from _iDeviceId zero-padded to CodeLengths.DeviceId,
            // while the other logs use _deviceId.
            log.DeviceId = _iDeviceId.ToString().PadLeft(CodeLengths.DeviceId, '0');
            log.order = Orders.DeleteEmployees; log.updated = deleted;
            if (deleted == _employeesToDelete.Count)
            {
                log.messageId = LogMessage.EmployeesDeleted;
                log.ignored = 0; log.invalid = 0; log.misc = 0; log.newData = 0;
            }
            else
            {
                log.messageId = LogMessage.NotAllEmpDeleted;
                log.ignored = _employeesToDelete.Count - deleted;
                log.invalid = 0; log.misc = 0; log.newData = 0;
            }
            SaveTerminalLog(log, log.CompanyId);
            taskResult.Ok = true;
            return taskResult;
        }

        /// <summary>
        /// deleted starts true, so an employee that GetEmployeeInfo cannot find counts as deleted.
        /// For a found employee, fingerprints go first when HasFpSensor is set, and the password
        /// that was read decides how DeleteEnrollData runs.
        /// </summary>
        protected override bool DeleteEmployee(string employeeId)
        {
            int intEmployee;
            int privileges = 0;
            string alias = string.Empty;
            string password = string.Empty;
            bool enabled = true;
            bool deleted = true;

            intEmployee = Conversor.StringToInt(employeeId);
            if (GetEmployeeInfo(intEmployee, ref privileges, ref alias, ref password, ref enabled))
            {
                if (HasFpSensor)
                {
                    // Borrado del empleado de los lectores biométricos
                    DeleteFingerprints(intEmployee);
                }
                deleted = DeleteEnrollData(intEmployee, password);
            }

            return deleted;
        }

        protected override bool GetEmployeeInfo(int code, ref int privileges, ref string alias, ref string password, ref bool enabled)
        {
            return Zk.GetUserInfo(_iDeviceId, code, ref alias, ref password, ref privileges, ref enabled);
        }

        /// <summary>
        /// An empty password adds a call with index 0 to those with 10 and 12. The individual calls
        /// are not checked; the result is IsCommOk() afterwards.
        /// </summary>
        protected override bool DeleteEnrollData(int code, string password)
        {
            if (password == string.Empty)
            {
                Zk.DeleteEnrollData(_iDeviceId, code, _iDeviceId, 0);
                Zk.DeleteEnrollData(_iDeviceId, code, _iDeviceId, 10);
                Zk.DeleteEnrollData(_iDeviceId, code, _iDeviceId, 12);
            }
            else
            {
                Zk.DeleteEnrollData(_iDeviceId, code, _iDeviceId, 10);
                Zk.DeleteEnrollData(_iDeviceId, code, _iDeviceId, 12);
            }
            return IsCommOk();
        }

        /// <summary>
        /// Goes through finger indexes 9 down to 0 and calls RefreshData after each removal.
        /// </summary>
        protected override void DeleteFingerprints(int code)
        {
            for (int i = 9; i > -1; i--)
            {
                Zk.DelUserTmp(_iDeviceId, code, i);
                Zk.RefreshData(_iDeviceId);
            }
        }

        /// <summary>
        /// Joins the BuildHolidayString output for each no-access day of this terminal and sends it
        /// in one SetHoliday call. On success every day is logged as new; on failure every day is
        /// logged as ignored. Null data is raised as a DbError log and returns false. An empty
        /// array logs nothing and returns true.
        /// </summary>
        protected override bool LoadPublicHolidays()
        {
            string strHolidays = string.Empty;
            int i = 0;
            TerminalNoAccesDay[] data = GetTerminalNoAccessDays(_deviceId, m_companyId);

            // Single quotes in _deviceId are doubled and null becomes empty before the value goes
            // into the query. The row total plus one is used only as the progress range.
            int count = (int)BD.IDB.Scalar("SELECT COUNT(*) FROM TERMINALES_SIN_ACCESO" + m_companyId + " WHERE IdTerminal = '" + (_deviceId ?? string.Empty).Replace("'", "''") + "'");
            count++;
            TerminalLog log = new TerminalLog();
            log.CompanyId = m_companyId;
            log.DeviceId = _iDeviceId.ToString().PadLeft(CodeLengths.DeviceId, '0');
            log.order = Orders.LoadHolidays;
            RaiseProgressChanged(false, i, count);

            if (data != null && data.Length > 0)
            {

                foreach (TerminalNoAccesDay noAccessDay in data)
                {
                    strHolidays += BuildHolidayString(noAccessDay.DayFromDb, noAccessDay.DayToDb);
                }

                if (Zk.SetHoliday(_iDeviceId, strHolidays))
                {
                    log.DateAndTime = DateTime.Now;
                    log.ignored = 0; log.invalid = 0;
                    log.messageId = LogMessage.PublicHolidaysLoaded;
                    log.misc = 0; log.newData = data.Length; log.updated = 0;
                }
                else
                {
                    log.DateAndTime = DateTime.Now;
                    log.ignored = data.Length; log.invalid = 0;
                    log.messageId = LogMessage.PublicHolidayLoadIncomplete;
                    log.misc = 0; log.newData = 0; log.updated = 0;
                }
                SaveTerminalLog(log, log.CompanyId);
                RaiseProgressChanged(true, count);
            }
            else if (data == null)
            {
                log.DateAndTime = DateTime.Now;
                log.messageId = LogMessage.DbError;
                RaiseSaveTerminalLogOccured(log);
            }

            return data != null;
        }

        /// <summary>
        /// Writes the same string, seven copies of "00002359", to slots 1 through 50 with
        /// SetTZInfo, then "1:0:0" to groups 1 through 5. No call result is checked and Ok is
        /// always true. The result item is created for Orders.CreateTimeSlot, while the messages
        /// use DeleteUserSettings.
        /// </summary>
        protected override TaskExecResultItem DeleteAccessSettings()
        {
            RaiseNewMessage(Idioma.Miscelanea.Communicating, Orders.DeleteUserSettings);
            TaskExecResultItem taskResult = TaskExecResult.CreateTaskResultItem(Orders.CreateTimeSlot);
            string strTemp = string.Empty;

            for (int i = 0; i < 7; i++)
            {
                strTemp += "00002359";
            }
            for (int j = 1; j < 51; j++)
            {
                Zk.SetTZInfo(_iDeviceId, j, strTemp);
            }

            for (int k = 1; k < 6; k++)
            {
                Zk.SetGroupTZStr(_iDeviceId, k, "1:0:0");
            }

            taskResult.Ok = true;

            if (taskResult.Ok)
            {
                RaiseNewMessage("Configuración de accesos borrada con éxito", Orders.DeleteUserSettings);
            }

            return taskResult;
        }

        /// <summary>
        /// Returns a new result item without any call to the terminal.
        /// </summary>
        protected override TaskExecResultItem UploadMessage()
        {
            return new TaskExecResultItem();
        }
    }
}
