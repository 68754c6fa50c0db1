/*
 * Persists and removes an employee through an IDB transaction that the caller creates and passes
 * down. Saving copies a template user into the users table with new credentials, rewrites the
 * employee's calendar days, hiring/dismissal dates and expected monthly minutes, and can rerun
 * punch processing for changed days through PunchClosure and CalendarManager. Removal deletes
 * dependent rows in a fixed sequence (profile data, punch and closing tables, settings, daily
 * notes, linked user) before the EMPLEADOS row, then commits or rolls back everything at once.
 * Most methods chain a boolean, so the first failing step skips every later one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ZallaTec.Idioma;
using TelneBex.Punches;
using TelneBex;
using TelneBex.Database.SystemTables;
using BD;
using DrasaNix;
using XPTable.Models;
using XPTable.Events;
using CommonData;
using CommonData.Class;
using CommonData.EnterpriseRepository;
using CommonData.Punches;
using Database.Enterprise.Punches;
using TelneBex.ChangeLog;
using NorreTra.EmployeeSpace;
using Utils;
using ExtensionMethods;
using ZallaTec.Controles.Profiles;
using EnterpriseRepository;
using Shared.Exceptions;
using Database.Enterprise;
using Database.Enterprise.Punches.Builder;
using NorreTra.Punches;
using Shared.Common;
using ZallaTec.Controles;
using TelneBex.Database;
using Communication;
using CommonData.PushSDK.BioData;
using MySmtpClient;

namespace ZallaTec
{
	public partial class frmEmployee : EnterpriseTemplate
	{            
        #region Saving
        /// <summary> Saves the user to user privileges table and privileges_terminals tables </summary>
        /// <param name="transaction">current transaction</param>
        /// <returns>Successfully saved?</returns>
        bool SaveUser(IDB transaction)
		{
            //if nothing to do, return false
            if ( !m_userInfo.HasValue ) return true;

            // The mail object is only filled and sent at the end, when a password was generated.
            Mail mail = new Mail(false);
            IDB trans = transaction;
			// The plain password is kept in passwd only so that it can be mailed; the database
			// gets just its hash.
			string passwd = m_userInfo.Value.MustGeneratePassword ? m_userInfo.Value.GeneratePassword() : m_userInfo.Value.Password ;
			// The user name is stored twice: hashed, which the later lookup filters on, and
			// encrypted.
			string namehash = Encryption.Hash( m_userInfo.Value.UserName );
			string name = Encryption.Encrypt( m_userInfo.Value.UserName );
			string passwdHash = Encryption.Hash( passwd );
			string szUserId = string.Empty;

            string[] data = null;
            string[] values = null;
	        
            // The template user row (TemplateCode) supplies the root and privilege flags for the
            // new user. If no row is found, nothing is inserted and saved stays true.
            trans.Query("SELECT * FROM users WHERE id = " + m_userInfo.Value.TemplateCode.ToString());
			bool saved = !trans.HasErrors ;
            if ( saved && trans.Read() )
			{
                data = new string[] { "id"     , "name"  , "root"               , "namehash", "pass"    , "companyId"       , "privilege_web"            , "privilege_software" };
                // The new id comes from DateTime.Now.Ticks. Name, namehash and password hash are
                // new, while root and both privilege columns are copied from the template row.
                values = new string[] { DateTime.Now.Ticks.ToString() , name    , trans.GetInt("root").ToString() , namehash  , passwdHash, Template.companyId, trans.GetInt("privilege_web").ToString(), trans.GetInt("privilege_software").ToString() };
                saved = transaction.TransactionSave("users", data, values, false );
			}
            trans.CloseReader();
			if ( saved )
			{
				// The id is read back by namehash and company, so szUserId holds the value as
				// stored. If no row matches, szUserId stays empty.
				trans.Query( String.Format( "SELECT id FROM users WHERE namehash = '{0}' AND companyId = '{1}'", namehash, Template.companyId ), true );
				saved = !trans.HasErrors ;
				if ( trans.Read() )
				{
					szUserId = trans.GetLong("id").ToString();
				}
				trans.CloseReader();
			}
			if ( saved )
			{
				// The filter selects the template user's company privilege configuration within
				// the current company.
				CompanyGroupConfiguration filter = CompanyGroupConfiguration.CreateFilter(
                    Template.companyId,
				    new GroupConfiguration[] { GroupConfiguration.CreateQueryFilter(m_userInfo.Value.TemplateCode, null, null) } );

				CompanyGroupConfiguration privCompanies = frmMain.GetInstance().DbManager.GetGroupConfiguration<UserPrivilegesCompaniesTable>( Template.companyId, filter, trans );

                if (privCompanies != null)
                {
                    // CreateConfig builds a copy of the template's company privileges for the new
                    // user id and this employee's code.
                    CompanyGroupConfiguration newPrivCompanies = privCompanies.CreateConfig(Template.companyId, szUserId, code);

                    saved = frmMain.GetInstance().DbManager.SaveConfiguration<UserPrivilegesCompaniesTable>(newPrivCompanies, transaction);
                }
			}
			if ( saved )
			{
				// Any terminal privileges already stored under the new id are removed first, so
				// the copy below does not add to old rows.
				saved = transaction.TransactionDelete("privileges_terminals", "id = " + szUserId );
			}
			if ( saved )
			{
                data = null;
                values = null;

                // Template rows are buffered in memory and written only after the reader is
                // closed, because reading and writing use the same transaction object.
                List<string[]> rows = new List<string[]>();
                trans.Query("SELECT code, cancommunicate FROM privileges_terminals WHERE id = " + m_userInfo.Value.TemplateCode.ToString(), true);
				saved = !trans.HasErrors ;
				while (trans.Read())
				{
                    data = new string[] { "id", "code", "cancommunicate" };
                    values = new string[] { szUserId, trans.GetString("code"), Conversor.BoolToString(trans.GetBool("cancommunicate")) };
                    rows.Add(values);
				}
                trans.CloseReader();

                // data is assigned only inside the read loop, so when the template has no terminal
                // rows nothing is written.
                for (int i = 0; saved && data != null && i < rows.Count; i++)
				    saved = transaction.TransactionSave("privileges_terminals", data, rows[i], false);
			}
			// A generated password exists nowhere else in readable form, so it is sent to the
			// address in txtMail. A send failure shows an error but does not change the value
			// returned.
			if ( m_userInfo.Value.MustGeneratePassword)
			{
				mail.Body = "Se ha creado su usuario para VelsaFen Enterprise \n\nSu nombre de usuario es: " + m_userInfo.Value.UserName + "\n\nSu contraseña es: " + passwd + System.Environment.NewLine;
				mail.Subject = "Se ha creado su usuario para VelsaFen Enterprise";
				mail.ReplyTo = "noreply@mailer.example";
				mail.Sender = "noreply@mailer.example";
				mail.Recipient = txtMail.Text;
				if (!mail.SendMail())
					MessageBox.Show(IDB.Err.Description,Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
            return saved;
        }
        /// <summary>
        /// gneerates workday id xml information block for employee log
        /// </summary>
        /// <param name="empty">is the worday erased? (named after ptg-in which there was an empty element)</param>
        /// <returns>xml block</returns>
		string GenerateEmpXml(bool empty)
		{
            // Builds an <EmployeeState> root with six children named by the LogHeaderManager
            // database headers, always in the same order: code, profile, calendar, workday,
            // center, department. With empty set to true the same elements are produced with empty
            // text, so only the values differ.
            XmlDocument xmlcifrada = new XmlDocument();
            xmlcifrada.LoadXml("<EmployeeState/>");
            XmlElement elemento = xmlcifrada.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.Code));
            elemento.InnerText = empty ? string.Empty : this.code;
            xmlcifrada.DocumentElement.AppendChild(elemento);

            elemento = xmlcifrada.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.IdProfile));
            elemento.InnerText = empty ? string.Empty : cmbProfile.SelectedKey;
            xmlcifrada.DocumentElement.AppendChild(elemento);

            elemento = xmlcifrada.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.IdCalendar));
            elemento.InnerText = empty ? string.Empty : cmbCalendar.SelectedKey;
            xmlcifrada.DocumentElement.AppendChild(elemento);

            elemento = xmlcifrada.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.Workday));
            elemento.InnerText = empty ? string.Empty : cmbWorkday.SelectedKey;
            xmlcifrada.DocumentElement.AppendChild(elemento);

            elemento = xmlcifrada.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.Center));
            elemento.InnerText = empty ? string.Empty : cmbCenter.SelectedKey;
            xmlcifrada.DocumentElement.AppendChild(elemento);

            elemento = xmlcifrada.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.Department));
            elemento.InnerText = empty ? string.Empty : cmbDepartment.SelectedKey;
            xmlcifrada.DocumentElement.AppendChild(elemento);

            return xmlcifrada.OuterXml;
        }
        /// <summary>
        /// Close days that have been modified
        /// </summary>
        /// <param name="modDays">days to be closed</param>
        /// <param name="employeeId">employee identifier</param>
        void CloseModifiedDays(List<DateTime> modDays, string employeeId )
        {
            // StartManagers(true) must succeed before any day is processed.
            PunchClosure punchClosure = new PunchClosure(Template.companyId, frmMain.GetInstance().DbManager);
            CalendarManager calendarMngr = new CalendarManager(Template.companyId);
            bool ok = punchClosure.StartManagers(true);

            // The loop stops at the first day that fails. Later days are left unprocessed and a
            // single error message reports IDB.Err. An empty list processes nothing and shows no
            // message.
            for (int i=0;ok && i<modDays.Count;i++)
            {
                ok = ProcessDay(employeeId, punchClosure, calendarMngr, modDays[i]);
            }
            
            if ( !ok ) MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
        }

        /// <summary>
        /// processes a day and generates and closes the day for the employee
        /// </summary>
        /// <param name="employeeId">employee identifier</param>
        /// <param name="punchClosure">punches closure</param>
        /// <param name="calendarManager">calendar manager</param>
        /// <param name="day">day to be processed</param>
        /// <returns>succesfully processed?</returns>
        private bool ProcessDay(string employeeId, PunchClosure punchClosure, CalendarManager calendarManager, DateTime day)
        {
            List<SimplePunch> punchesToProcess = new List<SimplePunch>();

            string workdayId = string.Empty;

            bool ok;
            Employee emp = null;

            DayInfo dayInfo;
            // The day's calendar info decides where the workday comes from. A WorkdayPlan variant
            // is resolved against the employee's base WorkdayId through SearchVariant. Otherwise
            // the workday is read from the CIERRE row for that day.
            ok = calendarManager.GetDayInfo(day, employeeId, out dayInfo);
            if (ok)
            {
                if (dayInfo.VariantId != string.Empty && dayInfo.VariantType == CommonData.EnterpriseRepository.VariantType.WorkdayPlan)
                {
                    emp = punchClosure.GetEmployee(employeeId);
                    ok = punchClosure.SearchVariant(emp.WorkdayId, dayInfo.VariantId, ref workdayId);
                }
                else
                {
                    ok = GetWorkday(employeeId, day, out workdayId);
                }
            }

            if (ok)
            {
                // The employee is loaded only once; the variant branch may already have loaded it.
                emp = emp ?? punchClosure.GetEmployee(employeeId);
                ok = GetDayPunches(emp, punchClosure.GetPunchesSettings(), day, punchesToProcess);
            }
            if (ok)
            {
                // The whole day range is processed with Overwrite, using the gathered punches and
                // the chosen workdayId.
                ok = punchClosure.ProcessPunches(ClosureOverwrite.Overwrite, employeeId, DateTimeRange.FromDay(day),
                    workdayId, true, punchesToProcess);
            }

            return ok;
        }

        /// <summary>
        /// gets the day punches for an employee
        /// </summary>
        /// <param name="employee">employee identifier</param>
        /// <param name="settings">punches settings</param>
        /// <param name="day">day to be returned</param>
        /// <param name="punches">punches list to be filled</param>
        /// <returns>succesfully filled?</returns>
        bool GetDayPunches(Employee employee, PunchesSettingsInfo settings, DateTime day, List<SimplePunch> punches)
        {
            string empId = employee.Code;
            bool hasNightShift = employee.HasNightShift;

            IDB transaction = IDB.Create();
            // Punches are selected by FechaValor, the day they count for, from the
            // company-suffixed FICHAJES table.
            string szSql = "SELECT IdTerminal, IdIncidencia, FechaOriginal, HoraOriginal, [Virtual] FROM FICHAJES" + Template.companyId +
                    " WHERE FechaValor = '" + Conversor.DateToString(day) + "' AND IdEmpleado = '" + empId + "'";
            transaction.Query(szSql);

            // The builders are created while the query's reader is still open, so this call must
            // stay before CloseReader.
            SimplePunchBuilderManagerCollection punchBuilders = PunchBuilderManager.CreateSimplePunches(transaction, null, empId, hasNightShift, true, settings);
            transaction.CloseReader();
            punches.AddRange(punchBuilders.Build());
            // A day with no punches adds nothing to the list and still returns true when the query
            // had no errors.
            return !transaction.HasErrors;
        }

        /// <summary>
        /// return the employee workday id for the specified day
        /// </summary>
        /// <param name="employeeId">employee identifier</param>
        /// <param name="day">day</param>
        /// <param name="workdayId">out:resulting workday identifier</param>
        /// <returns>succesfully filled?</returns>
        public bool GetWorkday(string employeeId, DateTime day, out string workdayId)
        {
            IDB transaction = IDB.Create();
            workdayId = string.Empty;

            // Rows with TipoDia 'I' or 'D' are excluded. If no row matches, workdayId stays empty
            // and the result depends only on whether the query had errors.
            transaction.Query(String.Format("SELECT Incidencia FROM CIERRE{0} WHERE Fecha = '{1}' AND IdEmpleado = '{2}' AND TipoDia <> 'I' AND TipoDia <> 'D'",
                Template.companyId, Conversor.DateToString(day), employeeId));

            if (transaction.Read())
            {
                workdayId = transaction.GetString("Incidencia");
            }

            transaction.CloseReader();

            return !transaction.HasErrors;
        }

        /// <summary>
        /// Save the calendar information and closes the affected days
        /// </summary>
        /// <param name="transaction">current transaction</param>
        /// <returns>Successfully saved?</returns>
        private bool SaveCalendarData(IDB transaction)
		{
			// Keys are date strings; each value's NewValue holds the edited day settings.
			Dictionary<string,LogCalendar> changedDays = Calendar.GetModifiedDays();

			string[] data = {"IdCalendario"        , "Fecha", "Publico", "IdTipoDia", "IdVariante", "TipoVariante", "IdIncidencia", "IdHorario", "Observaciones"};
			string[] values;
			bool ok = true;

			foreach( KeyValuePair<string,LogCalendar> kDay in changedDays)
			{
				// Publico is always written as "0", and VariantType is stored as its integer
				// value.
				values = new string[]{ code, kDay.Value.NewValue.Date, "0","" + kDay.Value.NewValue.DayTypeId, kDay.Value.NewValue.VariantId, ((int)kDay.Value.NewValue.VariantType).ToString(), kDay.Value.NewValue.EventId, kDay.Value.NewValue.WorkdayId, kDay.Value.NewValue.Comments };						

				// Each changed day is deleted and reinserted, replacing only this calendar's
				// non-public row for that date. Once ok is false, later days are skipped.
				ok = ok && transaction.TransactionDelete("CALENDARIO" + Template.companyId,"IdCalendario = '" + code + "' AND Fecha = '" + kDay.Value.NewValue.Date + "' AND Publico = 0" );

                if (ok)
                {
                    ok = transaction.TransactionSave("CALENDARIO" + Template.companyId, data, values, false);
                }
                if ( ok )
                {
                    // guardado en el estado del calendario en memoria
                    m_calendarState.m_days.Add(new DayState(Conversor.StringToDate(kDay.Key), kDay.Value.NewValue.DayTypeId,
                        kDay.Value.NewValue.VariantId,kDay.Value.NewValue.VariantType, kDay.Value.NewValue.EventId, kDay.Value.NewValue.WorkdayId, kDay.Value.NewValue.Comments));
                }
            }
            if (ok)
            {
                // cmbYear is reset to the current year only when every day was written.
                cmbYear.SelectItem(DateTime.Now.Year.ToString());
            }

            return ok;
        }

        /// <summary>
        /// Profile settings are saved by m_profileSettingsControl inside the same transaction;
        /// removal delegates to it the same way.
        /// </summary>
        private bool SaveProfileData(IDB transaction)
        {
            return this.m_profileSettingsControl.SaveProfileData(transaction);
        }

        /// <summary>
        /// Save the hiring / dismissals information
        /// </summary>
        /// <param name="transaction">current transaction</param>
        /// <returns>Successfully saved?</returns>
        private bool SaveHiringsDismissals(IDB transaction)
		{
            bool ok;
			
			string[] data = { "IdEmpleado","Fecha"};
			string[] values;
			
			// All stored dates for the employee are deleted, then every row of the grid is written
			// again.
			ok = transaction.TransactionDelete("EMPLEADOS_ALTABAJA" + Template.companyId, "IdEmpleado= '" + code + "'" );
			for (int i = 0; ok && i < tmHiringsDismissals.Rows.Count; i++)
			{
                // A row with null Data is the placeholder that DeleteHiringsDismissals leaves, and
                // it is not saved.
                if (tmHiringsDismissals[i, 0].Data != null)
                {
                    values = new string[] { code, Conversor.DateToString((DateTime)tmHiringsDismissals[i, 0].Data) };

                    ok = transaction.TransactionSave("EMPLEADOS_ALTABAJA" + Template.companyId, data, values, false);

                    // Rows are scanned in grid order, so the field ends up with the last date not
                    // later than today. For example, rows 2020-01-01, 2021-06-01 and 2099-01-01
                    // leave 2021-06-01.
                    if ((DateTime)tmHiringsDismissals[i, 0].Data <= DateTime.Today)
                        m_currentHiringDismissals = (DateTime)tmHiringsDismissals[i, 0].Data;
                }
			}
            return ok;
        }

        /// <summary>
        /// Save the execpted time information
        /// </summary>
        /// <param name="transaction">current transaction</param>
        /// <returns>Successfully saved?</returns>
        private bool SaveExpectedTime(IDB transaction)
		{
			bool ok;		
			string[] data = { "IdEmpleado","Anho","Mes","Total"};
			string[] values;
			TimeSpan tsNet;
						
			// Only the year shown in m_cmbPlannedHoursYear is replaced; other years keep their
			// rows.
			ok = transaction.TransactionDelete("EMPLEADOS_HORAS_ESTANDAR" + Template.companyId,"IdEmpleado = '" + code + "' AND Anho = " + m_cmbPlannedHoursYear.Text );			
		
			for ( int i = 0; ok && i < tmExpectedTime.Rows.Count; i++)
			{
				// A blank month is filled by computing it from the selected workday and calendar.
				// The result is written back into the grid, so the value saved and the value shown
				// are the same.
				if (tmExpectedTime[i, 1].Data == null)
				{//lista de horas en blanco
                    ok = this.CalculateExpectedTime(transaction, i + 1, cmbWorkday.SelectedKey, cmbCalendar.SelectedKey, out tsNet);
					tmExpectedTime[i, 1].Data = tsNet;
				}

				if (ok)
				{
					// Grid row i is month i+1 and is stored as total minutes. For example, 160
					// hours becomes 9600.
					values = new string[] {code,m_cmbPlannedHoursYear.Text,"" + (i+1) , "" + ((TimeSpan)tmExpectedTime[i,1].Data).TotalMinutes };
					ok = transaction.TransactionSave("EMPLEADOS_HORAS_ESTANDAR" + Template.companyId,data,values,false);
				}
			}

			closure.Dispose();
            return ok;
		}

        /// <summary>
        /// Gets a list with the datetime of each day that is modified by the user
        /// </summary>
        /// <returns>List of modified dates</returns>
        public List<DateTime> GetModifiedDays()
        {
            DateTime day;
            Dictionary<string, LogCalendar> modifiedDays = Calendar.GetModifiedDays();
            List<DateTime> days = new List<DateTime>();

            foreach (KeyValuePair<string, LogCalendar> modDay in modifiedDays)
            {
                // Key strings are converted with ToDate; the list follows the dictionary's
                // enumeration order.
                day = modDay.Key.ToDate();
                days.Add(day);
            }
            return days;
        }

        /// <summary>
        /// removes unprocessed days from the list
        /// </summary>
        /// <param name="szEmpId">employee identifier</param>
        /// <param name="days">days to be checked and removed</param>
        /// <returns>Success?</returns>
        bool RemoveUnprocessedDays(string szEmpId, List<DateTime> days)
        {
            // Each date is quoted and joined for the IN clause; for example, two days give
            // "'d1','d2'".
            List<string> strDays = new List<string>(days.Count);
            foreach (DateTime day in days)
            {
                strDays.Add("'" + Conversor.DateToString(day)+ "'");
            }

            string szInClause = string.Join(",",strDays.ToArray());
            bool success = true;

            // With an empty list no query runs, and the method returns true with the list
            // unchanged.
            if (szInClause != string.Empty)
            {
                // obtener los días que están procesados
                IDB transaction = BD.IDB.Create(string.Format("SELECT Fecha FROM CIERRE{0} WHERE Fecha IN ({1}) AND IdEmpleado = '{2}'",
                    Template.companyId, szInClause, szEmpId));
                
                // The list is cleared and refilled with only those dates that already have a
                // CIERRE row for this employee; dates without one drop out.
                days.Clear();
                
                while (transaction.Read())
                {
                    days.Add(Conversor.StringToDate(transaction.GetString("Fecha"), true ));
                }
                transaction.CloseReader();

                success = !transaction.HasErrors;
            }

            return success;
        }

        private void AcceptSave()
        {
            bool builderBusy = false;
            // The busy flag is read inside a lock on the same object. While it is set, the save is
            // refused with an informational message.
            lock(m_bIsBusy)
            {
                builderBusy = (bool)m_bIsBusy;
            }
            if ( builderBusy )
            {
                MessageBox.Show(MessageBoxText.UnableToSaveChanges,Text,MessageBoxButtons.OK,MessageBoxIcon.Information);
                return;
            }
            Save();
        }
        #endregion

        #region Removal
        private void Delete()
		{

            UseWaitCursor = true;
            bool success = true;

            // Runs only for an existing record the user confirms. Otherwise success stays true and
            // the list is simply reloaded.
            if ( !newRecord && MessageBox.Show(MessageBoxText.DeleteCurrentRecord,Text,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
			{
				//borrar movimientos del empleado
                IDB transaction = IDB.Create();
                
                // Dependent data goes first and the EMPLEADOS row near the end; the first failing
                // step skips the rest.
                success = DeleteProfileData(transaction);

                if (success)
                {
                    success = DeleteEmployeeLog(transaction);
                }
                if (success)
                {
                    success = DeleteEmployeeSettings(transaction);
                }

                if (success)
                {
                    success = this.DeleteDailyNotes(transaction, this.code);
                }

                if ( success )
                {
                    success = DeleteUser(transaction);
                }
                if (success)
                {
                    success = transaction.TransactionDelete("EMPLEADOS" + DrasaNix.Template.companyId, "Codigo = '" + code + "'");
                }
                if (success)
                {
                    // The employee state is recorded as Deleted within the same transaction,
                    // before the commit.
                    success = SetEmployeeState(transaction, DbRowState.Deleted);
                }

                if (success)
                {
                    success = transaction.CommitTransaction();
                }
				// Any failure, including a failed commit, rolls back every delete above.
				if (!success) 
				{
					transaction.RollbackTransaction();
				}
                // The form is reset whether the transaction was committed or rolled back.
                NewRecord(false, true);
			}		
			if ( success )
			{
				LoadListview();
			}
			else
			{
				MessageBox.Show(IDB.Err.Description,Text,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
            UseWaitCursor = false;
        }

        private bool DeleteDailyNotes(IDB transaction, string employeeId  )
        {
            return transaction.TransactionDelete("OBSERVACIONES" + DrasaNix.Template.companyId, string.Format("IdEmpleado = '{0}'",employeeId ));
        }

        private bool DeleteUser( IDB transaction )
        {
            bool success = true;

            // The filter looks up company privilege configurations through the "employee" value
            // equal to this code.
            CompanyGroupConfiguration filter = CompanyGroupConfiguration.CreateFilter(
                DrasaNix.Template.companyId,
                new GroupConfiguration[] { GroupConfiguration.CreateQueryFilter(null, "employee", this.code) });

            CompanyGroupConfiguration privCompanies = frmMain.GetInstance().DbManager.GetGroupConfiguration<UserPrivilegesCompaniesTable>(DrasaNix.Template.companyId, filter, null);
            // The user id is taken from the first configuration's Grupo. When none is found it is
            // -1, nothing is deleted and the method returns true.
            long userId = privCompanies?.FirstOrDefault()?.Grupo?.ToString().ToLong() ?? -1;
            if (userId != -1)
            {
                // borrar usuario
                if (success)
                {
                    success = transaction.TransactionDelete("users", string.Format("id = {0}", userId));
                }
                if (success)
                {
                    GroupConfigurationCollection conf = privCompanies?[userId, true];
                    CompanyGroupConfiguration deleteComapnies = CompanyGroupConfiguration.Create(frmMain.GetInstance().DbManager.GetTable<UserPrivilegesCompaniesTable>().CompanyField,DrasaNix.Template.companyId, conf);
                    // This step also counts as successful when DeleteConfiguration returns false
                    // but the transaction recorded no error.
                    success = frmMain.GetInstance().DbManager.DeleteConfiguration<UserPrivilegesCompaniesTable>(deleteComapnies,transaction) ||
                        ! transaction.HasErrors;
                }

                //borrar privelegios de empleado
                if (success)
                {
                    // Terminal privileges are stored under the user id, not the employee code.
                    success = transaction.TransactionDelete("privileges_terminals", string.Format("id = {0}", userId));
                }
               
            }

            return success;
        }
        /// <summary>
        /// Elimina las altas/bajas, las horas estándar y las biometrías del empleado
        /// </summary>
        private bool DeleteEmployeeSettings(IDB transaction )
		{
            // A new BiometryDBManager is created on each call and kept in the field.
            m_biometryDbManager = new BiometryDBManager(Template.companyId);
            // Hiring/dismissal dates and expected times are removed for every year, unlike
            // SaveExpectedTime, which replaces one year only.
            bool saved = transaction.TransactionDelete("EMPLEADOS_ALTABAJA" + Template.companyId, "IdEmpleado='" + code + "'");
            if (saved)
            {
                saved = transaction.TransactionDelete("EMPLEADOS_HORAS_ESTANDAR" + Template.companyId, "IdEmpleado ='" + code + "'");
            }
            if (saved)
            {
                m_biometryDbManager.DeleteBiometries(transaction, this.code);
            }
            return saved;
		}

        private bool DeleteEmployeeLog(IDB transaction)
        {
            // Only this employee's non-public calendar rows are removed; Publico rows stay.
            bool saved = transaction.TransactionDelete("CALENDARIO" + Template.companyId, "IdCalendario = '" + code + "' AND Publico = 0");

            if (saved)
            {
                // The CIERRE tables and then the FICHAJES tables are cleared in this order; the
                // first failing delete stops the chain and returns false.
                saved = transaction.TransactionDelete("CIERRE_ACUMULADORES" + Template.companyId, "IdEmpleado = '" + code + "'");
            }
            if (saved)
            {
                saved = transaction.TransactionDelete("CIERRE_COSTES_DIAS" + Template.companyId, "IdEmpleado = '" + code + "'");
            }
            if (saved)
            {
                saved = transaction.TransactionDelete("CIERRE_COSTES" + Template.companyId, "IdEmpleado = '" + code + "'");
            }
            if (saved)
            {
                saved = transaction.TransactionDelete("CIERRE_DESGLOSE_DIAS" + Template.companyId, "IdEmpleado = '" + code + "'");
            }
            if (saved)
            {
                saved = transaction.TransactionDelete("CIERRE" + Template.companyId, "IdEmpleado = '" + code + "'");
            }
            if (saved)
            {
                saved = transaction.TransactionDelete("FICHAJES" + Template.companyId, "IdEmpleado = '" + code + "'");
            }
            if (saved)
            {
                saved = transaction.TransactionDelete("FICHAJES_ACCESO" + Template.companyId, "IdEmpleado = '" + code + "'");
            }
            if (saved)
            {
                saved = transaction.TransactionDelete("FICHAJES_FOTOS" + Template.companyId, "IdEmpleado = '" + code + "'");
            }
            return saved;
        }

        private void DeleteHiringsDismissals()
		{
            // Removing rows marks the hiring/dismissal grid as holding a new entry.
            newHiringDismissal = true;
			// Going through the selection backwards removes higher rows first, so, with selections
			// in row order, the indexes still to be used are not shifted.
			for (int i = m_lvHiringsDismissals.SelectedItems.Length -1; i >=0 ; i--)
			{
				// This method never removes the last row. Instead it becomes the placeholder, with
				// NoneF text and null Data, and its columns 1 and 3 are disabled.
				if (tmHiringsDismissals.Rows.Count != 1)
					tmHiringsDismissals.Rows.RemoveAt(m_lvHiringsDismissals.SelectedItems[i].Index);
				else
				{
					tmHiringsDismissals[0, 0].Text = Miscelanea.NoneF;
					tmHiringsDismissals[0, 0].Data = null;
					tmHiringsDismissals[0, 1].Enabled = false;
					m_lvHiringsDismissals.TableModel[0, 3].Enabled = false;
				}
			}
			if (tmHiringsDismissals.Rows.Count>0) 
			{
				int row = tmHiringsDismissals.Rows.Count-1;
				// The last row's column 1 is enabled only when it holds a date, and column 3
				// follows column 1.
				tmHiringsDismissals[row, 1].Enabled = tmHiringsDismissals[row, 0].Data != null;
				m_lvHiringsDismissals.TableModel[row, 3].Enabled = m_lvHiringsDismissals.TableModel[row, 1].Enabled;
			}
        }
        private bool DeleteProfileData(IDB transaction)
        {
            return m_profileSettingsControl.DeleteProfileData(transaction);
        }
        #endregion
    }
}
