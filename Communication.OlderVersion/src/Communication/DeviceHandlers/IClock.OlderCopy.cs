/*
 * Exchanges data between the database side and a terminal, overriding the DeviceHandler hooks that
 * push holidays, access time zones, work codes, messages and employees to the terminal and pull
 * punch records back. Calls on Zk take the numeric _iDeviceId, while the string _deviceId keys
 * database rows, access configurations and most log entries. Most operations follow the same
 * pattern: raise a start message, report progress per item, count successes, then write a
 * TerminalLog whose counters and message id record full or partial completion. LoadEmployees calls
 * LoadAccessSettings, LoadFingerprintTemplates and the photo upload for each employee, and
 * DeleteEmployees runs through DeleteEmployee, GetEmployeeInfo, DeleteFingerprints and
 * DeleteEnrollData. Branches on Model pick among call variants for specific terminal models.
 */
using System;
using System.Collections.Specialized; 
using System.Drawing;
using System.IO;
using System.Linq;
using BD;
using NorreTra;
using NorreTra.Communication;
using NorreTra.EmployeeData;
using NorreTra.Interfaces;
using NorreTra.Interfaces.AccessSettings;
using BrabeTro;
using BrabeTro.ComandLines;
using Communication.DeviceClasses;
using Communication.Idioma;
using Communication.DBUtils;
using Communication.Interfaces;
using Communication.TCPUDPManager;
using Communication.TCPUDPManager.InOutPackets;
using Communication.Utils;
using Functions = Communication.Utils.Functions;
using lorrovik;
using TerminalNoAccesDay = BrabeTro.TerminalNoAccesDay;



namespace Communication.DeviceHandlers
{
    /// <summary>
    /// Holds no state of its own beyond the base class; every method reads and writes the inherited
    /// fields and reports through the inherited Raise and SaveTerminalLog members.
    /// </summary>
    public class IClock : DeviceHandler
    {
        //funciones generales
        #region Constructor
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public IClock(CommunicationManagerBase manager)
            : base(manager)
        {
        }

        #endregion


        /// <summary>
        /// Sends the device's no-access days as holidays and logs the outcome. It returns true
        /// whenever the list could be read, even if the list was empty or some entries failed. It
        /// returns false only when GetTerminalNoAccessDays gave null, and then a DbError log is
        /// raised through RaiseSaveTerminalLogOccured rather than saved. An empty list writes no
        /// log at all.
        /// </summary>
        protected override bool LoadPublicHolidays()
        {
            string strHoliday = string.Empty;
            int intMonthFrom;
            int intDayFrom;
            int intMonthTo;
            int intDayTo;
            int i = 0;
            TerminalNoAccesDay[] terminalNoAccessDays = GetTerminalNoAccessDays(_deviceId, m_companyId);
            int holidaysInserted = 0;
            // The progress total is the number of TERMINALES_SIN_ACCESO rows for this device plus
            // one, so three rows give totalPages 4; the table name has m_companyId appended, and
            // single quotes in _deviceId are doubled so the id stays inside the SQL literal.
            int totalPages = (int)IDB.Scalar("SELECT COUNT(*) FROM TERMINALES_SIN_ACCESO" + m_companyId + " WHERE IdTerminal = '" + (_deviceId ?? string.Empty).Replace("'", "''") + "'");
            totalPages++;
            Communication.DeviceClasses.TerminalLog terminalLog = new Communication.DeviceClasses.TerminalLog();
            terminalLog.CompanyId = m_companyId;
            // The log's DeviceId is built from the numeric id left-padded with zeros to
            // CodeLengths.DeviceId, not copied from _deviceId.
            terminalLog.DeviceId = _iDeviceId.ToString().PadLeft(CodeLengths.DeviceId, '0');
            terminalLog.order = Orders.LoadPublicHolidays;
            RaiseProgressChanged(false, i, totalPages);

            if (terminalNoAccessDays != null && terminalNoAccessDays.Length > 0)
            {
                foreach (TerminalNoAccesDay terminalNoAccesDay in terminalNoAccessDays)
                {
                    // Only these four models send each entry here; for any other model
                    // holidaysInserted stays 0, so a non-empty list is logged as incomplete with
                    // every entry counted as ignored.
                    if (Model == DeviceModel.WL10 || Model == DeviceModel.FingerTech || Model == DeviceModel.WL30 || Model == DeviceModel.WL20)
                    {
                        // DayFromDb and DayToDb are read by position: characters 4 and 5 give the
                        // month and 6 and 7 the day, so each string must be at least eight
                        // characters or Substring throws; the first four characters are not read.
                        intMonthFrom = Conversor.StringToInt(terminalNoAccesDay.DayFromDb.Substring(4, 2));
                        intDayFrom = Conversor.StringToInt(terminalNoAccesDay.DayFromDb.Substring(6, 2));
                        intMonthTo = Conversor.StringToInt(terminalNoAccesDay.DayToDb.Substring(4, 2));
                        intDayTo = Conversor.StringToInt(terminalNoAccesDay.DayToDb.Substring(6, 2));
                        // i is incremented before the call, so the slots passed to SSR_SetHoliday
                        // are numbered from 1 in list order.
                        i++;

                        if (Zk.SSR_SetHoliday(_iDeviceId, i, intMonthFrom, intDayFrom, intMonthTo, intDayTo, 1))
                        {
                            holidaysInserted++;
                        }
                        RaiseProgressChanged(false, i);
                    }
                    else
                    {
                        strHoliday += BuildHolidayString(terminalNoAccesDay.DayFromDb, terminalNoAccesDay.DayToDb);
                    }
                }

                // Full success needs one accepted call per entry; otherwise ignored holds the
                // shortfall, e.g. 5 entries with 3 accepted give newData 3 and ignored 2.
                if (holidaysInserted == terminalNoAccessDays.Length)
                {
                    terminalLog.DateAndTime = DateTime.Now;
                    terminalLog.ignored = 0;
                    terminalLog.invalid = 0;
                    terminalLog.messageId = LogMessage.PublicHolidaysLoaded;
                    terminalLog.misc = 0;
                    terminalLog.newData = holidaysInserted;
                    terminalLog.updated = 0;
                }
                else
                {
                    terminalLog.DateAndTime = DateTime.Now;
                    terminalLog.ignored = terminalNoAccessDays.Length - holidaysInserted;
                    terminalLog.invalid = 0;
                    terminalLog.messageId = LogMessage.PublicHolidayLoadIncomplete;
                    terminalLog.misc = 0;
                    terminalLog.newData = holidaysInserted;
                    terminalLog.updated = 0;
                }

                SaveTerminalLog(terminalLog, terminalLog.CompanyId);
                RaiseProgressChanged(true, totalPages);
            }
            else if (terminalNoAccessDays == null)
            {
                terminalLog.DateAndTime = DateTime.Now;
                terminalLog.messageId = LogMessage.DbError;
                RaiseSaveTerminalLogOccured(terminalLog);
            }

            return terminalNoAccessDays != null;
        }

