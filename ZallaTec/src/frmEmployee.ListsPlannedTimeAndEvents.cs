/*
 * Fills the employee form's lists (workdays, variants, profiles, calendars, events, day types,
 * years, months) from company tables, applies the active user's privileges to controls and tabs,
 * and computes an employee's planned working time for a month. The Activated handler runs its
 * setup once and loads the lists in a chain that stops at the first failure. Planned time is found
 * in three steps: ExtractAttendancePeriod gives the month's date range, calendar rows in that
 * range are read, and only days inside a hired span, per IsHiredInThisDate, add their workday
 * minutes. A worker loop takes close tasks from m_tasks one at a time and keeps m_bIsBusy set
 * while a task is taken. Selection handlers rebuild the calendar data, or open the matching
 * maintenance form when a "Create" row is picked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Utils;
using BD;
using CommonData;
using NorreTra.Custom_controls;
using TelneBex;
using NorreTra;
using NorreTra.Workday;
using TelneBex.Punches;
using ZallaTec.Controles.Profiles;
using Communication;
using Communication.DeviceClasses;
using CommonData.Class;
using CommonData.DayTypes;
using CommonData.Punches;
using DrasaNix;
using ExtensionMethods;
using NorreTra.Databases;

namespace ZallaTec
{
    public partial class frmEmployee : EnterpriseTemplate
    {
        #region Private methods

        /// <summary>
        /// Refills both workday lists from HORARIOS for the current company. The calendar list
        /// starts with a "none" row keyed by a single space. Only cmbWorkday gets a trailing
        /// "Create" row, which cmbWorkday_SelectedIndexChanged finds by its position as the last
        /// item.
        /// </summary>
        private bool LoadWorkdays()
        {
            string query = "SELECT Codigo, Descripcion FROM HORARIOS" + Template.companyId;
            IDB DBGateway = IDB.Create();
            DBGateway.Query(query);

            // Both lists are cleared first because this also runs on every Enter of cmbWorkday,
            // and rows would otherwise pile up.
            cmbWorkday.Clear();
            cmbCalendarWorkday.Clear();

            cmbCalendarWorkday.AddItem(Idioma.Miscelanea.None, " ");
            
            while (DBGateway.Read())
            {
                cmbCalendarWorkday.AddItem(DBGateway.GetString("Codigo") + " - " + DBGateway.GetString("Descripcion"), DBGateway.GetString("Codigo"));
                cmbWorkday.AddItem(DBGateway.GetString("Codigo") + " - " + DBGateway.GetString("Descripcion"), DBGateway.GetString("Codigo"));
            } 

            DBGateway.CloseReader();

            cmbCalendarWorkday.SelectedIndex = 0;

            // Añadimos fila de Crear
            cmbWorkday.AddItem(string.Format("<" + Idioma.Miscelanea.Create + ">", Idioma.Miscelanea.Workday), "Create");

            // Success is read after the reader is closed, so an error from either the query or the
            // reads makes this false.
            return !DBGateway.HasErrors;
        }

        private bool LoadProfiles()
        {
            bool ok = ComboManager.FillCombo(cmbProfile, true, ComboItems.PunchProfile);

            return ok;
        }

        private bool LoadCalendars()
        {
            bool ok = ComboManager.FillCombo(cmbCalendar, true, ComboItems.Calendar);
            return ok;
        }

        /// <summary>
        /// One fetch of the event list feeds two lists: the calendar incident combo, after its
        /// "none" row keyed by a space, and the event combo of the profile settings control. The
        /// result reflects only GetComboItems.
        /// </summary>
        private bool LoadIncidentsCombo()
        {
            bool ok;
            cmbCalendarIncident.Clear();
            cmbCalendarIncident.AddItem(Idioma.Miscelanea.NoneF, " ");

            //Events
            ImageComboItem[] values;
            ok = ComboManager.GetComboItems(out values, ComboItems.PunchEvent);
            cmbCalendarIncident.AddRange(values);
            // Index 0 is the "none" row; cmbCalendarIncident_SelectedIndexChanged disables the
            // calendar workday list while it is selected.
            cmbCalendarIncident.SelectedIndex = 0;

            // Profile
            this.m_profileSettingsControl.LoadEventCombo(values);

            return ok;
        }

        /// <summary>
        /// With a workday selected, lists "none", then the workday itself keyed "0", then each
        /// variant whose parent is that workday, keyed by IdVariante. With no workday selected,
        /// lists generic entries 0 to 9. In both cases the first row ends up selected.
        /// </summary>
        private void LoadVariants()
        {
            cmbVariant.Clear();
            cmbVariant.AddItem(Idioma.Miscelanea.NoneF, " ");

            if (cmbWorkday.SelectedIndex != -1)
            {
                IDB DBGateway = IDB.Create();
                string id = cmbWorkday.SelectedKey;
                // The list is rebuilt here; this "none" row uses the one-argument AddItem, unlike
                // the space-keyed row above.
                cmbVariant.Clear();
                cmbVariant.AddItem(Idioma.Miscelanea.NoneF);
                cmbVariant.AddItem(cmbWorkday.Text, "0");

                // Single quotes in the workday code are doubled so the code stays inside the SQL
                // string literal; a null key becomes an empty string.
                string query = string.Format("SELECT v.IdHorario, h.Descripcion, v.IdVariante FROM HORARIO_VARIANTES" +
                    "{0} v INNER JOIN HORARIOS{0} h ON v.IdHorario = h.Codigo WHERE v.IdHorarioPadre = '{1}'",
                    Template.companyId, (id ?? string.Empty).Replace("'", "''"));
                DBGateway.Query(query);

                while (DBGateway.Read())
                {
                    cmbVariant.AddItem(DBGateway.GetString("IdHorario") + " - " + DBGateway.GetString("Descripcion"), DBGateway.GetString("IdVariante"));
                }

                DBGateway.CloseReader();

                // Errors are only shown, because the method returns nothing to the caller.
                if (DBGateway.HasErrors)
                {
                    MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // For example, i = 3 gives the localized variant label followed by "3", with key
                // "3".
                for (int i = 0; i < 10; i++)
                {
                    cmbVariant.AddItem(Idioma.Miscelanea.Variant + " " + i.ToString(), i.ToString());
                }
            }

            cmbVariant.SelectedIndex = 0;
        }

        private void LoadYears()
        {
            ComboManager.FillYearsCombo(cmbYear, true);
            ComboManager.FillYearsCombo(this.m_cmbPlannedHoursYear, true);
        }

        private void LoadMonths()
        {
            ComboManager.FillMonthCombo(this.cmbMonth, true);
        }

        /// <summary>
        /// Reads the day types once and feeds two consumers: the combo gets "code - description"
        /// rows, and the calendar control's CalendarValues gets code-to-description pairs. The
        /// control's day type label is then refreshed. Index -1 leaves no day type chosen.
        /// </summary>
        private bool LoadDayTypes()
        {
            IDB DBGateway = ComboManager.GetReader(ComboItems.DayType);

            cmbDayType.Clear();
            cdkEmployees.CalendarValues.Clear();
            
            while (DBGateway.Read())
            {
                cmbDayType.AddItem(DBGateway.GetString("Codigo") + " - " + DBGateway.GetString("Descripcion"), DBGateway.GetString("Codigo"));
                cdkEmployees.CalendarValues.Add(DBGateway.GetString("Codigo"), DBGateway.GetString("Descripcion"));
            }
            DBGateway.CloseReader();

            cmbDayType.SelectedIndex = -1;
            
            cdkEmployees.UpdateDayTypeLabel();

            return !DBGateway.HasErrors;
        }

        /// <summary>
        /// Root users keep the form as designed. For everyone else, editing controls are enabled
        /// only with Write access to employees, and the personal data panel and name fields follow
        /// CanSeeEmployeeData. Tabs the user may not see are removed from the tab control.
        /// </summary>
        public void SetUserPrivileges()
        {
            if (!UserInfo.Root)
            {
                cmdNew.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Write;
                cmdSave.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Write;
                cmdDelete.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Write;
                cmdAccept.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Write;

                cmbProfile.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Write;
                m_profileSettingsControl.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Write;
                cmbCalendar.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Write;
                cmbMonth.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Write;
                cmbYear.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Write;
                gbDayData.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Write;
                m_terminalInfo.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Write;

                m_lvHiringsDismissals.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Write;

                // The panel is hidden and the name boxes become read-only together, so a user who
                // cannot see the data cannot edit it either.
                m_pnlEmployeeData.Visible = Privileges.ActivePrivileges.CanSeeEmployeeData;
                txtName.ReadOnly = !Privileges.ActivePrivileges.CanSeeEmployeeData;
                txtSurname.ReadOnly = !Privileges.ActivePrivileges.CanSeeEmployeeData;

                if (!Privileges.ActivePrivileges.CanSeeEmployeeDutyTime)
                {
                    tcEmployee.TabPages.Remove(tpExpectedTime);
                }

                if(!Privileges.ActivePrivileges.CanSeeEmployeeTerminalInfo)
                {
                    tcEmployee.TabPages.Remove(tpFingerprints);
                }

                if (!Privileges.ActivePrivileges.CanSeeEmployeeHiringsDismissals)
                {
                    tcEmployee.TabPages.Remove(tpHiringsDismissals);
                }

                if (!Privileges.ActivePrivileges.CanSeeEmployeeDutyTime)
                {
                    tcEmployee.TabPages.Remove(tpExpectedTime);
                }

                if (!Privileges.ActivePrivileges.CanSeeEmployeeNotes)
                {
                    tcEmployee.TabPages.Remove(tpNotes);
                }

                if (!Privileges.ActivePrivileges.CanSeeEmployeeProfile)
                {
                    tcEmployee.TabPages.Remove(tpProfile);
                }

                if (!Privileges.ActivePrivileges.CanSeeEmployeeCalendar)
                {
                    tcEmployee.TabPages.Remove(tpCalendar);
                }

                // The log button stays visible when at least one of the seven check privileges is
                // granted.
                if (
                    !Privileges.ActivePrivileges.CanSeeChecksAccessPunches
                    && !Privileges.ActivePrivileges.CanSeeChecksDailyLog
                    && !Privileges.ActivePrivileges.CanSeeChecksMonthlyAccruals
                    && !Privileges.ActivePrivileges.CanSeeChecksPayroll
                    && !Privileges.ActivePrivileges.CanSeeChecksPunches
                    && !Privileges.ActivePrivileges.CanSeeChecksWeeklyAccruals
                    && !Privileges.ActivePrivileges.CanSeeChecksWeeklyPayroll
                    )
                {
                    cmdLog.Hide();
                }
                else
                {
                    cmdLog.Show();
                }
            }
        }

        /// <summary>
        /// Counts hiring/dismissal rows whose date in column 0 is on or before curDate and treats
        /// an odd count as hired, which relies on the rows alternating hire and dismissal. Example
        /// with hire A, dismissal B, rehire C (A &lt; B &lt; C): a date between A and B gives 1
        /// (hired), between B and C gives 2 (not hired), after C gives 3 (hired). The dismissal day
        /// itself counts as not hired. Empty cells are skipped, and an empty table gives false.
        /// </summary>
        private bool IsHiredInThisDate(DateTime curDate)
        {
            int counter = 0;
            for (int i = 0; i < tmHiringsDismissals.Rows.Count; i++)
            {
                if (tmHiringsDismissals[i, 0].Data != null && (DateTime)tmHiringsDismissals[i, 0].Data <= curDate)
                {
                    counter++;
                }
            }

            return counter % 2 == 1;
        }

        /// <summary>
        /// Passing null makes the other overload open its own gateway instead of joining a
        /// transaction.
        /// </summary>
        private bool CalculateExpectedTime(int month, string workdayId, string calendarId, out TimeSpan reply)
        {
            return this.CalculateExpectedTime(null, month, workdayId, calendarId, out reply);
        }

        /// <summary>
        /// Adds up the total minutes of the workday in force on each working day of the month's
        /// attendance period that falls in a hired span, and returns the sum as a TimeSpan. Day
        /// rows come from the employee's own calendar, which uses the employee code as its calendar
        /// id with Publico = 0. The group calendar adds its public rows only for dates the employee
        /// calendar does not hold.
        /// </summary>
        private bool CalculateExpectedTime(BD.IDB transaction, int month, string workdayId, string calendarId, out TimeSpan reply)
        {
            string nextWorkday = default(string);
            int theorycTimeInMinutes = 0;
            string datesQuery = string.Empty;
            string startDate = string.Empty;
            string endDate = string.Empty;

            int plannedHoursYear = Utils.Conversor.StringToInt(m_cmbPlannedHoursYear.Text);
            
            bool ok = true;

            IDB DBGateway;

            if (transaction == null)
            {
                DBGateway = IDB.Create();
            }
            else
            {
                DBGateway = transaction;
            }

            // Extraemos los días de presencia para el mes en cuestión
            ok = this.ExtractAttendancePeriod(month, plannedHoursYear, ref startDate, ref endDate);

            // If the period lookup fails, ok is false, the read loop below is skipped, and reply
            // comes out as zero.
            if (ok)
            {
                string tmpEmployeeCode = code;
                string tmpCalendarId = calendarId;
                
                // Recuper los dias que se han cerrado del empleado
                string closedIndidivual = "SELECT Fecha FROM CALENDARIO{0}" +
                                    " WHERE Fecha >= '{1}' AND Fecha <= '{2}' " +
                                    " AND IdCalendario = '{3}' AND Publico = 0";

                closedIndidivual = string.Format(closedIndidivual, Template.companyId, startDate, endDate, tmpEmployeeCode);

                // Le indicamos que saque las fechas desde el calendario de grupo, que no sean fechas de empleado (publico = 0) y que la fecha no se corresponda con una fecha que ya se ha recuperado cerrada.
                datesQuery =   "SELECT Fecha, IdTipoDia, IdVariante, IdIncidencia, IdHorario FROM CALENDARIO{0}" +
                                    " WHERE Fecha >= '{1}' AND Fecha <= '{2}' AND ((IdCalendario = '{3}' AND Publico = 0)" +   
                                    " OR (IdCalendario = '{4}' AND Publico = 1 AND Fecha NOT IN ({5})))";

                // The NOT IN subquery drops group rows on dates the employee calendar already has.
                // Each date is therefore counted once, with the individual entry taking
                // precedence.
                datesQuery = string.Format(datesQuery, Template.companyId, startDate, endDate, tmpEmployeeCode, tmpCalendarId, closedIndidivual);
                
                // Hacemos la consulta de las fechas que hemos cerrado
                DBGateway.Query(datesQuery, transaction != null);
                
                ok = !DBGateway.HasErrors;
            }
            
            while (ok && DBGateway.Read())
            {
                WorkdayData currentWorkday = null;

                // Days outside a hired span add nothing, even when they are working days.
                if (this.IsHiredInThisDate(DBGateway.GetString("Fecha").ToDate()))
                {
                    string strDate = DBGateway.GetString("Fecha");
                    string incident = DBGateway.GetString("IdIncidencia");
                    string variant = DBGateway.GetString("IdVariante");
                    string dayTypeId = DBGateway.GetString("IdTipoDia");
                    global::Utils.DayType currentDayType = calendar.IsWorkingDay(dayTypeId);
                    
                    // Only working day types add time; every other day type contributes zero.
                    if (currentDayType == global::Utils.DayType.WorkingDay)
                    {
                        string wokdChanged = workdayId;

                        // A variant takes precedence over an incident. The variant's workday from
                        // SearchVariant replaces workdayId, and an empty result falls back to
                        // workdayId.
                        if (!string.IsNullOrEmpty(variant))
                        {
                            // ok is overwritten here, and a false result ends the while loop after
                            // this row.
                            ok = closure.SearchVariant(workdayId, variant, ref nextWorkday);
                            wokdChanged = (string.IsNullOrEmpty(nextWorkday)) ? workdayId : nextWorkday;
                        }
                        else if (!string.IsNullOrEmpty(incident))
                        {
                            // For an incident that does not deduct from duty time, the row's own
                            // IdHorario replaces the workday unless it is empty or "Hora".
                            // Incidents that deduct keep the base workday.
                            bool deductsFromDutyTime = closure.GetEvent(incident).DeductsFromDutyTime;

                            if (!deductsFromDutyTime)
                            {
                                nextWorkday = DBGateway.GetString("IdHorario");
                                wokdChanged = (nextWorkday == string.Empty || nextWorkday == "Hora") ? workdayId : nextWorkday;
                            }
                        }

                        closure.GetWorkday(wokdChanged, out currentWorkday);

                        theorycTimeInMinutes += currentWorkday.WorkdayTotalTime;
                    }
                }
            }
            
            // Minutes are split into hours and minutes. For example, 20 days of 480 minutes gives
            // 9600, which is TimeSpan(160, 0, 0). TimeSpan stores that as 6 days 16 hours, so read
            // it through TotalHours.
            reply = new TimeSpan(theorycTimeInMinutes / 60, theorycTimeInMinutes % 60, 0);
            DBGateway.CloseReader();

            return ok;
        }
        
        /// <summary>
        /// Looks up the month's Desde/Hasta from PERIODOS_PRESENCIA and puts a year in front of
        /// each to build full date strings. If no row exists, both strings stay as passed in, and
        /// the result still depends only on query errors.
        /// </summary>
        private bool ExtractAttendancePeriod(int month, int year, ref string startDate, ref string endDate)
        {
            string query = "SELECT Desde, Hasta FROM PERIODOS_PRESENCIA[c] WHERE Mes = " + month.ToString();
            IDB DBGateway = IDB.Create();
            DBGateway.Query(query);

            if (DBGateway.Read())
            {
                startDate = DBGateway.GetString("Desde");
                endDate = DBGateway.GetString("Hasta");

                // When the start sorts before the end as text, the period lies inside one year and
                // both get the year text from the planned-hours combo.
                if (string.Compare(startDate, endDate) < 0)
                {
                    startDate = this.m_cmbPlannedHoursYear.Text + startDate;
                    endDate = this.m_cmbPlannedHoursYear.Text + endDate;
                }
                else
                {
                    // Otherwise the period crosses the new year: January's start takes the
                    // previous year and December's end takes the next. For example, with year 2024
                    // and suffixes 1226 and 0125 for month 1, the range becomes 20231226 to
                    // 20240125. Other months are left without a year here.
                    switch (month)
                    {
                        case 1:
                            startDate = (year - 1).ToString() + startDate;
                            endDate = this.m_cmbPlannedHoursYear.Text + endDate;
                            break;

                        case 12:
                            startDate = this.m_cmbPlannedHoursYear.Text + startDate;
                            endDate = (year + 1).ToString() + endDate;
                            break;
                    }
                }
            }

            DBGateway.CloseReader();

            return !DBGateway.HasErrors;
        }

        /// <summary>
        /// Opens the incident dialog, then walks each day from its start to its end. For each day
        /// it sets the computed event id into the calendar control's AllDaysInfo, keyed as
        /// yyyyMMdd, and adds an entry for days not yet there. It then redraws the days and marks
        /// the calendar as changed. The loop does not run when the dialog returns no event id.
        /// </summary>
        private void GenerateCalendarIncidents()
        {
            DateEvent incident = frmEmployeeIncident.Open();
            this.calendar = new CalendarManager(Template.companyId);

            DayInfo day = default(DayInfo);

            for (DateTime date = incident.Start; incident.EventId != null && date <= incident.Ending; date = date.AddDays(1))
            {
                LogCalendar logCalendar = new LogCalendar();
                bool isNew = false;

                this.calendar.GetDayInfo(date, code, out day);

                // Si ese dia no existe en el calendario lo añadimos
                if (!Calendar.AllDaysInfo.TryGetValue(date.ToString("yyyyMMdd"), out logCalendar))
                {
                    isNew = true;
                }

                logCalendar.NewValue.EventId = this.SetIncident(date, day.DayTypeId, incident);

                // A newly added day gets its date and an old value equal to its new value, so it
                // starts with both sides alike.
                if (isNew)
                {
                    logCalendar.NewValue.Date = date.ToString("yyyyMMdd");
                    logCalendar.OldValue = logCalendar.NewValue;

                    Calendar.AllDaysInfo.Add(date.ToString("yyyyMMdd"), logCalendar);
                }
                else
                {
                    Calendar.AllDaysInfo[date.ToString("yyyyMMdd")] = logCalendar;
                }
            }

            Calendar.FillDays();
            newCalendar = true;
        }

        /// <summary>
        /// Returns the event id when the date lies inside the incident range and the day's type
        /// suits ApplyTo. An All event matches any day; a Working event matches only days that
        /// IsWorkingDay reports as WorkingDay.
        /// </summary>
        private string SetIncident(DateTime date, string dayTypeId, DateEvent incident)
        {
            if (incident.Start <= date && incident.Ending >= date)
            {
                global::Utils.DayType isWorkingDay = calendar.IsWorkingDay(dayTypeId);

                switch (incident.ApplyTo)
                {
                    case EventDays.All:
                        return incident.EventId;

                    case EventDays.NonWorking:
                        if (isWorkingDay != global::Utils.DayType.None)
                        {
                            return incident.EventId;
                        }
                        break;

                    case EventDays.Working:
                        if (isWorkingDay == global::Utils.DayType.WorkingDay)
                        {
                            return incident.EventId;
                        }
                        break;
                }

            }

            // An empty id is written into days that do not qualify, so those days carry no event.
            return String.Empty ;
        }

        #endregion
        #region Events

        private void m_bw_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            lock (m_bIsBusy)
            {
                m_bIsBusy = false;
            }
        }

        /// <summary>
        /// The argument is a two-element array: the list of dates, then the string passed as the
        /// second parameter of CloseModifiedDays.
        /// </summary>
        private void m_bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            this.CloseModifiedDays((e.Argument as object[])[0] as List<DateTime>, (e.Argument as object[])[1] as string);
        }

        /// <summary>
        /// Runs until the thread is aborted. Each pass takes at most one task under the m_tasks
        /// lock, and CloseModifiedDays runs outside that lock so other code can enqueue in the
        /// meantime. m_bIsBusy is set true when a task is taken and false when the queue is found
        /// empty.
        /// </summary>
        private void m_closeBw_DoWork()
        {
            bool run = true;

            KeyValuePair<string,List<DateTime>> currentTask = new KeyValuePair<string,List<DateTime>>();

            while (run)
            {
                try
                {
                    lock (m_tasks)
                    {
                        if (m_tasks.Count > 0)
                        {
                            lock (m_bIsBusy)
                            {
                                m_bIsBusy = true;
                            }

                            currentTask = m_tasks.Dequeue();
                        }
                        else
                        {
                            lock (m_bIsBusy)
                            {
                                m_bIsBusy = false;
                            }
                        }

                    }

                    // An empty key marks "no task this pass". The task is reset after it runs so
                    // the same one is not repeated.
                    if (!string.IsNullOrEmpty(currentTask.Key))
                    {
                        this.CloseModifiedDays(currentTask.Value, currentTask.Key);
                        currentTask = new KeyValuePair<string, List<DateTime>>();
                    }

                }
                catch (ThreadAbortException)
                {
                    run = false;
                    // ResetAbort stops the exception from being rethrown at the end of the catch,
                    // and run = false ends the loop normally.
                    Thread.ResetAbort();
                }
            }
        }

        private void txtCode_Leave(object sender, EventArgs e)
        {
            // Only a non-empty code that differs from the one loaded triggers a lookup. The code
            // is zero-padded to the configured length first, so with a length of 6, "42" becomes
            // "000042".
            if (txtCode.Text != string.Empty && txtCode.Text != code)
            {
                txtCode.Text = txtCode.Text.PadLeft(CommonData.CodeLenghts.CodeLengths.EmployeeId, '0');

                IDB DBGateway = IDB.Create(string.Format("SELECT * FROM EMPLEADOS{0} WHERE Codigo = '{1}'", Template.companyId, txtCode.Text.Replace("'", "''")));

                LoadData(DBGateway, true);
            }
        }

        private void txtCard_Leave(object sender, EventArgs e)
        {
            if (txtCard.Text != string.Empty)
            {
                // Pads the badge number with leading zeros to the configured badge length.
                txtCard.Text = txtCard.Text.PadLeft(CommonData.CodeLenghts.CodeLengths.BadgeNumber, '0');
            }
        }

        private void m_cmdCreateUser_Click(object sender, EventArgs e)
        {
            EmployeeUserInfo userInfo;

            // The user info is kept only when the dialog returns OK; otherwise m_userInfo stays as
            // it was.
            if (frmEmployeeCreateUser.Open(out userInfo) == DialogResult.OK)
            {
                m_userInfo = userInfo;
            }
        }

        private void cmdAccept_Click(object sender, EventArgs e)
        {
            AcceptSave();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Reloads the current employee's row, which discards unsaved edits on screen.
            IDB DBGateway = IDB.Create("SELECT * FROM EMPLEADOS[c] WHERE Codigo = '" + (code ?? string.Empty).Replace("'", "''") + "'");

            LoadData(DBGateway, false);
        }

        private void cmdSendMail_Click(object sender, EventArgs e)
        {
            if (txtMail.Text != string.Empty)
            {
                if (!Functions.OpenEmail(txtMail.Text, "", ""))
                {
                    MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(Idioma.MessageBoxText.NoEmail, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmbDepartment_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDepartment.SelectedKey == "Create")
            {
                frmDepartments.Open(MdiParent);
            }
        }

        private void cmbCenter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCenter.SelectedKey == "Create")
            {
                frmCenters.Open(MdiParent);
            }
        }

        private void cmbWorkday_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The last row is the "Create" row appended by LoadWorkdays. Picking it opens the
            // workday form; any other pick reloads the variants for that workday.
            if (cmbWorkday.SelectedIndex == cmbWorkday.ItemCount - 1 && cmbWorkday.ItemCount > 0)
            {

                frmWorkdays.Open(MdiParent);
            }
            else
            {
                LoadVariants();
            }
        }

        private void cmbCalendar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Builds a new CalendarManager, checks generation for the selected calendar and year,
            // and reads the company's "AplicarCalendario" setting. That setting is false when no
            // settings exist, and it decides how LoadCalendarData applies the calendar.
            if (cmbCalendar.SelectedIndex >= 0)
            {
                this.calendar = new CalendarManager(Template.companyId);
                int year = Utils.Conversor.StringToInt(cmbYear.Text);

                if (!calendar.CheckNeedsGeneration(cmbCalendar.SelectedKey, year))
                {
                    MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                bool applyCalendar = false;

                CommonData.Class.CompanyConfiguration filter = CommonData.Class.CompanyConfiguration.CreateFilter(
                    Template.companyId, new CommonData.Class.BaseConfiguration[]{CommonData.Class.BaseConfiguration.CreateSelectFilter("AplicarCalendario")});

                CommonData.Punches.PunchesSettingsInfo info = 
                    Database.Enterprise.Punches.PunchesSettingsInfoProvider.Create(Template.companyId, frmMain.GetInstance().DbManager, filter);

                if (info != null)
                {
                    applyCalendar = info.ApplyCalendar;
                }
                
                this.LoadCalendarData(applyCalendar);
            }
        }

        private void cmbMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is zero-based and months are one-based, so index 0 selects month 1.
            Calendar.Month = this.cmbMonth.SelectedIndex + 1;
        }

        private void cmbYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbYear.SelectedIndex > -1)
            {
                this.calendar = new CalendarManager(Template.companyId);
                int year = Utils.Conversor.StringToInt(cmbYear.Text);

                if (!calendar.CheckNeedsGeneration(cmbCalendar.SelectedKey, year))
                {
                    MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                Calendar.Year = Utils.Conversor.StringToInt(cmbYear.Text);
                // A year change always reloads without applying the calendar, unlike a calendar
                // change.
                this.LoadCalendarData(false);
            }
        }

        private void cmbProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while the form is loading so that filling the combo does not reapply a
            // profile. Otherwise the "AplicarPerfil" setting decides how NewProfile applies the
            // chosen profile.
            if (!this.loading && cmbProfile.SelectedIndex != -1)
            {
                bool applyProfile = false;
                CommonData.Class.CompanyConfiguration filter = CommonData.Class.CompanyConfiguration.CreateFilter(
                    Template.companyId, new CommonData.Class.BaseConfiguration[] { CommonData.Class.BaseConfiguration.CreateSelectFilter("AplicarPerfil") });

                CommonData.Punches.PunchesSettingsInfo info =
                    Database.Enterprise.Punches.PunchesSettingsInfoProvider.Create(Template.companyId, frmMain.GetInstance().DbManager, filter);

                if (info != null)
                {
                    applyProfile = info.ApplyProfile;
                }

                this.m_profileSettingsControl.ProfileId = cmbProfile.SelectedKey;
                this.m_profileSettingsControl.NewProfile(applyProfile);
            }
        }

        private void cmbCalendarIncident_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The calendar workday can be chosen only when an event other than the "none" row is
            // picked; otherwise it is reset to its "none" row.
            cmbCalendarWorkday.Enabled = cmbCalendarIncident.SelectedIndex > 0;

            if (!cmbCalendarWorkday.Enabled && cmbCalendarWorkday.ItemCount > 0)
            {
                cmbCalendarWorkday.SelectedIndex = 0;
            }
        }

        #region Enter events

        private void cmbDepartment_Enter(object sender, EventArgs e)
        {
            // Lists are reloaded on each focus so items created in other forms show up.
            LoadDepartments();
        }

        private void cmbCenter_Enter(object sender, EventArgs e)
        {
            LoadCenters();
        }

        private void cmbWorkday_Enter(object sender, EventArgs e)
        {
            LoadWorkdays();
        }

        #endregion


        #region Keydown events

        private void lvItems_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete) && (lvItems.SelectedItems.Length != 0))
            {
                Delete();
            }
        }

        private void lvItems_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
        {
            // Loads the selected employee only when its code differs from the one shown, which
            // avoids reloading the current record.
            if ((lvItems.SelectedItems.Length != 0) && (code != lvItems.SelectedItems[0].Cells[0].Text))
            {
                IDB DBGateway = IDB.Create(string.Format("SELECT e.* FROM EMPLEADOS{0} e WHERE (e.Codigo = '{1}')", Template.companyId, (lvItems.SelectedItems[0].Cells[0].Text ?? string.Empty).Replace("'", "''")));

                LoadData(DBGateway, false);
            }
        }

        #endregion

        private void frmEmployee_Activated(object sender, EventArgs e)
        {
            // BlankImage stays null until the first activation sets it below, so this setup and
            // the handler wiring run only once.
            if (BlankImage != null) return;

            Application.DoEvents();

            this.m_bw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m_bw_DoWork);
            this.m_bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.m_bw_RunWorkerCompleted);

            Calendar.Public = false;
            BlankImage = Photo.Image;
            chHiringDismissal.ShowYear = true;
            this.LoadMonths();
            this.LoadYears();
            bool ok = this.LoadListview();

            // Each load runs only if the previous one succeeded. LoadVariants, the terminal info
            // and NewRecord run whatever the result, and one error message is shown at the end.
            if (ok) ok = this.LoadDepartments();
            if (ok) ok = this.LoadCenters();
            if (ok) ok = this.LoadWorkdays();
            if (ok) ok = this.LoadCalendars();
            if (ok) ok = this.LoadProfiles();
            if (ok) ok = this.LoadIncidentsCombo();
            if (ok) ok = this.LoadDayTypes();
            
            this.LoadVariants();

            CommonData.Class.CompanyConfiguration filter = CommonData.Class.CompanyConfiguration.CreateFilter(
                Template.companyId, new CommonData.Class.BaseConfiguration[] { 
                    CommonData.Class.BaseConfiguration.CreateSelectFilter("Defaultbiokey") });

            m_terminalInfo.LoadData(Template.companyId,
                Database.Enterprise.Punches.PunchesSettingsInfoProvider.Create(Template.companyId, frmMain.GetInstance().DbManager, filter));

            // The terminal password length is 8 when eight-digit mode is active for the company,
            // and 5 otherwise.
            m_terminalInfo.PasswordLenght = DeviceUtils.IsEightDigitsActivated(Template.companyId, frmMain.GetInstance().DbManager) ? 8 : 5;

            NewRecord(false, true);

            if (!ok)
            {
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion


    }
}
