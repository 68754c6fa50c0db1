/*
 * A single-instance Windows Forms editor for calendar profiles. It lists the profiles stored in
 * CALENDARIO_PERFIL, loads one into the form together with its public days and its generation,
 * incident, variant and holiday lists, and writes them all back in one transaction. Day edits live
 * in Calendar.AllDaysInfo, keyed by yyyyMMdd. They are either typed in through the day panel or
 * produced by GenerateCalendar from a repeating day pattern, and Save writes only the days
 * Calendar reports as modified. After a successful commit a BackgroundWorker recalculates punch
 * closures for the employees on the calendar, and m_bIsBusy keeps the form open until that ends.
 * Fields such as code, days and firstDay are shared by the load, save and generation methods, so
 * LoadData must have run before Save or Delete act on an existing record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using BD;
using CommonData.Punches;
using ExtensionMethods;
using LiteControls.Forms;
using Shared.Common;
using Utils;
using Template = DrasaNix.Template;
using VariantType = CommonData.EnterpriseRepository.VariantType;


namespace ZallaTec
{
	/// <summary>
	/// The form keeps one instance in m_instance, and Open and GetInstance reuse it until
	/// ClearInstance resets it.
	/// </summary>
	public class frmCalendarios : TelneBex.EnterpriseTemplate
	{
		#region Singleton code
		/// <summary>
		/// Shows the shared instance modally, so the call returns only when the form closes.
		/// </summary>
		public static void Open()
		{
			CreateInstance();
			m_instance.ShowDialog();
		}

		/// <summary>
		/// Shows the shared instance as a non-modal MDI child of parent in normal window state and
		/// brings it to the front. Calling it again while it is open reuses the same window.
		/// </summary>
		public static void Open(Form parent)
		{
			CreateInstance();
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();
		}

		/// <summary>
		/// Creates the form on first use only. The constructor does all the initial database
		/// loading, so only the first call pays that cost.
		/// </summary>
		private static void CreateInstance()
		{
			if (m_instance == null)
			{
				m_instance = new frmCalendarios();
			}
		}

		/// <summary>
		/// Returns the shared form, building it and running its loads if it does not exist yet.
		/// </summary>
		public static frmCalendarios GetInstance()
		{
			CreateInstance();
			return m_instance;
		}

		/// <summary>
		/// Lets the next Open create a fresh form after this one closes.
		/// </summary>
		protected override void ClearInstance()
		{
			m_instance = null;
		}

		/// <summary>
		/// Shared by Open, GetInstance and ClearInstance. Null means the next call builds a new
		/// form.
		/// </summary>
		private static frmCalendarios m_instance;
		#endregion

		#region Designer Fields

		private XPTable.Models.ColumnModel cmItems;
		private XPTable.Models.TableModel tmItems;
		private XPTable.Models.TextColumn chCode;
		private XPTable.Models.TextColumn chDescription;
		private Label lblDescription;
		private DrasaNix.LiteTextBox txtDescription;
		private Label lblCode;
		private DrasaNix.LiteTextBox txtCode;
		private DrasaNix.LiteTable lvItems;

		private DrasaNix.LiteButton cmdCancel;
		private DrasaNix.LiteButton cmdAccept;
		private DrasaNix.LiteToolbar tbMain;

		private DrasaNix.Separator separator3;
		private DrasaNix.LiteButton cmdClose;
		private DrasaNix.Separator separator2;
		private DrasaNix.LiteButton cmdDelete;
		private DrasaNix.LiteButton cmdNew;
		private DrasaNix.LiteButton cmdSave;
		private DrasaNix.Separator separator1;
		private DrasaNix.LiteButton cmdNext;
		private DrasaNix.LiteButton cmdPrevious;
		private DrasaNix.LiteGroup gbMain;
		private DrasaNix.LiteComboBox cmbYear;
		private DrasaNix.LiteComboBox cmbMonth;
		internal Label lblMonth;
		private DrasaNix.Mes Calendar;
		private DrasaNix.LiteGroup gbDayData;
		private DrasaNix.LiteComboBox cmbIncidentWorkday;
		private DrasaNix.LiteComboBox cmbIncident;
		public Label lblIncident;
		private DrasaNix.LiteComboBox cmbVariant;
		private DrasaNix.LiteTextBox txtCalendarNotes;
		private DrasaNix.LiteComboBox cmbDayType;
		public Label lblWorkday;
		public Label lblDayType;
		public Label lblVariant;
		public Label lblCalendarNotes;
		private DrasaNix.LiteButton cmdApplyChanges;
		private DrasaNix.LiteButton cmdClearDays;
		private DrasaNix.LiteGroup group2;
		private DrasaNix.LiteButton cmdCalendarGenerate;

		private DrasaNix.LiteButton cmdAssignCalendar;
		private System.ComponentModel.IContainer components;

		private DrasaNix.LiteButton cmdApplyCalendar;
		private DrasaNix.ProgressBar m_progBar;
		private System.Windows.Forms.CheckBox chkVariantForcesWorkday;
		private NorreTra.CalendarDayKey cdkLegend;
		private DrasaNix.LiteButton m_cmdAnnualView;
		private DrasaNix.LiteButton cmd;
		private DrasaNix.Separator separator5;
		internal Label lblYear;

		#endregion

		#region Form life cycle

		/// <summary>
		/// Snapshot of the loaded calendar's public days. LoadCalendarData refills it from the
		/// database, SaveCalendarData rebuilds it from the days just written, and LoadData sets its
		/// Id.
		/// </summary>
		private CalendarState m_calendarState = new CalendarState("", true);

		/// <summary>
		/// Each load runs only if the previous one succeeded, and only the first error is shown.
		/// </summary>
		public frmCalendarios()
		{
			InitializeComponent();

			// The variant, month and year combos are filled without reading the database, so they
			// run before the reads and are not gated by success.
			LoadVariants();
			LoadMonths();
			LoadYears();

			// LoadListview runs first, and its result gates the three combo loads. LoadDayTypes
			// also fills the legend.
			bool success = LoadListview();
			if (success) success = LoadDayTypes();
			if (success) success = LoadIncidents();
			if (success) success = LoadWorkdays();

			// These lists are created only here. Later loads clear and refill the same lists,
			// while cmdCalendarGenerate_Click replaces them with the lists returned by the
			// generation dialog.
			days = new List<DayData>();
			holidays = new List<DateHoliday>();
			incidents = new List<DateEvent>();
			variants = new List<DateVariant>();

			SetPrivileges();

			// Reports the failure once, after the remaining loads have been skipped.
			if (success == false)
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

			// Adjusts visibility and layout for the install type once all controls exist.
			HideOrShowControls();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Buttons
		private void cmdSave_Click(object sender, EventArgs e)
		{
			Save();
		}

		private void cmdPrevious_Click(object sender, EventArgs e)
		{
			// Previous and Next move relative to code, the code of the loaded record, and not the
			// text currently typed in txtCode.
			BD.IDB dr = BD.IDB.Previous("CALENDARIO_PERFIL" + Template.companyId, code);
			LoadData(dr, false);
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void cmdNext_Click(object sender, EventArgs e)
		{
			// Same as cmdPrevious_Click in the other direction.
			BD.IDB dr = BD.IDB.Next("CALENDARIO_PERFIL" + Template.companyId, code);
			LoadData(dr, false);
		}

		private void cmdNew_Click(object sender, EventArgs e)
		{
			// Passing true also clears the code, so the user starts from an empty editor whose
			// edit buttons are disabled.
			NewRecord(true);
		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			Delete();
		}

		#endregion

		#region Core

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
		/// O'Neil becomes O''Neil. A null input is returned as null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Root users keep whatever EnableDisableElements set. For anyone else the four editing
		/// buttons follow the employees privilege: they are enabled only at Modify level and
		/// disabled otherwise, even when a record is loaded.
		/// </summary>
		private void SetPrivileges()
		{
			if (UserInfo.Root == false)
			{
				cmdNew.Enabled = (Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Modify);
				cmdSave.Enabled = (Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Modify);
				cmdDelete.Enabled = (Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Modify);
				cmdAccept.Enabled = (Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Modify);
			}
		}

		/// <summary>
		/// Writes the profile and all of its child data in one transaction, committing only if
		/// every step succeeds. Any failure rolls everything back. Punch recalculation starts only
		/// after a successful commit.
		/// </summary>
		private void Save()
		{
			// A validation failure leaves everything untouched, and IsValid has already marked the
			// empty fields.
			if (IsValid())
			{
				UseWaitCursor = true;
				bool success;
				// newRecord decides between insert and update of the profile row. NewRecord sets
				// it, and LoadData clears it once a stored record is shown.
				if (newRecord)
				{
					string[] columns = { "Codigo", "Descripcion", "PrimerDia", "Metodo", "UltimoPais" };
					// firstDay, useWeekday and m_LastCountrySelected hold the values from the last
					// LoadData or the last accepted generation dialog.
					string[] values = { code, txtDescription.Text, Utils.Conversor.DateToString(firstDay), Utils.Conversor.BoolToString(useWeekday), m_LastCountrySelected };

					// Every write below goes through the same transaction field, which is what
					// lets the rollback at the end undo all of them.
					success = transaction.TransactionSave("CALENDARIO_PERFIL" + Template.companyId, columns, values, false);
				}
				else
				{
					string[] columns = { "Descripcion", "PrimerDia", "Metodo", "UltimoPais" };
					string[] values = { txtDescription.Text, Utils.Conversor.DateToString(firstDay), Utils.Conversor.BoolToString(useWeekday), m_LastCountrySelected};

					// An existing record keeps its code, so Codigo is used only in the WHERE
					// clause and is not rewritten.
					success = transaction.TransactionSave("CALENDARIO_PERFIL" + Template.companyId, columns, values, "Codigo = '" + EscapeSql(code) + "'", false);
				}

				// The modified days are read before SaveCalendarData clears Calendar's modification
				// log, so the closures of the days being saved are recalculated after the commit.
				List<DateTime> lModifiedDays = GetModifiedDays();
				// SaveCalendarData runs first because it needs Calendar's modification log, which
				// it clears on success. Each later step runs only if all earlier ones succeeded.
				if (success) success = SaveCalendarData(Calendar.Year);
				if (success) success = SaveGenerationSettings();
				if (success) success = SaveIncidentSettings();
				if (success) success = SaveVariantSettings();
				if (success) success = SaveHolidays();
				// The commit is one of the chained steps, so a failed commit also leads to the
				// rollback below.
				if (success) success = transaction.CommitTransaction();

				if (success == false)
				{
					transaction.RollbackTransaction();
				}

				if (success)
				{
					// The recalculation runs off the UI thread. closeBw_DoWork receives the
					// calendar code and the day list through calModifications.
					BackgroundWorker closeBw = new BackgroundWorker();

					closeBw.DoWork += new DoWorkEventHandler(closeBw_DoWork);
					closeBw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(closeBw_RunWorkerCompleted);
					
					// The code is captured here because LoadListview below calls NewRecord(true),
					// which empties code before the worker would read it.
					CalendarModifications calModifications = new CalendarModifications() { CalendarId = code, ModifiedDays = lModifiedDays };
					// The busy flag is set before the worker starts, so FormClosing refuses to
					// close the form while closures are being recalculated.
					lock (m_bIsBusy)
					{
						m_bIsBusy = true;
					}
					closeBw.RunWorkerAsync(calModifications);
					
				}

				if (success == false)
				{
					MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					// Reloading the list also runs NewRecord(true), which clears the editor after
					// a successful save.
					LoadListview();
				}
				UseWaitCursor = false;
			}
		}

		/// <summary>
		/// Each child table is saved as a full replace: all rows for the calendar are deleted, then
		/// the in-memory list is reinserted. The loop stops at the first failed insert.
		/// </summary>
		private bool SaveGenerationSettings()
		{
			bool success;
			string[] columns = { "IdCalendario", "Posicion", "IdTipoDia", "IdVariante" };
			// An empty days list leaves just the delete, so the calendar ends up with no
			// generation rows.
			success = (transaction.TransactionDelete("CALENDARIO_GENERACION" + Template.companyId, "IdCalendario = '" + EscapeSql(code) + "'"));

			for (int i = 0; success && i < days.Count; i++)
			{
				// Posicion stores the list index, and LoadGenerationSettings reads back ORDER BY
				// Posicion to rebuild the same cycle order.
				string[] values = { code, i.ToString(), days[i].DayTypeId, days[i].VariantId };
				success = (transaction.TransactionSave("CALENDARIO_GENERACION" + Template.companyId, columns, values, false));
			}
			return success;
		}

		private bool SaveIncidentSettings()
		{
			bool success;
			string[] columns = { "IdCalendario", "FechaInicio", "FechaFin", "IdIncidencia", "AplicarDias" };
			success = (transaction.TransactionDelete("CALENDARIO_INCIDENCIAS" + Template.companyId, "IdCalendario = '" + EscapeSql(code) + "'"));

			for (int i = 0; success && i < incidents.Count; i++)
			{
				// ApplyTo is stored as its integer value, and LoadIncidentSettings casts it back
				// to EventDays.
				string[] values = { code, Utils.Conversor.DateToString(incidents[i].Start),
								  Utils.Conversor.DateToString(incidents[i].Ending), incidents[i].EventId,
								  ((int)incidents[i].ApplyTo).ToString() };
				success = (transaction.TransactionSave("CALENDARIO_INCIDENCIAS" + Template.companyId, columns, values, false));
			}
			return success;
		}

		private bool SaveVariantSettings()
		{
			bool success;
			string[] columns = { "IdCalendario", "FechaInicio", "FechaFin", "IdVariante", "TipoVariante" };
			success = (transaction.TransactionDelete("CALENDARIO_VARIANTES" + Template.companyId, "IdCalendario = '" + EscapeSql(code) + "'"));

			for (int i = 0; success && i < variants.Count; i++)
			{
				// VariantType is stored as an integer in TipoVariante and cast back by
				// LoadVariantSettings.
				string[] values = { code, Utils.Conversor.DateToString(variants[i].Start),
								  Utils.Conversor.DateToString(variants[i].Ending), variants[i].VariantId, ((int)variants[i].VariantType).ToString() };
				success = (transaction.TransactionSave("CALENDARIO_VARIANTES" + Template.companyId, columns, values, false));
			}
			return success;
		}

		private bool SaveHolidays()
		{
			bool success;
			string[] columns = { "IdCalendario", "Fecha", "IdTipoDia" };
			success = (transaction.TransactionDelete("CALENDARIO_FESTIVOS" + Template.companyId, "IdCalendario = '" + EscapeSql(code) + "'"));

			for (int i = 0; success && i < holidays.Count; i++)
			{
				// holidays[i].Date is written unchanged. IsHoliday compares it with a date's MMdd
				// text, so 25 December must be held as 1225.
				string[] values = { code, holidays[i].Date, holidays[i].DayTypeId };
				success = (transaction.TransactionSave("CALENDARIO_FESTIVOS" + Template.companyId, columns, values, false));
			}
			return success;
		}

		/// <summary>
		/// For each modified day, the public row for that date is deleted and the new value is
		/// inserted, so a date never has two public rows. m_calendarState.m_days is rebuilt from
		/// only the days that were written successfully.
		/// </summary>
		private bool SaveCalendarData(int year)
		{
			// Only the days Calendar reports as changed are written, so days left unchanged in the
			// database keep their stored rows.
			Dictionary<string, LogCalendar> logCalendar = Calendar.GetModifiedDays();
			string[] columns = { "IdCalendario", "Fecha", "Publico", "IdTipoDia", "IdVariante", "TipoVariante", "IdIncidencia", "IdHorario" , "Observaciones"};
			string[] values;
			bool success = true;

            m_calendarState.m_days.Clear();
			foreach (KeyValuePair<string, LogCalendar> _logCalendar in logCalendar)
			{
				// Publico comes from Calendar.Public, which the designer sets to true, matching
				// the Publico = 1 filter of the delete below.
				values = new[]
				             {
				             	code, _logCalendar.Value.NewValue.Date,
                                Utils.Conversor.BoolToString(Calendar.Public), _logCalendar.Value.NewValue.DayTypeId,
                                _logCalendar.Value.NewValue.VariantId, ((int)_logCalendar.Value.NewValue.VariantType).ToString(),
                                _logCalendar.Value.NewValue.EventId, _logCalendar.Value.NewValue.WorkdayId,_logCalendar.Value.NewValue.Comments
				             };
				// success is chained with &&, so after the first failure the remaining days skip
				// both the delete and the insert, while the loop still runs to its end.
				success = success && (transaction.TransactionDelete("CALENDARIO" + Template.companyId, "IdCalendario = '" + EscapeSql(code) + "' AND Fecha = '" + EscapeSql(_logCalendar.Value.NewValue.Date) + "' AND Publico = 1"));
				if (success)
				    success = (transaction.TransactionSave("CALENDARIO" + Template.companyId, columns, values, false));

			    if (success)
			        m_calendarState.m_days.Add(new DayState(Conversor.StringToDate(_logCalendar.Value.NewValue.Date), _logCalendar.Value.NewValue.DayTypeId,
                        _logCalendar.Value.NewValue.VariantId, _logCalendar.Value.NewValue.VariantType, _logCalendar.Value.NewValue.EventId, _logCalendar.Value.NewValue.WorkdayId, _logCalendar.Value.NewValue.Comments));
			}
			if (success)
			{
				// After saving, the year selector returns to the current year and the in-memory
				// day log is cleared.
				cmbYear.SelectItem(DateTime.Now.Year.ToString());
			    Calendar.AllDaysInfo.Clear();
			}

			return success;
		}

		/// <summary>
		/// Keeps only the child elements whose first child text equals the date in short date
		/// format, using the current culture.
		/// </summary>
		private string ExtractDay(DateTime dateTime, string szXml)
		{
			// The document element's children must each have at least one child node, because
			// ChildNodes[0] is read from each. For 5 March 2024 under a culture that writes
			// dd/MM/yyyy, only children whose first child reads 05/03/2024 are kept.
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(szXml);

			for (int i = 0; i < xmlDocument.DocumentElement.ChildNodes.Count; ++i)
			{
				if (xmlDocument.DocumentElement.ChildNodes[i].ChildNodes[0].InnerText !=
					dateTime.ToShortDateString())
				{
					xmlDocument.DocumentElement.RemoveChild(xmlDocument.DocumentElement.ChildNodes[i]);
					// RemoveChild shifts the later nodes down one slot. Stepping i back re-checks
					// the node that moved into slot i.
					--i;
				}
			}

			// Returns the same document serialised again. When no child matches, only an empty
			// document element is left.
			return xmlDocument.OuterXml;
		}

		/// <summary>
		/// Recalculates punch closures for every employee on this calendar and every modified day.
		/// It stops at the first failure. Days where the employee has a private calendar entry are
		/// skipped, because the public change does not apply to them.
		/// </summary>
		private bool CloseModifiedDays(string calendarId, List<DateTime> modDays)
		{
			Utils.DayInfo dayInfo = new DayInfo();
			bool success = true;
			IDB dr = IDB.Create();

			string employeeId;
			// closure uses frmMain's DbManager. closure and calManager are created once and reused
			// for every employee and day, and StartManagers is called once before the loop.
			var closure = new TelneBex.Punches.PunchClosure(Template.companyId, frmMain.GetInstance().DbManager);
			var calManager = new CalendarManager(Template.companyId);
			closure.StartManagers(true);

			if (success)
				dr.Query(string.Format("SELECT Codigo FROM EMPLEADOS{0} WHERE IdCalendario = '{1}'", Template.companyId, EscapeSql(calendarId)));
			success = !dr.HasErrors;

			// The employee reader stays open while each employee's days are processed. The other
			// queries in the loop open their own readers.
			while (success && dr.Read())
			{
				employeeId = dr.GetString("Codigo");
				for (int i = 0; i < modDays.Count && success; i++)
				{
					if (!ExistsPrivateConf(employeeId, modDays[i]))
					{
						// schedule starts empty for each day, so ProcessPunches gets an empty
						// schedule when neither branch below sets one.
						var schedule = string.Empty;
						if (success)
						{
							success = calManager.GetDayInfo(modDays[i], employeeId, out dayInfo);
							// A variant with VariantType.Variant takes its schedule from the
							// employee's workday variant. Otherwise the schedule already recorded
							// in the day's closure is reused.
							if (!string.IsNullOrEmpty(dayInfo.VariantId) && dayInfo.VariantType == VariantType.Variant)
							{
								var employee = closure.GetEmployee(employeeId);
								closure.SearchVariant(employee.WorkdayId, dayInfo.VariantId, ref schedule);
							}
							else if (success)
								success = GetWorkday(employeeId, modDays[i], out schedule);
						}

						// Existing closures for that single day are overwritten.
						if (success)
							success = closure.ProcessPunches(
								ClosureOverwrite.OverwriteDayPuncheClosures,
								employeeId,
								DateTimeRange.FromDay(modDays[i]),
								schedule,
								true,
								null);
					}
				}
			}
			// The reader is closed once, after the loop ends because of a failure or because the
			// employees have run out.
			dr.CloseReader();

			return success;
		}

		/// <summary>
		/// Funcion para comprobar si el dia tiene seteado el calendario privado
		/// </summary>		
		public bool ExistsPrivateConf(string employeeId, DateTime dateTime)
		{
			bool success;
			// Looks in CALENDARIO for a row with Publico = 0 whose IdCalendario equals the
			// employee code on that date. Any such row counts, whatever else it holds.
			IDB dr = IDB.Create(string.Format("SELECT IdCalendario FROM CALENDARIO{0} WHERE IdCalendario = '{1}' AND Publico = 0 AND Fecha = '{2}'", Template.companyId, EscapeSql(employeeId), Utils.Conversor.DateToString(dateTime)));
			success = dr.HasRows;
			dr.CloseReader();
			return success;
		}

		public bool GetWorkday(string szEmpId, DateTime day, out string szSchedule)
		{
			IDB dr = IDB.Create();
			szSchedule = string.Empty;

			dr.Query(string.Format(
				"SELECT Incidencia FROM CIERRE{0} WHERE Fecha = '{1}' AND IdEmpleado = '{2}' AND TipoDia <> 'I' AND TipoDia <> 'D'",
				Template.companyId, Utils.Conversor.DateToString(day), EscapeSql(szEmpId)));
			if (dr.Read())
				szSchedule = dr.GetString("Incidencia");
			dr.CloseReader();

			return !dr.HasErrors;
		}

		/// <summary>
		/// Marks every empty required field, not just the first one, so the user sees all errors at
		/// once.
		/// </summary>
		private bool IsValid()
		{
			bool isValid = true;

			// Only an exactly empty string fails, so text made only of spaces passes.
			if (txtCode.Text == string.Empty)
			{
				txtCode.SetError(ZallaTec.Idioma.Miscelanea.NoBlankField);
				isValid = false;
			}

			if (txtDescription.Text == string.Empty)
			{
				txtDescription.SetError(ZallaTec.Idioma.Miscelanea.NoBlankField);
				isValid = false;
			}

			return isValid;
		}

		/// <summary>
		/// Collects the distinct employee codes that the join returns for calendarId, in reader
		/// order. It returns an empty array when nothing matches.
		/// </summary>
		private string[] GetUsersHavingCalendar(string calendarId)
		{
			List<string> lEmployeeIds = new List<string>();
			string strQuery = string.Format("SELECT DISTINCT e.Codigo FROM EMPLEADOS{0} e INNER JOIN CALENDARIO{0} c ON (e.IdCalendario = {1} AND c.Publico = 1)", Template.companyId, calendarId);
			IDB dr = IDB.Create(strQuery);

			while (dr.Read())
			{
				lEmployeeIds.Add(dr.GetString("Codigo"));
			}

			dr.CloseReader();

			return lEmployeeIds.ToArray();
		}

		/// <summary>
		/// Converts each modified day key to a DateTime with ToDate, in the dictionary's
		/// enumeration order. Save takes this snapshot before the modification log is cleared.
		/// </summary>
		private List<DateTime> GetModifiedDays()
		{
			Dictionary<string, LogCalendar> modDays = Calendar.GetModifiedDays();
			List<DateTime> lDateTimes = new List<DateTime>();

			foreach (KeyValuePair<string, LogCalendar> pair in modDays)
			{
				lDateTimes.Add(pair.Key.ToDate());
			}
			return lDateTimes;
		}
		#endregion

		#region Database
		/// <summary>
		/// An assigned calendar cannot be deleted if it is the only one. Otherwise its employees
		/// are first moved to the lowest other code, and only then is the calendar deleted. A
		/// calendar with no employees is deleted together with all of its child tables after
		/// confirmation.
		/// </summary>
		private void Delete()
		{
			UseWaitCursor = true;
			bool calDeleted = true;
			// A new, unsaved record has nothing stored, so the method skips to the list reload
			// below, which also clears the editor.
			if (!newRecord)
			{
				if (CalendarAssigned(code))
				{
					// The count includes this profile, so a count of 1 means there is no other
					// calendar to move the employees to.
					long recordCount = IDB.Scalar("SELECT COUNT(Codigo) FROM CALENDARIO_PERFIL" + Template.companyId);
					// Scalar returns -1 on a query error.
					if (recordCount != -1)
					{
						if (recordCount == 1)
						{
							MessageBox.Show(ZallaTec.Idioma.MessageBoxText.CannotDeleteLastCalendar, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							// MIN(Codigo) can come back without leading zeros, so it is padded to
							// the calendar code length before being used as a key.
							string szCalendar = IDB.Scalar("SELECT MIN(Codigo) FROM CALENDARIO_PERFIL" + Template.companyId + " WHERE Codigo <> '" + EscapeSql(code) + "'").ToString().PadLeft(CommonData.CodeLenghts.CodeLengths.CalendarId, '0');
							if (MessageBox.Show(String.Format(ZallaTec.Idioma.MessageBoxText.AnotherCalendarWillBeAssigned, szCalendar), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
							{
								// Employees are moved before anything is deleted, so a failed move
								// deletes nothing. In this branch only the public days and the
								// profile row are removed.
								if (UpdateEmployee(szCalendar))
								{
									calDeleted = IDB.Delete("CALENDARIO" + Template.companyId, "IdCalendario = '" + EscapeSql(code) + "' AND Publico = 1");
									if (calDeleted) 
										calDeleted = IDB.Delete("CALENDARIO_PERFIL" + Template.companyId, "Codigo = '" + EscapeSql(code) + "'");
								}
								else
								{
									MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
							}
						}
					}
					else MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// The deletes run in sequence and stop at the first failure. NewRecord(true)
					// runs either way, and the message below reports any failure.
					if (MessageBox.Show(ZallaTec.Idioma.MessageBoxText.DeleteCurrentRecord, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						calDeleted = IDB.Delete("CALENDARIO" + Template.companyId, "IdCalendario = '" + EscapeSql(code) + "' AND Publico = 1");
						if (calDeleted)
							calDeleted = IDB.Delete("CALENDARIO_PERFIL" + Template.companyId, "Codigo = '" + EscapeSql(code) + "'");
						if (calDeleted)
							calDeleted = IDB.Delete("CALENDARIO_GENERACION" + Template.companyId, "IdCalendario = '" + EscapeSql(code) + "'");
						if (calDeleted)
							calDeleted = IDB.Delete("CALENDARIO_INCIDENCIAS" + Template.companyId, "IdCalendario = '" + EscapeSql(code) + "'");
						if (calDeleted)
							calDeleted = IDB.Delete("CALENDARIO_VARIANTES" + Template.companyId, "IdCalendario = '" + EscapeSql(code) + "'");
						if (calDeleted)
							calDeleted = IDB.Delete("CALENDARIO_FESTIVOS" + Template.companyId, "IdCalendario = '" + EscapeSql(code) + "'");
						NewRecord(true);
					}
				}
			}
			// calDeleted starts true, so a declined confirmation, the last-calendar warning and a
			// new record all reload the list and clear the editor even though nothing was deleted.
			if (calDeleted) LoadListview();
			else MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			UseWaitCursor = false;
		}

		/// <summary>
		/// Moves every employee from the current code to szCal in one statement. It reads code, so
		/// it must run while the record being deleted is still loaded.
		/// </summary>
		private bool UpdateEmployee(string szCal)
		{
			return IDB.NonQuery(string.Format("UPDATE EMPLEADOS{0} SET IdCalendario = '{1}' WHERE IdCalendario = '{2}'", Template.companyId, EscapeSql(szCal), EscapeSql(code)));
		}

		/// <summary>
		/// True when at least one employee has IdCalendario equal to szCal. A negative Scalar
		/// result, as on a query error, counts as not assigned.
		/// </summary>
		private bool CalendarAssigned(string szCal)
		{
			return IDB.Scalar(string.Format("SELECT COUNT(Codigo) FROM EMPLEADOS{0} WHERE IdCalendario = {1}", Template.companyId, szCal)) > 0;
		}

		/// <summary>
		/// Loads the profile row the reader is positioned on. If there is no row and clearScreen is
		/// true, the form switches to a new record under the typed code. If clearScreen is false,
		/// the screen is left untouched, so Previous and Next at the ends of the list do nothing.
		/// </summary>
		private void LoadData(IDB dr, bool clearScreen)
		{
			UseWaitCursor = true;
			// A reader with errors skips straight to the error message, and the reader is still
			// closed at the end.
			bool success = !dr.HasErrors;
			if (success)
			{
				if (dr.Read())
				{
					// A calendar the user may not see is rejected before any field changes, so the
					// previous record stays on screen.
					if (!Privileges.CanSeeCalendar(dr.GetString("Codigo")))
					{
						dr.CloseReader();
						MessageBox.Show(ZallaTec.Idioma.MessageBoxText.NotYourCalendar);
						return;
					}

					// Enables the edit buttons for a stored record. SetPrivileges, called inside,
					// can disable some of them again.
					EnableDisableElements(false);

					// Selects and scrolls to the row with this code when the list contains it.
					int ind = tmItems.Rows.IndexOf(dr.GetString("Codigo"), 0);
					if (ind != -1)
					{
						tmItems.Selections.SelectRow(ind);
						tmItems.Table.EnsureVisible(ind, 0);
					}

					txtCode.Text = dr.GetString("Codigo");
					m_calendarState.Id = txtCode.Text;
					txtDescription.Text = dr.GetString("Descripcion");
					useWeekday = dr.GetBool("Metodo");
					firstDay = Conversor.StringToDate(dr.GetString("PrimerDia"));
					// An empty UltimoPais keeps the previous value of m_LastCountrySelected.
					if (!string.IsNullOrEmpty(dr.GetString("UltimoPais")))
					{
						m_LastCountrySelected = dr.GetString("UltimoPais");
					}

					// code is set before the child loads because each of their queries filters on
					// it.
					code = txtCode.Text;

					// The child loads stop at the first failure, and newRecord is cleared
					// afterwards either way.
					success = LoadCalendarData();
					if (success) success = LoadGenerationSettings();
					if (success) success = LoadIncidentSettings();
					if (success) success = LoadVariantSettings();
					if (success) success = LoadHolidays();

					newRecord = false;

					// Clears the list selection when it points at a different code than the one
					// loaded, for example after Previous or Next.
					if (lvItems.SelectedItems.Length > 0 && code != lvItems.SelectedItems[0].Cells[0].Text)
						lvItems.TableModel.Selections.Clear();
				}
				else
				{
					// With no stored row, the typed code becomes the code of a new record.
					code = txtCode.Text;
					if (clearScreen)
						NewRecord();
				}
			}

			if (success == false)
			{
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			dr.CloseReader();
			UseWaitCursor = false;
		}

		/// <summary>
		/// Loads the public days of the year shown in cmbYear into both Calendar and
		/// m_calendarState. Fecha is stored as yyyyMMdd, so "20240315" gives month 03 and day 15.
		/// </summary>
		private bool LoadCalendarData()
		{
			int day;
			int month;
			var szCalendarYear = cmbYear.Text;
			// The LIKE filter takes the year from cmbYear, not from Calendar.Year, so cmbYear must
			// already show the wanted year. For 2024 the pattern is 2024%.
			IDB dr = IDB.Create(string.Format("SELECT Fecha, IdTipoDia, IdVariante, IdIncidencia, TipoVariante, IdHorario, Observaciones FROM CALENDARIO{0} WHERE Fecha LIKE '{2}%' AND IdCalendario='{1}' AND Publico = 1 ORDER BY Fecha", Template.companyId, EscapeSql(code), EscapeSql(szCalendarYear)));

			// Both the state snapshot and Calendar's log are emptied first, so days from the
			// previous calendar or year do not linger.
			m_calendarState.m_days.Clear();
            Calendar.AllDaysInfo.Clear();
			while (dr.Read())
			{
				day = Conversor.StringToInt(dr.GetString("Fecha").Substring(6, 2));
				month = Conversor.StringToInt(dr.GetString("Fecha").Substring(4, 2));

			    var dayInfo = new DayInfo
			                      {
			                          Comments = dr.GetString("Observaciones"),
			                          Date = dr.GetString("Fecha"),
			                          DayTypeId = dr.GetString("IdTipoDia"),
			                          EventId = dr.GetString("IdIncidencia"),
			                          VariantId = dr.GetString("IdVariante"),
			                          VariantType = (VariantType)dr.GetInt("TipoVariante"),
			                          WorkdayId = dr.GetString("IdHorario")
			                      };

				Calendar.AddCalendarModification(dayInfo);
                m_calendarState.m_days.Add(new DayState(new DateTime(int.Parse(szCalendarYear), month, day), dayInfo.DayTypeId, dayInfo.VariantId,
                    dayInfo.VariantType,  dayInfo.EventId, dayInfo.WorkdayId, dayInfo.Comments));

			}

			// A year with no stored days shows an empty month.
			if (!dr.HasRows)
			{
				Calendar.ClearDays();
			}
			else
			{
				Calendar.Year = Convert.ToInt32(cmbYear.Text);
				Calendar.Month = Convert.ToInt32(cmbMonth.SelectedKey);
				Calendar.FillDays();
			}

			dr.CloseReader();
			// The displayed month always returns to the current month after a load.
			Calendar.Month = DateTime.Now.Month;
		    return !dr.HasErrors;
		}

		private bool LoadGenerationSettings()
		{
			IDB dr = IDB.Create();
			days.Clear();

			dr.Query("SELECT IdTipoDia, IdVariante, TipoVariante FROM CALENDARIO_GENERACION" + Template.companyId + " WHERE IdCalendario = '" + EscapeSql(code) + "' ORDER BY Posicion");
			while (dr.Read())
			{
				// Rows without TipoVariante default to VariantType.Variant.
				DayData dayData = new DayData { DayTypeId = dr.GetString("IdTipoDia"), VariantId = dr.GetString("IdVariante"), VariantType = (VariantType)dr.GetInt("TipoVariante", (int)VariantType.Variant) };
				days.Add(dayData);
			}
			dr.CloseReader();
			return !dr.HasErrors;
		}

		private bool LoadIncidentSettings()
		{
			IDB dr = IDB.Create();
			incidents.Clear();

			// Rows come back ordered by FechaInicio. Because SetIncident takes the first covering
			// range, the range that starts earliest wins after a load.
			dr.Query("SELECT FechaInicio, FechaFin, IdIncidencia, AplicarDias FROM CALENDARIO_INCIDENCIAS" + Template.companyId + " WHERE IdCalendario = '" + EscapeSql(code) + "' ORDER BY FechaInicio");
			while (dr.Read())
			{
				DateEvent dateEvent = new DateEvent
				              	{
				              		Start = Conversor.StringToDate(dr.GetString("FechaInicio")),
				              		Ending = Conversor.StringToDate(dr.GetString("FechaFin")),
				              		EventId = dr.GetString("IdIncidencia"),
				              		ApplyTo = (EventDays)dr.GetInt("AplicarDias")
				              	};
				incidents.Add(dateEvent);
			}
			dr.CloseReader();
			return !dr.HasErrors;
		}

		private bool LoadVariantSettings()
		{
			IDB dr = IDB.Create();
			variants.Clear();

			// Ordered by FechaInicio, so SetVariant picks the earliest-starting range that covers
			// a date.
			dr.Query("SELECT FechaInicio, FechaFin, IdVariante, TipoVariante FROM CALENDARIO_VARIANTES" + Template.companyId + " WHERE IdCalendario = '" + EscapeSql(code) + "' ORDER BY FechaInicio");
			while (dr.Read())
			{
				DateVariant dateVariant = new DateVariant
				{
					Start = Conversor.StringToDate(dr.GetString("FechaInicio")),
					Ending = Conversor.StringToDate(dr.GetString("FechaFin")),
					VariantId = dr.GetString("IdVariante"),
					VariantType = (VariantType)dr.GetInt("TipoVariante")
				};
				variants.Add(dateVariant);
			}
			dr.CloseReader();
			return !dr.HasErrors;
		}

		/// <summary>
		/// Rebuilds the list from the database. It ends by calling NewRecord(true), so any callers
		/// lose the record being edited.
		/// </summary>
		private bool LoadListview()
		{
			IDB dr = IDB.Create(string.Format("SELECT Codigo, Descripcion FROM CALENDARIO_PERFIL{0} ORDER BY Codigo", Template.companyId));
			// The rows are rebuilt from scratch in Codigo order.
			lvItems.TableModel.Rows.Clear();

			while (dr.Read())
			{
				XPTable.Models.Row row = new XPTable.Models.Row(new string[] { dr.GetString("Codigo"), dr.GetString("Descripcion") });
				lvItems.TableModel.Rows.Add(row);
			}

			dr.CloseReader();
			NewRecord(true);

			return !dr.HasErrors;
		}

		private bool LoadDayTypes()
		{
			cmbDayType.Clear();
			// Each item shows the code and description and carries the code as its key, which
			// cmdApplyChanges_Click reads back through SelectedKey. CalendarValues is a
			// Dictionary, so each code must appear only once in the reader.
			IDB dr = FormattedFormTemplate.ComboManager.GetReader(NorreTra.Databases.ComboItems.Daytypes);
			while (dr.Read())
			{
				cmbDayType.AddItem(dr.GetString("Codigo") + " - " + dr.GetString("Descripcion"), dr.GetString("Codigo"));
				// The legend gets one entry per day type code.
				cdkLegend.CalendarValues.Add(dr.GetString("Codigo"), dr.GetString("Descripcion"));
			}
			cdkLegend.UpdateDayTypeLabel();
			dr.CloseReader();

			// An empty day type list leaves nothing selected.
			if (cmbDayType.ItemCount > 0)
			{
				cmbDayType.SelectedIndex = 0;
			}

			return !dr.HasErrors;
		}

		private bool LoadHolidays()
		{
			IDB dr = IDB.Create();
			holidays.Clear();

			dr.Query("SELECT Fecha, IdTipoDia FROM CALENDARIO_FESTIVOS" + Template.companyId + " WHERE IdCalendario = '" + EscapeSql(code) + "' ORDER BY Fecha");
			while (dr.Read())
			{
				// Fecha is kept as stored text, and IsHoliday needs it in MMdd form.
				DateHoliday dateHoliday = new DateHoliday { Date = dr.GetString("Fecha"), DayTypeId = dr.GetString("IdTipoDia") };
				holidays.Add(dateHoliday);
			}
			dr.CloseReader();
			return !dr.HasErrors;
		}

		private bool LoadIncidents()
		{
			cmbIncident.Clear();
			// The first entry means "none". ApplyChanges maps its key back to an empty incident.
			cmbIncident.AddItem(ZallaTec.Idioma.Miscelanea.NoneF, ZallaTec.Idioma.Miscelanea.None);
            bool success = FormattedFormTemplate.ComboManager.FillCombo(cmbIncident, false, NorreTra.Databases.ComboItems.Incidences);
			// The combo starts on the none entry.
			cmbIncident.SelectItem(ZallaTec.Idioma.Miscelanea.None);

			return success;
		}

		private bool LoadWorkdays()
		{
			IDB dr = IDB.Create();
			cmbIncidentWorkday.Clear();
			// Miscelanea.None is both the text and the key of the first entry.
			// cmdApplyChanges_Click maps that key to an empty WorkdayId.
			cmbIncidentWorkday.AddItem(ZallaTec.Idioma.Miscelanea.None, ZallaTec.Idioma.Miscelanea.None);

			dr.Query(string.Format("SELECT Codigo, Descripcion FROM HORARIOS{0}", Template.companyId));
			while (dr.Read())
			{
				cmbIncidentWorkday.AddItem(dr.GetString("Codigo") + " - " + dr.GetString("Descripcion"), dr.GetString("Codigo"));
			}
			dr.CloseReader();

			cmbIncidentWorkday.SelectedIndex = 0;

			return !dr.HasErrors;
		}

		/// <summary>
		/// The first item, NoneF, carries no key, and key "0" stands for the employee's own
		/// workday. Personnel installs get variants 1 to 2, while other installs get 1 to 9.
		/// </summary>
		private void LoadVariants()
		{
			cmbVariant.Clear();
			// cmdApplyChanges_Click compares the selected key with NoneF to turn this entry into
			// an empty variant.
			cmbVariant.AddItem(ZallaTec.Idioma.Miscelanea.NoneF);
			cmbVariant.AddItem(ZallaTec.Idioma.Miscelanea.EmployeesWorkday, "0");

			int lastVariant = (Template.m_softwareType == Shared.Common.SoftwareType.Personnel) ? 3 : 10;
			for (int ctVar = 1; ctVar < lastVariant; ctVar++)
			{
				cmbVariant.AddItem(ZallaTec.Idioma.Miscelanea.Variant + " " + ctVar, ctVar.ToString());
			}

			cmbVariant.SelectedIndex = 0;
		}

		private void LoadYears()
		{
			// Lists 21 years, from 10 before to 10 after the current year. Index 10 is therefore
			// the current year.
			for (int i = DateTime.Now.Year - 10; i <= DateTime.Now.Year + 10; i++)
			{
				cmbYear.AddItem(i.ToString());
			}

			cmbYear.SelectedIndex = 10;
		}

		private void LoadMonths()
		{
			for (int i = 1; i < 13; i++)
			{
				cmbMonth.AddItem(CalendarFunctions.GetMonthName(i), i.ToString());
			}

			// Month items are in order 1 to 12, so the index is the month minus 1.
			cmbMonth.SelectedIndex = DateTime.Now.Month - 1;
		}
		#endregion

		#region CalendarGeneration
		/// <summary>
		/// Fills every day from initialDate to endingDate inclusive in Calendar.AllDaysInfo. A
		/// holiday takes precedence over the cyclic day pattern. Days already present are
		/// overwritten but keep their OldValue. New days get an empty OldValue. This means both
		/// kinds show up as modified when saved.
		/// </summary>
		private void GenerateCalendar()
		{
			int dayIndex;
			int holidayIndex;

			// calendar is created right after the start index because SetVariant and SetIncident
			// ask it whether a day type is a working day.
			dayIndex = SetPeriod();
			calendar = new CalendarManager(Template.companyId);

			for (DateTime i = initialDate; i <= endingDate; i = i.AddDays(1))
			{
				// Holidays match on month and day only, so the same holiday repeats in every year
				// of the range.
				holidayIndex = IsHoliday(i);

				LogCalendar daySet = new LogCalendar();
				bool add = false;
				// Looks the day up by its yyyyMMdd key, for example 20240315. add records whether
				// a new entry has to be inserted once it is filled.
				if (!Calendar.AllDaysInfo.TryGetValue(i.ToString("yyyyMMdd"), out daySet))
				{
					add = true;
				}

				// A holiday clears variant, incident, schedule and notes, leaving only its own day
				// type.
				if (holidayIndex != -1)
				{
					daySet.NewValue.DayTypeId = holidays[holidayIndex].DayTypeId;
					daySet.NewValue.VariantId = String.Empty;
					daySet.NewValue.VariantType = VariantType.Variant;
					daySet.NewValue.EventId = String.Empty;
				  daySet.NewValue.WorkdayId = string.Empty;
				  daySet.NewValue.Comments = string.Empty;
				}
				else
				{
					daySet.NewValue.DayTypeId = days[dayIndex].DayTypeId;
					daySet.NewValue.VariantType = days[dayIndex].VariantType;
					daySet.NewValue.VariantId = SetVariant(i, days[dayIndex].DayTypeId, days[dayIndex].VariantId);
					daySet.NewValue.EventId = SetIncident(i, days[dayIndex].DayTypeId);
				  daySet.NewValue.WorkdayId = string.Empty;
				  daySet.NewValue.Comments = string.Empty;
				}

				// Only new entries get their Date set here, because existing entries already carry
				// one.
				if (add)
				{
					daySet.NewValue.Date = i.ToString("yyyyMMdd");
					daySet.OldValue = new DayInfo();
					Calendar.AllDaysInfo.Add((i.ToString("yyyyMMdd")), daySet);
				}
				else
				{
					Calendar.AllDaysInfo[i.ToString("yyyyMMdd")] = daySet;
				}

				// Wraps the pattern index back to 0 after the last entry, so a 7-entry pattern
				// repeats weekly.
				if (dayIndex == days.Count - 1)
					dayIndex = 0;
				else
					dayIndex++;
			}
			// FillDays redraws the view from AllDaysInfo, and the view then returns to the current
			// month.
			Calendar.FillDays();
			Calendar.Month = DateTime.Now.Month;
			// calendar is only valid during generation. SetVariant and SetIncident rely on it, so
			// they must only be called from here.
			calendar.Dispose();
		}

		/// <summary>
		/// Returns the first incident whose date range covers the date and whose ApplyTo rule
		/// accepts the day's working type. It returns an empty string when none matches. The order
		/// of incidents therefore decides which one wins when ranges overlap.
		/// </summary>
		private string SetIncident(DateTime date, string dayTypeId)
		{
			Utils.DayType dayType;
			for (int i = 0; i < incidents.Count; i++)
			{
				if (incidents[i].Start <= date && incidents[i].Ending >= date)
				{
					// IsWorkingDay classifies the day type. Both_days ignores it, IgnoreHolidays
					// accepts anything but NoWork, and OnlyWorkingDays accepts only Workday. A
					// range that rejects the day falls through to the next range.
					dayType = calendar.IsWorkingDay(dayTypeId);

					switch (incidents[i].ApplyTo)
					{
						case EventDays.Both_days:
							return incidents[i].EventId;
						case EventDays.IgnoreHolidays:
							if (dayType != Utils.DayType.NoWork)
								return incidents[i].EventId;
							break;
						case EventDays.OnlyWorkingDays:
							if (dayType == Utils.DayType.Workday)
								return incidents[i].EventId;
							break;
					}
				}
			}

			return String.Empty;
		}

		/// <summary>
		/// Non-working days always keep the pattern's variant. For other days, the first variant
		/// range covering the date replaces it.
		/// </summary>
		private string SetVariant(DateTime date, string dayTypeId, string variantId)
		{
			Utils.DayType dayType = calendar.IsWorkingDay(dayTypeId);

			// For example, a range from 1 to 10 March with variant 2 turns a working 5 March into
			// variant 2, while 11 March keeps the pattern's variant.
			for (int i = 0; (dayType != Utils.DayType.NoWork && i < variants.Count); i++)
			{
				if (variants[i].Start <= date && variants[i].Ending >= date)
				{
					return variants[i].VariantId;
				}
			}

			return variantId;
		}

		/// <summary>
		/// Returns the index into days for initialDate, so the pattern lines up with firstDay. days
		/// must not be empty. If firstDay is 10 days after initialDate and the pattern has 7 days,
		/// 10 % 7 = 3 and the index is (7 - 3) % 7 = 4. Counting forward four more steps from
		/// initialDate then lands on index 0 at firstDay.
		/// </summary>
		private int SetPeriod()
		{
			int index;

			// Equal dates take the else branch and give index 0.
			if (firstDay > initialDate)
			{
				index = (int)(firstDay - initialDate).TotalDays % days.Count;
				// The outer % days.Count maps a remainder of 0 back to 0 and not to days.Count.
				// This keeps the index in range.
				if (index != 0)
					index = (days.Count - index) % days.Count;
			}
			else
			{
				// If firstDay is 10 days before initialDate and the pattern has 7 days,
				// initialDate starts at index 10 % 7 = 3.
				index = (int)(initialDate - firstDay).TotalDays % days.Count;
			}

			return index;
		}

		/// <summary>
		/// Returns the index of the first holiday whose stored MMdd equals the date, or -1.
		/// Duplicate dates resolve to the earliest entry.
		/// </summary>
		private int IsHoliday(DateTime date)
		{
			for (int i = 0; i < holidays.Count; ++i)
			{
				if (holidays[i].Date == date.ToString("MMdd"))
					return i;
			}

			return -1;
		}
		#endregion

		#region kbd
		/// <summary>
		/// Keeps the typed code. LoadData uses it when the typed code is not stored yet.
		/// </summary>
		private void NewRecord()
		{
			NewRecord(false);
		}

		/// <summary>
		/// With cleanAll, the code is cleared and input is disabled until a code is typed. Without
		/// it, the typed code is kept for a new record.
		/// </summary>
		private void NewRecord(bool cleanAll)
		{
			txtDescription.Text = string.Empty;
		    Calendar.ClearDays();
            Calendar.AllDaysInfo.Clear();
			// days is still null when the constructor's LoadListview calls this before the lists
			// are created.
			if (days != null)
			{
				days.Clear();
				holidays.Clear();
				incidents.Clear();
				variants.Clear();
				tmItems.Selections.Clear();
			}

			// From here on Save inserts a profile row, and Delete has nothing stored to remove.
			newRecord = true;
			// With cleanAll true the editing buttons stay disabled until txtCode_Leave loads or
			// starts a record. Otherwise they are enabled for the new record.
			EnableDisableElements(cleanAll);

			if (cleanAll)
			{
				txtCode.Text = string.Empty;
				code = string.Empty;
				txtCode.Focus();
				// ClearDays followed by FillDays leaves an empty month drawn on screen.
				Calendar.ClearDays();
				Calendar.FillDays();
			}
			else
			{
				code = txtCode.Text;
				txtDescription.Focus();
			}
		}

		/// <summary>
		/// cleanAll true disables the nine editing buttons below, and false enables them.
		/// </summary>
		private void EnableDisableElements(bool cleanAll)
		{
			cmdApplyCalendar.Enabled = !cleanAll;
			cmdAccept.Enabled = !cleanAll;
			cmdSave.Enabled = !cleanAll;
			cmdDelete.Enabled = !cleanAll;
			cmdCancel.Enabled = !cleanAll;
			cmdCalendarGenerate.Enabled = !cleanAll;
			cmdClearDays.Enabled = !cleanAll;
			cmdApplyChanges.Enabled = !cleanAll;
			cmdAssignCalendar.Enabled = !cleanAll;
			// Privileges are applied last so they override the enabling done above.
			SetPrivileges();
		}

		private void txtCode_Leave(object sender, EventArgs e)
		{
			// Reloads only when the text differs from the loaded code. The comparison uses the
			// unpadded text, so if the code length were 3, typing 7 while 007 is loaded would
			// reload the same record.
			if (txtCode.Text != string.Empty && txtCode.Text != code)
			{
				// Codes are left-padded with zeros to the calendar code length so that typed codes
				// match stored ones.
				txtCode.Text = txtCode.Text.PadLeft(CommonData.CodeLenghts.CodeLengths.CalendarId, '0');
				IDB dr = IDB.Create("SELECT * FROM CALENDARIO_PERFIL" + Template.companyId + " WHERE Codigo = '" + EscapeSql(txtCode.Text) + "'");
				// clearScreen true turns an unknown code into a new record under that code.
				LoadData(dr, true);
			}
		}

		private void cmdAccept_Click(object sender, System.EventArgs e)
		{
			Save();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// Discards unsaved edits by reloading the stored profile for code. For a new record no
			// row exists, and clearScreen false leaves the screen as it is.
			IDB dr = IDB.Create("SELECT * FROM CALENDARIO_PERFIL" + Template.companyId + " WHERE Codigo = '" + EscapeSql(code) + "'");
			LoadData(dr, false);
		}
		#endregion

		#region Listview events
		private void lvItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && lvItems.SelectedItems.Length != 0)
			{
				Delete();
			}
		}

		private void lvItems_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			if (lvItems.SelectedItems.Count() > 0)
			{
				// Skips the reload when the selected row is already the record shown.
				if (code != lvItems.SelectedItems[0].Cells[0].Text)
				{
					code = lvItems.SelectedItems[0].Cells[0].Text;
					IDB dr = IDB.Create("SELECT * FROM CALENDARIO_PERFIL" + Template.companyId + " WHERE Codigo = '" + EscapeSql(code) + "'");
					LoadData(dr, false);
				}
			}
		}

		#endregion

		#region Calendar creation
		/// <summary>
		/// Show the window in order to create the combinations of daytypes and variants
		/// </summary>
		private void cmdCalendarGenerate_Click(object sender, System.EventArgs e)
		{
			// The dialog receives the current lists and settings. A result other than OK keeps
			// everything as it was.
			CalendarGenerationResult cgr = frmCalendarsGenerate.Open(days, holidays, incidents, variants, firstDay, useWeekday, m_LastCountrySelected);

			if (cgr.DialogResult == DialogResult.OK)
			{
				// The lists are replaced by the ones the dialog returns, and GenerateCalendar then
				// rewrites AllDaysInfo from initialDate to endingDate. Nothing reaches the
				// database until Save.
				days = cgr.Days;
				incidents = cgr.Incidents;
				holidays = cgr.Holidays;
				variants = cgr.Variants;
				firstDay = cgr.FirstDay;
				initialDate = cgr.InitialDate;
				endingDate = cgr.EndingDate;
				useWeekday = cgr.UseWeekday;

				GenerateCalendar();
				// GenerateCalendar does not read m_LastCountrySelected, so taking it after
				// generation changes nothing there.
				m_LastCountrySelected = cgr.LastCountrySelected;
			}

		}
		#endregion

		#region Calendar
		/// <summary>
		/// With several days selected, the day type is blanked, so ApplyChanges keeps each day's
		/// own type. With one day selected, the combo shows that day's type.
		/// </summary>
		void Mes_DaySelected(object sender, EventArgs e)
		{
			// sender is the clicked day. When it is null, the ?. checks below reset the combos to
			// their first entries.
			DrasaNix.ZBDay selectedDay = (DrasaNix.ZBDay)sender;
            List<DrasaNix.ZBDay> selectedDays = Calendar.SelectedDays;
            // The single-day branch calls Single() on this list, which holds exactly one type when
            // exactly one day is selected.
            var selectedDayTypes = selectedDays.Select(d => d.DayTypeId).Distinct().ToList();
            bool exactlyTwoDays = selectedDays.Count > 1;
            bool exactlyOneSelected = Calendar.SelectedDays.Count == 1;
            if(exactlyTwoDays)
			{
                chkVariantForcesWorkday.Checked = false;
				cmbDayType.SelectItem(string.Empty);
			}
            else if(exactlyOneSelected)
                cmbDayType.SelectItem(selectedDayTypes.Single());

			if (string.IsNullOrEmpty(selectedDay?.VariantId))
				cmbVariant.SelectedIndex = 0;
			else
				cmbVariant.SelectItem(selectedDay.VariantId);

            if (!exactlyTwoDays)
                chkVariantForcesWorkday.Checked = selectedDay != null && selectedDay.VariantType == (int)VariantType.Variant;

			if (string.IsNullOrEmpty(selectedDay?.EventId))
				cmbIncident.SelectedIndex = 0;
			else
				cmbIncident.SelectItem(selectedDay.EventId);

			if (string.IsNullOrEmpty(selectedDay?.WorkdayId))
				cmbIncidentWorkday.SelectedIndex = 0;
			else
				cmbIncidentWorkday.SelectItem(selectedDay.WorkdayId);

			// The notes box becomes empty when there is no clicked day.
			txtCalendarNotes.Text = selectedDay?.Comments;

		}

		/// <summary>
		/// Applies the editor values to every selected day in the shown month. Keys are yyyyMMdd
		/// built from the year, the padded month and the padded day text. An empty day type
		/// selection keeps each day's existing type.
		/// </summary>
		private void cmdApplyChanges_Click(object sender, EventArgs e)
		{
			LogCalendar lc = new LogCalendar();
			string key;
			for (int i = 0; i < Calendar.SelectedDays.Count; i++)
			{
				// For Calendar.Year 2024, Month 3 and a day showing 5, the key is 20240305.
				key = Calendar.Year + Calendar.Month.ToString().PadLeft(2, '0') + Calendar.SelectedDays[i].Text.PadLeft(2, '0');
				// The entry for the key is updated and stored back under the same key below.
				Calendar.AllDaysInfo.TryGetValue(key, out lc);

				lc.NewValue.Date = key;
				lc.NewValue.DayTypeId = string.IsNullOrEmpty(cmbDayType.SelectedKey) ? Calendar.SelectedDays[i].DayTypeId : cmbDayType.SelectedKey;
				// Each none entry becomes an empty string, here and for the incident and schedule
				// below.
				lc.NewValue.VariantId = (cmbVariant.SelectedKey == ZallaTec.Idioma.Miscelanea.NoneF ? string.Empty : cmbVariant.SelectedKey);
                // Checked stores VariantType.Variant and unchecked stores VariantType.Workday.
                // CloseModifiedDays takes the schedule from the employee's variant only for
                // Variant.
                lc.NewValue.VariantType = chkVariantForcesWorkday.Checked ? VariantType.Variant : VariantType.Workday;
			    lc.NewValue.EventId = (cmbIncident.SelectedKey == ZallaTec.Idioma.Miscelanea.None ? string.Empty : cmbIncident.SelectedKey);
				lc.NewValue.WorkdayId = (cmbIncidentWorkday.SelectedKey == ZallaTec.Idioma.Miscelanea.None ? string.Empty : cmbIncidentWorkday.SelectedKey);
				lc.NewValue.Comments = txtCalendarNotes.Text;

				Calendar.AllDaysInfo[Calendar.Year + Calendar.Month.ToString().PadLeft(2, '0') +
									Calendar.SelectedDays[i].Text.PadLeft(2, '0')] = lc;
			}
			Calendar.FillDays();
		}

		/// <summary>
		/// Restores selected days to their stored public values. Days with no stored row keep their
		/// unsaved changes.
		/// </summary>
		private void cmdClearDays_Click(object sender, EventArgs e)
		{
			string key;
			LogCalendar lc = new LogCalendar();
			IDB dr = IDB.Create();
			for (int i = 0; i < Calendar.SelectedDays.Count; i++)
			{
				key = Calendar.Year + Calendar.Month.ToString().PadLeft(2, '0') + Calendar.SelectedDays[i].Text.PadLeft(2, '0');
				// Only DayTypeId, VariantId, EventId, WorkdayId and Comments are restored.
				// VariantType keeps its current value.
				dr.Query(string.Format("SELECT IdTipoDia, IdIncidencia, IdVariante, IdHorario, Observaciones FROM CALENDARIO{0} WHERE IdCalendario = '{1}' AND Fecha = '{2}' AND Publico = 1", Template.companyId, EscapeSql(code), EscapeSql(key)));

				if (dr.Read())
				{
					Calendar.AllDaysInfo.TryGetValue(key, out lc);
					lc.NewValue.DayTypeId = dr.GetString("IdTipoDia");
					lc.NewValue.VariantId = dr.GetString("IdVariante");
					lc.NewValue.EventId = dr.GetString("IdIncidencia");
					lc.NewValue.WorkdayId = dr.GetString("IdHorario");
					lc.NewValue.Comments = dr.GetString("Observaciones");

					Calendar.AllDaysInfo[key] = lc;
				}
				// The same reader object is reused for each day and closed after each query.
				dr.CloseReader();
			}
			Calendar.FillDays();
		}

		/// <summary>
		/// A schedule only makes sense together with an incident. Choosing "none" disables the
		/// schedule and resets it to its first entry.
		/// </summary>
		private void cmbIncident_SelectedIndexChanged(object sender, EventArgs e)
		{
			cmbIncidentWorkday.Enabled = cmbIncident.SelectedIndex > 0;
			if (!cmbIncidentWorkday.Enabled
				&& cmbIncidentWorkday.ItemCount > 0)
			{
				cmbIncidentWorkday.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Before loading, the calendar manager may generate data for a year that has none. The
		/// days are reloaded only if that step succeeds.
		/// </summary>
		private void cmbYear_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Runs only when the picked year differs from the year shown, so choosing the same
			// year again does nothing.
			if (Calendar.Year != Conversor.StringToInt(cmbYear.Text))
			{
				bool success = true;
				using (var calendarManager = new CalendarManager(Template.companyId))
				{
					int year = Conversor.StringToInt(cmbYear.Text);
					// CheckNeedsGeneration gates the load. A false result skips LoadCalendarData,
					// but the view still moves to the new year and the error is shown.
					if (success) success = calendarManager.CheckNeedsGeneration(code, year);
				}

				if (success)
					success = LoadCalendarData();

				Calendar.Year = Conversor.StringToInt(cmbYear.Text);
				Calendar.FillDays();

				if (!success)
				{
					MessageBox.Show(BD.IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		void closeBw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Runs after the recalculation. It hides the progress bar through Invoke and clears
			// m_bIsBusy so the form can close again.
			m_progBar.Invoke(new EventHandler<CtrlEventArgs>(AsyncCtrlPropertyManager.ChangeCtrlVisibility), m_progBar, new CtrlEventArgs(false));
			lock (m_bIsBusy)
			{
				m_bIsBusy = false;
			}
		}

		void closeBw_DoWork(object sender, DoWorkEventArgs e)
		{
			// This handler runs off the UI thread, so the progress bar is shown through Invoke
			// before closures are recalculated for the captured code and days.
			m_progBar.Invoke(new EventHandler<CtrlEventArgs>(AsyncCtrlPropertyManager.ChangeCtrlVisibility), m_progBar, new CtrlEventArgs(true));
			CalendarModifications calendarModifications = (CalendarModifications)e.Argument;
			this.CloseModifiedDays(calendarModifications.CalendarId, calendarModifications.ModifiedDays);
		}

		private void cmbMonth_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A SelectedIndex of -1 means no selection and is ignored. Index 0 is January.
			if (Calendar.Month != (cmbMonth.SelectedIndex + 1) && cmbMonth.SelectedIndex != -1)
			{
				Calendar.Month = (cmbMonth.SelectedIndex + 1);
			}
		}

		private void Calendar_MonthChange()
		{
			// Keeps the combo in step when Calendar changes month. The guard in
			// cmbMonth_SelectedIndexChanged stops the two handlers from calling each other
			// endlessly.
			cmbMonth.SelectedIndex = Calendar.Month - 1;
		}
		#endregion

		/// <summary>
		/// One IDB shared by every Save, so all writes of a save are committed or rolled back
		/// together.
		/// </summary>
		private BD.IDB transaction = BD.IDB.Create();

		/// <summary>
		/// Boxed bool read by FormClosing and written by Save and by the worker's completion
		/// handler.
		/// </summary>
		private object m_bIsBusy = false;

		#region Calendar generation
		/// <summary>
		/// Sends only the days whose key contains the shown year.
		/// </summary>
		private void cmdApply_Click(object sender, EventArgs e)
		{
			if (!newRecord)
			{
				List<DayState> lDayStates = new List<DayState>();
				// Contains matches the year anywhere in the key, for example 2024 in 20240315.
				foreach (KeyValuePair<string, LogCalendar> pair in Calendar.AllDaysInfo.Where(x => x.Key.Contains(Calendar.Year.ToString())))
				{
				    lDayStates.Add(new DayState(Conversor.StringToDate(pair.Key), pair.Value.NewValue.DayTypeId,
				                                pair.Value.NewValue.VariantId, pair.Value.NewValue.VariantType, pair.Value.NewValue.EventId, pair.Value.NewValue.WorkdayId, pair.Value.NewValue.Comments));
				}

				// Only days held in AllDaysInfo are sent. LoadCalendarData puts the stored public
				// days of the shown year there.
				frmWorkdaysAssign.Open(code, txtDescription.Text, ApplyAssign.Apply, AssignItem.Calendar, lDayStates.ToArray());
			}
		}

		private void m_cmdAssign_Click(object sender, EventArgs e)
		{
			if (!newRecord)
			{
				frmWorkdaysAssign.Open(code, txtDescription.Text, ApplyAssign.Assign, AssignItem.Calendar, m_calDays);
			}
		}

		/// <summary>
		/// Closing is refused while the background closure recalculation is running.
		/// </summary>
		private void frmCalendarios_FormClosing(object sender, FormClosingEventArgs e)
		{
			lock (m_bIsBusy)
			{
				e.Cancel = (bool)m_bIsBusy;
			}
		}
		#endregion

		/// <summary>
		/// The generation settings: days is the repeating pattern, holidays the fixed dates, and
		/// incidents and variants the date ranges. LoadData fills them, and the generation dialog
		/// replaces them.
		/// </summary>
		private List<DayData> days;
		private List<DateHoliday> holidays;
		private List<DateEvent> incidents;
		private List<DateVariant> variants;
		/// <summary>
		/// firstDay anchors the pattern in SetPeriod. initialDate and endingDate bound
		/// GenerateCalendar and come only from the generation dialog.
		/// </summary>
		private DateTime firstDay;
		private DateTime initialDate;
		private DateTime endingDate;
		private bool useWeekday;
		private DayState[] m_calDays;
		private CalendarManager calendar;
		private string m_LastCountrySelected = string.Empty;

		#region Annual and monthly view
		private void m_cmdAnnualView_Click(object sender, EventArgs e)
		{
			// Opens the annual view for txtCode.Text, which can differ from code while the user is
			// still typing in the box.
			frmCalendarAnual.Open(MdiParent, false, string.Empty, txtCode.Text, string.Empty);
		}
		#endregion

		private void cmbVariant_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only a real variant enables the checkbox, because index 0 is the none entry.
			chkVariantForcesWorkday.Enabled = (cmbVariant.SelectedIndex > 0);
		}

    /// <summary>
    /// Non-shift installs hide the notes, schedule and assignment controls. The day group shrinks
    /// by 78 pixels and the incident controls move up to fill the gap.
    /// </summary>
    private void HideOrShowControls()
    {
      bool shift = Template.m_softwareType == Shared.Common.SoftwareType.Shift;

      m_cmdAnnualView.Visible = shift;
      chkVariantForcesWorkday.Visible = shift;
      lblCalendarNotes.Visible = shift;
      txtCalendarNotes.Visible = shift;
      cmdApplyCalendar.Visible = shift;
      cmdAssignCalendar.Visible = shift;
      cmbIncidentWorkday.Visible = shift;
      lblWorkday.Visible = shift;

      if (!shift)
      {
        gbDayData.Height -= 78;
        cmbIncident.Location = new System.Drawing.Point(cmbIncident.Location.X, 100);
        lblIncident.Location = new System.Drawing.Point(lblIncident.Location.X, 107);
        cmbIncidentWorkday.Location = new System.Drawing.Point(cmbIncidentWorkday.Location.X, 134);
        lblWorkday.Location = new System.Drawing.Point(lblWorkday.Location.X, 140);
      }
    }

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the layout: creates the controls, applies their texts and images from resources
		/// and wires the event handlers of this class.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalendarios));
			this.cmItems = new XPTable.Models.ColumnModel();
			this.chCode = new XPTable.Models.TextColumn();
			this.chDescription = new XPTable.Models.TextColumn();
			this.tmItems = new XPTable.Models.TableModel();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDescription = new DrasaNix.LiteTextBox();
			this.lblCode = new System.Windows.Forms.Label();
			this.txtCode = new DrasaNix.LiteTextBox();
			this.lvItems = new DrasaNix.LiteTable();
			this.cmdCancel = new DrasaNix.LiteButton();
			this.cmdAccept = new DrasaNix.LiteButton();
			this.tbMain = new DrasaNix.LiteToolbar();
			this.separator3 = new DrasaNix.Separator();
			this.cmdClose = new DrasaNix.LiteButton();
			this.separator5 = new DrasaNix.Separator();
			this.m_cmdAnnualView = new DrasaNix.LiteButton();
			this.separator2 = new DrasaNix.Separator();
			this.cmdDelete = new DrasaNix.LiteButton();
			this.cmdNew = new DrasaNix.LiteButton();
			this.cmdSave = new DrasaNix.LiteButton();
			this.separator1 = new DrasaNix.Separator();
			this.cmdNext = new DrasaNix.LiteButton();
			this.cmdPrevious = new DrasaNix.LiteButton();
			this.gbMain = new DrasaNix.LiteGroup();
			this.cmbYear = new DrasaNix.LiteComboBox();
			this.cmbMonth = new DrasaNix.LiteComboBox();
			this.lblMonth = new System.Windows.Forms.Label();
			this.Calendar = new DrasaNix.Mes();
			this.gbDayData = new DrasaNix.LiteGroup();
			this.chkVariantForcesWorkday = new System.Windows.Forms.CheckBox();
			this.cmdCalendarGenerate = new DrasaNix.LiteButton();
			this.cmbIncidentWorkday = new DrasaNix.LiteComboBox();
			this.cmbIncident = new DrasaNix.LiteComboBox();
			this.lblIncident = new System.Windows.Forms.Label();
			this.cmbVariant = new DrasaNix.LiteComboBox();
			this.txtCalendarNotes = new DrasaNix.LiteTextBox();
			this.cmbDayType = new DrasaNix.LiteComboBox();
			this.lblWorkday = new System.Windows.Forms.Label();
			this.lblDayType = new System.Windows.Forms.Label();
			this.lblVariant = new System.Windows.Forms.Label();
			this.lblCalendarNotes = new System.Windows.Forms.Label();
			this.cmdApplyChanges = new DrasaNix.LiteButton();
			this.cmdClearDays = new DrasaNix.LiteButton();
			this.group2 = new DrasaNix.LiteGroup();
			this.lblYear = new System.Windows.Forms.Label();
			this.cmdAssignCalendar = new DrasaNix.LiteButton();
			this.cmdApplyCalendar = new DrasaNix.LiteButton();
			this.m_progBar = new DrasaNix.ProgressBar();
			this.cdkLegend = new NorreTra.CalendarDayKey();
			this.cmd = new DrasaNix.LiteButton();
			((System.ComponentModel.ISupportInitialize)(this.lvItems)).BeginInit();
			this.tbMain.SuspendLayout();
			this.gbMain.SuspendLayout();
			this.gbDayData.SuspendLayout();
			this.group2.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmItems
			// 
			this.cmItems.Columns.AddRange(new XPTable.Models.Column[] {
			this.chCode,
			this.chDescription});
			this.cmItems.HeaderHeight = 28;
			// 
			// chCode
			// 
			this.chCode.CanChangeVisibility = false;
			this.chCode.DataType = XPTable.Editors.Input.Text;
			this.chCode.Editable = false;
			this.chCode.IsNullable = false;
			this.chCode.MaximumWidth = 1024;
			this.chCode.MaxLength = 255;
			this.chCode.MinimumWidth = 80;
			this.chCode.Separator = XPTable.Editors.Character.Comma;
			resources.ApplyResources(this.chCode, "chCode");
			// 
			// chDescription
			// 
			this.chDescription.CanChangeVisibility = false;
			this.chDescription.DataType = XPTable.Editors.Input.Text;
			this.chDescription.Editable = false;
			this.chDescription.IsNullable = false;
			this.chDescription.MaximumWidth = 1024;
			this.chDescription.MaxLength = 255;
			this.chDescription.MinimumWidth = 140;
			this.chDescription.Separator = XPTable.Editors.Character.Comma;
			resources.ApplyResources(this.chDescription, "chDescription");
			// 
			// tmItems
			// 
			this.tmItems.RowHeight = 25;
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.Name = "lblDescription";
			// 
			// txtDescription
			// 
			this.txtDescription.AcceptsReturn = false;
			this.txtDescription.AcceptsTab = false;
			resources.ApplyResources(this.txtDescription, "txtDescription");
			this.txtDescription.Corners.BottomLeft = 3;
			this.txtDescription.Corners.BottomRight = 3;
			this.txtDescription.Corners.TopLeft = 3;
			this.txtDescription.Corners.TopRight = 3;
			this.txtDescription.DataType = DrasaNix.TypeAllowed.Text;
			this.txtDescription.DbField = null;
			this.txtDescription.HideWhenDisabled = false;
			this.txtDescription.InvalidateStyles = false;
			this.txtDescription.IsDbNullable = false;
			this.txtDescription.MaxLength = 50;
			this.txtDescription.MultiLine = false;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.PasswordChar = '\0';
			this.txtDescription.ReadOnly = false;
			this.txtDescription.ScapeChar = '\'';
			this.txtDescription.ScrollBar = System.Windows.Forms.ScrollBars.None;
			this.txtDescription.Separator = DrasaNix.DecimalCharacter.Comma;
			this.txtDescription.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.txtDescription.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(200, 200, 200);
			this.txtDescription.StyleDisabled.BorderWidth = 2;
			this.txtDescription.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDescription.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.txtDescription.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.txtDescription.StyleError.BackColor = System.Drawing.Color.White;
			this.txtDescription.StyleError.BorderColor = System.Drawing.Color.FromArgb(120, 0, 0);
			this.txtDescription.StyleError.BorderWidth = 2;
			this.txtDescription.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDescription.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.txtDescription.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
			this.txtDescription.StyleFocused.BackColor = System.Drawing.Color.White;
			this.txtDescription.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.txtDescription.StyleFocused.BorderWidth = 2;
			this.txtDescription.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDescription.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.txtDescription.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
			this.txtDescription.StyleNormal.BackColor = System.Drawing.Color.White;
			this.txtDescription.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.txtDescription.StyleNormal.BorderWidth = 2;
			this.txtDescription.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDescription.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.txtDescription.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			// 
			// lblCode
			// 
			resources.ApplyResources(this.lblCode, "lblCode");
			this.lblCode.Name = "lblCode";
			// 
			// txtCode
			// 
			this.txtCode.AcceptsReturn = false;
			this.txtCode.AcceptsTab = false;
			resources.ApplyResources(this.txtCode, "txtCode");
			this.txtCode.DataType = DrasaNix.TypeAllowed.Numeric;
			this.txtCode.DbField = null;
			this.txtCode.HideWhenDisabled = false;
			this.txtCode.InvalidateStyles = false;
			this.txtCode.IsDbNullable = false;
			this.txtCode.MaxLength = 9;
			this.txtCode.MultiLine = false;
			this.txtCode.Name = "txtCode";
			this.txtCode.PasswordChar = '\0';
			this.txtCode.ReadOnly = false;
			this.txtCode.ScapeChar = '\'';
			this.txtCode.ScrollBar = System.Windows.Forms.ScrollBars.None;
			this.txtCode.Separator = DrasaNix.DecimalCharacter.Comma;
			this.txtCode.Leave += new System.EventHandler(this.txtCode_Leave);
			// 
			// lvItems
			// 
			resources.ApplyResources(this.lvItems, "lvItems");
			this.lvItems.AlternatingRowColor = System.Drawing.Color.LightGray;
			this.lvItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvItems.ColumnModel = this.cmItems;
			this.lvItems.FullRowSelect = true;
			this.lvItems.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvItems.HScroll = false;
			this.lvItems.Name = "lvItems";
			this.lvItems.SelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.lvItems.TableModel = this.tmItems;
			this.lvItems.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.lvItems.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.lvItems.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.lvItems_SelectionChanged);
			// 
			// cmdCancel
			// 
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundTexture")));
			this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdCancel.DropDownVisible = false;
			this.cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
			this.cmdCancel.InvalidateStyles = false;
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdAccept
			// 
			resources.ApplyResources(this.cmdAccept, "cmdAccept");
			this.cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdAccept.BackgroundTexture")));
			this.cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdAccept.DropDownVisible = false;
			this.cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
			this.cmdAccept.InvalidateStyles = false;
			this.cmdAccept.Name = "cmdAccept";
			this.cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdAccept.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// tbMain
			// 
			resources.ApplyResources(this.tbMain, "tbMain");
			this.tbMain.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
			this.tbMain.Controls.Add(this.separator3);
			this.tbMain.Controls.Add(this.cmdClose);
			this.tbMain.Controls.Add(this.separator5);
			this.tbMain.Controls.Add(this.m_cmdAnnualView);
			this.tbMain.Controls.Add(this.separator2);
			this.tbMain.Controls.Add(this.cmdDelete);
			this.tbMain.Controls.Add(this.cmdNew);
			this.tbMain.Controls.Add(this.cmdSave);
			this.tbMain.Controls.Add(this.separator1);
			this.tbMain.Controls.Add(this.cmdNext);
			this.tbMain.Controls.Add(this.cmdPrevious);
			this.tbMain.Corners.BottomLeft = 1;
			this.tbMain.Corners.BottomRight = 1;
			this.tbMain.Corners.TopLeft = 1;
			this.tbMain.Corners.TopRight = 1;
			this.tbMain.Name = "tbMain";
			this.tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.WhiteSmoke;
			this.tbMain.StyleButtonFocused.BorderWidth = 0;
			this.tbMain.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
			this.tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(97, 149, 29);
			this.tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
			this.tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.Solid;
			this.tbMain.StyleButtonFocused.TextColor = System.Drawing.Color.WhiteSmoke;
			// 
			// separator3
			// 
			resources.ApplyResources(this.separator3, "separator3");
			this.separator3.Name = "separator3";
			this.separator3.PointColor = System.Drawing.Color.Transparent;
			this.separator3.ShadowColor = System.Drawing.Color.White;
			this.separator3.TileCount = 7;
			// 
			// cmdClose
			// 
			resources.ApplyResources(this.cmdClose, "cmdClose");
			this.cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClose.BackgroundTexture")));
			this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdClose.DropDownVisible = false;
			this.cmdClose.Icon = ((System.Drawing.Image)(resources.GetObject("cmdClose.Icon")));
			this.cmdClose.InvalidateStyles = false;
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// separator5
			// 
			resources.ApplyResources(this.separator5, "separator5");
			this.separator5.Name = "separator5";
			this.separator5.PointColor = System.Drawing.Color.Transparent;
			this.separator5.ShadowColor = System.Drawing.Color.White;
			this.separator5.TileCount = 7;
			// 
			// m_cmdAnnualView
			// 
			resources.ApplyResources(this.m_cmdAnnualView, "m_cmdAnnualView");
			this.m_cmdAnnualView.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAnnualView.BackgroundTexture")));
			this.m_cmdAnnualView.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdAnnualView.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdAnnualView.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdAnnualView.DropDownVisible = false;
			this.m_cmdAnnualView.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdAnnualView.Icon")));
			this.m_cmdAnnualView.InvalidateStyles = false;
			this.m_cmdAnnualView.Name = "m_cmdAnnualView";
			this.m_cmdAnnualView.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdAnnualView.Click += new System.EventHandler(this.m_cmdAnnualView_Click);
			// 
			// separator2
			// 
			resources.ApplyResources(this.separator2, "separator2");
			this.separator2.Name = "separator2";
			this.separator2.PointColor = System.Drawing.Color.Transparent;
			this.separator2.ShadowColor = System.Drawing.Color.White;
			this.separator2.TileCount = 7;
			// 
			// cmdDelete
			// 
			resources.ApplyResources(this.cmdDelete, "cmdDelete");
			this.cmdDelete.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdDelete.BackgroundTexture")));
			this.cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdDelete.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdDelete.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdDelete.DropDownVisible = false;
			this.cmdDelete.Icon = ((System.Drawing.Image)(resources.GetObject("cmdDelete.Icon")));
			this.cmdDelete.InvalidateStyles = false;
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// cmdNew
			// 
			resources.ApplyResources(this.cmdNew, "cmdNew");
			this.cmdNew.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdNew.BackgroundTexture")));
			this.cmdNew.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdNew.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdNew.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdNew.DropDownVisible = false;
			this.cmdNew.Icon = ((System.Drawing.Image)(resources.GetObject("cmdNew.Icon")));
			this.cmdNew.InvalidateStyles = false;
			this.cmdNew.Name = "cmdNew";
			this.cmdNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
			// 
			// cmdSave
			// 
			resources.ApplyResources(this.cmdSave, "cmdSave");
			this.cmdSave.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdSave.BackgroundTexture")));
			this.cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdSave.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdSave.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdSave.DropDownVisible = false;
			this.cmdSave.Icon = ((System.Drawing.Image)(resources.GetObject("cmdSave.Icon")));
			this.cmdSave.InvalidateStyles = false;
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// separator1
			// 
			resources.ApplyResources(this.separator1, "separator1");
			this.separator1.Name = "separator1";
			this.separator1.PointColor = System.Drawing.Color.Transparent;
			this.separator1.ShadowColor = System.Drawing.Color.White;
			this.separator1.TileCount = 7;
			// 
			// cmdNext
			// 
			resources.ApplyResources(this.cmdNext, "cmdNext");
			this.cmdNext.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdNext.BackgroundTexture")));
			this.cmdNext.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdNext.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdNext.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdNext.DropDownVisible = false;
			this.cmdNext.Icon = ((System.Drawing.Image)(resources.GetObject("cmdNext.Icon")));
			this.cmdNext.InvalidateStyles = false;
			this.cmdNext.Name = "cmdNext";
			this.cmdNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
			// 
			// cmdPrevious
			// 
			resources.ApplyResources(this.cmdPrevious, "cmdPrevious");
			this.cmdPrevious.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdPrevious.BackgroundTexture")));
			this.cmdPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdPrevious.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdPrevious.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdPrevious.DropDownVisible = false;
			this.cmdPrevious.Icon = ((System.Drawing.Image)(resources.GetObject("cmdPrevious.Icon")));
			this.cmdPrevious.InvalidateStyles = false;
			this.cmdPrevious.Name = "cmdPrevious";
			this.cmdPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cmdPrevious.Click += new System.EventHandler(this.cmdPrevious_Click);
			// 
			// gbMain
			// 
			resources.ApplyResources(this.gbMain, "gbMain");
			this.gbMain.BackColor = System.Drawing.Color.Transparent;
			this.gbMain.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbMain.BackgroundTexture")));
			this.gbMain.Controls.Add(this.lblDescription);
			this.gbMain.Controls.Add(this.txtCode);
			this.gbMain.Controls.Add(this.txtDescription);
			this.gbMain.Controls.Add(this.lblCode);
			this.gbMain.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
			this.gbMain.HeaderSize = 20;
			this.gbMain.Icon = null;
			this.gbMain.InvalidateStyles = false;
			this.gbMain.Name = "gbMain";
			this.gbMain.StyleDisabled.Body.Angle = 90;
			this.gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
			this.gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.gbMain.StyleDisabled.BorderWidth = 0;
			this.gbMain.StyleDisabled.Header.Angle = 90;
			this.gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
			this.gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.gbMain.StyleDisabled.ShowSeparator = false;
			this.gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.gbMain.StyleNormal.Body.Angle = 90;
			this.gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.gbMain.StyleNormal.BorderWidth = 0;
			this.gbMain.StyleNormal.Header.Angle = 90;
			this.gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
			this.gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.gbMain.StyleNormal.ShowSeparator = false;
			this.gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
			this.gbMain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbYear
			// 
			resources.ApplyResources(this.cmbYear, "cmbYear");
			this.cmbYear.DbField = null;
			this.cmbYear.DroppedDown = false;
			this.cmbYear.InvalidateStyles = false;
			this.cmbYear.IsDbNullable = false;
			this.cmbYear.MaxDropDownItems = 8;
			this.cmbYear.Name = "cmbYear";
			this.cmbYear.SelectedIndex = -1;
			this.cmbYear.SelectedItem = null;
			this.cmbYear.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.cmbYear.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.cmbYear.StyleDisabled.BorderWidth = 2;
			this.cmbYear.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbYear.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.cmbYear.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.cmbYear.StyleError.BackColor = System.Drawing.Color.White;
			this.cmbYear.StyleError.BorderColor = System.Drawing.Color.FromArgb(170, 0, 0);
			this.cmbYear.StyleError.BorderWidth = 2;
			this.cmbYear.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbYear.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.cmbYear.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
			this.cmbYear.StyleFocused.BackColor = System.Drawing.Color.White;
			this.cmbYear.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
			this.cmbYear.StyleFocused.BorderWidth = 2;
			this.cmbYear.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbYear.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.cmbYear.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
			this.cmbYear.StyleNormal.BackColor = System.Drawing.Color.White;
			this.cmbYear.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.cmbYear.StyleNormal.BorderWidth = 2;
			this.cmbYear.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbYear.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.cmbYear.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.cmbYear.SelectedIndexChanged += new System.EventHandler(this.cmbYear_SelectedIndexChanged);
			// 
			// cmbMonth
			// 
			resources.ApplyResources(this.cmbMonth, "cmbMonth");
			this.cmbMonth.DbField = null;
			this.cmbMonth.DroppedDown = false;
			this.cmbMonth.InvalidateStyles = false;
			this.cmbMonth.IsDbNullable = false;
			this.cmbMonth.MaxDropDownItems = 8;
			this.cmbMonth.Name = "cmbMonth";
			this.cmbMonth.SelectedIndex = -1;
			this.cmbMonth.SelectedItem = null;
			this.cmbMonth.SelectedIndexChanged += new System.EventHandler(this.cmbMonth_SelectedIndexChanged);
			// 
			// lblMonth
			// 
			resources.ApplyResources(this.lblMonth, "lblMonth");
			this.lblMonth.Name = "lblMonth";
			// 
			// Calendar
			// 
			resources.ApplyResources(this.Calendar, "Calendar");
			this.Calendar.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Calendar.ColorBack = System.Drawing.SystemColors.ControlLightLight;
			this.Calendar.ColorBorder = System.Drawing.SystemColors.ControlDarkDark;
			this.Calendar.ColorFore = System.Drawing.SystemColors.ControlText;
			this.Calendar.ColorSelection = System.Drawing.Color.FromArgb(121, 188, 40);
			this.Calendar.ColorTitle = System.Drawing.SystemColors.ControlLightLight;
			this.Calendar.ColorTitleBack = System.Drawing.Color.FromArgb(97, 149, 29);
			this.Calendar.ColorToday = System.Drawing.Color.Red;
			this.Calendar.ColorWeek = System.Drawing.SystemColors.ControlLight;
			this.Calendar.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Calendar.CursorDay = null;
			this.Calendar.FontDay = new System.Drawing.Font("Verdana", 8.25F);
			this.Calendar.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Calendar.Month = 6;
			this.Calendar.Name = "Calendar";
			this.Calendar.Public = true;
			this.Calendar.ShowToday = true;
			this.Calendar.TodayBorder = 2;
			this.Calendar.Year = 2008;
			this.Calendar.DaySelected += new DrasaNix.Mes.DaySelectedHandler(this.Mes_DaySelected);
			this.Calendar.MonthChange += new DrasaNix.Mes.MonthChangeEventHandler(this.Calendar_MonthChange);
			// 
			// gbDayData
			// 
			resources.ApplyResources(this.gbDayData, "gbDayData");
			this.gbDayData.BackColor = System.Drawing.Color.Transparent;
			this.gbDayData.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbDayData.BackgroundTexture")));
			this.gbDayData.Controls.Add(this.chkVariantForcesWorkday);
			this.gbDayData.Controls.Add(this.cmdCalendarGenerate);
			this.gbDayData.Controls.Add(this.cmbIncidentWorkday);
			this.gbDayData.Controls.Add(this.cmbIncident);
			this.gbDayData.Controls.Add(this.lblIncident);
			this.gbDayData.Controls.Add(this.cmbVariant);
			this.gbDayData.Controls.Add(this.txtCalendarNotes);
			this.gbDayData.Controls.Add(this.cmbDayType);
			this.gbDayData.Controls.Add(this.lblWorkday);
			this.gbDayData.Controls.Add(this.lblDayType);
			this.gbDayData.Controls.Add(this.lblVariant);
			this.gbDayData.Controls.Add(this.lblCalendarNotes);
			this.gbDayData.Controls.Add(this.cmdApplyChanges);
			this.gbDayData.Controls.Add(this.cmdClearDays);
			this.gbDayData.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
			this.gbDayData.HeaderSize = 20;
			this.gbDayData.Icon = null;
			this.gbDayData.InvalidateStyles = false;
			this.gbDayData.Name = "gbDayData";
			this.gbDayData.StyleDisabled.Body.Angle = 90;
			this.gbDayData.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
			this.gbDayData.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.gbDayData.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.gbDayData.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.gbDayData.StyleDisabled.BorderWidth = 0;
			this.gbDayData.StyleDisabled.Header.Angle = 90;
			this.gbDayData.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
			this.gbDayData.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.gbDayData.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.gbDayData.StyleDisabled.ShowSeparator = false;
			this.gbDayData.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.gbDayData.StyleNormal.Body.Angle = 90;
			this.gbDayData.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.gbDayData.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.gbDayData.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.gbDayData.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.gbDayData.StyleNormal.BorderWidth = 0;
			this.gbDayData.StyleNormal.Header.Angle = 90;
			this.gbDayData.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
			this.gbDayData.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.gbDayData.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.gbDayData.StyleNormal.ShowSeparator = false;
			this.gbDayData.StyleNormal.TextColor = System.Drawing.Color.White;
			this.gbDayData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkVariantForcesWorkday
			// 
			resources.ApplyResources(this.chkVariantForcesWorkday, "chkVariantForcesWorkday");
			this.chkVariantForcesWorkday.Name = "chkVariantForcesWorkday";
			this.chkVariantForcesWorkday.UseVisualStyleBackColor = true;
			// 
			// cmdCalendarGenerate
			// 
			resources.ApplyResources(this.cmdCalendarGenerate, "cmdCalendarGenerate");
			this.cmdCalendarGenerate.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdCalendarGenerate.BackgroundTexture")));
			this.cmdCalendarGenerate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdCalendarGenerate.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdCalendarGenerate.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdCalendarGenerate.DropDownVisible = false;
			this.cmdCalendarGenerate.Icon = global::ZallaTec.Properties.Resources.tipo_dia;
			this.cmdCalendarGenerate.InvalidateStyles = false;
			this.cmdCalendarGenerate.Name = "cmdCalendarGenerate";
			this.cmdCalendarGenerate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdCalendarGenerate.Click += new System.EventHandler(this.cmdCalendarGenerate_Click);
			// 
			// cmbIncidentWorkday
			// 
			resources.ApplyResources(this.cmbIncidentWorkday, "cmbIncidentWorkday");
			this.cmbIncidentWorkday.DbField = null;
			this.cmbIncidentWorkday.DroppedDown = false;
			this.cmbIncidentWorkday.InvalidateStyles = false;
			this.cmbIncidentWorkday.IsDbNullable = false;
			this.cmbIncidentWorkday.MaxDropDownItems = 8;
			this.cmbIncidentWorkday.Name = "cmbIncidentWorkday";
			this.cmbIncidentWorkday.SelectedIndex = -1;
			this.cmbIncidentWorkday.SelectedItem = null;
			// 
			// cmbIncident
			// 
			resources.ApplyResources(this.cmbIncident, "cmbIncident");
			this.cmbIncident.DbField = null;
			this.cmbIncident.DroppedDown = false;
			this.cmbIncident.InvalidateStyles = false;
			this.cmbIncident.IsDbNullable = false;
			this.cmbIncident.MaxDropDownItems = 8;
			this.cmbIncident.Name = "cmbIncident";
			this.cmbIncident.SelectedIndex = -1;
			this.cmbIncident.SelectedItem = null;
			this.cmbIncident.SelectedIndexChanged += new System.EventHandler(this.cmbIncident_SelectedIndexChanged);
			// 
			// lblIncident
			// 
			resources.ApplyResources(this.lblIncident, "lblIncident");
			this.lblIncident.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblIncident.Name = "lblIncident";
			// 
			// cmbVariant
			// 
			resources.ApplyResources(this.cmbVariant, "cmbVariant");
			this.cmbVariant.DbField = null;
			this.cmbVariant.DroppedDown = false;
			this.cmbVariant.InvalidateStyles = false;
			this.cmbVariant.IsDbNullable = false;
			this.cmbVariant.MaxDropDownItems = 8;
			this.cmbVariant.Name = "cmbVariant";
			this.cmbVariant.SelectedIndex = -1;
			this.cmbVariant.SelectedItem = null;
			this.cmbVariant.SelectedIndexChanged += new System.EventHandler(this.cmbVariant_SelectedIndexChanged);
			// 
			// txtCalendarNotes
			// 
			this.txtCalendarNotes.AcceptsReturn = true;
			this.txtCalendarNotes.AcceptsTab = false;
			resources.ApplyResources(this.txtCalendarNotes, "txtCalendarNotes");
			this.txtCalendarNotes.DataType = DrasaNix.TypeAllowed.Text;
			this.txtCalendarNotes.DbField = null;
			this.txtCalendarNotes.HideWhenDisabled = false;
			this.txtCalendarNotes.InvalidateStyles = false;
			this.txtCalendarNotes.IsDbNullable = false;
			this.txtCalendarNotes.MaxLength = 500;
			this.txtCalendarNotes.MultiLine = true;
			this.txtCalendarNotes.Name = "txtCalendarNotes";
			this.txtCalendarNotes.PasswordChar = '\0';
			this.txtCalendarNotes.ReadOnly = false;
			this.txtCalendarNotes.ScapeChar = '\'';
			this.txtCalendarNotes.ScrollBar = System.Windows.Forms.ScrollBars.Vertical;
			this.txtCalendarNotes.Separator = DrasaNix.DecimalCharacter.Comma;
			// 
			// cmbDayType
			// 
			resources.ApplyResources(this.cmbDayType, "cmbDayType");
			this.cmbDayType.DbField = null;
			this.cmbDayType.DroppedDown = false;
			this.cmbDayType.InvalidateStyles = false;
			this.cmbDayType.IsDbNullable = false;
			this.cmbDayType.MaxDropDownItems = 8;
			this.cmbDayType.Name = "cmbDayType";
			this.cmbDayType.SelectedIndex = -1;
			this.cmbDayType.SelectedItem = null;
			// 
			// lblWorkday
			// 
			resources.ApplyResources(this.lblWorkday, "lblWorkday");
			this.lblWorkday.Name = "lblWorkday";
			// 
			// lblDayType
			// 
			resources.ApplyResources(this.lblDayType, "lblDayType");
			this.lblDayType.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblDayType.Name = "lblDayType";
			// 
			// lblVariant
			// 
			resources.ApplyResources(this.lblVariant, "lblVariant");
			this.lblVariant.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblVariant.Name = "lblVariant";
			// 
			// lblCalendarNotes
			// 
			resources.ApplyResources(this.lblCalendarNotes, "lblCalendarNotes");
			this.lblCalendarNotes.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblCalendarNotes.Name = "lblCalendarNotes";
			// 
			// cmdApplyChanges
			// 
			resources.ApplyResources(this.cmdApplyChanges, "cmdApplyChanges");
			this.cmdApplyChanges.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdApplyChanges.BackgroundTexture")));
			this.cmdApplyChanges.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdApplyChanges.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdApplyChanges.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdApplyChanges.DropDownVisible = false;
			this.cmdApplyChanges.Icon = global::ZallaTec.Properties.Resources.update16;
			this.cmdApplyChanges.InvalidateStyles = false;
			this.cmdApplyChanges.Name = "cmdApplyChanges";
			this.cmdApplyChanges.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdApplyChanges.Click += new System.EventHandler(this.cmdApplyChanges_Click);
			// 
			// cmdClearDays
			// 
			resources.ApplyResources(this.cmdClearDays, "cmdClearDays");
			this.cmdClearDays.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClearDays.BackgroundTexture")));
			this.cmdClearDays.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdClearDays.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdClearDays.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdClearDays.DropDownVisible = false;
			this.cmdClearDays.Icon = global::ZallaTec.Properties.Resources.calendari_clean16;
			this.cmdClearDays.InvalidateStyles = false;
			this.cmdClearDays.Name = "cmdClearDays";
			this.cmdClearDays.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdClearDays.Click += new System.EventHandler(this.cmdClearDays_Click);
			// 
			// group2
			// 
			resources.ApplyResources(this.group2, "group2");
			this.group2.BackColor = System.Drawing.Color.Transparent;
			this.group2.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
			this.group2.Controls.Add(this.lblYear);
			this.group2.Controls.Add(this.Calendar);
			this.group2.Controls.Add(this.lblMonth);
			this.group2.Controls.Add(this.cmbMonth);
			this.group2.Controls.Add(this.cmbYear);
			this.group2.HeaderPosition = DrasaNix.Enums.HeaderPosition.None;
			this.group2.HeaderSize = 20;
			this.group2.Icon = null;
			this.group2.InvalidateStyles = false;
			this.group2.Name = "group2";
			this.group2.StyleDisabled.Body.Angle = 90;
			this.group2.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
			this.group2.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.group2.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.group2.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.group2.StyleDisabled.BorderWidth = 0;
			this.group2.StyleDisabled.Header.Angle = 90;
			this.group2.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
			this.group2.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.group2.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.group2.StyleDisabled.ShowSeparator = false;
			this.group2.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.group2.StyleNormal.Body.Angle = 90;
			this.group2.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.group2.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.group2.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.group2.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.group2.StyleNormal.BorderWidth = 0;
			this.group2.StyleNormal.Header.Angle = 90;
			this.group2.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
			this.group2.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.group2.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.group2.StyleNormal.ShowSeparator = false;
			this.group2.StyleNormal.TextColor = System.Drawing.Color.White;
			this.group2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblYear
			// 
			resources.ApplyResources(this.lblYear, "lblYear");
			this.lblYear.Name = "lblYear";
			// 
			// cmdAssignCalendar
			// 
			resources.ApplyResources(this.cmdAssignCalendar, "cmdAssignCalendar");
			this.cmdAssignCalendar.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdAssignCalendar.BackgroundTexture")));
			this.cmdAssignCalendar.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdAssignCalendar.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdAssignCalendar.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdAssignCalendar.DropDownVisible = false;
			this.cmdAssignCalendar.Icon = ((System.Drawing.Image)(resources.GetObject("cmdAssignCalendar.Icon")));
			this.cmdAssignCalendar.InvalidateStyles = false;
			this.cmdAssignCalendar.Name = "cmdAssignCalendar";
			this.cmdAssignCalendar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdAssignCalendar.Click += new System.EventHandler(this.m_cmdAssign_Click);
			// 
			// cmdApplyCalendar
			// 
			resources.ApplyResources(this.cmdApplyCalendar, "cmdApplyCalendar");
			this.cmdApplyCalendar.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdApplyCalendar.BackgroundTexture")));
			this.cmdApplyCalendar.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdApplyCalendar.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdApplyCalendar.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdApplyCalendar.DropDownVisible = false;
			this.cmdApplyCalendar.Icon = global::ZallaTec.Properties.Resources.update16;
			this.cmdApplyCalendar.InvalidateStyles = false;
			this.cmdApplyCalendar.Name = "cmdApplyCalendar";
			this.cmdApplyCalendar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdApplyCalendar.Click += new System.EventHandler(this.cmdApply_Click);
			// 
			// m_progBar
			// 
			resources.ApplyResources(this.m_progBar, "m_progBar");
			this.m_progBar.BackColor = System.Drawing.Color.Transparent;
			this.m_progBar.Name = "m_progBar";
			// 
			// cdkLegend
			// 
			resources.ApplyResources(this.cdkLegend, "cdkLegend");
			this.cdkLegend.BackColor = System.Drawing.Color.Transparent;
			this.cdkLegend.BackgroundTextureGroup = global::ZallaTec.Properties.Resources.noise;
			this.cdkLegend.CalendarValues = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("cdkLegend.CalendarValues")));
			this.cdkLegend.Name = "cdkLegend";
			this.cdkLegend.StyleGroupDisabled = ((DrasaNix.StyleGroupProperty)(resources.GetObject("cdkLegend.StyleGroupDisabled")));
			this.cdkLegend.StyleGroupNormal = ((DrasaNix.StyleGroupProperty)(resources.GetObject("cdkLegend.StyleGroupNormal")));
			// 
			// cmd
			// 
			resources.ApplyResources(this.cmd, "cmd");
			this.cmd.BackgroundTexture = null;
			this.cmd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmd.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmd.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmd.DropDownVisible = false;
			this.cmd.Icon = global::ZallaTec.Properties.Resources.calendari_clean16;
			this.cmd.InvalidateStyles = false;
			this.cmd.Name = "cmd";
			this.cmd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmCalendarios
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.cdkLegend);
			this.Controls.Add(this.m_progBar);
			this.Controls.Add(this.cmdApplyCalendar);
			this.Controls.Add(this.cmdAssignCalendar);
			this.Controls.Add(this.group2);
			this.Controls.Add(this.gbDayData);
			this.Controls.Add(this.gbMain);
			this.Controls.Add(this.tbMain);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdAccept);
			this.Controls.Add(this.lvItems);
			this.Name = "frmCalendarios";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCalendarios_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.lvItems)).EndInit();
			this.tbMain.ResumeLayout(false);
			this.gbMain.ResumeLayout(false);
			this.gbMain.PerformLayout();
			this.gbDayData.ResumeLayout(false);
			this.gbDayData.PerformLayout();
			this.group2.ResumeLayout(false);
			this.group2.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