        /// <summary>
        /// Resets the access setup: time zones 1 to 50 all receive the same string, and groups 1 to
        /// 5 receive the same fixed arguments. The return values of those calls are not checked, so
        /// Ok is always true. The result item and the success message both use
        /// Orders.EmployeeManagement.
        /// </summary>
        protected override TaskExecResultItem DeleteAccessSettings()
        {
            RaiseNewMessage(Miscelanea.Communicating, Orders.DeleteAccessSettings);
            TaskExecResultItem returnValue = TaskExecResult.CreateTaskResultItem(Orders.EmployeeManagement);

            string dayTimezone = string.Empty;
            // Builds a 56-character string from seven copies of the same 8-digit block; the same
            // string goes to all 50 slots.
            for (int i = 0; i < 7; i++)
            {
                dayTimezone += "00002359";
            }

            for (int i = 1; i < 51; i++)
            {
                Zk.SetTZInfo(_iDeviceId, i, dayTimezone);
            }

            for (int i = 1; i < 6; i++)
            {
                Zk.SSR_SetGroupTZ(_iDeviceId, i, 1, 0, 0, 1, 0);
            }

            returnValue.Ok = true;

            if (returnValue.Ok)
            {
                RaiseNewMessage("Configuración de accesos borrada con éxito", Orders.EmployeeManagement);
            }

            return returnValue;
        }

        /// <summary>
        /// Uploads _eventsToUpload one at a time and logs EventsLoaded only when every event was
        /// accepted; otherwise EventsLoadIncomplete records the shortfall as ignored. The returned
        /// Ok reflects whether SaveTerminalLog succeeded, not how many events loaded.
        /// </summary>
        protected override TaskExecResultItem LoadIncidents(Orders order)
        {
            bool eventLoaded = true;
            bool logSaved = true;
            string ObjectID;
            string strWorkCode;
            int loadedCount = 0;
            int index;
            TaskExecResultItem returnValue = TaskExecResult.CreateTaskResultItem(Orders.LoadIncidents);
            RaiseNewMessage(Miscelanea.LoadingIncidents, Orders.LoadIncidents);
            RaiseProgressChanged(false, loadedCount, _eventsToUpload.Count);

            // Only ResetAndLoadEvents calls SSR_ClearWorkCode before the upload; every other order
            // sends the codes without that call.
            if (order == Orders.ResetAndLoadEvents)
            {
                Zk.SSR_ClearWorkCode();
            }

            // A failed IsCommOk ends the loop, and the events not reached then count toward the
            // ignored total in the log.
            for (index = 0; index < _eventsToUpload.Count && IsCommOk(); index++)
            {
                EventDeviceInfo eventDeviceInfo = _eventsToUpload[index];
                ObjectID = eventDeviceInfo.Code;
                strWorkCode = _eventsToUpload[index].Description;
                // int.Parse throws on a Code that is not an integer, which leaves the method
                // before any log is written; Description is sent as the text paired with that
                // code.
                eventLoaded = Zk.SSR_SetWorkCode(int.Parse(ObjectID), strWorkCode);

                if (eventLoaded)
                {
                    loadedCount++;
                    RaiseProgressChanged(false, loadedCount);
                }
            }

            if (logSaved)
            {

                if (loadedCount == _eventsToUpload.Count)
                {
                    logSaved = SaveTerminalLog(new TerminalLog(_deviceId, Orders.LoadIncidents, LogMessage.EventsLoaded, loadedCount, 0, 0, 0, 0, DateTime.Now), m_companyId);
                }
                else
                {
                    logSaved = SaveTerminalLog(new TerminalLog(_deviceId, Orders.LoadIncidents, LogMessage.EventsLoadIncomplete, loadedCount, _eventsToUpload.Count - loadedCount, 0, 0, 0, DateTime.Now), m_companyId);
                }
            }

            RaiseProgressChanged(true, loadedCount);
            RaiseNewMessage(Miscelanea.IncidentsLoaded, Orders.LoadIncidents);
            returnValue.Ok = logSaved;

            return returnValue;
        }

