/*
 * Drives one terminal through the SDK object in Zk and implements the base device handler's
 * operations: loading holidays, work codes (incidents), private messages and employees with their
 * cards, faces, access settings, fingerprints, biometries and photos, and deleting them again.
 * Most operations follow the same shape: they announce a message, report progress, call the SDK
 * item by item (often only while IsCommOk holds), then count successes and write a TerminalLog
 * with an "all done" or "incomplete" message id. The device id, machine number, company id and the
 * upload and delete lists come from base-class state that must be filled before a call. Many steps
 * branch on Model because device families need different SDK calls.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using BD;
using Communication.DeviceClasses;
using Communication.Idioma;
using CommonData.AccessSettings;
using CommonData.CodeLenghts;
using CommonData.Devices;
using NorreTra.Communication;
using Conversor = Utils.Conversor;
using Error = Communication.Idioma.Error;
using Functions = Utils.Functions;

namespace Communication.DeviceHandlers
{
    public class IClock : DeviceHandler
    {
        /// <summary>
        /// Both constructors only pass their argument on to the base handler: one starts from an
        /// existing communication manager, the other from a company id.
        /// </summary>
        internal IClock(BrabeTro.CommunicationManagerBase communicationManager)
            : base(communicationManager)
        {
        }

        internal IClock(string companyId)
            : base(companyId)
        {
        }

        /// <summary>
        /// Sends the device's blocked-day ranges from the database to the terminal and logs how
        /// many were accepted. It returns false only when the day list could not be read.
        /// </summary>
        protected override bool LoadPublicHolidays()
        {
            var strCommand = string.Empty;

            int i = 0, iStart = 0, iEnd = 0, iMonthAux = 0, iMonthEnd = 0;

            int idx = 0;

            // A null result means the database read failed. An empty array means there are no
            // blocked days; in that case nothing is sent or logged and the method still returns
            // true.
            var laDayList = this.GetTerminalNoAccessDays(this._deviceId, this.m_companyId);

            var iLoaded = 0;

            // Counts the rows for this device in the company-suffixed table, with the id's single
            // quotes doubled before concatenation. One is added next, so the progress total is one
            // more than the row count.
            var intPhysicalCount = (int)IDB.Scalar("SELECT COUNT(*) FROM TERMINALES_SIN_ACCESO" + this.m_companyId + " WHERE IdTerminal = '" + (this._deviceId ?? string.Empty).Replace("'", "''") + "'");

            intPhysicalCount++;

            var terminalLog = new TerminalLog();

            terminalLog.CompanyId = this.m_companyId;
            terminalLog.DeviceId = this.dwMachineNumber.ToString().PadLeft(CodeLengths.DeviceId, '0');
            terminalLog.order = Orders.LoadPublicHolidays;

            this.RaiseProgressChanged(false, idx, intPhysicalCount);
            if (laDayList != null && laDayList.Length > 0)
            {
                for (i = 0; i < laDayList.Length; i++)
                {
                    // Only these four models take holidays one range at a time through
                    // SSR_SetHoliday. Other models only build a command string with
                    // BuildHolidayString, so for them iLoaded stays 0 and the log below takes the
                    // incomplete branch.
                    if (this.Model == DeviceModel.ZMMFingerprint || this.Model == DeviceModel.ZMMCard || this.Model == DeviceModel.IClockFingerprint || this.Model == DeviceModel.IClockCard)
                    {
                        //Fechas de Bloqueo
                        iMonthAux = Conversor.StringToInt(laDayList[i].DayFromDb.Substring(4, 2));
                        // Dates are read by position: characters 4-5 give the month and 6-7 the
                        // day, for both the start and the end value. Each value therefore needs at
                        // least eight characters, or Substring throws.
                        iStart = Conversor.StringToInt(laDayList[i].DayFromDb.Substring(6, 2));
                        iMonthEnd = Conversor.StringToInt(laDayList[i].DayToDb.Substring(4, 2));
                        iEnd = Conversor.StringToInt(laDayList[i].DayToDb.Substring(6, 2));

                        // Holiday slots are numbered from 1 in list order, so the n-th range goes
                        // to slot n. The index advances even when the SDK call fails.
                        idx++;
                        if (this.Zk.SSR_SetHoliday(this.dwMachineNumber, idx, iMonthAux, iStart, iMonthEnd, iEnd, 1))
                        {
                            iLoaded++;
                        }

                        this.RaiseProgressChanged(false, idx);
                    }
                    else
                    {
                        strCommand += this.BuildHolidayString(laDayList[i].DayFromDb, laDayList[i].DayToDb);
                    }
                }

                // Loaded ranges go into newData and the rest into ignored. For example, 5 ranges
                // with 4 accepted give PublicHolidayLoadIncomplete with newData 4 and ignored 1.
                if (iLoaded == laDayList.Length)
                {
                    terminalLog.DateAndTime = DateTime.Now;
                    terminalLog.ignored = 0;
                    terminalLog.invalid = 0;
                    terminalLog.messageId = DeviceClasses.LogMessage.PublicHolidaysLoaded;
                    terminalLog.misc = 0;
                    terminalLog.newData = iLoaded;
                    terminalLog.updated = 0;
                }
                else
                {
                    terminalLog.DateAndTime = DateTime.Now;
                    terminalLog.ignored = laDayList.Length - iLoaded;
                    terminalLog.invalid = 0;
                    terminalLog.messageId = DeviceClasses.LogMessage.PublicHolidayLoadIncomplete;
                    terminalLog.misc = 0;
                    terminalLog.newData = iLoaded;
                    terminalLog.updated = 0;
                }
                this.SaveTerminalLog(terminalLog, terminalLog.CompanyId);

                this.RaiseProgressChanged(true, intPhysicalCount);
            }
            else if (laDayList == null)
            {
                // A failed read is not saved through SaveTerminalLog; it is raised as a DbError
                // log event instead, and the method returns false.
                terminalLog.DateAndTime = DateTime.Now;
                terminalLog.messageId = DeviceClasses.LogMessage.DbError;
                this.RaiseSaveTerminalLogOccured(terminalLog);
            }

            return laDayList != null;
        }

        /// <summary>
        /// Resets access control on the device by writing the same string to each of time zones 1
        /// to 50 and the same fixed values to group time zones 1 to 5. The SDK return values are
        /// not checked, so the result is always Ok.
        /// </summary>
        protected override TaskExecResultItem DeleteAccessSettings()
        {
            RaiseNewMessage(Miscelanea.Communicating, Orders.ClearTerminals);

            var r = TaskExecResult.CreateTaskResultItem(Orders.DeleteAccessSettings);

            string strTimeZone = string.Empty;

            // Seven iterations give seven copies of 0000 followed by 2359, which makes a
            // 56-character string.
            for (var i = 0; i <= 6; i++)
            {
                strTimeZone += "0000" + "2359";
            }

            for (var i = 1; i <= 50; i++)
            {
                this.Zk.SetTZInfo(this.dwMachineNumber, i, strTimeZone);
            }

            for (var i = 1; i <= 5; i++)
            {
                this.Zk.SSR_SetGroupTZ(this.dwMachineNumber, i, 1, 0, 0, 1, 0);
            }

            r.Ok = true;

            if (r.Ok)
            {
                this.RaiseNewMessage("Configuración de accesos borrada con éxito", Orders.DeleteAccessSettings);
            }

            return r;
        }

        /// <summary>
        /// Uploads each event in _eventsToUpload as a work code. With ClearAndLoadFreeIncidents the
        /// device's work codes are cleared first. r.Ok reflects only whether the terminal log was
        /// saved, not how many codes the device accepted.
        /// </summary>
        protected override TaskExecResultItem LoadIncidents(Orders order)
        {
            var bOk = true;
            string incidentId, incidentName;
            var idx = 0;
            int i;

            var r = TaskExecResult.CreateTaskResultItem(Orders.LoadIncidents);

            RaiseNewMessage(Miscelanea.LoadingIncidents, Orders.LoadIncidents);
            this.RaiseProgressChanged(false, idx, this._eventsToUpload.Count);

            if (order == Orders.ClearAndLoadFreeIncidents)
            {
                this.Zk.SSR_ClearWorkCode();
            }

            // The loop stops early once IsCommOk fails, and the remaining events then count as
            // missing in the log. int.Parse throws on a non-numeric Code.
            for (i = 0; i < this._eventsToUpload.Count && this.IsCommOk(); i++)
            {
                incidentId = this._eventsToUpload[i].Code;
                incidentName = this._eventsToUpload[i].Description;

                if (this.Zk.SSR_SetWorkCode(int.Parse(incidentId), incidentName))
                {
                    idx++;
                    RaiseProgressChanged(false, 1);
                }
            }

            if (bOk)
            {
                // Example: 8 events with 6 accepted give EventsLoadIncomplete with 6 as the first
                // count and 2 as the second.
                if (idx == this._eventsToUpload.Count)
                {
                    bOk = this.SaveTerminalLog(new TerminalLog(this._deviceId, Orders.LoadIncidents, DeviceClasses.LogMessage.EventsLoaded, idx, 0, 0, 0, 0, DateTime.Now), this.m_companyId);
                }
                else
                {
                    bOk = this.SaveTerminalLog(new TerminalLog(this._deviceId, Orders.LoadIncidents, DeviceClasses.LogMessage.EventsLoadIncomplete, idx, this._eventsToUpload.Count - idx, 0, 0, 0, DateTime.Now), this.m_companyId);
                }
            }

            RaiseProgressChanged(true, 1);
            RaiseNewMessage(Miscelanea.IncidentsLoaded, Orders.LoadIncidents);

            r.Ok = bOk;

            return r;
        }

        /// <summary>
        /// Deletes the work codes listed in _eventsToDelete, or clears all of them when the list is
        /// null. The codes actually removed are returned in the result's DeletedIncidents, so the
        /// caller can tell a partial success.
        /// </summary>
        protected override TaskExecResultItem DeleteIncidents()
        {
            bool bOk;

            var idx = 0;
            TaskExecResultItem r;
            var terminalLog = new TerminalLog();

            terminalLog.DeviceId = this._deviceId;
            terminalLog.CompanyId = this.m_companyId;
            terminalLog.order = Orders.DeleteIncidents;

            terminalLog.ignored = 0;
            terminalLog.updated = 0;
            terminalLog.invalid = 0;
            terminalLog.misc = 0;
            terminalLog.DateAndTime = DateTime.Now;

            r = TaskExecResult.CreateTaskResultItem(Orders.DeleteIncidents);
            RaiseNewMessage(Miscelanea.LoadingIncidents, Orders.DeleteIncidents);

            var deletedIncidents = new StringCollection();

            bOk = true;
            // In the clear-all path no progress is reported, and the log is saved without a
            // message id or counts set here.
            if (this._eventsToDelete == null)
            {
                this.Zk.SSR_ClearWorkCode();
            }
            else
            {
                this.RaiseProgressChanged(false, idx, this._eventsToDelete.Count);
                for (var i = 0; i < this._eventsToDelete.Count; i++)
                {
                    // Codes are converted with Conversor.StringToInt. Only deletions the device
                    // confirms are counted and added to deletedIncidents.
                    if (this.Zk.SSR_DeleteWorkCode(Conversor.StringToInt(this._eventsToDelete[i])))
                    {
                        idx++;
                        this.RaiseProgressChanged(false, 1);
                        deletedIncidents.Add(this._eventsToDelete[i]);
                    }
                }

                this.RaiseProgressChanged(true, 1);

                terminalLog.newData = idx;
                terminalLog.ignored = this._eventsToDelete.Count - idx;
                if (idx == this._eventsToDelete.Count)
                {
                    terminalLog.messageId = DeviceClasses.LogMessage.EventsDeleted;
                }
                else
                {
                    terminalLog.messageId = DeviceClasses.LogMessage.EventsDeleteIncomplete;
                }
            }

            if (bOk)
            {
                bOk = this.SaveTerminalLog(terminalLog, this.m_companyId);
            }

            ((BrabeTro.UpdateIncidentResultItem)r).DeletedIncidents = deletedIncidents;
            r.Ok = bOk;

            return r;
        }

        /// <summary>
        /// Replaces each employee's private message. The result is Ok only when every message was
        /// sent, and no terminal log is written.
        /// </summary>
        protected override TaskExecResultItem UploadMessage()
        {
            bool bOk = true, bIsOK = true;
            int idx = 0, i;
            string strMessage, strUserId;

            var r = TaskExecResult.CreateTaskResultItem(Orders.IClockMessage);

            RaiseNewMessage(Miscelanea.LoadingIncidents, Orders.IClockMessage);
            this.RaiseProgressChanged(false, idx, this.m_privateMessages.Count);

            for (i = 0; i < this.m_privateMessages.Count && this.IsCommOk(); i++)
            {
                strMessage = this.m_privateMessages[i].MessageBody;

                // Converting through an int strips leading zeros, so an EmployeeId of 00042 is
                // addressed on the device as 42.
                strUserId = Conversor.StringToInt(this.m_privateMessages[i].EmployeeId).ToString();

                // Any existing message for the user is removed first. This call's result is
                // replaced by the next one, so only creating the new message and then assigning it
                // decide whether the employee counts.
                bOk = this.Zk.SSR_DeleteUserSMS(this.dwMachineNumber, strUserId, Conversor.StringToInt(strUserId));
                // The message is stamped with the current time in yyyy-MM-dd HH:mm form. It is
                // linked to the user with SSR_SetUserSMS only when it was created.
                bOk = this.Zk.SetSMS(this.dwMachineNumber, Conversor.StringToInt(strUserId), 254, 999, DateTime.Now.ToString("yyyy-MM-dd HH:mm"), strMessage);
                if (bOk)
                {
                    bOk = this.Zk.SSR_SetUserSMS(this.dwMachineNumber, strUserId, Conversor.StringToInt(strUserId));
                }

                if (bOk)
                {
                    idx++;
                    this.RaiseProgressChanged(false, 1);
                }
            }

            this.RaiseProgressChanged(true, 1);
            this.RaiseNewMessage(Miscelanea.IncidentsLoaded, Orders.LoadIncidents);

            // Messages left unsent after a communication failure make the count fall short, so
            // r.Ok becomes false.
            bIsOK = idx == this.m_privateMessages.Count;
            r.Ok = bIsOK;

            return r;
        }

        /// <summary>
        /// Connects on demand, disables the device, writes each employee in _employeesToUpload,
        /// then refreshes the device and enables it again. It counts new and updated employees,
        /// logs EmployeesLoaded or EmployeeLoadIncomplete, and disconnects again if it had to
        /// connect itself.
        /// </summary>
        public override TaskExecResultItem LoadEmployees()
        {
            var bWasOnline = true;

            int code, intUpdated = 0, intTotal = 0;
            string strAlias, strPassword;
            int intPrivileges;

            var r = TaskExecResult.CreateTaskResultItem(Orders.LoadEmployees);

            if (!this._online)
            {
                this.ConnectSynchronous();
                bWasOnline = false;
            }

            // The device stays disabled while employees are written and is enabled again after the
            // loop.
            this.Zk.EnableDevice(this.dwMachineNumber, false);

            if (this._online)
            {
                this.RaiseNewMessage(Miscelanea.LoadingEmployees, Orders.LoadEmployees);
                this.RaiseProgressChanged(false, 0, this._employeesToUpload.Count);

                this.Zk.IsTFTMachine(this.dwMachineNumber);
                for (var i = 0; this.IsCommOk() && i < this._employeesToUpload.Count; i++)
                {
                    var employee = this._employeesToUpload[i];

                    if (employee.Load.AccessSettings)
                    {
                        UserAccessSettings uas;
                        // An employee whose settings for this device deny access is removed from
                        // the device instead of loaded. That employee is not counted, so it ends
                        // up in the ignored total.
                        if (employee.AccessConfiguration != null && employee.AccessConfiguration.TryGetValue(this._deviceId, out uas) && !uas.HasAccess)
                        {
                            this.DeleteEmployee(employee.Code);
                            this.Zk.IsTFTMachine(this.dwMachineNumber);

                            continue;
                        }
                    }

                    code = Conversor.StringToInt(employee.Code);
                    // Checked before any write, so the employee counts as new only if the device
                    // did not already have the user.
                    var bIsNewEmployee = this.IsNewEmployee(code);
                    intPrivileges = employee.Privileges;
                    strAlias = this.GetAliasEncodedForDevice(i);
                    strPassword = employee.Password;

                    // A lost connection ends the loop, except for a new employee, who still goes
                    // through the writes below.
                    if (!this.IsCommOk() && !bIsNewEmployee)
                    {
                        break;
                    }

                    // Each of card, info and faces is written only when its Load flag asks for it,
                    // and a skipped part counts as success. The access settings, fingerprints,
                    // biometries and photo calls below are made for every employee; the photo call
                    // checks its own flag.
                    var bCardOk = employee.Load.Card ? this.LoadEmployeeCardToDevice(employee) : true;

                    var bEmpOk = employee.Load.EmployeeInfo ? this.LoadEmployeeToDevice(code, intPrivileges, strAlias, strPassword, i) : true;

                    var bFacesOk = employee.Load.Faces ? this.LoadFacesToDevice(employee) : true;

                    this.LoadAccessSettingsToDevice(employee);

                    this.Zk.IsTFTMachine(this.dwMachineNumber);

                    this.LoadFingerprintsToDevice(employee);

                    this.LoadBiometriesToDevice(employee);

                    this.UploadEmployeeFoto(employee);

                    this.Zk.IsTFTMachine(this.dwMachineNumber);

                    // An employee is counted only if the connection is still good after all
                    // writes; the results of the individual parts are not used here.
                    if (this.IsCommOk())
                    {
                        if (bIsNewEmployee)
                        {
                            intTotal++;
                        }
                        else
                        {
                            intUpdated++;
                        }
                    }

                    this.RaiseProgressChanged(false, 1);
                }

                this.Zk.RefreshData(this.dwMachineNumber);
                this.Zk.EnableDevice(this.dwMachineNumber, true);

                var terminalLog = new TerminalLog();
                terminalLog.DeviceId = this._deviceId;
                terminalLog.order = Orders.LoadEmployees;
                terminalLog.newData = intTotal;
                terminalLog.misc = 0;
                terminalLog.invalid = 0;
                terminalLog.updated = intUpdated;
                terminalLog.DateAndTime = DateTime.Now;
                terminalLog.CompanyId = this.m_companyId;

                bool bIsOK;

                // Example: 10 employees, 2 removed for lacking access, 5 new and 3 updated give
                // EmployeeLoadIncomplete with ignored 2.
                if (intTotal + intUpdated < this._employeesToUpload.Count)
                {
                    terminalLog.messageId = DeviceClasses.LogMessage.EmployeeLoadIncomplete;
                    terminalLog.ignored = this._employeesToUpload.Count - (intTotal + intUpdated);
                    bIsOK = this.SaveTerminalLog(terminalLog, this.m_companyId);
                }
                else
                {
                    terminalLog.messageId = DeviceClasses.LogMessage.EmployeesLoaded;
                    terminalLog.ignored = 0;
                    bIsOK = this.SaveTerminalLog(terminalLog, this.m_companyId);
                }

                // The saved log gets a fresh Id before it may be raised again below as a DbError
                // event.
                terminalLog.Id = Guid.NewGuid();

                this.RaiseProgressChanged(true, this._employeesToUpload.Count, this._employeesToUpload.Count);

                if (!bIsOK)
                {
                    // If the log could not be saved, the database error text is raised as a
                    // warning and r.Ok is false. The method then returns without the later refresh
                    // or disconnect.
                    this.RaiseWarningOccured(IDB.Err.Description, GetType().ToString());
                    terminalLog.messageId = DeviceClasses.LogMessage.DbError;
                    this.RaiseSaveTerminalLogOccured(terminalLog);

                    r.Ok = false;

                    return r;
                }

                this.RaiseNewMessage(Miscelanea.LoadedEmployees, Orders.LoadEmployees);

                if (!bWasOnline)
                {
                    this.Disconnect();
                }

                r.Ok = bIsOK;
            }
            else
            {
                r.Ok = false;
                this.RaiseNewMessage(Error.CannotCommunicate, Orders.LoadEmployees);
            }
            // Runs on both the success path and the path where no connection could be made.
            this.Zk.RefreshData(this.dwMachineNumber);

            if (!bWasOnline)
            {
                this.Disconnect();
            }

            return r;
        }

        /// <summary>
        /// Turns the UTF-8 bytes of the alias into one Latin-1 character per byte, so a non-ASCII
        /// letter becomes several characters. For example, ñ (bytes C3 B1) becomes Ã±.
        /// </summary>
        protected virtual string GetAliasEncodedForDevice(int i)
        {
            byte[] aliasUtf8Bytes = Encoding.UTF8.GetBytes(this._employeesToUpload[i].Alias);

            return Encoding.GetEncoding("iso-8859-1").GetString(aliasUtf8Bytes);
        }

        /// <summary>
        /// Inverse of GetAliasEncodedForDevice: Latin-1 gives back the original bytes one per
        /// character, and those bytes are then decoded as UTF-8, so Ã± turns back into ñ.
        /// </summary>
        protected override string GetAliasFromDevice(string aliasFromDevice)
        {
            var aliasBytes = Encoding.GetEncoding("iso-8859-1").GetBytes(aliasFromDevice);

            return Encoding.UTF8.GetString(aliasBytes);
        }

        /// <summary>
        /// Sends the employee photo only when Load.EmployeePhoto is set and the image differs from
        /// the built-in blank image. The picture is saved as a JPEG in the temp folder, named after
        /// the numeric code, then sent and removed. Any exception, including one from a non-numeric
        /// code, is swallowed, so the employee load goes on.
        /// </summary>
        private void UploadEmployeeFoto(EmployeeDeviceInfo employee)
        {
            if (!employee.Load.EmployeePhoto)
            {
                return;
            }
            if (!Functions.DoImagesMatch((Bitmap)employee.Photo, NorreTra.Properties.Resources.blank))
            {
                try
                {
                    var temporalFile = Path.GetTempPath() + int.Parse(employee.Code) + ".jpg";

                    employee.Photo.Save(temporalFile, ImageFormat.Jpeg);
                    this.Zk.SendFile(6, temporalFile);
                    File.Delete(temporalFile);
                }
                catch { }
            }
        }

        /// <summary>
        /// An employee counts as new whenever the device cannot return user info for the id,
        /// whatever the reason for the failure.
        /// </summary>
        protected override bool IsNewEmployee(int employeeId)
        {
            var alias = string.Empty;
            var password = string.Empty;
            var privilege = 0;
            var enable = true;

            return !this.Zk.SSR_GetUserInfo(this.dwMachineNumber, employeeId.ToString(), out alias, out password, out privilege, out enable);
        }

        /// <summary>
        /// Writes the user's time-zone string for this device. In user-slot mode an empty first
        /// slot becomes 0, and empty second and third slots copy the first; slots 3, empty and 12
        /// give 03:03:12:1. Other modes get 00:00:00:0 plus the group id. A user with no entry for
        /// this device gets 00:00:00:0 without a group, and an entry that denies access writes
        /// nothing.
        /// </summary>
        protected override void LoadAccessSettings(EmployeeDeviceInfo employee)
        {
            var code = Conversor.StringToInt(employee.Code);

            UserAccessSettings uas;
            if (employee.AccessConfiguration != null && employee.AccessConfiguration.TryGetValue(this._deviceId, out uas))
            {
                if (uas.HasAccess)
                {
                    if (uas.AccessMode == AccessMode.UserSlots)
                    {
                        if (string.IsNullOrEmpty(uas.SlotId1))
                        {
                            uas.SlotId1 = "0";
                        }
                        if (string.IsNullOrEmpty(uas.SlotId2))
                        {
                            uas.SlotId2 = uas.SlotId1;
                        }
                        if (string.IsNullOrEmpty(uas.SlotId3))
                        {
                            uas.SlotId3 = uas.SlotId1;
                        }

                        this.Zk.SetUserTZStr(this.dwMachineNumber, code, uas.SlotId1.PadLeft(2, '0') + ":" + uas.SlotId2.PadLeft(2, '0') + ":" + uas.SlotId3.PadLeft(2, '0') + ":1");
                    }
                    else
                    {
                        this.Zk.SetUserTZStr(this.dwMachineNumber, code, "00:00:00:0");
                        this.Zk.SetUserGroup(this.dwMachineNumber, code, Conversor.StringToInt(uas.GroupId));
                    }
                }
            }
            else
            {
                this.Zk.SetUserTZStr(this.dwMachineNumber, code, "00:00:00:0");
            }

            this.Zk.IsTFTMachine(this.dwMachineNumber);
        }

        /// <summary>
        /// Deletes each id in _employeesToDelete, collects the successful ones in the result's
        /// DeletedEmployees, and logs that count as updated with the rest as ignored. r.Ok is
        /// always true, so a partial failure shows only in the log and in the returned list.
        /// </summary>
        protected override TaskExecResultItem DeleteEmployees()
        {
            var idx = 0;
            var employeesSuccessfullyDeleted = new StringCollection();

            var r = TaskExecResult.CreateTaskResultItem(Orders.DeleteEmployees);

            RaiseNewMessage(Idioma.Miscelanea.DeletingEmployees, Orders.DeleteEmployees);
            this.RaiseProgressChanged(false, idx, this._employeesToDelete.Count);

            for (var i = 0; i < this._employeesToDelete.Count; i++)
            {
                if (this.DeleteEmployee(this._employeesToDelete[i]))
                {
                    idx++;
                    employeesSuccessfullyDeleted.Add(this._employeesToDelete[i]);
                }
                this.RaiseProgressChanged(false, 1);
            }

            this.Zk.RefreshData(this.dwMachineNumber);
            this.Zk.EnableDevice(this.dwMachineNumber, true);

            ((BrabeTro.UpdateEmployeeResultItem)r).DeletedEmployees = employeesSuccessfullyDeleted;

            this.RaiseProgressChanged(true, this._employeesToDelete.Count);
            this.RaiseNewMessage(Miscelanea.DeletedEmployees, Orders.DeleteEmployees);

            var terminalLog = new TerminalLog();
            terminalLog.CompanyId = this.m_companyId;
            terminalLog.DateAndTime = DateTime.Now;
            // Here DeviceId is the machine number left-padded with zeros to CodeLengths.DeviceId,
            // not _deviceId.
            terminalLog.DeviceId = this.dwMachineNumber.ToString().PadLeft(CodeLengths.DeviceId, '0');
            terminalLog.order = Orders.DeleteEmployees;

            terminalLog.updated = idx;
            if (idx == this._employeesToDelete.Count)
            {
                terminalLog.messageId = DeviceClasses.LogMessage.EmployeesDeleted;
                terminalLog.ignored = 0;
                terminalLog.invalid = 0;
                terminalLog.misc = 0;
                terminalLog.newData = 0;
            }
            else
            {
                terminalLog.messageId = DeviceClasses.LogMessage.NotAllEmpDeleted;
                terminalLog.ignored = this._employeesToDelete.Count - idx;
                terminalLog.invalid = 0;
                terminalLog.misc = 0;
                terminalLog.newData = 0;
            }

            SaveTerminalLog(terminalLog, terminalLog.CompanyId);

            r.Ok = true;

            return r;
        }

        /// <summary>
        /// Fingerprints and biometries are removed before the enrollment data. An id the device
        /// does not know leaves ok true, so it counts as deleted.
        /// </summary>
        protected override bool DeleteEmployee(string employeeId)
        {
            var iUserId = Conversor.StringToInt(employeeId);

            var privileges = 0;
            var alias = string.Empty;
            var password = string.Empty;
            var bEnable = true;
            var ok = true;

            if (this.GetEmployeeInfo(iUserId, ref privileges, ref alias, ref password, ref bEnable))
            {
                this.DeleteFingerprints(iUserId);
                this.DeleteBiometries(iUserId);

                ok = this.DeleteEnrollData(iUserId, password);
            }

            return ok;
        }

        protected override bool GetEmployeeInfo(int code, ref int privileges, ref string alias, ref string password, ref bool enabled)
        {
            return this.Zk.SSR_GetUserInfo(this.dwMachineNumber, code.ToString(), out alias, out password, out privileges, out enabled);
        }

        /// <summary>
        /// IFace, IFaceNoFingerprint and C2Series use the Ext call and other models the plain one,
        /// both with the same backup number. The result comes from IsCommOk rather than from the
        /// SDK call, and an exception is only reported as a message.
        /// </summary>
        protected override bool DeleteEnrollData(int code, string password)
        {
            try
            {
                if (this.Model == DeviceModel.IFace || this.Model == DeviceModel.IFaceNoFingerprint || this.Model == DeviceModel.C2Series)
                {
                    this.Zk.SSR_DeleteEnrollDataExt(this.dwMachineNumber, code.ToString(), 0xC);
                }
                else
                {
                    this.Zk.SSR_DeleteEnrollData(this.dwMachineNumber, code.ToString(), 0xC);
                }
            }
            catch (Exception)
            {
                RaiseNewMessage(Error.UnhandledException, Orders.DeleteEmployees);
            }

            return this.IsCommOk();
        }

        /// <summary>
        /// Does nothing without a fingerprint sensor. IFace clears all templates with one call
        /// using index 13. Other models delete finger indices 9 down to 0 one at a time, and models
        /// other than IClockFingerprint and ZMMFingerprint refresh the device after each deletion.
        /// </summary>
        protected override void DeleteFingerprints(int code)
        {
            if (HasFpSensor)
            {
                if (this.Model == DeviceModel.IFace)
                {
                    this.Zk.SSR_DelUserTmp(this.dwMachineNumber, code.ToString(), 13);

                    return;
                }

                for (var j = 9; j > -1; j--)
                {
                    if (this.Model == DeviceModel.IClockFingerprint || this.Model == DeviceModel.ZMMFingerprint)
                    {
                        this.Zk.SSR_DelUserTmp(this.dwMachineNumber, code.ToString(), j);
                    }
                    else
                    {
                        if (this.Model == DeviceModel.C2Series)
                        {
                            this.Zk.SSR_DelUserTmpExt(this.dwMachineNumber, code.ToString(), j);
                        }
                        else
                        {
                            this.Zk.DelUserTmp(this.dwMachineNumber, code, j);
                        }

                        this.Zk.RefreshData(this.dwMachineNumber);
                    }
                }
            }
        }

        protected override bool ReadGeneralLogData()
        {
            return this.Zk.ReadGeneralLogData(this.dwMachineNumber);
        }

        /// <summary>
        /// The SDK call fills only the enrollment number, the modes, the time and the work code.
        /// dwMask is always set to 255 and dwTemperature to "255".
        /// </summary>
        protected override bool GetGeneralLogData(ref string dwEnrollNumber, ref int dwVerifyMode, ref int dwInOutMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond, ref int dwWorkCode, ref int dwMask, ref string dwTemperature)
        {
            var ok = this.Zk.SSR_GetGeneralLogData(this.dwMachineNumber, out dwEnrollNumber, out dwVerifyMode, out dwInOutMode, out dwYear, out dwMonth, out dwDay, out dwHour, out dwMinute, out dwSecond, ref dwWorkCode);
            dwMask = 255;
            dwTemperature = "255";

            return ok;
        }

        /// <summary>
        /// Passes the deviceId argument as the machine number instead of dwMachineNumber.
        /// </summary>
        public override bool GetUserInfo(int deviceId, out string strEmployee, out string strName, out string strPasswd, out int intPrivileges, out bool boolEnabled)
        {
            return this.Zk.SSR_GetAllUserInfo(deviceId, out strEmployee, out strName, out strPasswd, out intPrivileges, out boolEnabled);
        }

        /// <summary>
        /// Templates are deleted with index 13 only for IFace or when overwrite is set; otherwise
        /// nothing is touched and false is returned. The employee code loses its leading zeros
        /// before the call.
        /// </summary>
        public override bool ClearUserTemplates(int deviceId, string employee, bool overwrite)
        {
            var ok = false;

            var strEmployee = Conversor.StringToInt(employee).ToString();
            if (this.Model == DeviceModel.IFace || overwrite)
            {
                ok = this.Zk.SSR_DelUserTmp(this.dwMachineNumber, strEmployee, 13);
            }

            return ok;
        }

        /// <summary>
        /// Unless the model is IFace or overwrite is set, the existing template for that finger is
        /// deleted first. The returned value comes only from the write: SetUserTmpExStr with flag
        /// 1, or SSR_SetUserTmpStr when UseOldFuncion is set.
        /// </summary>
        public override bool SetUserTemplate(int deviceId, string employee, int fingerIndex, string fingerTemplate, bool overwrite)
        {
            var ok = false;

            if (this.Model != DeviceModel.IFace && !overwrite)
            {
                ok = this.Zk.SSR_DelUserTmpExt(deviceId, employee, fingerIndex);
            }
            if (!this.UseOldFuncion)
            {
                ok = this.Zk.SetUserTmpExStr(deviceId, employee, fingerIndex, 1, fingerTemplate);
            }
            else
            {
                ok = this.Zk.SSR_SetUserTmpStr(deviceId, employee, fingerIndex, fingerTemplate);
            }

            return ok;
        }

        /// <summary>
        /// flag stays 0 on the old-function path, which has no flag output.
        /// </summary>
        public override bool GetUserTemplate(int deviceId, string strEmployee, int i, out int flag, out string strHuella, out int intLenght, int biokeyVersion)
        {
            flag = 0;
            bool ok;
            if (!this.UseOldFuncion)
            {
                ok = this.Zk.GetUserTmpExStr(deviceId, strEmployee, i, out flag, out strHuella, out intLenght);
            }
            else
            {
                ok = this.Zk.SSR_GetUserTmpStr(deviceId, strEmployee, i, out strHuella, out intLenght);
            }

            return ok;
        }
    }
}
