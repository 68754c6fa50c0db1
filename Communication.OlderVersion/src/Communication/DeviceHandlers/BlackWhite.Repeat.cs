/*
 * Drives one kind of attendance terminal through calls on Zk, implementing the DeviceHandler
 * overrides for incidents (work codes), employees, fingerprints, access settings, holidays and
 * punch download. Each bulk operation walks one of the lists it reads (_eventsToUpload,
 * _eventsToDelete, _employeesToUpload, _employeesToDelete) and reports progress and messages
 * through the Raise methods. It tallies outcomes and records them as a TerminalLog through
 * SaveTerminalLog, or through RaiseSaveTerminalLogOccured for database errors. Most device loops
 * also test IsCommOk and stop once it turns false. LoadEmployees chains IsNewEmployee,
 * LoadFingerprintTemplates and LoadAccessSettings for each employee, while deletions go
 * DeleteEmployee → GetEmployeeInfo → DeleteFingerprints → DeleteEnrollData.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;


using BrabeTro;
using Communication.DeviceClasses;
using NorreTra.Interfaces.AccessSettings;
using NorreTra;

namespace Communication.DeviceHandlers
{
    public class BlackWhite : DeviceHandler
    {
        #region Constructor

        public BlackWhite(BrabeTro.CommunicationManagerBase manager)
            : base(manager)
        {
        }

        #endregion

        #region LoadIncidents

        /// <summary>
        /// Sends each entry of _eventsToUpload as a work code and counts successes in intProgress.
        /// It then logs EventsLoaded when every entry counted, or EventsLoadIncomplete with the
        /// shortfall. The returned item's Ok is the outcome of SaveTerminalLog, not of the device
        /// calls.
        /// </summary>
        protected override TaskExecResultItem LoadIncidents(NorreTra.Communication.Orders order)
        {
            bool bAuxResultOK = true;
            bool bInternalResult = true;
            string sCode, sDescription;
            int intProgress = 0;
            int n;

            TaskExecResultItem ter = TaskExecResult.CreateTaskResultItem(NorreTra.Communication.Orders.LoadEvents);

            RaiseNewMessage(Idioma.Miscelanea.LoadingIncidents, NorreTra.Communication.Orders.LoadEvents);
            RaiseProgressChanged(false, intProgress, _eventsToUpload.Count);

            // ClearWorkCode is called only for the LoadEvents order; any other order goes straight
            // to sending codes.
            if (order == NorreTra.Communication.Orders.LoadEvents)
            {
                Zk.ClearWorkCode();
            }



            // The loop ends early once IsCommOk is false, which leaves intProgress below the list
            // count and selects the incomplete log below.
            for (n = 0; (n < _eventsToUpload.Count) && IsCommOk(); n++)
            {
                EventDeviceInfo ed = _eventsToUpload[n];
                sCode = ed.Code;
                sDescription = _eventsToUpload[n].Description;

                // Codes that StringToInt turns into 0 are not sent; the converted number is passed
                // as both of the first two arguments to SetWorkCodeEx_Spa.
                if (Utils.Conversor.StringToInt(sCode) != 0)
                {
                    bAuxResultOK = Zk.SetWorkCodeEx_Spa(Utils.Conversor.StringToInt(sCode), Utils.Conversor.StringToInt(sCode), 1, sDescription);
                }
                if (bAuxResultOK)
                {
                    intProgress++;
                    RaiseProgressChanged(false, intProgress);
                }
            }

            if (bInternalResult)
            {
                // Example: 5 events with 4 counted logs EventsLoadIncomplete with 4 loaded and 1
                // as the remainder.
                if (intProgress == _eventsToUpload.Count)
                {
                    bInternalResult = SaveTerminalLog(new TerminalLog(_deviceId, NorreTra.Communication.Orders.LoadEvents,
                    LogMessage.EventsLoaded, intProgress, 0, 0, 0, 0, DateTime.Now), m_companyId);
                }
                else
                {
                    bInternalResult = SaveTerminalLog(new TerminalLog(_deviceId, NorreTra.Communication.Orders.LoadEvents,
                    LogMessage.EventsLoadIncomplete, intProgress, (_eventsToUpload.Count - intProgress), 0, 0, 0, DateTime.Now), m_companyId);
                }
            }

            RaiseProgressChanged(true, intProgress);
            RaiseNewMessage(Idioma.Miscelanea.IncidentsLoaded, NorreTra.Communication.Orders.LoadEvents);

            ter.Ok = bInternalResult;
            return ter;
        }

        #endregion

        /// <summary>
        /// Deletes either all work codes or only those listed in _eventsToDelete, records the
        /// outcome in one TerminalLog and hands back the removed codes in DeletedIncidents.
        /// </summary>
        protected override TaskExecResultItem DeleteIncidents()
        {
            bool bResult = true;
            int newData = 0;
            // The log starts with zeroed counters and the current time, so each branch below only
            // fills messageId and the counts it knows.
            TerminalLog tLog=new TerminalLog();
            tLog.DeviceId = _deviceId;
            tLog.CompanyId = m_companyId;
            tLog.order = NorreTra.Communication.Orders.DeleteEvents;
            tLog.ignored = 0;
            tLog.updated = 0;
            tLog.invalid = 0;
            tLog.misc = 0;
            tLog.DateAndTime = DateTime.Now;

            TaskExecResultItem ter = TaskExecResult.CreateTaskResultItem(NorreTra.Communication.Orders.DeleteEvents);
            RaiseNewMessage(Idioma.Miscelanea.LoadingIncidents, NorreTra.Communication.Orders.DeleteEvents);
            
            StringCollection deletedIncidents = new StringCollection();
            
            // A null list means clear everything via ClearWorkCode; newData stays 0 there because
            // no per-code count exists.
            if (_eventsToDelete == null)
            {
                if (Zk.ClearWorkCode())
                {
                    tLog.messageId = LogMessage.EventsDeleted;
                    tLog.newData = 0;
                }
                else
                {
                    tLog.messageId = LogMessage.EventsDeleteIncomplete;
                    tLog.ignored = 0;
                }
            }
            else
            {
                // Unlike the upload loop, this one stops at the first failed delete. Example: with
                // 5 codes where the third fails, newData is 2, ignored is 3, and deletedIncidents
                // holds only the first two codes.
                for (int n = 0; (bResult && n < _eventsToDelete.Count); n++)
                {
                    bResult = Zk.DeleteWorkCode(Utils.Conversor.StringToInt(_eventsToDelete[n]));
                    if (bResult)
                    {
                        newData++;
                        deletedIncidents.Add(_eventsToDelete[n]);
                    }
                }

                if (newData == _eventsToDelete.Count)
                {
                    tLog.messageId = LogMessage.EventsDeleted;
                    tLog.newData = _eventsToDelete.Count;
                }
                else
                {
                    tLog.messageId = LogMessage.EventsDeleteIncomplete;
                    tLog.ignored = _eventsToDelete.Count - newData;
                    tLog.newData = newData;
                }
            }


            RaiseNewMessage(Idioma.Miscelanea.NoTerminals, NorreTra.Communication.Orders.DeleteEvents);

            // bResult is overwritten here, so ter.Ok reports whether the log was saved, not
            // whether every delete succeeded.
            bResult=SaveTerminalLog(tLog, m_companyId);

            (ter as UpdateIncidentResultItem).DeletedIncidents = deletedIncidents;

            ter.Ok = bResult;
            return ter;
        }

        /// <summary>
        /// Writes an employee's stored fingerprint templates to the device, keeping only those
        /// whose BiokeyVersion matches the handler's and whose Template is non-empty.
        /// </summary>
        protected override void LoadFingerprintTemplates(int deviceId, Communication.DeviceClasses.EmployeeDeviceInfo employee, bool overWriteFingerprints)
        {
            
            int i=0;
            string sEnroll = string.Empty;
            bool bOldFunction = UseOldFuncion;

            // Normalises the code through an int, so "0042" becomes "42" for the string-based call
            // while the int-based calls get 42.
            sEnroll = Utils.Conversor.StringToInt(employee.Code).ToString();
            List<FingerprintTemplate> fingerprints = new List<FingerprintTemplate>(from fingerprint in employee.Fingerprints
                                                                                   where fingerprint.BiokeyVersion == BiokeyVersion &&
                                                                                         !string.IsNullOrEmpty(fingerprint.Template)
                                                                                   select fingerprint);

            // With overwrite set, every matching finger slot is removed in a first pass before any
            // template is written. Without it, each slot is removed right before its own template
            // is written, so both paths delete before writing.
            if (overWriteFingerprints)
            {
                for (i = 0; (i < fingerprints.Count) && IsCommOk(); i++)
                {
                    Zk.DelUserTmp(deviceId, Utils.Conversor.StringToInt(employee.Code), fingerprints[i].FingerId);
                }
            }

            for (i = 0; (i < fingerprints.Count) && IsCommOk(); i++)
            {
                if (!overWriteFingerprints)
                {
                    Zk.DelUserTmp(deviceId, Utils.Conversor.StringToInt(employee.Code), fingerprints[i].FingerId);
                }

                // UseOldFuncion selects either the string-enroll SetUserTmpExStr (with 0 as its
                // flag argument) or the int-enroll SetUserTmpStr.
                if (!bOldFunction)
                {
                    Zk.SetUserTmpExStr(deviceId, sEnroll, fingerprints[i].FingerId, 0, fingerprints[i].Template);
                }
                else
                {
                    Zk.SetUserTmpStr(deviceId, Utils.Conversor.StringToInt(employee.Code), fingerprints[i].FingerId, fingerprints[i].Template);
                }
            }
        }

        /// <summary>
        /// Fills the outputs from GetAllUserInfo; the enroll number arrives as an int and becomes
        /// strEmployee without padding, e.g. 42 gives "42". Outputs keep their initial empty, zero
        /// or false values if the call sets nothing.
        /// </summary>
        public override bool GetUserInfo(int deviceId, out string strEmployee, out string strName, out string strPasswd, out int intPrivileges, out bool boolEnabled)
        {
            bool bResult;
            int auxInt = 0;
            
            strName = String.Empty;
            strPasswd = string.Empty;
            intPrivileges = 0;
            boolEnabled = false;
            
            bResult = Zk.GetAllUserInfo(deviceId, ref auxInt, ref strName, ref strPasswd, ref intPrivileges, ref boolEnabled);

            strEmployee = auxInt.ToString();

            return bResult;
        }

        /// <summary>
        /// Fetches the template at finger index i, choosing the same old/new call pair as
        /// LoadFingerprintTemplates. flag is filled only by the new call and stays 0 on the old
        /// path, where strEmployee is converted to an int first.
        /// </summary>
        public override bool GetUserTemplate(int deviceId, string strEmployee, int i, out int flag, out string strHuella, out int intLenght)
        {
            string s=string.Empty;
            int intLen=0;
            bool bResult;
            flag = 0;

            if (!UseOldFuncion)
            {
                bResult = Zk.GetUserTmpExStr(deviceId, strEmployee, i, out flag, out s, out intLen);
            }
            else
            {
                bResult=Zk.GetUserTmpStr(deviceId, Utils.Conversor.StringToInt(strEmployee), i, ref s, ref intLen);
            }
            strHuella = s; intLenght = intLen;
            return bResult;
        }

        /// <summary>
        /// Reads every punch record the device reports, stores each through
        /// PunchManager.SaveSimplePunch and writes it to the COP file. It then logs the counts and
        /// may clear the device log and advance ClosureEnding. Ok is false on a COP write failure
        /// or on any database error.
        /// </summary>
        protected override TaskExecResultItem DownloadPunches()
        {
            string sDate;
            string sTime;
            string sEmployee;
            string sEvent;
            int newData = 0;
            int ignored = 0;
            int updated = 0;
            int invalid = 0;
            int misc = 0;
            int n2 = 0;

            RaiseNewMessage(Communication.Idioma.Miscelanea.DownloadingChecks, NorreTra.Communication.Orders.DonwloadChecks);

            int idwEnrollNumber = 0;
            int idwVerifyMode = 0;
            int idwInOutMode = 0;
            int idwYear = 0;
            int idwMonth = 0;
            int idwDay = 0;
            int idwHour = 0;
            int idwMinute = 0;
            int idwSecond = 0;
            int idwWorkcode = 0;
            int idwReserved = 0;

            int idwTotalRecordCount = 0;
            int idwTotalCheckCount;
            bool bResult = true;

            Utils.SavePunchResult iResult = Utils.SavePunchResult.Ok;
            bool bDbError = false;

            // idwTotalRecordCount becomes both the loop bound and PunchesCount; if the call fills
            // nothing it stays 0 and the run ends with NoChecks.
            Zk.GetDeviceStatus(_iDeviceId, 6, ref idwTotalRecordCount);

            DownloadCheckResultItem res = new DownloadCheckResultItem();
            res.PunchesCount = idwTotalRecordCount;

            // remaining data in machine. Use as a counter
            if (idwTotalRecordCount > 0)
            {
                // ReadAllGLogData runs once, before the loop, and only when records are reported;
                // the loop then calls GetGeneralExtLogData once per record.
                Zk.ReadAllGLogData(_iDeviceId);
            }

            RaiseProgressChanged(false, 0, idwTotalRecordCount);

            // The writer is built from m_copFileFormat before the loop, and its file name is kept
            // in m_copFileName. It is disposed once the loop ends, before any logging.
            Utils.CopFileWriter sw = new Utils.CopFileWriter(m_bAddHeader, m_copFileFormat.HeaderFormat, 
                m_copFileFormat.BodyFormat, m_copFileFormat.FileName, m_companyId, _deviceId, 
                m_copFileFormat.EmployeePadding, m_copFileFormat.IncidentPadding, 
                m_copFileFormat.TerminalPadding, m_copFileFormat.DuplicatePath);

            sw.EntryChar = m_copFileFormat.EntryChar;
            sw.ExitChar = m_copFileFormat.ExitChar;

            m_copFileName = sw.FileName;

            // Three conditions end the loop: all records read, communication lost, or a COP line
            // failing to write.
            for (idwTotalCheckCount = 0; IsCommOk() && (bResult && idwTotalCheckCount < idwTotalRecordCount); idwTotalCheckCount++)
            {
                Zk.GetGeneralExtLogData(_iDeviceId, ref idwEnrollNumber, ref idwVerifyMode, ref idwInOutMode,
                    ref idwYear, ref idwMonth, ref idwDay, ref idwHour, ref idwMinute, ref idwSecond, ref idwWorkcode, ref idwReserved);
                // Components are zero-padded to fixed widths, e.g. year 24, month 3, day 9 gives
                // "00240309", and 7:05:00 gives "070500".
                sDate=idwYear.ToString().PadLeft(4, '0') + idwMonth.ToString().PadLeft(2, '0') + idwDay.ToString().PadLeft(2, '0');
                sTime=idwHour.ToString().PadLeft(2, '0') + idwMinute.ToString().PadLeft(2, '0') + idwSecond.ToString().PadLeft(2, '0');
                sEmployee=idwEnrollNumber.ToString().PadLeft(NorreTra.CodeLengths.EmployeeId, '0');
                // When m_eventPunchType is 0, the in/out mode becomes the event code, except for
                // mode 7, which falls back to the work code as every other punch type does.
                if ((m_eventPunchType == 0) &&(idwInOutMode!=7))
                {
                    sEvent = idwInOutMode.ToString().PadLeft(NorreTra.CodeLengths.EventId, '0');
                }
                else
                {
                    sEvent = idwWorkcode.ToString().PadLeft(NorreTra.CodeLengths.EventId, '0');
                }


                // A DbError on any punch is remembered in bDbError.
                iResult = _manager.PunchManager.SaveSimplePunch(sEmployee, sDate, sTime, sEvent, _deviceId, idwInOutMode);

                // Each result bumps one counter, and these counters feed newData, ignored, updated
                // and invalid in the log.
                switch (iResult)
                {
                    case Utils.SavePunchResult.Ok:
                        newData++;
                        break;
                    case Utils.SavePunchResult.Ignored:
                        ignored++;
                        break;
                    case Utils.SavePunchResult.Updated:
                        updated++;
                        break;
                    case Utils.SavePunchResult.Invalid:
                        invalid++;
                        break;
                    case Utils.SavePunchResult.DbError:
                        bDbError = true;
                        break;
                }

                if (bResult)
                {
                    // The COP line always carries the work code padded to four digits (12 becomes
                    // "0012"), whatever sEvent was chosen above; misc counts the lines written.
                    bResult = sw.WriteLine(_deviceId, sEmployee, sDate, sTime, idwWorkcode.ToString().PadLeft(4, '0'), idwInOutMode);
                    if (bResult)
                    {
                        misc++;
                    }
                }

                n2++;
                RaiseProgressChanged(false, n2);
            }

            sw.Dispose();

            RaiseProgressChanged(true, n2);

            TerminalLog tLog = new TerminalLog();

            tLog.DeviceId = _deviceId;
            tLog.order = NorreTra.Communication.Orders.DonwloadChecks;
            tLog.CompanyId = m_companyId;
            tLog.DateAndTime = DateTime.Now;
            tLog.newData = newData;
            tLog.ignored = ignored;
            tLog.updated = updated;
            tLog.invalid = invalid;
            tLog.misc = misc;

            // A COP write failure logs CopFileWriteErr and returns before the device log is
            // cleared or ClosureEnding is touched.
            if (!bResult)
            {
                tLog.messageId = LogMessage.CopFileWriteErr;
                SaveTerminalLog(tLog, tLog.CompanyId);
                res.Ok = false;
                return res;
            }

            tLog.Id = Guid.NewGuid();

            if (!bDbError)
            {
                // The device log is cleared only after a full read (the loop counter reached the
                // record count), with no invalid punches and DeleteAfterDownload set, and never
                // when a database error occurred.
                if ((idwTotalCheckCount == idwTotalRecordCount) && (invalid == 0) && _manager.PunchManager.DeleteAfterDownload)
                {
                    Zk.ClearGLog(_iDeviceId);
                }

                if (idwTotalRecordCount > 0)
                {
                    RaiseNewMessage(Communication.Idioma.Miscelanea.DownloadComplete, NorreTra.Communication.Orders.DonwloadChecks);
                    tLog.messageId = LogMessage.DownloadComplete;
                    SaveTerminalLog(tLog, m_companyId);
                }
                else
                {
                    RaiseNewMessage(Communication.Idioma.Miscelanea.NoChecks, NorreTra.Communication.Orders.DonwloadChecks);
                    tLog.messageId = LogMessage.NoChecks;
                    SaveTerminalLog(tLog, m_companyId);
                }
            }
            else
            {
                // A database error goes out through RaiseSaveTerminalLogOccured instead of
                // SaveTerminalLog.
                tLog.messageId = LogMessage.DbError;
                this.RaiseSaveTerminalLogOccured(tLog);
            }

            int pdwYear=0;
            int pdwMonth=0;
            int pdwDay=0;
            int pdwHour=0;
            int pdwMinute=0;
            int pdwSecond=0;

            // Only the date part of the device time is used, and ClosureEnding only ever moves
            // forward to it; this runs whether or not a database error occurred.
            if (Zk.GetDeviceTime(_iDeviceId, ref pdwYear, ref pdwMonth, ref pdwDay, ref pdwHour, ref pdwMinute, ref pdwSecond) == true)
            {
                if (_manager.PunchManager.ClosureEnding < new DateTime(pdwYear, pdwMonth, pdwDay))
                {
                    _manager.PunchManager.ClosureEnding = new DateTime(pdwYear, pdwMonth, pdwDay);
                }
            }

            // Ignored, updated or invalid punches do not make the result fail; at this point only
            // bDbError does.
            res.Ok = !bDbError;
            return res;
        }

        /// <summary>
        /// Uploads every employee in _employeesToUpload, connecting first if not online and
        /// disconnecting afterwards only when it made that connection itself. Each employee is
        /// either deleted (access denied on this device) or written with user info, fingerprints
        /// and access settings. Written employees are counted as new or updated, and the totals go
        /// into one TerminalLog.
        /// </summary>
        public override TaskExecResultItem LoadEmployees()
        {
            // Stays true when the connection was already open, so the method leaves it open at the
            // end.
            bool inmConnection = true;
            int intUpdated = 0;
            int intOk = 0;
            int intUserId;
            int intPrivileges;
            bool IsNew;

            string strPwd;
            string strStr = string.Empty;
            string sName;

            TaskExecResultItem ter = TaskExecResult.CreateTaskResultItem(NorreTra.Communication.Orders.LoadEmployees);

            //Init
            if (!_online)
            {
                ConnectSynchronous();
                inmConnection = false;
            }

            if (_online)
            {
                RaiseNewMessage(Communication.Idioma.Miscelanea.LoadingEmployees, NorreTra.Communication.Orders.LoadEmployees);
                RaiseProgressChanged(false, 0, _employeesToUpload.Count);

                for (int n = 0; (IsCommOk() && (n < _employeesToUpload.Count)); n++)
                {
                    UserAccessSettings uas;
                    // An entry for this _deviceId with HasAccess false removes the employee from
                    // the device. Such employees are not counted, so they end up in the ignored
                    // total of the log.
                    if ((_employeesToUpload[n].AccessConfiguration != null) &&
                        _employeesToUpload[n].AccessConfiguration.TryGetValue(_deviceId, out uas) &&
                            (!uas.HasAccess))
                    {
                        DeleteEmployee(_employeesToUpload[n].Code);
                        Zk.IsTFTMachine(_iDeviceId);
                    }
                    else
                    {
                        intUserId = Utils.Conversor.StringToInt(_employeesToUpload[n].Code);

                        // Checked before SetUserInfo, so the counter chosen below reflects the
                        // device state from before this upload.
                        IsNew = this.IsNewEmployee(intUserId);

                        intPrivileges = _employeesToUpload[n].Privileges;

                        sName = _employeesToUpload[n].Alias;

                        // Names are cut to 8 characters, e.g. "ABCDEFGHIJ" becomes "ABCDEFGH".
                        if (sName.Length > 8)
                        {
                            sName = sName.Substring(0, 8);
                        }

                        // The truncated name is turned into UTF-8 bytes and read back with
                        // Encoding.Default, so a non-ASCII character can become more than one
                        // character in the name sent.
                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(sName);
                        sName = System.Text.Encoding.Default.GetString(bytes);

                        if (_employeesToUpload[n].Password.Length > 5) //Si más de 5 dígitos, no tiene sentido porque ahora el máximo es 5
                        {
                            strPwd = String.Empty;
                        }
                        else
                        {
                            strPwd = _employeesToUpload[n].Password;
                        }

                        //Crear nuevo o actualizar
                        if (!IsCommOk() && !IsNew)
                            break;

                        // With no card on record, the value read back from GetStrCardNumber is
                        // passed to SetStrCardNumber, so SetUserInfo goes ahead with that value
                        // rather than one from the employee.
                        if (!string.IsNullOrEmpty(_employeesToUpload[n].Card))
                        {
                            Zk.SetStrCardNumber(_employeesToUpload[n].Card);
                        }
                        else
                        {
                            Zk.GetStrCardNumber(out strStr);
                            Zk.SetStrCardNumber(strStr);
                        }

                        Zk.SetUserInfo(_iDeviceId, intUserId, sName, strPwd, intPrivileges, _employeesToUpload[n].Enabled);

                        //Si Fp
                        if ((IsCommOk()) && (HasFpSensor))
                        {
                            // Fingerprints are sent only when the device has a sensor and
                            // communication still works; OverwriteFingerprint picks the delete
                            // order in LoadFingerprintTemplates.
                            LoadFingerprintTemplates(_iDeviceId, _employeesToUpload[n], _employeesToUpload[n].OverwriteFingerprint);
                        }

                        // Devices of type Reader skip the access settings.
                        if (IsCommOk() && (DeviceType != NorreTra.Communication.DeviceType.Reader))
                        {
                            LoadAccessSettings(_employeesToUpload[n]);
                        }

                        Zk.IsTFTMachine(_iDeviceId);

                        // An employee counts only if communication still works after all its
                        // calls. The progress value is the running total, e.g. 3 new plus 2
                        // updated reports 5.
                        if (IsCommOk())
                        {
                            if (IsNew)
                                intOk++;
                            else
                                intUpdated++;
                        }
                        RaiseProgressChanged(false, (intUpdated + intOk));
                    }
                }

                bool booAux;
                TerminalLog terLog = new TerminalLog();

                terLog.DeviceId = _deviceId;
                terLog.order = NorreTra.Communication.Orders.LoadEmployees;
                terLog.newData = intOk;
                terLog.misc = 0;
                terLog.invalid = 0;
                terLog.updated = intUpdated;
                terLog.DateAndTime = DateTime.Now;
                terLog.CompanyId = m_companyId;


                // Example: 10 employees with 7 counted logs EmployeeLoadIncomplete with ignored 3.
                if ((intUpdated + intOk) < _employeesToUpload.Count)
                {

                    terLog.messageId = LogMessage.EmployeeLoadIncomplete;
                    terLog.ignored = (_employeesToUpload.Count - (intUpdated + intOk));
                    booAux = SaveTerminalLog(terLog, m_companyId);

                }
                else
                {
                    terLog.messageId = LogMessage.EmployeesLoaded;
                    terLog.ignored = 0;
                    booAux = SaveTerminalLog(terLog, m_companyId);
                }

                terLog.Id = Guid.NewGuid();

                RaiseProgressChanged(true, _employeesToUpload.Count, _employeesToUpload.Count);

                // When the log cannot be saved, a warning with the database error description is
                // raised and a DbError log is sent through RaiseSaveTerminalLogOccured. The method
                // then returns Ok false at once, skipping RefreshData and the disconnect.
                if (!booAux)
                {
                    RaiseWarningOccured(BD.IDB.Err.Description, this.GetType().ToString());
                    terLog.messageId = LogMessage.DbError;
                    this.RaiseSaveTerminalLogOccured(terLog);
                    ter.Ok = false;
                    return ter;
                }

                RaiseNewMessage(Communication.Idioma.Miscelanea.LoadedEmployees, NorreTra.Communication.Orders.LoadEmployees);
                //end
                Zk.RefreshData(_iDeviceId);

                if (!inmConnection)
                {
                    Disconnect();
                }

                ter.Ok = booAux;
            }
            else
            {
                ter.Ok = false;
                RaiseNewMessage(Communication.Idioma.Error.CannotCommunicate, NorreTra.Communication.Orders.LoadEmployees);
            }
            return ter;
        }
        #region LoadEmployee
        /// <summary>
        /// An employee is new when GetUserInfo finds no user with that id on the device; auxStr
        /// receives both the name and the password, which are discarded.
        /// </summary>
        protected override bool IsNewEmployee(int employeeId)
        {
            string auxStr=string.Empty;
            int auxInt = 0;
            bool auxBool = true;

            return !Zk.GetUserInfo(_iDeviceId, employeeId, ref auxStr, ref auxStr, ref auxInt, ref auxBool);

        }

        /// <summary>
        /// Writes an employee's time-zone or group settings for this device, then replaces the
        /// per-user no-access days. Schedule1 sends three slot ids joined with colons, e.g. 1, 2
        /// and 3 become "1:2:3". Other modes send "00:00:00", set the group from GroupId and call
        /// SetUserTZs. Employees with no entry for _deviceId get "00:00:00", while an entry with
        /// HasAccess false sends nothing in this first part.
        /// </summary>
        protected override void LoadAccessSettings(Communication.DeviceClasses.EmployeeDeviceInfo employee)
        {
            int employeeId = Utils.Conversor.StringToInt(employee.Code);

            UserAccessSettings uas;

            if ((employee.AccessConfiguration != null) && (employee.AccessConfiguration.TryGetValue(_deviceId, out uas)))
            {
                if (uas.HasAccess)
                {

                    if (uas.AccessMode == AccessMode.Schedule1)
                    {
                        Zk.SetUserTZStr(_iDeviceId, employeeId, uas.SlotId1 + ":" + uas.SlotId2 + ":" + uas.SlotId3);
                    }
                    else
                    {
                        int refresh = 0;
                        Zk.SetUserTZStr(_iDeviceId, employeeId, "00:00:00");
                        Zk.SetUserGroup(_iDeviceId, employeeId, Utils.Conversor.StringToInt(uas.GroupId));
                        Zk.SetUserTZs(_iDeviceId, employeeId, ref refresh);
                    }
                }
            }
            else
            {
                Zk.SetUserTZStr(_iDeviceId, employeeId, "00:00:00");
            }

            if (IsCommOk())
            {
                //Delete previous no-access days
                int index = 0;
                // Removes the entries at indexes 0 through 23 one at a time, stopping if
                // communication drops.
                for (; IsCommOk() && index < 24; index++)
                {
                    Zk.DeleteUserHolidayEx_Spa(_iDeviceId, employeeId, index);
                }

                Zk.IsTFTMachine(_iDeviceId);

                // Add new no-acess days
                if (employee.NoAccessDays != null)
                {
                    // New days are written at 1-based indexes, with each start and end formatted
                    // as "yyyy-MM-dd HH:mm:ss"; a null NoAccessDays list adds none.
                    for (index = 1; IsCommOk() && index <= employee.NoAccessDays.Count; index++)
                    {
                        Zk.SetUserHolidayEx_Spa(_iDeviceId, employeeId, employee.NoAccessDays[index - 1].StartDate.ToString("yyyy-MM-dd HH:mm:ss"),
                             employee.NoAccessDays[index - 1].EndDate.ToString("yyyy-MM-dd HH:mm:ss"), index);
                    }
                }

                // EnableDevice(true) ends the sequence and is reached only when communication was
                // fine at the start of this block.
                Zk.EnableDevice(_iDeviceId, true);

            }
        }
        #endregion

        #region DeleteEmployee
        /// <summary>
        /// Calls DeleteEmployee for each id, continuing past failures, collects the successful ids
        /// in DeletedEmployees and logs their count as updated. Example: 6 ids with 4 removed logs
        /// NotAllEmpDeleted with ignored 2.
        /// </summary>
        protected override TaskExecResultItem DeleteEmployees()
        {
            int n = 0;
            bool bInternalResult = true;

            StringCollection deletedEmployees = new StringCollection();

            TaskExecResultItem ter = TaskExecResult.CreateTaskResultItem(NorreTra.Communication.Orders.DeleteEmployees);

            RaiseNewMessage(Communication.Idioma.Miscelanea.DeletingEmployees, NorreTra.Communication.Orders.DeleteEmployees);
            RaiseProgressChanged(false, n, _employeesToDelete.Count);

            for (int i = 0; i < _employeesToDelete.Count; i++)
            {
                bInternalResult = DeleteEmployee(_employeesToDelete[i]);
                if (bInternalResult)
                {
                    n++;
                    deletedEmployees.Add(_employeesToDelete[i]);
                }
                RaiseProgressChanged(false, n);
            }

            (ter as UpdateEmployeeResultItem).DeletedEmployees = deletedEmployees;

            RaiseProgressChanged(true, _employeesToDelete.Count);
            RaiseNewMessage(Communication.Idioma.Miscelanea.DeletedEmployees, NorreTra.Communication.Orders.DeleteEmployees);

            TerminalLog tLog = new TerminalLog();

            tLog.CompanyId = m_companyId;
            tLog.DateAndTime = DateTime.Now;
            // The device id here is rebuilt from _iDeviceId padded to CodeLengths.DeviceId, unlike
            // the _deviceId used by the other logs.
            tLog.DeviceId = _iDeviceId.ToString().PadLeft(NorreTra.CodeLengths.DeviceId, '0');
            tLog.order = NorreTra.Communication.Orders.DeleteEmployees;
            tLog.updated = n;
            if (n == _employeesToDelete.Count)
            {
                tLog.messageId = LogMessage.EmployeesDeleted;
                tLog.ignored = 0;
                tLog.invalid = 0;
                tLog.misc = 0;
                tLog.newData = 0;
            }
            else
            {
                tLog.messageId = LogMessage.NotAllEmpDeleted;
                tLog.ignored = _employeesToDelete.Count - n;
                tLog.invalid = 0;
                tLog.misc = 0;
                tLog.newData = 0;
            }
            SaveTerminalLog(tLog, tLog.CompanyId);

            ter.Ok = true;
            return ter;
        }

        /// <summary>
        /// When the device reports no such user, nothing is sent and the method returns true, so
        /// DeleteEmployees counts the id as deleted. Otherwise fingerprints are removed first (if
        /// there is a sensor), and the result of DeleteEnrollData is returned.
        /// </summary>
        protected override bool DeleteEmployee(string employeeId)
        {
            int iCode;
            int iLevel = 0;
            string sAlias = string.Empty;
            string sPassword = string.Empty;
            bool bEnabled = true;
            bool bInternalResult = true;

            iCode = Utils.Conversor.StringToInt(employeeId);
            if (GetEmployeeInfo(iCode, ref iLevel, ref sAlias, ref sPassword, ref bEnabled))
            {
                if (HasFpSensor)
                {
                    DeleteFingerprints(iCode);
                }
                bInternalResult = this.DeleteEnrollData(iCode, sPassword);
            }
            return bInternalResult;
        }

        protected override bool GetEmployeeInfo(int code, ref int privileges, ref string alias, ref string password, ref bool enabled)
        {
            return Zk.GetUserInfo(_iDeviceId, code, ref alias, ref password, ref privileges, ref enabled);
        }

        /// <summary>
        /// An empty password adds a call with 0 before the calls with 10 and 12. The result is
        /// IsCommOk afterwards; the return values of the DeleteEnrollData calls are not checked.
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

        protected override void DeleteFingerprints(int code)
        {
            // Walks finger indexes 9 down to 0, calling RefreshData after each removal.
            for (int i = 9; i > -1; i--)
            {
                Zk.DelUserTmp(_iDeviceId, code, i);
                Zk.RefreshData(_iDeviceId);
            }
        }
        #endregion
        #region LoadHolTz
        /// <summary>
        /// Cargar los días festivos
        /// </summary>
        protected override bool LoadPublicHolidays()
        {
            // Sends all no-access days of this terminal as one string, built from concatenated
            // BuildHolidayString parts, through a single SetHoliday call. It then logs
            // PublicHolidaysLoaded or PublicHolidayLoadIncomplete. A null array from
            // GetTerminalNoAccessDays is treated as a database error and returns false, while an
            // empty array sends nothing, logs nothing and returns true.
            bool result;
            string strAllDays = string.Empty;
            int n = 0;

            TerminalNoAccesDay[] tnad = GetTerminalNoAccessDays(_deviceId, m_companyId);

            // The row count plus one serves only as the progress maximum, e.g. 3 rows gives 4;
            // single quotes in _deviceId are doubled inside the SQL literal.
            int i = (int)BD.IDB.Scalar("SELECT COUNT(*) FROM TERMINALES_SIN_ACCESO" + m_companyId + " WHERE IdTerminal = '" + (_deviceId ?? string.Empty).Replace("'", "''") + "'");
            i++;

            TerminalLog tLog = new TerminalLog();
            tLog.CompanyId = m_companyId;
            tLog.DeviceId = _iDeviceId.ToString().PadLeft(NorreTra.CodeLengths.DeviceId, '0');
            tLog.order = NorreTra.Communication.Orders.ClearPublicHaolidays;

            RaiseProgressChanged(false, n, i);

            if (tnad != null && tnad.Length > 0)
            {
                foreach (TerminalNoAccesDay tda in tnad)
                {
                    strAllDays += BuildHolidayString(tda.DayFromDb, tda.DayToDb);
                }

                // A failure of this single call marks every day as ignored, e.g. 4 days gives
                // ignored 4 and newData 0.
                result = Zk.SetHoliday(_iDeviceId, strAllDays);

                if (result)
                {
                    tLog.DateAndTime = DateTime.Now;
                    tLog.ignored = 0;
                    tLog.invalid = 0;
                    tLog.messageId = LogMessage.PublicHolidaysLoaded;
                    tLog.misc = 0;
                    tLog.newData = tnad.Length;
                    tLog.updated = 0;
                }
                else
                {
                    tLog.DateAndTime = DateTime.Now;
                    tLog.ignored = tnad.Length;
                    tLog.invalid = 0;
                    tLog.messageId = LogMessage.PublicHolidayLoadIncomplete;
                    tLog.misc = 0;
                    tLog.newData = 0;
                    tLog.updated = 0;
                }

                SaveTerminalLog(tLog, tLog.CompanyId);

                RaiseProgressChanged(true, i);
            }
            else if (tnad == null)
            {
                tLog.DateAndTime = DateTime.Now;
                tLog.messageId = LogMessage.DbError;
                RaiseSaveTerminalLogOccured(tLog);
            }
            return (tnad != null);
        }
        #endregion

        /// <summary>
        /// Writes sTimeZone into time zones 1 to 50 and "1:0:0" into groups 1 to 5, then reports
        /// success; the results of the device calls are not checked.
        /// </summary>
        protected override TaskExecResultItem DeleteAccessSettings()
        {
            RaiseNewMessage(Communication.Idioma.Miscelanea.Communicating, NorreTra.Communication.Orders.DeleteAccessConfiguration);
            TaskExecResultItem teri = TaskExecResult.CreateTaskResultItem(NorreTra.Communication.Orders.LoadAccessConfiguration);
            string sTimeZone = string.Empty;

            for (int i=0; i<7; i++)
            {
                // Builds seven copies of "00002359", a 56-character string.
                sTimeZone += "00002359";
            }

            for (int i = 1; i < 51; i++)
            {
                Zk.SetTZInfo(_iDeviceId, i, sTimeZone);
            }

            for (int i = 1; i < 6; i++)
            {
                Zk.SetGroupTZStr(_iDeviceId, i, "1:0:0");
            }

            teri.Ok = true;
            if (teri.Ok)
                RaiseNewMessage("Configuración de accesos borrada con éxito", NorreTra.Communication.Orders.DeleteAccessConfiguration);

            return teri;
        }

        /// <summary>
        /// Returns a fresh TaskExecResultItem without any device call.
        /// </summary>
        protected override TaskExecResultItem UploadMessage()
        {
            return new TaskExecResultItem();
        }

    }

    
    
}