        /// <summary>
        /// Deletes work codes either in one call, when _eventsToDelete is null, or code by code
        /// from the list. Deleted codes are gathered in sc and returned through the
        /// UpdateIncidentResultItem cast, which needs CreateTaskResultItem to return that type for
        /// Orders.DeleteIncidents or the cast throws. Ok reflects only whether the log was saved.
        /// </summary>
        protected override TaskExecResultItem DeleteIncidents()
        {
            bool deleted;
            bool logSaved;
            int numOfEventDeleted = 0;
            TaskExecResultItem taskResult;
            TerminalLog terminalLog = new TerminalLog();
            terminalLog.DeviceId = _deviceId;
            terminalLog.CompanyId = m_companyId;
            terminalLog.order = Orders.DeleteIncidents;
            terminalLog.ignored = 0;
            terminalLog.updated = 0;
            terminalLog.invalid = 0;
            terminalLog.misc = 0;
            terminalLog.DateAndTime = DateTime.Now;
            taskResult = TaskExecResult.CreateTaskResultItem(Orders.DeleteIncidents);
            RaiseNewMessage(Miscelanea.LoadingIncidents, Orders.DeleteIncidents);
            StringCollection sc = new StringCollection();
            logSaved = true;

            // In the null branch the log carries only the fields set above, with no count or
            // message id assigned here, and sc stays empty.
            if (_eventsToDelete == null)
            {
                deleted = Zk.SSR_ClearWorkCode();
            }
            else
            {
                RaiseProgressChanged(false, numOfEventDeleted, _eventsToDelete.Count);
                for (int i = 0; i < _eventsToDelete.Count; i++)
                {
                    deleted = Zk.SSR_DeleteWorkCode(Conversor.StringToInt(_eventsToDelete[i]));

                    if (deleted)
                    {
                        numOfEventDeleted++;
                        RaiseProgressChanged(false, numOfEventDeleted);
                        sc.Add(_eventsToDelete[i]);
                    }
                }

                RaiseProgressChanged(true, _eventsToDelete.Count);

                terminalLog.newData = numOfEventDeleted;
                // ignored is the number of codes whose delete call returned false, e.g. 4
                // requested and 3 deleted give newData 3 and ignored 1.
                terminalLog.ignored = _eventsToDelete.Count - numOfEventDeleted;

                if (numOfEventDeleted == _eventsToDelete.Count)
                {
                    terminalLog.messageId = LogMessage.EventsDeleted;
                }
                else
                {
                    terminalLog.messageId = LogMessage.EventsDeleteIncomplete;
                }
            }

            if (logSaved)
            {
                logSaved = SaveTerminalLog(terminalLog, m_companyId);
            }

            ((UpdateIncidentResultItem)taskResult).DeletedIncidents = sc;
            taskResult.Ok = logSaved;

            return taskResult;
        }

        /// <summary>
        /// Sends each entry of m_privateMessages to the terminal tied to its employee id, stopping
        /// early when IsCommOk fails. A message counts as sent only when SetSMS and the following
        /// SSR_SetUserSMS both return true.
        /// </summary>
        protected override TaskExecResultItem UploadMessage()
        {

            bool deleted = true; bool logSaved = true;
            int num_dels = 0; int i;
            TaskExecResultItem taskResult = TaskExecResult.CreateTaskResultItem(Orders.UploadMessage);
            RaiseNewMessage(Miscelanea.LoadingIncidents, Orders.UploadMessage);
            RaiseProgressChanged(false, num_dels, m_privateMessages.Count);

            for (i = 0; i < m_privateMessages.Count && IsCommOk(); i++)
            {
                string msgBody;
                string smsId;

                MessageDeviceInfo eventDeviceInfo = m_privateMessages[i];
                msgBody = eventDeviceInfo.MessageBody;
                // EmployeeId goes through an integer round-trip, so a padded id such as 00042
                // becomes 42; both this string and its integer value are passed to the message
                // calls.
                smsId = Conversor.StringToInt(m_privateMessages[i].EmployeeId).ToString();
                deleted = Zk.SSR_DeleteUserSMS(_iDeviceId, smsId, Conversor.StringToInt(smsId));
                // Each message is stamped with the local time formatted as yyyy-MM-dd HH:mm, and
                // the two fixed numeric arguments are the same for every message.
                deleted = Zk.SetSMS(_iDeviceId, Conversor.StringToInt(smsId), 254, 999, DateTime.Now.ToString("yyyy-MM-dd HH:mm"), msgBody);

                if (deleted)
                {
                    deleted = Zk.SSR_SetUserSMS(_iDeviceId, smsId, Conversor.StringToInt(smsId));
                }

                if (deleted)
                {
                    num_dels++;
                    RaiseProgressChanged(false, num_dels);
                }
            }

            RaiseProgressChanged(true, num_dels);
            RaiseNewMessage(Miscelanea.IncidentsLoaded, Orders.LoadIncidents);
            // No terminal log is written for messages; the result is Ok only when every message
            // was sent.
            logSaved = num_dels == m_privateMessages.Count;
            taskResult.Ok = logSaved;

            return taskResult;
        }

