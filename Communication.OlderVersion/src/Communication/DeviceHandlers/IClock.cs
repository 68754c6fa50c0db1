/*
 * Drives an attendance and access terminal through the Zk object for each task order the base
 * DeviceHandler dispatches. The tasks are loading holidays, resetting access time zones, writing
 * and deleting work codes, sending user messages, downloading punches into the punch manager and a
 * COP file, and loading or deleting employees with their access rules, fingerprints, face
 * templates and photos. Each task follows the same pattern: an initial RaiseProgressChanged(false,
 * done, total), one increment per item, then a final call with true. Each task then builds a
 * TerminalLog whose counters are saved with SaveTerminalLog, or raised through
 * RaiseSaveTerminalLogOccured when a database error is detected. Most device calls use the numeric
 * _iDeviceId, while the string _deviceId keys logs, access configuration and saved punches.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using Communication.DeviceClasses;
using Communication.Idioma;
using Utils;
using NorreTra.Communication;
using CommonData.CodeLenghts;
using CommonData.AccessSettings;
using CommonData.Devices;
using BrabeTro;

namespace Communication.DeviceHandlers
{
    /// <summary>
    /// Per-model differences (Vista, C45, X990, RTU4200, BRC25k, InBioUno and others) are handled
    /// inline with Model checks, and virtual helpers such as LoadEmployeeToDevice and
    /// GetAliasEncodedForDevice let subclasses change single steps.
    /// </summary>
    public class IClock : DeviceHandler
    {
        #region public
        /// <summary>
        /// Holds no state of its own; the manager is passed to the base class.
        /// </summary>
        public IClock(CommunicationManagerBase manager)
            : base(manager)
        { }
        #endregion

        #region protected
        /// <summary>
        /// Load public holidays.
        /// </summary>
        /// <returns>True if there were no errors. Otherwise return false.</returns>
        protected override bool LoadPublicHolidays()
        {
            string logString = string.Empty;
            int monthFrom, dayFrom, monthTo, dayTo;
            int nFestivos = 0;
            // A null array is treated as a database failure (DbError log, method returns false),
            // while an empty array logs nothing and returns true.
            TerminalNoAccesDay[] terminalNoAccdesDays = GetTerminalNoAccessDays(_deviceId, m_companyId);
            int num = 0;

            // Counts this terminal's rows in the company-specific table, whose name is the fixed
            // prefix plus m_companyId, with single quotes in the id doubled inside the SQL
            // literal; n plus one becomes the progress total.
            int n = (int)BD.IDB.Scalar("SELECT COUNT(*) FROM TERMINALES_SIN_ACCESO" + m_companyId + " WHERE IdTerminal = '" + (_deviceId ?? string.Empty).Replace("'", "''") + "'");
            n++;
            var log = new TerminalLog();
            log.CompanyId = m_companyId;
            // This log uses the numeric id zero-padded to CodeLengths.DeviceId, so with a length
            // of 3, id 7 becomes "007".
            log.DeviceId = _iDeviceId.ToString().PadLeft(CodeLengths.DeviceId, '0');
            log.order = Orders.LoadPublicHolidays;

            RaiseProgressChanged(false, nFestivos, n);

            if (terminalNoAccdesDays != null && terminalNoAccdesDays.Length > 0)
            {
                foreach (TerminalNoAccesDay ad in terminalNoAccdesDays)
                {
                    // Only these four models get each holiday written to the device; nFestivos is
                    // a 1-based slot index that advances before the call, so a failed write still
                    // consumes its slot.
                    if (Model == DeviceModel.Vista || Model == DeviceModel.C45 || Model == DeviceModel.CVSecurity || Model == DeviceModel.InBioUno)
                    {
                        // DayFromDb and DayToDb are read as yyyyMMdd-shaped strings: characters
                        // 4–5 give the month and 6–7 the day, and the year is dropped, so
                        // "xxxx0315" gives month 3, day 15; shorter strings make Substring throw.
                        monthFrom = Conversor.StringToInt(ad.DayFromDb.Substring(4, 2));
                        dayFrom = Conversor.StringToInt(ad.DayFromDb.Substring(6, 2));
                        monthTo = Conversor.StringToInt(ad.DayToDb.Substring(4, 2));
                        dayTo = Conversor.StringToInt(ad.DayToDb.Substring(6, 2));
                        nFestivos++;
                        // num counts only the calls that returned true, and it feeds both the
                        // success test and the ignored count below.
                        if (Zk.SSR_SetHoliday(_iDeviceId, nFestivos, monthFrom, dayFrom, monthTo, dayTo, 1))
                        {
                            num++;
                        }
                        RaiseProgressChanged(false, nFestivos);
                    }
                    else
                    {
                        logString += BuildHolidayString(ad.DayFromDb, ad.DayToDb);
                    }
                }

                // Full success requires every holiday to be written; for models outside the four
                // above num stays 0, so any non-empty list is logged as incomplete with all days
                // ignored.
                if (num == terminalNoAccdesDays.Length)
                {

                    log.DateAndTime = DateTime.Now;
                    log.ignored = 0;
                    log.invalid = 0;
                    log.messageId = LogMessage.PublicHolidaysLoaded;
                    log.misc = 0;
                    log.newData = num;
                    log.updated = 0;
                }
                else
                {
                    log.DateAndTime = DateTime.Now;
                    log.ignored = terminalNoAccdesDays.Length - num;
                    log.invalid = 0;
                    log.messageId = LogMessage.PublicHolidayLoadIncomplete;
                    log.misc = 0;
                    log.newData = num;
                    log.updated = 0;
                }

                // Guarda el log.
                SaveTerminalLog(log, log.CompanyId);

                // Closes the progress bar using the same total given at the start.
                RaiseProgressChanged(true, n);
            }
            else if (terminalNoAccdesDays == null)
            {
                // No se pueden cargar los días festivos.
                log.DateAndTime = DateTime.Now;
                // The DbError log is raised for the caller rather than saved.
                log.messageId = LogMessage.DbError;
                RaiseSaveTerminalLogOccured(log);
            }
            return terminalNoAccdesDays != null;
        }

        /// <summary>
        /// Borra configuraciones de acceso para cuadrar con los terminales IClock.
        /// </summary>
        protected override TaskExecResultItem DeleteAccessSettings()
        {

            // Overwrites device access configuration with fixed values: one schedule string in
            // time-zone slots 1 to 50 and fixed group settings for groups 1 to 5.
            RaiseNewMessage(Miscelanea.Communicating, Orders.DeleteAccessSettings);

            TaskExecResultItem result = TaskExecResult.CreateTaskResultItem(Orders.DownloadEmployees);

            string todo = string.Empty;

            // Seven copies of the eight-character block give a 56-character string, the same text
            // written to every slot.
            for (int j = 0; j < 7; j++)
            {
                todo += "00002359";
            }
            for (int i = 1; i < 51; i++)
            {
                Zk.SetTZInfo(_iDeviceId, i, todo);
            }

            // The boolean results of SetTZInfo and SSR_SetGroupTZ are not read; result.Ok is set
            // to true after the loops regardless.
            for (int role = 1; role < 6; role++)
            {
                Zk.SSR_SetGroupTZ(_iDeviceId, role, 1, 0, 0, 1, 0);
            }

            result.Ok = true;
                

            if (result.Ok)
                RaiseNewMessage("Configuración de accesos borrada con éxito", Orders.DownloadEmployees);

            return result;
            
        }

        /// <summary>
        /// Load incidents onto the device.
        /// </summary>
        /// <param name="order">Order to be executed.</param>
        /// <returns>True if there were no communication errors while the incidents were uploaded 
        /// to the device file. Otherwise return false.</returns>
        protected override TaskExecResultItem LoadIncidents(Orders order)
        {
            bool ok = true;
            string userCode, workCode;
            int num = 0;


            TaskExecResultItem result = TaskExecResult.CreateTaskResultItem(Orders.LoadIncidents);

            RaiseNewMessage(Miscelanea.LoadingIncidents, Orders.LoadIncidents);
            // The progress total is the number of queued events; each successful write adds one.
            RaiseProgressChanged(false, num, _eventsToUpload.Count);
            // ClearAndLoadIncidents wipes all work codes first; a plain LoadIncidents order writes
            // on top of what the device already holds.
            if (order == Orders.ClearAndLoadIncidents)
            {
                Zk.SSR_ClearWorkCode();
            }
            int i;
            // The loop stops as soon as IsCommOk fails, and any events not reached are counted as
            // ignored in the log.
            for (i = 0; (i < _eventsToUpload.Count) && IsCommOk(); i++)
            {
                userCode = _eventsToUpload[i].Code;
                workCode = _eventsToUpload[i].Description;
                // The event Code is parsed with Int32.Parse, so a non-numeric code throws
                // FormatException out of this method; the Description becomes the work-code text.
                if (Zk.SSR_SetWorkCode(Int32.Parse(userCode), workCode))
                {
                    num++;
                    RaiseProgressChanged(false, 1);
                }
            }

            if (ok)
            {
                // Complete versus incomplete is decided by comparing successes with the queue
                // size; for example, 10 events with 8 accepted log EventsLoadIncomplete with 2
                // ignored.
                if (num == _eventsToUpload.Count)
                {
                    ok = SaveTerminalLog(new TerminalLog(_deviceId, Orders.LoadIncidents, LogMessage.EventsLoaded, num, 0, 0, 0, 0, DateTime.Now), m_companyId);
                }
                else
                {
                    ok = SaveTerminalLog(new TerminalLog(_deviceId, Orders.LoadIncidents, LogMessage.EventsLoadIncomplete, num, _eventsToUpload.Count - num, 0, 0, 0, DateTime.Now), m_companyId);
                }
            }

            RaiseProgressChanged(true, 1);
            RaiseNewMessage(Miscelanea.IncidentsLoaded, Orders.LoadIncidents);
            // ok only changes through SaveTerminalLog, so result.Ok reports whether the log was
            // stored, not whether every work code was written.
            result.Ok = ok;

            return result;
        }

        /// <summary>
        /// Delete incidents from the device.
        /// </summary>
        /// <returns>True if the incidents were succesfully deleted from the device file. Otherwise return false.</returns>
        protected override TaskExecResultItem DeleteIncidents()
        {
            bool ok;
            int num = 0;

            // The log is pre-filled with zero counters; when every work code is cleared, newData
            // and messageId keep their defaults.
            TerminalLog log = new TerminalLog();
            log.DeviceId = _deviceId;
            log.CompanyId = m_companyId;
            log.order = Orders.DeleteIncidents;
            log.ignored = 0;
            log.updated = 0;
            log.invalid = 0;
            log.misc = 0;
            log.DateAndTime = DateTime.Now;

            TaskExecResultItem result = TaskExecResult.CreateTaskResultItem(Orders.DeleteIncidents);
            RaiseNewMessage(Miscelanea.LoadingIncidents, Orders.DeleteIncidents);
            StringCollection deletedIncidentsr = new StringCollection();
            ok = true;
            // A null list means delete everything, so SSR_ClearWorkCode runs and the
            // DeletedIncidents collection stays empty.
            if (_eventsToDelete == null)
            {
                Zk.SSR_ClearWorkCode();
            }
            else
            {
                RaiseProgressChanged(false, num, _eventsToDelete.Count);
                int i;
                for (i = 0; i < _eventsToDelete.Count; i++)
                {
                    // Each id goes through Conversor.StringToInt, and only ids whose delete call
                    // returned true are added to deletedIncidentsr, which is the list handed back
                    // to the caller.
                    if (Zk.SSR_DeleteWorkCode(Conversor.StringToInt(_eventsToDelete[i])))
                    {
                        num++;
                        RaiseProgressChanged(false, 1);
                        deletedIncidentsr.Add(_eventsToDelete[i]);
                    }
                }
                RaiseProgressChanged(true, 1);
                log.newData = num;
                // ignored is the number of failed deletions; with 5 requested and 3 deleted it is
                // 2, and the message is EventsDeleteIncomplete.
                log.ignored = _eventsToDelete.Count - num;

                if (num == _eventsToDelete.Count)
                {
                    log.messageId = LogMessage.EventsDeleted;
                }
                else
                {
                    log.messageId = LogMessage.EventsDeleteIncomplete;
                }

            }
            if (ok)
            {
                ok = SaveTerminalLog(log, m_companyId);
            }
            ((UpdateIncidentResultItem)result).DeletedIncidents = deletedIncidentsr;
            result.Ok = ok;

            return result;

        }

        protected override TaskExecResultItem UploadMessage()
        {
            bool ok = true;
            bool fileOk = true;
            int num = 0;

            TaskExecResultItem result = TaskExecResult.CreateTaskResultItem(Orders.UploadMessage);

            RaiseNewMessage(Miscelanea.LoadingIncidents, Orders.UploadMessage);
            // The progress total is the number of pending private messages.
            RaiseProgressChanged(false, num, m_privateMessages.Count);
            int i;
            for (i = 0; (i < m_privateMessages.Count) && IsCommOk(); i++)
            {
                string messageFromDevice = m_privateMessages[i].MessageBody;
                // Round-tripping through an int drops leading zeros, so employee "00042" is
                // addressed on the device as "42".
                string employeeIdString = Conversor.StringToInt(m_privateMessages[i].EmployeeId).ToString();
                // For each employee the sequence is: remove the current user message, create a new
                // one stamped with the local time as "yyyy-MM-dd HH:mm", then bind it to the user
                // only if creation succeeded; only the last two results decide whether the message
                // counts.
                ok = Zk.SSR_DeleteUserSMS(_iDeviceId, employeeIdString, Conversor.StringToInt(employeeIdString));
                ok = Zk.SetSMS(_iDeviceId, Conversor.StringToInt(employeeIdString), 254, 999, DateTime.Now.ToString("yyyy-MM-dd HH:mm"), messageFromDevice);           
                if (ok) ok = Zk.SSR_SetUserSMS(_iDeviceId, employeeIdString, Conversor.StringToInt(employeeIdString));


                if (ok)
                {
                    num++;
                    RaiseProgressChanged(false, 1);
                }
            }

            RaiseProgressChanged(true, 1);
            RaiseNewMessage(Miscelanea.IncidentsLoaded, Orders.LoadIncidents);
            // result.Ok is true only when every message went through; an empty list gives 0 == 0
            // and therefore true. No terminal log is written for this task.
            fileOk = num == m_privateMessages.Count;
            result.Ok = fileOk;

            return result;
        }

        /// <summary>
        /// Starts the punch download.
        /// </summary>
        protected override TaskExecResultItem DownloadPunches()
        {
            string date, hour, workCode, userCode = string.Empty;
            int year, month, day, hour2, minute, second, verifyMode, inOutMode, tmpNum = 0;
            RaiseNewMessage(Miscelanea.DownloadingChecks, Orders.DownloadPunches);
            int num = 0;
            int ignored = 0;
            int updated = 0;
            int misc = 0;
            int kored = 0;
            int cheased = 0;
            int nikel = 0;
            int ret = 0;
            bool ok = true;
            int i;


            // ret, filled through the status query, is the number of log records to read; it also
            // becomes PunchesCount and the progress total.
            Zk.GetDeviceStatus(_iDeviceId, 6, ref ret);

            CommonData.Enterprise.SavePunchResult savePunchErrorResult = CommonData.Enterprise.SavePunchResult.Ok;
            bool uploadError = false;
            DownloadCheckResultItem result = new DownloadCheckResultItem();
            result.PunchesCount = ret;
            if (ret > 0)
            {
                // The device log is buffered only when it has records; the loop then pulls them
                // one at a time with SSR_GetGeneralLogData.
                Zk.ReadGeneralLogData(_iDeviceId);
            }
            RaiseProgressChanged(false, 0, ret); ;

            // Each punch read is also written as a line to a COP file built from m_copFileFormat;
            // the resulting file name is stored in m_copFileName, and the writer is disposed after
            // the loop.
            CopFileWriter copWriter = new CopFileWriter(m_bAddHeader, m_copFileFormat.HeaderFormat, m_copFileFormat.BodyFormat, m_copFileFormat.FileName, m_companyId, _deviceId, m_copFileFormat.EmployeePadding, m_copFileFormat.TerminalPadding, m_copFileFormat.IncidentPadding,m_copFileFormat.DuplicatePath);
            copWriter.EntryChar = m_copFileFormat.EntryChar;
            copWriter.ExitChar = m_copFileFormat.ExitChar;
            m_copFileName = copWriter.FileName;

            // The loop ends on lost communication, a failed COP write, or after ret records; i is
            // kept because the device log is cleared only when i reached ret.
            for (i = 0; IsCommOk() && ok && i < ret; i++)
            {
                Zk.SSR_GetGeneralLogData(_iDeviceId, out userCode, out verifyMode, out inOutMode, out year, out month, out day, out hour2, out minute, out second, ref tmpNum);

                // The device user code is normalized through an int and re-padded, so "42" with an
                // EmployeeId length of 6 becomes "000042".
                num = Conversor.StringToInt(userCode);
                // Builds yyyyMMdd and HHmmss strings; for example hour 9, minute 5, second 0 gives
                // "090500".
                date = year.ToString().PadLeft(4, '0') + month.ToString().PadLeft(2, '0') + day.ToString().PadLeft(2, '0');
                hour = hour2.ToString().PadLeft(2, '0') + minute.ToString().PadLeft(2, '0') + second.ToString().PadLeft(2, '0');
                userCode = num.ToString().PadLeft(CodeLengths.EmployeeId, '0');
                // In InOutMode the event code comes from inOutMode, with 255 mapped to zero, so 1
                // becomes "0001" and 255 becomes "0000" for an EventId length of 4; otherwise it
                // comes from tmpNum filled by the read.
                if (m_eventPunchType == EventPunchType.InOutMode)
                {
                    workCode = inOutMode.ToString() != "255" ? inOutMode.ToString().PadLeft(CodeLengths.EventId, '0') : "0".PadLeft(CodeLengths.EventId, '0');
                }
                else
                {
                    workCode = tmpNum.ToString().PadLeft(CodeLengths.EventId, '0');
                }
                // Each save result feeds one counter, and these map to log fields below: Ok to
                // newData, AlreadyExistedAndNew to ignored, AlreadyExistedAndProcessed to updated,
                // TimeIsBeforeLastProcessed to invalid.
                savePunchErrorResult = _manager.PunchManager.SaveSimplePunch(userCode, date, hour, workCode, _deviceId, inOutMode, verifyMode);

                switch (savePunchErrorResult)
                {
                    case CommonData.Enterprise.SavePunchResult.Ok:
                        kored++;
                        break;
                    case CommonData.Enterprise.SavePunchResult.AlreadyExistedAndNew:
                        cheased++;
                        break;
                    case CommonData.Enterprise.SavePunchResult.AlreadyExistedAndProcessed:
                        nikel++;
                        break;
                    case CommonData.Enterprise.SavePunchResult.TimeIsBeforeLastProcessed:
                        ignored++;
                        break;
                    case CommonData.Enterprise.SavePunchResult.PunchUploadError:
                        // The upload error is latched in a flag, because savePunchErrorResult only
                        // holds the last record's outcome after the loop.
                        uploadError = true;
                        break;
                    default:
                        break;
                }

                if (ok)
                {
                    // misc counts COP lines written; the first failed write clears ok, which stops
                    // the loop.
                    ok = copWriter.WriteLine(_deviceId, userCode, date, hour, workCode, inOutMode);
                    if (ok) { misc++; };
                }
                updated++;
                RaiseProgressChanged(false, 1);
            }

            copWriter.Dispose();
            // Restores the latched upload error so the checks below see it even when later punches
            // saved fine.
            if (uploadError) savePunchErrorResult = CommonData.Enterprise.SavePunchResult.PunchUploadError;

            RaiseProgressChanged(true, 1);
            TerminalLog log = new TerminalLog();
            log.DeviceId = _deviceId;
            log.order = Orders.DownloadPunches;
            log.CompanyId = m_companyId;
            log.DateAndTime = DateTime.Now;
            log.newData = kored;
            log.ignored = cheased;
            log.updated = nikel;
            log.invalid = ignored;
            log.misc = misc;



            // On a COP write failure the method logs CopFileWriteErr and returns false before
            // clearing the device log or touching ClosureEnding.
            if (!ok)
            {
                log.messageId = LogMessage.CopFileWriteErr;
                SaveTerminalLog(log, log.CompanyId);

                result.Ok = false;
                return result;
            }

            // Gives the log a new identity before it is saved or raised below.
            log.Id = Guid.NewGuid();

            // An upload error on any punch read decides for the DbError log, and it also decides
            // result.Ok.
            if (savePunchErrorResult != CommonData.Enterprise.SavePunchResult.PunchUploadError)
            {
                // The device log is cleared only when all ret records were read, none was older
                // than the last processed time, no upload error occurred, and DeleteAfterDownload
                // is set.
                if ((i == ret) && (ignored == 0) && _manager.PunchManager.DeleteAfterDownload)
                {
                    Zk.ClearGLog(_iDeviceId);
                }

                // An empty device log (ret 0) is reported as NoChecks rather than
                // DownloadComplete.
                if (ret > 0)
                {
                    RaiseNewMessage(Miscelanea.DownloadComplete, Orders.DownloadPunches);
                    log.messageId = LogMessage.DownloadComplete;
                    SaveTerminalLog(log, m_companyId);
                }
                else
                {
                    RaiseNewMessage(Miscelanea.NoChecks, Orders.DownloadPunches);
                    log.messageId = LogMessage.NoChecks;
                    SaveTerminalLog(log, m_companyId);
                }
            }
            else
            {
                // With an upload error nothing is cleared from the device, and the DbError log is
                // raised instead of saved.
                log.messageId = LogMessage.DbError;
                RaiseSaveTerminalLogOccured(log);
            }

            int yearn = 0, mothn = 0, dayn = 0, hourn = 0, minn = 0, secn = 0;
            // Only the device's date is used, with the time dropped; ClosureEnding moves forward
            // to it and is never moved back.
            if (Zk.GetDeviceTime(_iDeviceId, ref yearn, ref mothn, ref dayn, ref hourn, ref minn, ref secn))
            {
                if (_manager.PunchManager.ClosureEnding < new DateTime(yearn, mothn, dayn))
                {
                    _manager.PunchManager.ClosureEnding = new DateTime(yearn, mothn, dayn);
                }
            }

            // Only the latched upload error makes the result fail at this point.
            result.Ok = (savePunchErrorResult != CommonData.Enterprise.SavePunchResult.PunchUploadError);
            return result;
        }



        #region BioMetric Devices (usefull when IClock handler used for biometricdevices)
        public override bool GetUserInfo(int deviceId, out string strEmployee, out string strName, out string strPasswd, out int intPrivileges, out bool boolEnabled)
        {
            // Returns the values from Zk.SSR_GetAllUserInfo for the given deviceId unchanged.
            return Zk.SSR_GetAllUserInfo(deviceId, out strEmployee, out strName, out strPasswd, out intPrivileges, out boolEnabled);
        }

        public override bool GetUserTemplate(int deviceId, string strEmployee, int i, out int flag, out string strHuella, out int intLenght, int biokeyVersion)
        {
            flag = 0;
            bool ok;

            // UseOldFuncion picks the template reader; only GetUserTmpExStr fills flag, so on the
            // older path flag stays 0.
            if (!UseOldFuncion)
            {
                ok = Zk.GetUserTmpExStr(deviceId, strEmployee, i, out flag, out strHuella, out intLenght);
            }
            else
            {
                ok = Zk.SSR_GetUserTmpStr(deviceId, strEmployee, i, out strHuella, out intLenght);
            }
            return ok;
        }

        /// <summary>
        /// Load employees onto the device.
        /// </summary>
        /// <returns>True if there were no communication errors while the employees were uploaded 
        /// to the device file. Otherwise return false.</returns>
        public override TaskExecResultItem LoadEmployees()
        {
            // Records whether this method opened the connection, so that it disconnects only in
            // that case.
            bool initiallyWasOnline = true;
            int code;
            int totalNew, totalUpdated;
            totalUpdated = totalNew = 0;
            int privileges;
            string ALIAS, PASSW0RD;
            string mNuevoCarnet = string.Empty;

            TaskExecResultItem result = TaskExecResult.CreateTaskResultItem(Orders.LoadEmployees);
            if (!_online)
            {
                // If ConnectSynchronous leaves _online false, the method takes the
                // CannotCommunicate branch and returns false.
                ConnectSynchronous();
                initiallyWasOnline = false;
            }

            // The device is disabled for the upload and re-enabled after the loop on the online
            // path.
            Zk.EnableDevice(_iDeviceId, false);

            if (_online)
            {
                #region Carga de empleados al terminal
                RaiseNewMessage(Miscelanea.LoadingEmployees, Orders.LoadEmployees);
                RaiseProgressChanged(false, 0, _employeesToUpload.Count);

                Zk.IsTFTMachine(_iDeviceId);

                for (int empl = 0; IsCommOk() && empl < _employeesToUpload.Count; empl++)
                {
                    // An employee whose configuration for this _deviceId denies access is removed
                    // from the device instead of loaded, and is not counted as new or updated, so
                    // it shows up as ignored in the log.
                    if (_employeesToUpload[empl].AccessConfiguration != null)
                    {
                        CommonData.AccessSettings.UserAccessSettings access;
                        if (_employeesToUpload[empl].AccessConfiguration.TryGetValue(_deviceId, out access))
                        {
                            if (!access.HasAccess)
                            {
                                DeleteEmployee(_employeesToUpload[empl].Code);
                                Zk.IsTFTMachine(_iDeviceId);
                                continue;
                            }
                        }
                    }
                    code = Conversor.StringToInt(_employeesToUpload[empl].Code);

                    // Decided before the upload: an employee is new when the device has no user
                    // info for the code.
                    bool isNew = IsNewEmployee(code);

                    privileges = _employeesToUpload[empl].Privileges;
                    ALIAS = this.GetAliasEncodedForDevice(empl);
                    PASSW0RD = _employeesToUpload[empl].Password;

                    // Stops the whole run if communication has dropped and the employee already
                    // exists.
                    if (!IsCommOk() && !isNew) break;
                    // With no card on record, the current card string is read back and set again,
                    // so the value already held is reused.
                    if (!string.IsNullOrEmpty(_employeesToUpload[empl].Card))
                    {
                        Zk.SetStrCardNumber(_employeesToUpload[empl].Card);
                    }
                    else
                    {
                        Zk.GetStrCardNumber(out mNuevoCarnet);
                        Zk.SetStrCardNumber(mNuevoCarnet);
                    }

                    // The returned bool is not used; the new and updated counters below depend
                    // only on IsCommOk.
                    LoadEmployeeToDevice(code, privileges, ALIAS, PASSW0RD, empl);

                    if (IsCommOk())
                    {
                        //Face template para terminales X990, RTU4200
                        if ((Model == DeviceModel.X990) || (Model == DeviceModel.RTU4200))
                        {
                            if (_employeesToUpload[empl].OverwriteFingerprint) Zk.DelUserFace(_iDeviceId, code.ToString(), 15);
                            if (_employeesToUpload[empl].FaceTemplate != null) Zk.SetUserFaceStr(_iDeviceId, code.ToString(), 15, _employeesToUpload[empl].FaceTemplate, _employeesToUpload[empl].FaceTemplate.Length);
                        }
                    }

                    // IClockSinInfo devices receive no access settings.
                    if (IsCommOk() && DeviceType != DeviceType.IClockSinInfo) LoadAccessSettings(_employeesToUpload[empl]);

                    Zk.IsTFTMachine(_iDeviceId);

                    if (IsCommOk() && HasFpSensor) LoadFingerprintTemplates(_iDeviceId, _employeesToUpload[empl], _employeesToUpload[empl].OverwriteFingerprint);

                    // Runs even when communication has failed; any exception is caught inside
                    // UploadEmployeeFoto.
                    UploadEmployeeFoto(_employeesToUpload[empl]);

                    Zk.IsTFTMachine(_iDeviceId);

                    if (IsCommOk())
                    {
                        if (isNew)
                        {
                            totalNew++;
                        }
                        else
                        {
                            totalUpdated++;
                        }
                    }


                    RaiseProgressChanged(false, 1);
                }
                #endregion
                #region Manejo del Log
                Zk.RefreshData(_iDeviceId);
                Zk.EnableDevice(_iDeviceId, true);
                TerminalLog temp = new TerminalLog();
                temp.DeviceId = _deviceId;
                temp.order = Orders.LoadEmployees;
                temp.newData = totalNew;
                temp.misc = 0;
                temp.invalid = 0;
                temp.updated = totalUpdated;
                temp.DateAndTime = System.DateTime.Now;
                temp.CompanyId = m_companyId;
                bool ok;

                // For example, 10 employees with 2 removed for lack of access give 8 counted, so
                // the log reads EmployeeLoadIncomplete with 2 ignored.
                if (totalNew + totalUpdated < _employeesToUpload.Count)
                {
                    temp.messageId = LogMessage.EmployeeLoadIncomplete;
                    temp.ignored = _employeesToUpload.Count - (totalNew + totalUpdated);
                    ok = SaveTerminalLog(temp, m_companyId);
                }
                else
                {
                    temp.messageId = LogMessage.EmployeesLoaded;
                    temp.ignored = 0;
                    ok = SaveTerminalLog(temp, m_companyId);
                }
                temp.Id = Guid.NewGuid();
                // Reports the run as finished with the full count, whether or not every employee
                // was counted.
                RaiseProgressChanged(true, _employeesToUpload.Count, _employeesToUpload.Count);
                // A failed log save is reported as a warning with the error description, and a
                // DbError log is raised; the method then returns false.
                if (!ok) // si ha habido problemas relacionacos con la base de datos, indicarlo
                {
                    RaiseWarningOccured(BD.IDB.Err.Description, this.GetType().ToString());
                    temp.messageId = LogMessage.DbError;
                    RaiseSaveTerminalLogOccured(temp);
                    result.Ok = false;
                    return result;
                }

                RaiseNewMessage(Miscelanea.LoadedEmployees, Orders.LoadEmployees);

                if (!initiallyWasOnline)
                {
                    Disconnect();
                }

                result.Ok = ok;
            #endregion
            }
            else
            {
                result.Ok = false;
                RaiseNewMessage(Idioma.Error.CannotCommunicate, Orders.LoadEmployees);
            }
            // Runs after both the online and offline outcomes.
            Zk.RefreshData(_iDeviceId);
            if (!initiallyWasOnline)
            {
                Disconnect();
            }
            return result;
        }

        protected virtual bool LoadEmployeeToDevice(int code, int privileges, string alias, string password, int i)
        {
            // The index refers to _employeesToUpload, which supplies the Enabled flag; the code is
            // sent as a string without padding.
            return Zk.SSR_SetUserInfo(_iDeviceId, code.ToString(), alias, password, privileges, _employeesToUpload[i].Enabled);
        }

        protected virtual string GetAliasEncodedForDevice(int i)
        {
            // The alias's UTF-8 bytes are reinterpreted one byte per character, so "é" (bytes C3
            // A9) is sent as "Ã©".
            Byte[] bytes = Encoding.UTF8.GetBytes(_employeesToUpload[i].Alias);
            return Encoding.GetEncoding("iso-8859-1").GetString(bytes);
        }

        protected override string GetAliasFromDevice(string aliasFromDevice)
        {
            // Reverses GetAliasEncodedForDevice: ISO-8859-1 maps each character below 256 back to
            // one byte, so "Ã©" decodes to "é".
            Byte[] bytes = Encoding.GetEncoding("iso-8859-1").GetBytes(aliasFromDevice);
            return Encoding.UTF8.GetString(bytes);
        }


        private void UploadEmployeeFoto(EmployeeDeviceInfo employee)
        {
            // Subir la imagen del empleado al terminal.
            if (!Functions.DoImagesMatch((System.Drawing.Bitmap)employee.Photo, NorreTra.Properties.Resources.blank))
            {
                try
                {
                    string filename = Path.GetTempPath() + Int32.Parse(employee.Code).ToString() + ".jpg";
                    employee.Photo.Save(filename, ImageFormat.Jpeg);
                    Zk.SendFile(6, filename);
                    File.Delete(filename);
                }
                catch { }
            }
        }
        protected override bool IsNewEmployee(int employeeId)
        {
            string logString = string.Empty;
            int privileges = 0;
            bool enabled = true;
            // Alias and password both land in the same scratch variable, and all the out values
            // are discarded; only a failed lookup marks the employee as new.
            return !Zk.SSR_GetUserInfo(_iDeviceId, employeeId.ToString(), out logString, out logString, out privileges, out enabled);
        }

        protected override void LoadAccessSettings(EmployeeDeviceInfo employee)
        {
            int code = Conversor.StringToInt(employee.Code);
            CommonData.AccessSettings.UserAccessSettings accessSettings;
            //Comprobación que además de tener reglasde accesos, tenga configuracion para el terminal en cuestión
            if (employee.AccessConfiguration != null && employee.AccessConfiguration.TryGetValue(_deviceId, out accessSettings))
            {
                if (accessSettings.HasAccess == true)
                {
                    // Este empleado puede acceder.
                    if (accessSettings.AccessMode == AccessMode.TimeZone)
                    {
                        // Empty slots default to "0" for the first and to the first slot for the
                        // others, so SlotId1 "3" alone produces "03:03:03:1".
                        if (string.IsNullOrEmpty(accessSettings.SlotId1)) accessSettings.SlotId1 = "0";
                        if (string.IsNullOrEmpty(accessSettings.SlotId2)) accessSettings.SlotId2 = accessSettings.SlotId1;
                        if (string.IsNullOrEmpty(accessSettings.SlotId3)) accessSettings.SlotId3 = accessSettings.SlotId1;

                        Zk.SetUserTZStr(_iDeviceId, code, accessSettings.SlotId1.PadLeft(2, '0') + ":" + accessSettings.SlotId2.PadLeft(2, '0') + ":" + accessSettings.SlotId3.PadLeft(2, '0') + ":1");
                    }
                    else // Access Group
                    {
                        // In group mode the time-zone string is reset, and the user is assigned
                        // the numeric GroupId.
                        Zk.SetUserTZStr(_iDeviceId, code, "00:00:00:0");
                        Zk.SetUserGroup(_iDeviceId, code, Conversor.StringToInt(accessSettings.GroupId));
                    }
                }
            }
            else
            {
                Zk.SetUserTZStr(_iDeviceId, code, "00:00:00:0");
            }
            Zk.IsTFTMachine(_iDeviceId);
        }

        protected override void LoadFingerprintTemplates(int deviceId, EmployeeDeviceInfo employee, bool overwriteFingerprints)
        {
            int employeeIndex = 0;
            bool ok = false;
            string employeeId = string.Empty;
            employeeId = Conversor.StringToInt(employee.Code).ToString();
            // Only templates matching this handler's BiokeyVersion and holding non-empty text are
            // written.
            List<FingerprintTemplate> Fpts = employee.Fingerprints.Where(fingerprint => fingerprint.BiokeyVersion == BiokeyVersion && !string.IsNullOrEmpty(fingerprint.Template)).ToList();
            Action<FingerprintTemplate> setTemplateAction;
            // UseOldFuncion selects which setter the lambda wraps; the outcome goes into ok, which
            // this method does not return.
            if (!UseOldFuncion)
            {
                 setTemplateAction = (fingerprint) => { ok = Zk.SetUserTmpExStr(deviceId, employeeId, fingerprint.FingerId, 1, fingerprint.Template); };
            }
            else
            {
                setTemplateAction = (fingerprint) => { ok = Zk.SSR_SetUserTmpStr(deviceId, employeeId, fingerprint.FingerId, fingerprint.Template); };
            }

            // X990 devices, or an overwrite request, remove all stored templates in one call
            // before writing.
            if (Model == DeviceModel.X990 || overwriteFingerprints)
            {
                // Antes de cargar los nuevos templates de huellas eliminamos los ya existentes
                ok = Zk.SSR_DelUserTmp(_iDeviceId,  employeeId,13);
            }

            for (employeeIndex = 0; employeeIndex < Fpts.Count; employeeIndex++)
            {
                // Otherwise each finger's existing template is removed just before the new one is
                // written, leaving other fingers untouched.
                if (Model != DeviceModel.X990 && !overwriteFingerprints) ok = Zk.SSR_DelUserTmpExt(deviceId, employeeId, Fpts[employeeIndex].FingerId);
                setTemplateAction(Fpts[employeeIndex]);
            }
        }

        /// <summary>
        /// Delete employees from the device.
        /// </summary>
        /// <returns>True if the employees were succesfully deleted from the devicde file. Otherwise return false.</returns>
        protected override TaskExecResultItem DeleteEmployees()
        {
            int num = 0;
            StringCollection deletedEmployees = new StringCollection();
            TaskExecResultItem result = TaskExecResult.CreateTaskResultItem(Orders.DeleteEmployees);
            RaiseNewMessage(Miscelanea.DeletingEmployees, Orders.DeleteEmployees);
            RaiseProgressChanged(false, num, _employeesToDelete.Count);
            // Failures are still counted for progress, but only successful ids go into the
            // returned list.
            for (int i = 0; i < _employeesToDelete.Count; i++)
            {
                if (DeleteEmployee(_employeesToDelete[i]))
                {
                    num++;
                    deletedEmployees.Add(_employeesToDelete[i]);
                }
                RaiseProgressChanged(false, 1);
            }
            // Re-enables the device, which is needed after it was disabled during LoadEmployees.
            Zk.RefreshData(_iDeviceId);
            Zk.EnableDevice(_iDeviceId, true);
            (result as UpdateEmployeeResultItem).DeletedEmployees = deletedEmployees;
            RaiseProgressChanged(true, _employeesToDelete.Count);
            RaiseNewMessage(Miscelanea.DeletedEmployees, Orders.DeleteEmployees);
            // Log
            TerminalLog log = new TerminalLog();
            log.CompanyId = m_companyId;
            log.DateAndTime = System.DateTime.Now;
            log.DeviceId = _iDeviceId.ToString().PadLeft(CodeLengths.DeviceId, '0');
            log.order = Orders.DeleteEmployees;
            // Deleted employees are counted in updated, not newData; for example, 4 requested and
            // 3 deleted log NotAllEmpDeleted with 1 ignored.
            log.updated = num;
            if (num == _employeesToDelete.Count)
            {
                log.messageId = LogMessage.EmployeesDeleted;
                log.ignored = 0;
                log.invalid = 0;
                log.misc = 0;
                log.newData = 0;
            }
            else
            {
                log.messageId = LogMessage.NotAllEmpDeleted;
                log.ignored = _employeesToDelete.Count - num;
                log.invalid = 0;
                log.misc = 0;
                log.newData = 0;
            }
            SaveTerminalLog(log, log.CompanyId);
            // result.Ok is true even when some deletions or the log save failed.
            result.Ok = true;
            return result;
        }


        protected override bool DeleteEmployee(string employeeId)
        {
            int code;
            int privileges = 0;
            string alias = string.Empty;
            string password = string.Empty;
            bool ok = true;
            bool enabled = true;
            code = Conversor.StringToInt(employeeId);
            // An employee the device does not know counts as deleted, because ok stays true.
            if (GetEmployeeInfo(code, ref privileges, ref alias, ref password, ref enabled))
            {
                if (HasFpSensor) DeleteFingerprints(code);
                // Fingerprints go first, and the result comes from the enroll-data deletion alone.
                ok = DeleteEnrollData(code, password);
            }
            return ok;
        }

        protected override bool GetEmployeeInfo(int code, ref int privileges, ref string alias, ref string password, ref bool enabled)
        {
            // The ref parameters are filled as out arguments of SSR_GetUserInfo.
            return Zk.SSR_GetUserInfo(_iDeviceId, code.ToString(), out alias, out password, out privileges, out enabled);
        }
        protected override bool DeleteEnrollData(int code, string password)
        {
            try
            {
                // X990, RTU4200 and BRC25k use the Ext variant; both variants receive 12.
                if (Model == DeviceModel.X990 || Model == DeviceModel.RTU4200 || Model == DeviceModel.BRC25k)
                {
                    Zk.SSR_DeleteEnrollDataExt(_iDeviceId, code.ToString(), 12);
                }
                else
                {
                    Zk.SSR_DeleteEnrollData(_iDeviceId, code.ToString(), 12);
                }
            }
            catch (Exception)
            {
                // An exception becomes an UnhandledException message; the return value is then the
                // communication state, not the outcome of the call.
                RaiseNewMessage(Idioma.Error.UnhandledException, Orders.DeleteEmployees);
            }

            return IsCommOk();
        }
        protected override void DeleteFingerprints(int code)
        {
            // X990 needs one call; other models loop over finger indexes 9 down to 0.
            if (Model == DeviceModel.X990)
            {
                Zk.SSR_DelUserTmp(_iDeviceId, code.ToString(), 13);
            }
            else
            {
                for (int j = 9; j > -1; j--)
                {
                    // C45 and InBioUno use SSR_DelUserTmp without a refresh; BRC25k uses the Ext
                    // call, and other models the integer-code call, each followed by RefreshData.
                    if (Model == DeviceModel.C45 || Model == DeviceModel.InBioUno)
                    {
                        Zk.SSR_DelUserTmp(_iDeviceId, code.ToString(), j);
                    }
                    else
                    {
                        if (Model == DeviceModel.BRC25k)
                        {
                            Zk.SSR_DelUserTmpExt(_iDeviceId, code.ToString(), j);
                        }
                        else
                        {
                            Zk.DelUserTmp(_iDeviceId, code, j);
                        }
                        Zk.RefreshData(_iDeviceId);
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