        /// <summary>
        /// Reads the records the terminal reports as available, saves each through
        /// PunchManager.SaveSimplePunch and writes it to the COP file. It then logs the counts, may
        /// clear the terminal log, and moves ClosureEnding forward to the terminal date. The loop
        /// stops on lost communication or on the first failed file write.
        /// </summary>
        protected override TaskExecResultItem DownloadPunches()
        {
            string strPin;
            string strDate;
            string strTime;
            int i = 0;

            RaiseNewMessage(Miscelanea.DownloadingChecks, Orders.DownloadPunches);

            DownloadCheckResultItem result;

            string strid = string.Empty;
            int employeeId = 0;
            int verifyMode = 0;
            int inoutMode = 0;
            int wYear = 0;
            int wMonth = 0;
            int wDay = 0;
            int wHour = 0;
            int wMinute = 0;
            int wSecond = 0;
            int wWorkcode = 0;
            int punchesAvailable = 0;
            int duplicated = 0;
            int databaseErrors = 0;
            int invalidPunches = 0;
            int translatedPunches = 0;
            // punchesAvailable is both the progress total and the loop bound; if it stays 0 no
            // record is read and the log reports NoChecks.
            Zk.GetDeviceStatus(_iDeviceId, 6, ref punchesAvailable);
            int j;
            bool ÓkFile = true;
            SavePunchResult savePunchResult = SavePunchResult.Ok;
            result = new DownloadCheckResultItem();
            result.PunchesCount = punchesAvailable;

            if (punchesAvailable > 0)
            {
                // ReadAllGLogData is called once, before the per-record loop, and only when
                // punchesAvailable is positive.
                Zk.ReadAllGLogData(_iDeviceId);
            }

            RaiseProgressChanged(false, 0, punchesAvailable);
            CopFileWriter copFileWriter = new CopFileWriter(m_bAddHeader,
                                                            m_copFileFormat.HeaderFormat, m_copFileFormat.BodyFormat,
                                                            m_copFileFormat.FileName, m_companyId, _deviceId, m_copFileFormat.EmployeePadding,
                                                            m_copFileFormat.TerminalPadding, m_copFileFormat.IncidentPadding, m_copFileFormat.DuplicatePath);

            copFileWriter.EntryChar = m_copFileFormat.EntryChar;
            copFileWriter.ExitChar = m_copFileFormat.ExitChar;
            // The writer's file name is stored in m_copFileName here, so it is set even when no
            // line gets written.
            m_copFileName = copFileWriter.FileName;
            j = 0;

            while (IsCommOk() && ÓkFile && j < punchesAvailable)
            {
                Zk.SSR_GetGeneralLogData(_iDeviceId, out strid, out verifyMode, out inoutMode, out wYear, out wMonth, out wDay, out wHour, out wMinute, out wSecond, ref wWorkcode);
                employeeId = Conversor.StringToInt(strid);
                // Date and time parts are cast to short and zero-padded into yyyyMMdd and HHmmss,
                // e.g. hour 9, minute 5 and second 0 give 090500.
                strDate = ((short)wYear).ToString().PadLeft(4, '0') + ((short)wMonth).ToString().PadLeft(2, '0') + ((short)wDay).ToString().PadLeft(2, '0');
                strTime = ((short)wHour).ToString().PadLeft(2, '0') + ((short)wMinute).ToString().PadLeft(2, '0') + ((short)wSecond).ToString().PadLeft(2, '0');
                // strPin is the integer form of the id read from the device, left-padded with
                // zeros to CodeLengths.EmployeeId.
                strPin = employeeId.ToString().PadLeft(CodeLengths.EmployeeId, '0');

                // With EventPunchType.Program the in/out mode becomes the event id, except for
                // mode 7, which uses the work code as every other punch type does; strid is reused
                // for this after its device value has been converted into employeeId.
                if (m_eventPunchType == EventPunchType.Program && inoutMode != 7)
                {
                    strid = inoutMode.ToString().PadLeft(CodeLengths.EventId, '0');
                }
                else
                {
                    strid = wWorkcode.ToString().PadLeft(CodeLengths.EventId, '0');
                }

                // Only the last punch's SavePunchResult survives the loop and is compared with
                // WithError below; results not listed in the switch are not counted anywhere.
                savePunchResult = _manager.PunchManager.SaveSimplePunch(strPin, strDate, strTime, strid, _deviceId, inoutMode, verifyMode);

                switch (savePunchResult)
                {
                    case SavePunchResult.Ok:
                        i++;
                        break;
                    case SavePunchResult.Duplicate:
                        duplicated++;
                        break;
                    case SavePunchResult.DbError:
                        databaseErrors++;
                        break;
                    case SavePunchResult.InvalidPunch:
                        invalidPunches++;
                        break;
                }

                if (ÓkFile)
                {
                    // The COP line always carries the work code padded to four digits, whatever
                    // event id went to the database; a false return stops the loop and leads to
                    // the CopFileWriteErr exit.
                    ÓkFile = copFileWriter.WriteLine(_deviceId, strPin, strDate, strTime, wWorkcode.ToString().PadLeft(4, '0'), inoutMode);

                    if (ÓkFile)
                    {
                        translatedPunches++;
                    }
                }

                j++;
                RaiseProgressChanged(false, j);
            }

            // The writer is disposed before the error check, so it is released on both the failure
            // and the normal path.
            copFileWriter.Dispose();
            RaiseProgressChanged(true, j);
            TerminalLog terminalLog = new TerminalLog();
            terminalLog.DeviceId = _deviceId;
            terminalLog.order = Orders.DownloadPunches;
            terminalLog.CompanyId = m_companyId;
            terminalLog.DateAndTime = DateTime.Now;
            // The log counters are reused for punch outcomes: newData holds saved punches, ignored
            // duplicates, updated database errors, invalid rejected punches and misc lines written
            // to the COP file.
            terminalLog.newData = i;
            terminalLog.ignored = duplicated;
            terminalLog.updated = databaseErrors;
            terminalLog.invalid = invalidPunches;
            terminalLog.misc = translatedPunches;

            // A file write failure returns false at once, skipping the terminal log clear and the
            // ClosureEnding update.
            if (!ÓkFile)
            {
                terminalLog.messageId = LogMessage.CopFileWriteErr;
                SaveTerminalLog(terminalLog, terminalLog.CompanyId);
                result.Ok = false;

                return result;
            }

            terminalLog.Id = Guid.NewGuid();

            if (savePunchResult != SavePunchResult.WithError)
            {
                // The terminal log is cleared only when every record was read, none was invalid,
                // no database error occurred, and deleting after download is turned on. Duplicate
                // punches do not stop the clear.
                if (j == punchesAvailable && invalidPunches == 0 && databaseErrors == 0 && _manager.PunchManager.DeleteAfterDownload)
                {
                    Zk.ClearGLog(_iDeviceId);
                }

                // With zero available punches the message and log are NoChecks rather than
                // DownloadComplete.
                if (punchesAvailable > 0)
                {
                    RaiseNewMessage(Miscelanea.DownloadComplete, Orders.DownloadPunches);
                    terminalLog.messageId = LogMessage.DownloadComplete;
                    SaveTerminalLog(terminalLog, m_companyId);
                }
                else
                {
                    RaiseNewMessage(Miscelanea.NoChecks, Orders.DownloadPunches);
                    terminalLog.messageId = LogMessage.NoChecks;
                    SaveTerminalLog(terminalLog, m_companyId);
                }
            }
            else
            {
                terminalLog.messageId = LogMessage.DbError;
                // A WithError result raises the log through RaiseSaveTerminalLogOccured instead of
                // saving it, and result.Ok then becomes false.
                RaiseSaveTerminalLogOccured(terminalLog);
            }

            int dtYear = 0;
            int dtMonth = 0;
            int dtDay = 0;
            int dtHour = 0;
            int dtMinute = 0;
            int dtSecond = 0;

            // ClosureEnding only moves forward: it takes the terminal's date, with the time of day
            // dropped, when that date is later, and stays unchanged when GetDeviceTime fails.
            if (Zk.GetDeviceTime(_iDeviceId, ref dtYear, ref dtMonth, ref dtDay, ref dtHour, ref dtMinute, ref dtSecond))
            {
                if (_manager.PunchManager.ClosureEnding < new DateTime(dtYear, dtMonth, dtDay))
                {
                    _manager.PunchManager.ClosureEnding = new DateTime(dtYear, dtMonth, dtDay);
                }
            }

            result.Ok = savePunchResult != SavePunchResult.WithError;

            return result;
        }

        public override bool GetUserInfo(int deviceId, out string strEmployee, out string strName, out string strPasswd, out int intPrivileges, out bool boolEnabled)
        {
            return Zk.SSR_GetAllUserInfo(deviceId, out strEmployee, out strName, out strPasswd, out intPrivileges, out boolEnabled);
        }

        /// <summary>
        /// UseOldFuncion picks which template call runs; on the old path flag stays 0 because only
        /// the newer call fills it.
        /// </summary>
        public override bool GetUserTemplate(int deviceId, string strEmployee, int i, out int flag, out string strHuella, out int intLenght)
        {
            flag = 0;
            bool result = false;

            if (!UseOldFuncion)
            { result = Zk.GetUserTmpExStr(deviceId, strEmployee, i, out flag, out strHuella, out intLenght); }
            else
            { result = Zk.SSR_GetUserTmpStr(deviceId, strEmployee, i, out strHuella, out intLenght); }

            return result;
        }

        /// <summary>
        /// Pushes each employee in _employeesToUpload to the terminal: user record, face template
        /// for two models, access settings, fingerprints and photo. An employee whose access entry
        /// for this device has HasAccess false is deleted instead and not counted. When offline it
        /// connects first and disconnects at the end. An employee counts as new or updated only if
        /// IsCommOk still holds after all steps, and the shortfall is logged as ignored.
        /// </summary>
        public override TaskExecResultItem LoadEmployees()
        {
            int totalUpdated = 0;
            int totalNew = 0;
            bool connected = true;
            int i;
            int privileges;
            string pin;
            string alias;
            TaskExecResultItem taskResult = TaskExecResult.CreateTaskResultItem(Orders.UploadEmployees);
            string card = string.Empty;

            // connected records whether a connection already existed; false means this call opened
            // it and closes it with Disconnect at the end.
            if (!_online)
            {
                ConnectSynchronous();
                connected = false;
            }

            Zk.EnableDevice(_iDeviceId, false);

            if (_online)
            {
                RaiseNewMessage(Miscelanea.LoadingEmployees, Orders.UploadEmployees);
                RaiseProgressChanged(false, 0, _employeesToUpload.Count);

                Zk.IsTFTMachine(_iDeviceId);

                for (int j = 0; IsCommOk() && j < _employeesToUpload.Count; j++)
                {
                    UserAccessSettings accessSettings;

                    if (_employeesToUpload[j].AccessConfiguration != null && _employeesToUpload[j].AccessConfiguration.TryGetValue(_deviceId, out accessSettings))
                    {
                        if (!accessSettings.HasAccess)
                        {
                            DeleteEmployee(_employeesToUpload[j].Code);
                            Zk.IsTFTMachine(_iDeviceId);
                            continue;
                        }
                    }

                    i = Conversor.StringToInt(_employeesToUpload[j].Code);
                    // IsNewEmployee is asked before the user record is written, so the new and
                    // updated split reflects the terminal's state before this upload.
                    bool isNewEmployee = IsNewEmployee(i);
                    privileges = _employeesToUpload[j].Privileges;
                    pin = GetAliasEncodedForDevice(j);
                    alias = _employeesToUpload[j].Password;

                    // A lost connection ends the loop at once only for an existing employee; for a
                    // new one the remaining steps still run and the loop condition ends it on the
                    // next pass.
                    if (!IsCommOk() && !isNewEmployee)
                    {
                        break;
                    }

                    // A card value is set before SSR_SetUserInfo for every employee, either from
                    // Card or from the value read back in the else branch.
                    if (!string.IsNullOrEmpty(_employeesToUpload[j].Card))
                    {
                        Zk.SetStrCardNumber(_employeesToUpload[j].Card);
                    }
                    else
                    {
                        //Limpiamos la ultima tarjeta subida para evitar altas de tarjetas no deseadas.
                        Zk.GetStrCardNumber(out card);
                        Zk.SetStrCardNumber(card);
                    }

                    // Arguments are passed as they stand: the id as the text of the int, pin from
                    // GetAliasEncodedForDevice, which is built from Alias, and then alias, which
                    // holds Password.
                    Zk.SSR_SetUserInfo(_iDeviceId, i.ToString(), pin, alias, privileges, _employeesToUpload[j].Enabled);

                    if (IsCommOk())
                    {
                        // Face templates are handled only for C2_Net and IN01_A, and
                        // OverwriteFingerprint also decides whether the stored face is deleted
                        // first.
                        if (Model == DeviceModel.C2_Net || Model == DeviceModel.IN01_A)
                        {
                            if (_employeesToUpload[j].OverwriteFingerprint)
                            {
                                Zk.DelUserFace(_iDeviceId, i.ToString(), 15);
                            }

                            if (_employeesToUpload[j].FaceTemplate != null)
                            {
                                Zk.SetUserFaceStr(_iDeviceId, i.ToString(), 15, _employeesToUpload[j].FaceTemplate, _employeesToUpload[j].FaceTemplate.Length);
                            }
                        }
                    }

                    // Devices of type Reader skip LoadAccessSettings entirely.
                    if (IsCommOk() && DeviceType != DeviceType.Reader)
                    {
                        LoadAccessSettings(_employeesToUpload[j]);
                    }

                    Zk.IsTFTMachine(_iDeviceId);

                    if (IsCommOk())
                    {
                        if (HasFpSensor)
                        {
                            LoadFingerprintTemplates(_iDeviceId, _employeesToUpload[j], _employeesToUpload[j].OverwriteFingerprint);
                        }
                    }

                    // The photo step runs whatever the communication state, and UploadEmployeeFoto
                    // handles errors inside its own try.
                    UploadEmployeeFoto(_employeesToUpload[j]);

                    Zk.IsTFTMachine(_iDeviceId);

                    if (IsCommOk())
                    {
                        if (isNewEmployee)
                        {
                            totalNew++;
                        }
                        else
                        {
                            totalUpdated++;
                        }
                    }

                    RaiseProgressChanged(false, totalNew + totalUpdated);
                }

                Zk.RefreshData(_iDeviceId);
                Zk.EnableDevice(_iDeviceId, true);
                TerminalLog terminalLog = new TerminalLog();
                terminalLog.DeviceId = _deviceId;
                terminalLog.order = Orders.UploadEmployees;
                terminalLog.newData = totalNew;
                terminalLog.misc = 0;

                terminalLog.invalid = 0;
                terminalLog.updated = totalUpdated;
                terminalLog.DateAndTime = DateTime.Now;
                terminalLog.CompanyId = m_companyId;
                bool empLogSaved;

                // ignored is the shortfall, e.g. 10 employees with 6 new and 2 updated give
                // ignored 2; it includes employees deleted for lacking access.
                if (totalNew + totalUpdated < _employeesToUpload.Count)
                {
                    terminalLog.messageId = LogMessage.EmployeeLoadIncomplete;
                    terminalLog.ignored = _employeesToUpload.Count - (totalNew + totalUpdated);
                    empLogSaved = SaveTerminalLog(terminalLog, m_companyId);
                }
                else
                {
                    terminalLog.messageId = LogMessage.EmployeesLoaded;
                    terminalLog.ignored = 0;
                    empLogSaved = SaveTerminalLog(terminalLog, m_companyId);
                }

                terminalLog.Id = Guid.NewGuid();
                RaiseProgressChanged(true, _employeesToUpload.Count, _employeesToUpload.Count);

                // A failed log save reports IDB.Err.Description as a warning, raises a DbError log
                // and returns Ok false before the success message.
                if (!empLogSaved)
                {
                    RaiseWarningOccured(IDB.Err.Description, GetType().ToString());
                    terminalLog.messageId = LogMessage.DbError;
                    RaiseSaveTerminalLogOccured(terminalLog);
                    taskResult.Ok = false;

                    return taskResult;
                }

                RaiseNewMessage(Miscelanea.LoadedEmployees, Orders.UploadEmployees);

                if (!connected)
                {
                    Disconnect();
                }

                taskResult.Ok = empLogSaved;
            }
            else
            {
                taskResult.Ok = false;
                RaiseNewMessage(Communication.Idioma.Error.CannotCommunicate, Orders.UploadEmployees);
            }

            Zk.RefreshData(_iDeviceId);

            if (!connected)
            {
                Disconnect();
            }

            return taskResult;
        }

        /// <summary>
        /// Turns Alias into UTF-8 bytes and decodes them with Encoding.Default, so ASCII text is
        /// unchanged while other characters come out according to the process default encoding.
        /// Being virtual, a subclass can replace the conversion.
        /// </summary>
        protected virtual string GetAliasEncodedForDevice(int i)
        {
            string pin;
            Byte[] originalBytes = System.Text.Encoding.UTF8.GetBytes(_employeesToUpload[i].Alias);
            pin = System.Text.Encoding.Default.GetString(originalBytes);

            return pin;
        }

        /// <summary>
        /// Does nothing when the photo matches the blank resource image; the Bitmap cast happens
        /// before the try. Otherwise the image is saved as a JPEG in the temp folder under the
        /// integer employee code, sent with SSR_SendFile and deleted. Any exception inside the try,
        /// including int.Parse on a non-numeric Code, is swallowed.
        /// </summary>
        private void UploadEmployeeFoto(EmployeeDeviceInfo employee)
        {
            if (!Functions.DoImagesMatch((Bitmap)employee.Photo, NorreTra.Properties.Resources.blank))
            {
                try
                {
                    string fileName = Path.GetTempPath() + int.Parse(employee.Code).ToString() + ".jpg";
                    employee.Photo.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    Zk.SSR_SendFile(6, fileName);
                    File.Delete(fileName);
                }
                catch
                { /* No se hace nada */}
            }
        }
        /// <summary>
        /// An employee is new whenever SSR_GetUserInfo returns false, so any failed lookup counts
        /// as new; both string outputs land in strAlias and are discarded.
        /// </summary>
        protected override bool IsNewEmployee(int employeeId)
        {
            string strAlias = string.Empty;
            int Privileges = 0;
            bool enabled = true;
            return !Zk.SSR_GetUserInfo(_iDeviceId, employeeId.ToString(), out strAlias, out strAlias, out Privileges, out enabled);
        }

        /// <summary>
        /// Writes the time-zone string, group and personal no-access days for one employee. With no
        /// entry for this device the string 00:00:00:1 is written, while an entry with HasAccess
        /// false writes nothing in this first part. The day slots are then rewritten whenever
        /// communication holds.
        /// </summary>
        protected override void LoadAccessSettings(EmployeeDeviceInfo employee)
        {
            int employeeId = Conversor.StringToInt(employee.Code);

            UserAccessSettings accessSettings;
            if (employee.AccessConfiguration != null &&
                employee.AccessConfiguration.TryGetValue(_deviceId, out accessSettings))
            {
                if (accessSettings.HasAccess)
                {
                    if (accessSettings.AccessMode == AccessMode.TimeZones)
                    {
                        // Missing slots fall back to SlotId1, which itself defaults to 0, so
                        // SlotId1 3 with the others empty sends 03:03:03:1; the defaults are
                        // written back into the accessSettings object.
                        if (string.IsNullOrEmpty(accessSettings.SlotId1))
                        {
                            accessSettings.SlotId1 = "0";
                        }
                        if (string.IsNullOrEmpty(accessSettings.SlotId2))
                        {
                            accessSettings.SlotId2 = accessSettings.SlotId1;
                        }
                        if (string.IsNullOrEmpty(accessSettings.SlotId3))
                        {
                            accessSettings.SlotId3 = accessSettings.SlotId1;
                        }
                        Zk.SetUserTZStr(_iDeviceId,
                        employeeId,
                        accessSettings.SlotId1.PadLeft(2, '0') + ":" +
                        accessSettings.SlotId2.PadLeft(2, '0') + ":" +
                        accessSettings.SlotId3.PadLeft(2, '0') + ":1");
                    }
                    else
                    {
                        // Group mode sends the same string used when no entry exists, then assigns
                        // GroupId.
                        Zk.SetUserTZStr(_iDeviceId, employeeId, "00:00:00:1");
                        Zk.SetUserGroup(_iDeviceId, employeeId, Conversor.StringToInt(accessSettings.GroupId));
                    }
                }
            }
            else
            {
                Zk.SetUserTZStr(_iDeviceId, employeeId, "00:00:00:1");
            }

            Zk.IsTFTMachine(_iDeviceId);

            if (IsCommOk())
            {
                int i = 0;

                // Slots 0 to 23 are deleted one at a time before new days are written, stopping
                // early if communication fails.
                for (; IsCommOk() && i < 24; i++)
                {
                    Zk.DeleteUserHolidayEx_Spa(_iDeviceId, employeeId, i);
                }

                Zk.IsTFTMachine(_iDeviceId);

                if (employee.NoAccessDays != null)
                {
                    // NoAccessDays are written with slot numbers from 1, using list item i - 1,
                    // and both ends are formatted as yyyy-MM-dd HH:mm:ss.
                    for (i = 1; IsCommOk() && i <= employee.NoAccessDays.Count; i++)
                    {
                        Zk.SetUserHolidayEx_Spa(_iDeviceId,
                            employeeId,
                        employee.NoAccessDays[i - 1].StartDate.ToString("yyyy-MM-dd HH:mm:ss"),
                        employee.NoAccessDays[i - 1].EndDate.ToString("yyyy-MM-dd HH:mm:ss"), i);
                    }
                }

                // EnableDevice(true) runs at the end of each call that passes the communication
                // check, including calls made from inside LoadEmployees.
                Zk.EnableDevice(_iDeviceId, true);
            }
        }

        /// <summary>
        /// Sends the employee's fingerprints whose BiokeyVersion matches this handler and whose
        /// Template is not empty. UseOldFuncion selects which set call the delegate wraps, so the
        /// loop body is the same either way. bOk keeps only the last call's result and is not
        /// returned.
        /// </summary>
        protected override void LoadFingerprintTemplates(int deviceId, EmployeeDeviceInfo employee, bool overwriteFingerprints)
        {
            int i = 0;
            bool bOk = false;
            string employeeId = string.Empty;
            employeeId = Conversor.StringToInt(employee.Code).ToString();
            var fingerprints = employee.Fingerprints.Where(fingerprint => fingerprint.BiokeyVersion == BiokeyVersion && !String.IsNullOrEmpty(fingerprint.Template)).ToList();

            Action<FingerprintTemplate> setFingerprintTemplate;
            //Determinamos qué métodos utilizar según la versión del firmware
            if (!UseOldFuncion)
            {
                setFingerprintTemplate = fingerprint => bOk = Zk.SetUserTmpExStr(deviceId, employeeId, fingerprint.FingerId, 1, fingerprint.Template);
            }
            else
            {
                setFingerprintTemplate = fingerprint => bOk = Zk.SSR_SetUserTmpStr(deviceId, employeeId, fingerprint.FingerId, fingerprint.Template);
            }

            // For C2_Net or an overwrite request, one call with the fixed index clears the
            // employee's templates before the loop; in every other case no bulk deletion happens
            // here.
            if (Model == DeviceModel.C2_Net || overwriteFingerprints)
            {
                bOk = Zk.SSR_DelUserTmp(_iDeviceId, employeeId, 13);
            }

            for (i = 0; i < fingerprints.Count; i++)
            {
                //Si el equipo es C2 Net, solamente se puede almacenar una huella por empleado.
                //Si no se desea sobrescribir la huella contenida en el reloj, ésta se eliminará
                //para permitir que se agregue la nueva huella.
                if (Model != DeviceModel.C2_Net && !overwriteFingerprints)
                {

                    bOk = Zk.SSR_DelUserTmpExt(deviceId, employeeId, fingerprints[i].FingerId);

                }

                setFingerprintTemplate(fingerprints[i]);
            }
        }

        /// <summary>
        /// Deletes each id in _employeesToDelete through DeleteEmployee, collects those that
        /// returned true in DeletedEmployees, and logs that count as updated with the rest as
        /// ignored. Ok is always true, so partial failure shows only in the log and the collection.
        /// The cast needs the result item for DelEmployees to be an UpdateEmployeeResultItem.
        /// </summary>
        protected override TaskExecResultItem DeleteEmployees()
        {
            int i = 0;
            bool bOk = true;
            StringCollection sc = new StringCollection();
            TaskExecResultItem taskResult = TaskExecResult.CreateTaskResultItem(Orders.DelEmployees);
            RaiseNewMessage(Miscelanea.DeletingEmployees, Orders.DelEmployees);
            RaiseProgressChanged(false, i, _employeesToDelete.Count);

            for (int j = 0; j < _employeesToDelete.Count; j++)
            {
                bOk = DeleteEmployee(_employeesToDelete[j]);

                if (bOk)
                {
                    i++;
                    sc.Add(_employeesToDelete[j]);
                }

                RaiseProgressChanged(false, i);
            }

            ((BrabeTro.UpdateEmployeeResultItem)taskResult).DeletedEmployees = sc;

            RaiseProgressChanged(true, _employeesToDelete.Count);
            RaiseNewMessage(Miscelanea.DeletedEmployees, Orders.DelEmployees);

            TerminalLog terminalLog = new TerminalLog();
            terminalLog.CompanyId = m_companyId;
            terminalLog.DateAndTime = DateTime.Now;
            // DeviceId comes from the numeric id padded to CodeLengths.DeviceId, as in
            // LoadPublicHolidays.
            terminalLog.DeviceId = _iDeviceId.ToString().PadLeft(CodeLengths.DeviceId, '0');
            terminalLog.order = Orders.DelEmployees;
            terminalLog.updated = i;
            
            if (i == _employeesToDelete.Count)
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
                terminalLog.ignored = _employeesToDelete.Count - i;
                terminalLog.invalid = 0;
                terminalLog.misc = 0;
                terminalLog.newData = 0;
            }

            SaveTerminalLog(terminalLog, terminalLog.CompanyId);
            taskResult.Ok = true;

            return taskResult;
        }

        /// <summary>
        /// Returns true without further calls when GetEmployeeInfo finds no such employee, so a
        /// missing id counts as deleted. Otherwise fingerprints are removed first when the device
        /// has a sensor, then the enrolment data, and the result is what DeleteEnrollData returns.
        /// </summary>
        protected override bool DeleteEmployee(string employeeId)
        {
            int code;
            int privileges = 0;
            string sAlias = string.Empty;
            string password = string.Empty;
            bool enabled = true;
            bool deleted = true;

            code = Conversor.StringToInt(employeeId);

            if (GetEmployeeInfo(code, ref privileges, ref sAlias, ref password, ref enabled))
            {
                if (HasFpSensor)
                {
                    DeleteFingerprints(code);
                }

                deleted = DeleteEnrollData(code, password);
            }
            return deleted;
        }

        protected override bool GetEmployeeInfo(int code, ref int privileges, ref string alias, ref string password, ref bool enabled)
        {
            // The ref parameters are passed on as out arguments, so their incoming values are
            // ignored and always overwritten.
            return Zk.SSR_GetUserInfo(_iDeviceId, code.ToString(), out alias, out password, out privileges, out enabled);
        }

        /// <summary>
        /// The three listed models use the Ext variant. That call's own return value is ignored,
        /// success is whatever IsCommOk reports afterwards, and an exception only raises the
        /// UnhandledException message.
        /// </summary>
        protected override bool DeleteEnrollData(int code, string password)
        {
            try
            {
                if (Model == DeviceModel.IN01_Plus || Model == DeviceModel.IN01_A || Model == DeviceModel.C2_Net)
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
                RaiseNewMessage(Idioma.Error.UnhandledException, Orders.DelEmployees);
                
            }
            return IsCommOk();
        }

        /// <summary>
        /// C2_Net clears all templates with one call; other models loop over finger indexes 9 down
        /// to 0, ten calls, picking the delete call by model.
        /// </summary>
        protected override void DeleteFingerprints(int code)
        {
            int i;

            if (Model == DeviceModel.C2_Net)
            {
                Zk.SSR_DelUserTmp(_iDeviceId, code.ToString(), 13);
            }
            else
            {
                for (i = 9; i > -1; i--)
                {
                    // FingerTech and WL20 skip RefreshData; every other model outside C2_Net
                    // refreshes after each of its ten calls.
                    if (Model == DeviceModel.FingerTech || Model == DeviceModel.WL20)
                    {
                        Zk.SSR_DelUserTmp(_iDeviceId, code.ToString(), i);
                    }
                    else
                    {
                        if (Model == DeviceModel.IN01_Plus)
                        {
                            Zk.SSR_DelUserTmpExt(_iDeviceId, code.ToString(), i);
                        }
                        else
                        {
                            Zk.DelUserTmp(_iDeviceId, code, i);
                        }

                        Zk.RefreshData(_iDeviceId);
                    }
                }
            }
        }
    }
}
