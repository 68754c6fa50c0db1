/*
 * Shows one employee's attendance records for a chosen month and year in a single MDI child
 * window, with tabs for attendance punches, access-door punches, the daily event breakdown, weekly
 * and monthly accruals, and weekly and monthly payroll costs. The static Open overloads reuse one
 * instance through CreateInstance. At load completion the employee combo is synced and StartLog
 * fills the incident, workday, center and department lookup lists before the first LoadData.
 * LoadData then refills every tab in a fixed order and stops at the first loader that reports a
 * database error. The readers dr and drAux are shared fields that several loaders reassign or
 * requery, so loaders run one after another and each closes its reader before returning. The cost
 * tabs keep per-row lists of minutes and cost per minute whose indexes match table rows, and the
 * key-up handlers use them to recompute a cost after a time cell is edited.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BD;
using static LiteControls.Forms.FormattedFormTemplate;
using CommonData.Constants;
using static CommonData.Constants.Constants;
using Database.Enterprise.Punches;
using Database.Enterprise.Punches.Builder;
using LiteControls.Forms;
using Utils;
using XPTable.Events;
using XPTable.Models;
using DrasaNix;
using ZallaTec.Idioma;
using TelneBex.Forms;
using TelneBex.Idioma;
using TelneBex.Punches;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using NorreTra.Idioma;

namespace ZallaTec {
	/// <summary>
	/// Pantalla para revisar los fichajes de empleados desglosados por día.
	/// </summary>
	public class frmEmployeeLogs : TelneBex.EnterpriseTemplate {
		#region Miembros

		/// <summary>
		/// Lector de datos.
		/// </summary>
		private IDB dr;

		/// <summary>
		/// Lector de datos auxiliar.
		/// </summary>
		private IDB drAux;

		/// <summary>
		/// Identificador del empleado.
		/// </summary>
		private string employeeId;

		/// <summary>
		/// Sirve para hacer saber al formulario que ha acabado la inicialización.
		/// </summary>
		private bool isInit;

		/// <summary>
		/// Lista de días con su descripción.
		/// </summary>
		private List<CodeDescription> workdays;

		/// <summary>
		/// Lista de incidencias con su descripción.
		/// </summary>
		private List<CodeDescription> incidents;

		/// <summary>
		/// Lista de centros con su descripción.
		/// </summary>
		private List<CodeDescription> centers;

		/// <summary>
		/// Lista de departamentos con su descripción.
		/// </summary>
		private List<CodeDescription> departments;

		/// <summary>
		/// Punch closure module.
		/// </summary>
		private PunchClosure m_punchClosure;

		/// <summary>
		/// Almacena la fila del tooltip.
		/// </summary>
		private CellPos tooltipRow;

		/// <summary>
		/// Minutes of each weekly cost row, base time plus weekly amendment, added in the same
		/// order as the rows of tmWeeklyAttCosts so index i matches row i.
		/// </summary>
		private List<int> m_costTimeWeek;

		/// <summary>
		/// Cost per minute of each weekly cost row, summed price over the unamended minutes;
		/// lvWeeklyAttCosts_CellKeyUp reads it by row index to recompute an edited cost.
		/// </summary>
		private List<decimal>  m_costPerMinWeek;

		/// <summary>
		/// Minutes of each monthly cost row including the monthly amendment, in tmAttCosts row
		/// order.
		/// </summary>
		private List<int> m_costTimeMonth;

		/// <summary>
		/// Cost per minute of each monthly cost row, price over unamended minutes, read by
		/// lvAttCosts_CellKeyUp by row index.
		/// </summary>
		private List<decimal>  m_costPerMinMonth;

		/// <summary>
		/// Summed price of each monthly cost row before any amendment.
		/// </summary>
		private List<decimal>  m_costMonth;

		/// <summary>
		/// Summed price of each weekly cost row before any amendment.
		/// </summary>
		private List<decimal> m_costWeek;

		/// <summary>
		/// Punter to the only instance of this control.
		/// </summary>
		private static frmEmployeeLogs m_instance;
		#endregion

		#region Public methods
		/// <summary>
		/// Opens this instance.
		/// </summary>
		/// <param name="parent">Parent form.</param>
		/// <param name="employeeId">Employee key.</param>
		/// <param name="name">Employee name.</param>
		public static void Open(Form parent, string employeeId, string name) {
			// Delegates with onlyIfExists false, so a window is always created when none exists.
			Open(parent, employeeId, name, false);
		}

		/// <summary>
		/// With onlyIfExists true nothing happens when no instance was ever created, but a disposed
		/// instance that is still referenced is replaced by a new one. Only employeeId is set here;
		/// the employee combo is synced to it in frmEmployeeChecks_LoadComplete.
		/// </summary>
		public static void Open(Form parent, string employeeId, string name, bool onlyIfExists) {
			if (m_instance == null && onlyIfExists) {
				return;
			}

			CreateInstance();

			// Restores the window to normal size before showing it, then makes it an MDI child of
			// parent and brings it to the front.
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.employeeId = employeeId;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();
		}

		/// <summary>
		/// Opens this instance.
		/// </summary>
		/// <param name="parent">Parent form.</param>
		public static void Open(Form parent) {
			// Leaves employeeId untouched, so a reused window keeps its current employee.
			CreateInstance();

			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();
		}

		/// <summary>
		/// Creates an instance.
		/// </summary>
		private static void CreateInstance() {
			// A closed form is disposed while the static reference may remain, so it is dropped
			// and a fresh form built; this keeps a single window yet allows reopening after close.
			if (m_instance != null && m_instance.IsDisposed) {
				m_instance = null;
			}

			if (m_instance == null) {
				m_instance = new frmEmployeeLogs();
			}
		}

		/// <summary>
		/// Returns the only instance of this form.
		/// </summary>
		/// <returns>Instance of this form.</returns>
		public static frmEmployeeLogs GetInstance() {
			// Always returns a live instance, creating one if none exists or the last one was
			// disposed.
			CreateInstance();
			return m_instance;
		}

		/// <summary>
		/// Clears the instance pointer.
		/// </summary>
		protected override void ClearInstance() {
			// Clearing the reference makes the next Open or GetInstance build a new form.
			m_instance = null;
		}
		#endregion Public methods

		#region Constructor

		/// <summary>
		/// One tooltip is reused for all punch cells; its Tag holds the rectangle of the cell it
		/// belongs to, which Tooltip_MouseMove uses to decide when to hide it.
		/// </summary>
		private ToolTip tooltipInfo = new ToolTip();
		/// <summary>
		/// Constructor.
		/// </summary>
		public frmEmployeeLogs() {
			// Controls must exist before the combos are filled below.
			InitializeComponent();

			// The punch closure module is started here because Tooltip_MouseEnter asks it for
			// terminal and event descriptions.
			m_punchClosure = new PunchClosure(companyId, frmMain.GetInstance().DbManager);
			((NorreTra.Punches.IPunchClosure)m_punchClosure).StartManagers(true);

			isInit = false;
			// Both readers are created up front; loaders later reassign or requery them, so
			// neither holds a stable result between calls.
			dr = IDB.Create();
			drAux = IDB.Create();

			// Only the combos are filled here; lookup lists and table data wait for StartLog at
			// load completion, while isInit stays false so LoadData ignores any earlier selection
			// events.
			LoadEmployee();
			LoadYears();
			LoadMonths();

			workdays = new List<CodeDescription>();
			incidents = new List<CodeDescription>();
			centers = new List<CodeDescription>();
			departments = new List<CodeDescription>();
			m_costTimeWeek = new List<int>();
			m_costPerMinWeek = new List<decimal>();
			m_costTimeMonth = new List<int>();
			m_costPerMinMonth = new List<decimal>();
			m_costMonth = new List<decimal>();
			m_costWeek = new List<decimal>();
			// Runs last so the tab pages exist before those the user may not see are removed.
			SetUserPrivileges();
		}

		/// <summary>
		/// Estructura utilitzada per els codis i descripcions.
		/// </summary>
		private struct CodeDescription {
			/// <summary>
			/// Key of the record, matched by Exists against the code field.
			/// </summary>
			public string Code;
			public string Description;
			/// <summary>
			/// Display text, always built as Code, a spaced dash and Description.
			/// </summary>
			public string Text;
		}
		#endregion Constructor

		#region Private methods

		/// <summary>
		/// Get descriptive text of an incident.
		/// </summary>
		/// <param name="incidentId">Incident key.</param>
		/// <returns>Descriptive text of an incident: Key - Incident description.</returns>
		private string GetIncident(string incidentId) {
			// The lookup sets code first because the Exists predicate compares each entry with
			// that field; an unknown key still yields text, the key followed by the unknown-event
			// text.
			string[] STRING_FORMATS = new string[]{"{0} - {1}"};
			CodeDescription incident;

			code = incidentId;
			if (incidents.Exists(new Predicate<CodeDescription>(this.Exists))) {
				incident = incidents.Find(new Predicate<CodeDescription>(this.Exists));
			} else {
				incident.Code = incidentId;
				incident.Description = GeneralTexts.UnknownEvent;
			}

			return string.Format(STRING_FORMATS[0], incident.Code, incident.Description);
		}

		/// <summary>
		/// Search a work day in the list.
		/// </summary>
		/// <param name="workdayId">Work day key.</param>
		/// <returns>Found work day.</returns>
		private CodeDescription GetWorkday(string workdayId) {
			// List.Find returns a default CodeDescription with null fields when the key is
			// missing, so callers get null Text rather than an exception.
			code = workdayId;
			return workdays.Find(new Predicate<CodeDescription>(this.Exists));
		}

		/// <summary>
		/// Search a center in the list.
		/// </summary>
		/// <param name="centerId">Center key.</param>
		/// <returns>Found center.</returns>
		private CodeDescription GetCenter(string centerId) {
			// Same lookup pattern as GetWorkday; a missing center gives a struct with null Text.
			code = centerId;
			return centers.Find(new Predicate<CodeDescription>(this.Exists));
		}

		/// <summary>
		/// Search a department in the list.
		/// </summary>
		/// <param name="departmentId">Department key.</param>
		/// <returns>Found department.</returns>
		private CodeDescription GetDepartment(string departmentId) {
			// Same lookup pattern as GetWorkday; a missing department gives a struct with null
			// Text.
			code = departmentId;
			return departments.Find(new Predicate<CodeDescription>(this.Exists));
		}

		/// <summary>
		/// Check wether the passed code exists.
		/// </summary>
		/// <param name="value">Code with description to analyze.</param>
		/// <returns>True is the code exists, false in other case.</returns>
		private bool Exists(CodeDescription value) {
			// Compares against the code field set by the Get methods just before Find or Exists;
			// calling it without setting code first matches the previous key.
			if (value.Code == code) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Muestra solo los tipos de presencia que el usuario puede ver.
		/// </summary>
		private void SetUserPrivileges() {
			// Root users keep every tab; others lose each tab whose privilege is missing. The
			// tables on removed tabs are still filled by LoadData.
			if (!UserInfo.Root) {
				if (!Privileges.ActivePrivileges.CanSeeChecksPunches) {
					this.tcLog.TabPages.Remove(this.tpAttChecks);
				}

				if (!Privileges.ActivePrivileges.CanSeeChecksAccessPunches) {
					this.tcLog.TabPages.Remove(this.tpAccessChecks);
				}

				if (!Privileges.ActivePrivileges.CanSeeChecksDailyLog) {
					this.tcLog.TabPages.Remove(this.tpLog);
				}

				if (!Privileges.ActivePrivileges.CanSeeChecksWeeklyAccruals) {
					this.tcLog.TabPages.Remove(this.tpWeeklyAccruals);
				}

				if (!Privileges.ActivePrivileges.CanSeeChecksMonthlyAccruals) {
					this.tcLog.TabPages.Remove(this.tpMonthlyAccruals);
				}

				if (!Privileges.ActivePrivileges.CanSeeChecksPayroll) {
					this.tcLog.TabPages.Remove(this.tpAttCosts);
				}

				if (!Privileges.ActivePrivileges.CanSeeChecksWeeklyPayroll) {
					this.tcLog.TabPages.Remove(this.tpWeeklyAttCosts);
				}
			}
		}

		/// <summary>
		/// Carga los empleados.
		/// </summary>
		private void LoadEmployee() {
			bool result;

			// On failure the message text comes from the shared IDB.Err, as in the other loaders.
			result = ComboManager.FillEmployeeCombo(this.m_cmbEmployee.ComboBox, true);
			if (!result) {
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Inicia el registro.
		/// </summary>
		private void StartLog() {
			bool result;

			// Lookups load in order and stop at the first failure; LoadIncidents also fills the
			// incident filter combo used by LoadLog.
			result = LoadIncidents();
			if (result) {
				result = LoadWorkdays();
			}

			if (result) {
				result = LoadCenters();
			}

			if (result) {
				result = LoadDepartments();
			}

			// isInit is set even on failure, so later selection changes can still trigger
			// LoadData.
			isInit = true;
			if (result) {
				LoadData();
			} else {
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Carga los días.
		/// </summary>
		/// <returns>True if the workdays were loaded correctly.</returns>
		private bool LoadWorkdays() {
			// Replaces the shared dr with the combo reader; LoadCenters and LoadDepartments then
			// requery this same object.
			dr = ComboManager.GetReader(NorreTra.Databases.ComboItems.Workdays);
			CodeDescription day;

			while (dr.Read()) {
				day.Code = dr.GetString("Codigo");
				day.Description = dr.GetString("Descripcion");
				// All three struct fields are assigned before Add, which the compiler needs for a
				// struct local reused in each pass.
				day.Text = day.Code + " - " + day.Description;
				this.workdays.Add(day);
			}

			dr.CloseReader();
			return !dr.HasErrors;
		}

		/// <summary>
		/// Carga los centros.
		/// </summary>
		/// <returns>True if the centers were loaded correctly.</returns>
		private bool LoadCenters() {
			// Centers and departments feed the access-punch tooltip through GetCenter and
			// GetDepartment.
			dr.Query("SELECT Codigo, Descripcion FROM CENTROS[c]");
			CodeDescription center;

			while (dr.Read()) {
				center.Code = dr.GetString("Codigo");
				center.Description = dr.GetString("Descripcion");
				center.Text = center.Code + " - " + center.Description;
				this.centers.Add(center);
			}

			dr.CloseReader();
			return !dr.HasErrors;
		}

		/// <summary>
		/// Carga los departamentos.
		/// </summary>
		/// <returns>True if the departments were loaded correctly.</returns>
		private bool LoadDepartments() {
			dr.Query("SELECT Codigo, Descripcion FROM UBICACIONES[c]");
			CodeDescription department;

			while (dr.Read()) {
				department.Code = dr.GetString("Codigo");
				department.Description = dr.GetString("Descripcion");
				department.Text = department.Code + " - " + department.Description;
				this.departments.Add(department);
			}

			dr.CloseReader();
			return !dr.HasErrors;
		}

		/// <summary>
		/// Carga todos los datos relativos a los fichajes.
		/// </summary>
		private void LoadData() {
			// Nothing loads until an employee is chosen and StartLog has finished the lookups.
			if (this.m_cmbEmployee.SelectedIndex == -1 || !isInit) {
				return;
			}

			// Loaders run in tab order and the chain stops at the first one returning false; each
			// loader clears its own table, so tabs after the failure keep their previous rows.
			this.UseWaitCursor = true;
			bool result = LoadChecks();

			if (result) {
				result = LoadAccess();
			}

			if (result) {
				result = LoadAttCosts();
			}

			if (result) {
				result = LoadWeeklyAttCosts();
			}

			if (result) {
				result = LoadLog();
			}

			if (result) {
				result = LoadWeeklyAccruals();
			}

			if (result) {
				result = LoadMonthlyAccruals();
			}

			this.UseWaitCursor = false;

			if (!result) {
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Sets the limits of the attendance period for the specified month.
		/// </summary>
		/// <param name="month">Month number.</param>
		/// <param name="lowerLimit">Lower limit format (dd-HH:mm).</param>
		/// <param name="upperLimit">Upper limit format (dd-HH:mm).</param>
		/// <returns>True if the limits were loaded correctly.</returns>
		private bool SetAttendanceLimits(int month, ref string lowerLimit, ref string upperLimit) {
			// Uses its own reader so dr and drAux stay free. If several rows match the month the
			// last one wins; with none, the ref strings keep their incoming values.
			IDB data = IDB.Create();

			data.Query("SELECT Desde, Hasta FROM PERIODOS_PRESENCIA[c] WHERE Mes = " + month.ToString());
			while (data.Read()) {
				lowerLimit = data.GetString("Desde");
				upperLimit = data.GetString("Hasta");
			}

			data.CloseReader();
			return !data.HasErrors;
		}

		/// <summary>
		/// Carga los fichajes del usuario seleccionado en el mes y año indicados.
		/// </summary>
		/// <returns>True si los fichajes se cargaron correctamente.</returns>
		private bool LoadChecks() {
			int nCurrentMonth;
			string weekday;
			string checkDate;
			string lowerLimit;
			string upperLimit;
			string attendanceState = string.Empty;
			string hour;
			Color c;

			lowerLimit = string.Empty;
			upperLimit = string.Empty;
			bool result = true;
			IDB data = IDB.Create();

			this.tmChecks.Rows.Clear();

			// We need to set the attendance period limits to correctly load dates.
			result = SetAttendanceLimits(cmbMonth.SelectedIndex + 1, ref lowerLimit, ref upperLimit);
			if (result) {
				// The limits carry no year. When the lower limit sorts after the upper one in
				// plain string order the period spans a year change, so the lower limit is
				// prefixed with the selected year minus one (held in nCurrentMonth) and the upper
				// with the selected year; otherwise both get the selected year.
				if (String.Compare(lowerLimit, upperLimit) > 0) {
					nCurrentMonth = cmbYear.Text.ToInt() - 1;
					lowerLimit = nCurrentMonth.ToString() + lowerLimit;
					upperLimit = cmbYear.Text + upperLimit;
				} else {
					lowerLimit = cmbYear.Text + lowerLimit;
					upperLimit = cmbYear.Text + upperLimit;
				}
				// Distinct dates drive one pass per day; each day's punches are fetched with a
				// second query through dr.
				data.Query("SELECT DISTINCT Fecha FROM FICHAJES" + companyId + " WHERE Fecha >= '" + lowerLimit
						   + "' AND Fecha <= '" + upperLimit
						   + "' AND IdEmpleado = '" + employeeId + "' ORDER BY Fecha");
				result = !data.HasErrors;
			}

			while (data.Read() && result) {
				Row row = new Row();

				checkDate = data.GetString("Fecha");
				hour = "";

				// We take from the processing day control the attendance state and work day. If the day
				// is not processed, we set "Sin procesar" in the attendance state.
				dr.Query("SELECT Incidencia, TipoDia FROM CIERRE" + companyId
					+ " WHERE Fecha = '" + checkDate + "' AND IdEmpleado = '" + employeeId + "' AND TipoDia <> 'I'"
					+ " AND TipoDia <> 'D'");
				// Only the first closure row is used. attendanceState becomes the incident key
				// plus its workday description when SearchWorkday finds one, or the unprocessed
				// text when the day has no closure row.
				if (dr.Read()) {
					attendanceState = dr.GetString("Incidencia");
					SearchWorkday(ref attendanceState);
				} else {
					attendanceState = Miscelanea.Unprocessed;
				}

				// An empty state also counts as failure and ends the outer loop.
				result = !dr.HasErrors && attendanceState != string.Empty;
				dr.CloseReader();

				// hour first collects two subqueries that fetch the mask and temperature
				// parameters matched on the punch's original date and time, then is reused as the
				// full SQL; processed punches are selected by FechaValor and unprocessed ones by
				// Fecha.
				hour += ", (SELECT Valor FROM FICHAJES_PARAMETROS" + companyId +
						" s WHERE s.Nombre='mascarafacial' AND s.IdEmpleado=f.IdEmpleado " +
						"AND s.Fecha=f.FechaOriginal AND s.Hora=f.HoraOriginal) Mascarilla";
				hour += ", (SELECT Valor FROM FICHAJES_PARAMETROS" + companyId +
						" s WHERE s.Nombre='temperatura' AND s.Idempleado=f.Idempleado " +
						"AND s.Fecha=f.FechaOriginal AND s.Hora=f.HoraOriginal) Temperatura";
				hour = "SELECT Fecha, Hora, IdIncidencia, IdTerminal, Cerrado" + hour + " FROM FICHAJES" + companyId
						   + " f WHERE ((Cerrado=1 AND FechaValor='" + checkDate + "') OR (Cerrado=0 AND Fecha='"
						   + checkDate + "')) AND IdEmpleado='"
						   + employeeId + "' ORDER BY Fecha, Hora";
				dr.Query(hour);
				// pos counts the day's punches; every six punches fill one row, laid out as fix
				// button, date, six punch cells and the state, nine cells in all.
				int pos = 0;

				while (result && dr.Read()) {
					// At pos 0 the first row gets the fix button and the date, with the parsed
					// date in the date cell's Tag for lvAttChecks_CellButtonClicked. At pos 6, 12
					// and so on the full row is closed with the state and a continuation row
					// starts with two blank cells.
					if (pos % 6 == 0) {
						if (pos == 0) {
							// First check on the day. We add the entries status image and the day.
							row = new Row();
							row.Cells.Add(new Cell("", ZallaTec.Properties.Resources.fichaje_conf));
							row.Cells.Add(new Cell(checkDate.ToDateFormat()+" <"+ checkDate.GetShortDayName()+">"));
							row.Cells[1].Tag = checkDate.StringToDate();
						} else {
							// We already have six checks, we need to add the row and its
							// attendance state.
							row.Cells.Add(new Cell(attendanceState));
							tmChecks.Rows.Add(row);
							// New row:
							row = new Row();
							row.Cells.Add(new Cell(string.Empty, null));
							row.Cells[0].Editable = false;
							row.Cells[0].Enabled = false;
							row.Cells.Add(new Cell(string.Empty));
						}
					}

					// Processed punches are drawn in blue, the rest in the window text colour.
					if (dr.GetBool("Cerrado")) {
						c = Color.FromArgb(83, 126, 230);
					} else {
						c = SystemColors.WindowText;
					}

					if (dr.GetString("IdIncidencia") == "0000") {
						// Entry/exit, we don't show the incident.
						hour = string.Format("{0}", dr.GetString("Hora").StringToTime(true));
					} else {
						// Other incident, we show its info.
						hour = string.Format("{0}[{1}]", dr.GetString("Hora").StringToTime(true),
												 dr.GetString("IdIncidencia"));
					}

					Cell cell = new Cell(hour);
					cell.ForeColor = c;
					// The punch object is stored in Data so Tooltip_MouseEnter can describe it.
					cell.Data = CreateAttendancePunch(dr);
					row.Cells.Add(cell);

					pos++;
				}

				result = !dr.HasErrors;
				dr.CloseReader();

				// An odd count adds a red missing-exit cell. If the day fits one row it is padded
				// to eight cells and closed with the state: three punches give button, date, three
				// times, missing exit, two blanks and the state. With seven punches the
				// continuation row holds the seventh punch and the missing-exit cell but no state.
				if (pos != 0) {
					if (pos % 2 == 1) {
						Cell cell = new Cell(Miscelanea.MissingExit);
						cell.ForeColor = Color.FromArgb(250, 73, 73);
						row.Cells.Add(cell);
					}
					if (pos <= 6) {
						while (row.Cells.Count < 8) {
							row.Cells.Add(new Cell(string.Empty));
						}
						row.Cells.Add(new Cell(attendanceState));
					}
					tmChecks.Rows.Add(row);
				}
			}

			data.CloseReader();
			return result;
		}

		/// <summary>
		/// Carga los fichajes de puerta del empleado seleccionado en el mes y año indicados.
		/// </summary>
		/// <returns>True si los fichajes se cargaron correctamente.</returns>
		private bool LoadAccess() {
			string checkDate, hour;
			Row row;
			// Access dates are matched by prefix, year plus two-digit month (key 3 becomes 03), so
			// this tab ignores the attendance period limits used by LoadChecks.
			string month = this.cmbMonth.SelectedKey.PadLeft(2, '0');
			string year = this.cmbYear.Text;

			this.tmAccessChecks.Rows.Clear();
			dr.Query("SELECT DISTINCT Fecha FROM FICHAJES_ACCESO" + companyId + " WHERE Fecha LIKE '" + year + month
					 + "%' AND IdEmpleado='" + employeeId + "' ORDER BY Fecha");
			int pos;

			// These parameter subqueries join on the punch's own Fecha and Hora, whereas
			// LoadChecks uses the original date and time.
			hour = "";
			hour += ", (SELECT Valor FROM FICHAJES_PARAMETROS" + companyId +
					" s WHERE s.Nombre='mascarafacial' AND s.IdEmpleado=f.IdEmpleado " +
					"AND s.Fecha=f.Fecha AND s.Hora=f.Hora) Mascarilla";
			hour += ", (SELECT Valor FROM FICHAJES_PARAMETROS" + companyId +
					" s WHERE s.Nombre='temperatura' AND s.Idempleado=f.Idempleado " +
					"AND s.Fecha=f.Fecha AND s.Hora=f.Hora) Temperatura";

			bool result = !dr.HasErrors;
			// dr walks the distinct dates while drAux reads each day's punches; every row holds
			// the date and seven punch cells.
			while (dr.Read() && result) {
				checkDate = dr.GetString("Fecha");
				row = new Row();
				row.Cells.Add(new Cell(checkDate.ToDateFormat()+" <"+ checkDate.GetShortDayName()+">"));
				// Read the day's checks:
				drAux.Query("SELECT *" + hour + " FROM FICHAJES_ACCESO" + companyId + " f WHERE Fecha='" + checkDate
					 + "' AND IdEmpleado='" + employeeId + "' ORDER BY Hora");
				pos = 0;
				while (drAux.Read()) {
					Cell cell = new Cell(Conversor.ToDBTimeFormat(drAux.GetString("Hora")));
					cell.Data = CreateAccessPunch(drAux);
					row.Cells.Add(cell);
					pos++;

					// Denied punches are red and allowed ones blue, matching the legend labels on
					// the tab.
					row.Cells[row.Cells.Count - 1].ForeColor = drAux.GetBool("Denegado")
						? Color.Red
						: Color.Blue;

					// After seven punches the row is stored and a continuation row begins with a
					// blank date cell.
					if (pos == 7) {
						pos = 0;
						tmAccessChecks.Rows.Add(row);
						// New row:
						row = new Row();
						row.Cells.Add(new Cell(string.Empty));
					}
				}
				drAux.CloseReader();
				// Pads the last row to seven punch cells so every row has eight cells.
				while (pos != 7) {
					row.Cells.Add(new Cell(string.Empty));
					pos++;
				}
				tmAccessChecks.Rows.Add(row);
				result = !drAux.HasErrors;
			}

			dr.CloseReader();
			return result;
		}

		/// <summary>
		/// Carga el registro de eventos del empleado seleccionado en el mes y año indicados.
		/// </summary>
		/// <returns>True si el registro se cargó correctamente.</returns>
		private bool LoadLog() {
			IDB data = IDB.Create();
			string sql;
			string month;
			string checkDate;
			string sqlWhere;
			int nMonth;
			string strOrder;

			// The month comes from the combo index, index 0 being month 1, while the year comes
			// from the combo key.
			nMonth = cmbMonth.SelectedIndex + 1;
			month = nMonth.ToString();
			checkDate = string.Empty;
			sql = "SELECT c.Fecha, c.FechaReal, c.HoraInicio, c.HoraFin, c.IdIncidencia, c.Total, i.Descripcion "
					+ "FROM CIERRE_DESGLOSE_DIAS" + companyId + " c "
					+ "INNER JOIN INCIDENCIAS" + companyId + " i "
					+ "ON c.IdIncidencia = i.Codigo "
					+ "WHERE IdEmpleado = '" + employeeId + "' "
					+ "AND Mes = " + month + " "
					+ "AND Anho = '" + cmbYear.SelectedKey + "'";
			// Index 0 is the All entry added by LoadIncidents, so only a real incident choice
			// filters.
			if (cmbIncident.SelectedIndex > 0) {
				sql += " AND IdIncidencia = '" + cmbIncident.SelectedKey + "'";
			}

			// Sorted by real date, adding a '999999' for the (99:) days so they go to the end,
			// and using the identifier for tha sort of the 00: ones.
			// Sort inside the day by incidence start hour.
			strOrder = "ORDER BY CASE WHEN i.Codigo LIKE 'S%' THEN "
				+ data.Concat("c.FechaReal", "'999999'", "c.IdIncidencia")
				+ " WHEN i.Codigo LIKE '0%' THEN " + data.Concat("c.FechaReal", "c.HoraInicio", "c.IdIncidencia")
				+ " ELSE " + data.Concat("c.FechaReal", "c.HoraInicio") + " END";

			sql += " " + strOrder;

			this.tmLog.Rows.Clear();
			// data.Concat builds the concatenation for the database in use, giving each row a text
			// sort key made of real date plus start hour or the fixed suffix.
			data.Query(sql);

			while (data.Read()) {
				Row row = new Row();

				// Rows arrive sorted by real date, so a blank first cell marks further intervals
				// under the date shown above; the date is printed again whenever Fecha changes.
				if (checkDate == data.GetString("Fecha")) {
					// Not the first, we don't need to print the day, just add the intervals.
					row.Cells.Add(new Cell(string.Empty));
				} else {
					checkDate = data.GetString("Fecha");
					row.Cells.Add(new Cell(checkDate.ToDateFormat() + " <"+checkDate.GetShortDayName()+">"));
				}

				row.Cells.Add(new Cell(Conversor.ToDBTimeFormat(data.GetString("HoraInicio"))));
				row.Cells.Add(new Cell(Conversor.ToDBTimeFormat(data.GetString("HoraFin"))));
				// Total is in minutes, converted to a time and printed with ':' between hours and
				// minutes, so 90 shows one hour and thirty minutes.
				row.Cells.Add(new Cell(Conversor.TimeToString(Conversor.MinutesToTime(data.GetInt("Total")), ":")));

				// Work is painted in the default colour, system events in navy and the rest in sandy brown.
				string sIncidencia = data.GetString("IdIncidencia");
				// bFound stays false for a null id or any code outside the listed ones, which then
				// get the sandy-brown colour.
				bool bFound = false;
				if (sIncidencia != null ) {
					switch (sIncidencia) {
						case "0000":
							row.ForeColor = SystemColors.WindowText;
							bFound = true;
							break;
						case "S001":
						case "S002":
						case "S003":
						case "S004":
						case "S005":
						case "S006":
						case "S007":
						case "S008":
						case "S009":
							row.ForeColor = Color.Navy;
							bFound = true;
							break;
					}
				}
				if (!bFound) {
					row.ForeColor = Color.SandyBrown;
				}

				row.Cells.Add(new Cell(data.GetString("IdIncidencia") + " - " + data.GetString("Descripcion")));
				tmLog.Rows.Add(row);
			}

			bool result = !data.HasErrors;
			data.CloseReader();
			return result;
		}

		/// <summary>
		/// Search the name of a work day.
		/// </summary>
		/// <param name="workdayId">Work day key; receives the key with the work day description.</param>
		/// <returns>True if the search had no errors.</returns>
		private bool SearchWorkday(ref string workdayId) {
			// Creates a new drAux, replacing the field, so a caller must not hold drAux across
			// this call. A missing workday leaves the key unchanged.
			drAux = IDB.Create("SELECT Descripcion FROM HORARIOS[c] WHERE Codigo = '" + workdayId + "'");
			if (drAux.Read()) {
				workdayId = workdayId + " - " + drAux.GetString("Descripcion");
			}

			drAux.CloseReader();
			return !drAux.HasErrors;
		}

		/// <summary>
		/// Carga los años.
		/// </summary>
		private void LoadYears() {
			ComboManager.FillYearsCombo(this.cmbYear, true);
		}

		/// <summary>
		/// Carga los meses.
		/// </summary>
		private void LoadMonths() {
			ComboManager.FillMonthCombo(this.cmbMonth, true);
		}

		/// <summary>
		/// Carga las incidencias.
		/// </summary>
		/// <returns>True si las incidencias se cargaron correctamente.</returns>
		private bool LoadIncidents() {
			// A disposed combo is treated as success so StartLog goes on.
			if (this.cmbIncident.IsDisposed) {
				return true;
			}

			// The combo is rebuilt with All at index 0 followed by code-and-description entries
			// keyed by code; the incidents list is appended to, not cleared, on each call.
			this.cmbIncident.Clear();
			this.cmbIncident.AddItem(Miscelanea.All);
			IDB reader = ComboManager.GetReader(NorreTra.Databases.ComboItems.Incidents);
			CodeDescription incident;

			while (reader.Read()) {
				incident.Code = reader.GetString("Codigo");
				incident.Description = reader.GetString("Descripcion");
				incident.Text = incident.Code + " - " + incident.Description;
				this.cmbIncident.AddItem(incident.Text, incident.Code);
				this.incidents.Add(incident);
			}

			reader.CloseReader();
			// Selecting All leaves the log unfiltered.
			this.cmbIncident.SelectedIndex = 0;
			return !reader.HasErrors;
		}

		/// <summary>
		/// Creates an attendance punch from a query's row.
		/// </summary>
		/// <param name="dr">Query with all the needed fields.</param>
		/// <returns>Created punch.</returns>
		private ISimplePunch CreateAttendancePunch(IDB dr) {
			// Mask and temperature stay null when the parameter subquery found nothing, so the
			// tooltip omits those lines; a mask value is read as text with 0 as fallback and
			// turned into a bool.
			bool? mask;
			decimal? temperature;

			if (dr.IsNull("Mascarilla"))
				mask = null;
			else
				mask = dr.GetString("Mascarilla", "0").ToBool();
			if (dr.IsNull("Temperatura"))
				temperature = null;
			else
				temperature = dr.GetDecimal("Temperatura", 0);

			// Builds the attendance punch for the form's employeeId; Cerrado marks it processed,
			// which the tooltip shows.
			return Database.Enterprise.Punches.Builder.SimplePunchBuilderManager.NewPunch
					.WithEmployee(employeeId)
					.WithDate(Conversor.StringToDate(dr.GetString("Fecha")))
					.WithTime(Conversor.StringToTime(dr.GetString("Hora")))
					.WithIncidence(dr.GetString("IdIncidencia", string.Empty))
					.WithTerminal(dr.GetString("IdTerminal", string.Empty))
				   .IsProcessed(dr.GetBool("Cerrado"))
					.IsMasked(mask)
					.WithTemperature(temperature)
					.Build();
		}

		/// <summary>
		/// Creates an access punch from a query's row.
		/// </summary>
		/// <param name="dr">Query with all the needed fields.</param>
		/// <returns>Created punch.</returns>
		private ISimplePunch CreateAccessPunch(IDB dr) {
			// Same null handling as CreateAttendancePunch; the access punch also carries card,
			// center and department, which the tooltip resolves through GetCenter and
			// GetDepartment.
			bool? mask;
			decimal? temperature;

			if (dr.IsNull("Mascarilla"))
				mask = null;
			else
				mask = dr.GetString("Mascarilla", "0").ToBool();
			if (dr.IsNull("Temperatura"))
				temperature = null;
			else
				temperature = dr.GetDecimal("Temperatura", 0);

			return Database.Enterprise.Punches.Builder.AccessPunchBuilderManager.NewPunch
					.WithEmployee( this.employeeId )
					.WithDate( Conversor.StringToDate( dr.GetString( "Fecha" )))
					.WithTime( Conversor.StringToTime( dr.GetString( "Hora" )))
					.WithIncidence( dr.GetString( "IdIncidencia", string.Empty ))
					.WithTerminal( dr.GetString( "IdTerminal", string.Empty ))
					.WithCard(dr.GetString("Tarjeta"))
					.WithCenter(dr.GetString("IdCentro"))
					.WithDepartment(dr.GetString("IdUbicacion"))
					.IsMasked(mask)
					.WithTemperature(temperature)
					.Build();
		}

		/// <summary>
		/// Fills the monthly cost tab with one row per cost concept, summing price and minutes for
		/// the selected month and adding the monthly amendments from GetMonthlyTimeAmendment and
		/// GetMonthlyCostAmendment.
		/// </summary>
		private Boolean LoadAttCosts() {
			tmAttCosts.Rows.Clear();
			string szYear = cmbYear.Text;
			int nMonth = cmbMonth.SelectedIndex + 1;
			string szSQL = string.Format("SELECT c1.Descripcion, c.IdCosteConcepto, SUM(c.Precio) AS TotalPrecio, SUM(c.Tiempo) AS TotalTiempo " +
										 "FROM CIERRE_COSTES{0} c " +
										 "INNER JOIN COSTES_CONCEPTOS{0} c1 ON c1.Codigo = c.IdCosteConcepto " +
										 "WHERE c.IdEmpleado = '{1}' AND Anho = '{2}' AND Mes = {3} " +
										 "GROUP BY c.IdCosteConcepto, c1.Descripcion, c.Anho, c.Mes",
				companyId, employeeId, szYear, nMonth);
			dr.Query(szSQL);
			Boolean bResult = !dr.HasErrors;
			// The parallel lists are cleared with the table so their indexes keep matching rows.
			m_costTimeMonth.Clear();
			m_costPerMinMonth.Clear();
			m_costMonth.Clear();

			while(bResult && dr.Read()) {
				int nTime = dr.GetInt("TotalTiempo");

				// Concepts with zero minutes produce no row and no list entries, which keeps list
				// indexes aligned with rows.
				if (nTime != 0) {
					decimal nCost = dr.GetDecimal("TotalPrecio");
					string szPyrItem = dr.GetString("Descripcion");
					string szPayrollItem = dr.GetString("IdCosteConcepto");
					int nTimeAmendment;

					bResult = GetMonthlyTimeAmendment(employeeId, nMonth, szPayrollItem, out nTimeAmendment);

					Row data = new Row();
					data.Cells.Add(new Cell(szPyrItem));
					data.Cells[data.Cells.Count - 1].Tag = szPayrollItem;
					// Shown time includes the amendment: 480 minutes plus an amendment of 60 shows
					// 540 minutes.
					data.Cells.Add(new Cell(Conversor.MinutesToTime(nTime + nTimeAmendment)));
					m_costTimeMonth.Add(nTime + nTimeAmendment);
					bool bAutomatic;
					double dCost;
					bResult = GetMonthlyCostAmendment(employeeId, cmbMonth.SelectedIndex + 1, cmbYear.Text,
						szPayrollItem, out bAutomatic, out dCost);
					string szCost;
					// A manual concept adds the stored cost amendment to the price. An automatic
					// one prices the time amendment at the concept's own rate: 240 over 480
					// minutes is 0.5 a minute, so +60 minutes adds 30 and shows 270.00.
					if (!bAutomatic) {
						szCost = (Convert.ToDouble(nCost) + dCost).ToString("###0.00");
					} else {
						decimal nCostAmendment = CalculateCostAmendment(nCost, nTime, nTimeAmendment);
						szCost = (nCost + nCostAmendment).ToString("###0.00");
					}
					data.Cells.Add(new Cell(szCost));
					if (nTime != 0) {
						// The rate uses the unamended minutes; nTime is never zero inside this
						// branch.
						m_costPerMinMonth.Add(nCost / Convert.ToDecimal(nTime));
					}

					m_costMonth.Add(nCost);
					// The checkbox cell shows whether the concept is automatic;
					// lvAttCosts_CellCheckChanged and the key-up handler act on it.
					data.Cells.Add(new Cell(string.Empty, bAutomatic));

					if (nTime != 0) {
						tmAttCosts.Rows.Add(data);
					}
				}
			}

			dr.CloseReader();
			return bResult;
		}

		/// <summary>
		/// Sums the monthly (M) time corrections of one concept; in the format, argument 2 is the
		/// year and argument 1 the concept. Yields 0 when no row is read.
		/// </summary>
		private bool GetMonthlyTimeAmendment(string szEmpId, int nMonth, string szCostId, out int nAmendment) {
			IDB data = IDB.Create("SELECT SUM(Correccion) AS Corr FROM CIERRE_COSTES" + companyId +
				" WHERE IdEmpleado = '" + szEmpId + "' AND " +
				string.Format("Mes = {0} AND Anho = '{2}' AND IdCosteConcepto = '{1}' AND TipoCorreccion = 'M'", nMonth, szCostId, cmbYear.Text));
			nAmendment = 0;
			if(data.Read()) {
				nAmendment = data.GetInt("Corr");
			}

			data.CloseReader();
			return !data.HasErrors;
		}

		/// <summary>
		/// Reads the monthly cost correction and its automatic flag; with no matching row the
		/// concept counts as automatic with zero amendment. Rows are grouped by the flag and only
		/// the first group is read.
		/// </summary>
		private bool GetMonthlyCostAmendment(string szEmpId, int nMonth, string szYear, string szCostId,
			out bool bAutomatic, out double dAmendment) {
			IDB data = IDB.Create(
				"SELECT SUM(CosteCorreccion) AS Corr, CalculoAutomatico FROM CIERRE_COSTES[c]" +
				" WHERE IdEmpleado = '" + szEmpId + "' AND Mes = " + nMonth + " AND Anho = '" +
				szYear + "' " +
				"AND IdCosteConcepto = '" + szCostId + "' AND TipoCorreccion = 'M' GROUP BY CalculoAutomatico");
			dAmendment = 0;
			bAutomatic = true;
			if(data.Read()) {
				dAmendment = Convert.ToDouble(data.GetData("Corr", (float)0));
				bAutomatic = data.GetBool("CalculoAutomatico");
			}

			data.CloseReader();
			return !data.HasErrors;
		}

		/// <summary>
		/// Weekly counterpart of GetMonthlyTimeAmendment, summing corrections of type S for one
		/// week, month and year.
		/// </summary>
		private bool GetWeeklyTimeAmendment(string szEmpId, string szCostId, int nWeek, int nMonth, string szYear,
			out int nAmendment) {

			IDB data = IDB.Create(
				"SELECT SUM(Correccion) AS Corr FROM CIERRE_COSTES[c]" +
				" WHERE IdEmpleado = '" + szEmpId +
				"' AND Semana = " + nWeek + " AND Mes = " + nMonth + " AND Anho = '" + szYear + "' " +
				"AND IdCosteConcepto = '" + szCostId + "' AND TipoCorreccion = 'S'");

			nAmendment = 0;
			if(data.Read()) {
				nAmendment = data.GetInt("Corr");
			}

			data.CloseReader();
			return !data.HasErrors;
		}

		/// <summary>
		/// Fills the weekly cost tab with one row per week and concept, ordered by week, using the
		/// same amendment and pricing rules as LoadAttCosts. Cells are week, concept, time, cost,
		/// automatic checkbox and one empty cell.
		/// </summary>
		private bool LoadWeeklyAttCosts() {
			string szSQL =
				"SELECT c.Semana, c.IdCosteConcepto, c1.Descripcion, SUM(c.Precio) AS TotalPrecio, SUM(c.Tiempo) AS TotalTiempo FROM CIERRE_COSTES" +
				companyId + " c " +
				"INNER JOIN COSTES_CONCEPTOS" + companyId + " c1 ON c1.Codigo = c.IdCosteConcepto " +
				"WHERE c.IdEmpleado = '" + employeeId + "' AND c.Anho = '" + cmbYear.Text + "' AND Mes = " +
				(cmbMonth.SelectedIndex + 1) + " " +
				"GROUP BY c.IdCosteConcepto, c1.Descripcion, c.Anho, c.Mes, c.Semana "+
				"ORDER BY c.Semana, c.IdCosteConcepto";
			dr.Query(szSQL);
			Boolean bResult = !dr.HasErrors;
			int nWeek1, nWeek2;

			nWeek1 = 0;
			nWeek2 = 0;

			tmWeeklyAttCosts.Rows.Clear();
			m_costTimeWeek.Clear();
			m_costPerMinWeek.Clear();
			m_costWeek.Clear();

			while(bResult && dr.Read()) {
				int nTime = dr.GetInt("TotalTiempo");
				decimal nCost = dr.GetDecimal("TotalPrecio");
				string szPyrItem = dr.GetString("Descripcion");
				string szPayrollItem = dr.GetString("IdCosteConcepto");

				if (nTime != 0) {
					Row data = new Row();
					nWeek1 = dr.GetInt("Semana");
					Cell cell = new Cell();
					cell.Tag = nWeek1;
					// Rows come ordered by week, so the week range text appears only on each
					// week's first row; every week cell keeps the week number in Tag, which the
					// cost amendment lookup below reads back.
					if (nWeek2 == 0 || nWeek2 != nWeek1) {
						nWeek2 = nWeek1;
						cell.Text = CalendarFunctions.SetWeekLimits(nWeek1, Conversor.StringToInt(cmbYear.Text));
					}

					data.Cells.Add(cell);
					data.Cells.Add(new Cell(szPyrItem));
					data.Cells[data.Cells.Count - 1].Tag = szPayrollItem;
					int nTimeAmendment;
					bResult = GetWeeklyTimeAmendment(employeeId, szPayrollItem, nWeek1, cmbMonth.SelectedIndex + 1,
						cmbYear.Text, out nTimeAmendment);
					if (nTime != 0) {
						data.Cells.Add(new Cell(Conversor.MinutesToTime(nTime + nTimeAmendment)));
						m_costTimeWeek.Add(nTime + nTimeAmendment);
					}

					bool bAutomatic = true;
					double dCost;
					bResult = GetWeeklyCostAmendment(employeeId, (int)data.Cells[0].Tag, cmbMonth.SelectedIndex + 1,
						cmbYear.Text, dr.GetString("IdCosteConcepto"), out bAutomatic, out dCost);
					string szCost;
					if (!bAutomatic) {
						szCost = (Convert.ToDouble(nCost) + dCost).ToString("###0.00");
					} else {
						decimal nCostAmendment = CalculateCostAmendment(nCost, nTime, nTimeAmendment);
						szCost = (nCost + nCostAmendment).ToString("###0.00");
					}

					if (nTime != 0) {
						data.Cells.Add(new Cell(szCost));
						m_costWeek.Add(nCost);
					}

					if (nTime != 0) {
						m_costPerMinWeek.Add(nCost / Convert.ToDecimal(nTime));
					}

					data.Cells.Add(new Cell(string.Empty, bAutomatic));
					data.Cells.Add(new Cell());
					tmWeeklyAttCosts.Rows.Add(data);
				}
			}

			dr.CloseReader();
			return bResult;
		}

		/// <summary>
		/// Weekly counterpart of GetMonthlyCostAmendment; defaults to automatic with zero amendment
		/// when no row matches.
		/// </summary>
		private bool GetWeeklyCostAmendment(string szEmp, int nWeek, int nMonth, string szYear, string szPayrollItem,
			out bool bAutomatic, out double dAmendment) {
			IDB data = IDB.Create(
				"SELECT SUM(CosteCorreccion) AS Corr, CalculoAutomatico FROM CIERRE_COSTES" + companyId +
				" " +
				"WHERE IdEmpleado = '" + szEmp + "' AND Mes = " + nMonth + " AND Anho = '" + szYear + "' " +
				"AND Semana = " + nWeek + " AND IdCosteConcepto = '" + szPayrollItem + "' " +
				"AND TipoCorreccion = 'S' GROUP BY CalculoAutomatico");
			dAmendment = 0;
			bAutomatic = true;
			if(data.Read()) {
				dAmendment = (double)data.GetData("Corr", (double)0);
				bAutomatic = data.GetBool("CalculoAutomatico");
			}

			data.CloseReader();
			return !data.HasErrors;
		}

		/// <summary>
		/// Prices a time amendment at the average rate of the work: 120 over 60 minutes is 2 a
		/// minute, so a 15-minute amendment costs 30. Zero work minutes give zero rather than a
		/// division, and a negative amendment gives a negative cost.
		/// </summary>
		private decimal CalculateCostAmendment(decimal costOfWork, int nWork, int nTimeAmendment) {
			decimal nCostAmendment = 0.0M;

			if (nWork != 0) {
				decimal nCostPerMinute = costOfWork / nWork;
				nCostAmendment = Convert.ToDecimal(nTimeAmendment) * nCostPerMinute;
			}

			return nCostAmendment;
		}

		/// <summary>
		/// One row per accumulator with summed minutes and occurrences for the month; the
		/// description comes from a drAux lookup per row, and Tags hold the raw values as strings.
		/// </summary>
		private bool LoadMonthlyAccruals() {
			tmMonthlyAccruals.Rows.Clear();
			dr.Query("SELECT IdAcumulador, SUM(TotalVeces) AS Veces, SUM(TotalTiempo) AS Tiempo FROM CIERRE_ACUMULADORES" +
				   companyId +
				   " WHERE IdEmpleado = '" + employeeId + "' AND Anho = '" + cmbYear.Text + "' AND Mes = " +
				   (cmbMonth.SelectedIndex + 1) + " GROUP BY IdAcumulador, Anho, Mes");

			bool result = !dr.HasErrors;
			while (result && dr.Read()) {
				Cell cell = null;
				Row row = new Row();
				drAux.Query("SELECT Descripcion FROM ACUMULADORES[c] WHERE Codigo = '" + dr.GetString("IdAcumulador") + "'");
				if (drAux.Read()) {
					cell = new Cell(dr.GetString("IdAcumulador") + " - " + drAux.GetString("Descripcion"));
					cell.Tag = dr.GetString("IdAcumulador");
					row.Cells.Add(cell);
				}

				result = !drAux.HasErrors;
				drAux.CloseReader();
				cell = new Cell(Conversor.MinutesToTime(dr.GetInt("Tiempo")));
				cell.Tag = dr.GetInt("Tiempo").ToString();
				row.Cells.Add(cell);
				cell = new Cell(dr.GetInt("Veces").ToString());
				cell.Tag = dr.GetInt("Veces").ToString();
				row.Cells.Add(cell);
				tmMonthlyAccruals.Rows.Add(row);
			}

			dr.CloseReader();

			return result;
		}

		/// <summary>
		/// Weekly accruals excluding week 0, ordered by week, with the description taken from the
		/// join. As in LoadWeeklyAttCosts the week range text shows only on a week's first row, and
		/// Tags keep the raw week, minutes and count as integers.
		/// </summary>
		private bool LoadWeeklyAccruals() {
			const string SQL = "SELECT c.Anho, c.Semana, c.IdAcumulador, SUM(c.TotalVeces) AS Veces, SUM(c.TotalTiempo) AS Tiempo, a.Descripcion " +
				 "FROM CIERRE_ACUMULADORES{0} c " +
				 "INNER JOIN ACUMULADORES{0} a ON c.IdAcumulador = a.Codigo " +
				 "WHERE IdEmpleado = '{1}' AND Semana <> '0' AND Anho = '{2}' AND Mes = {3} " +
				 "GROUP BY c.IdAcumulador, a.Descripcion, c.Anho, c.Mes, c.Semana " +
				 "ORDER BY c.Semana, c.IdAcumulador";
			string szSQL = string.Format(SQL, companyId, employeeId, cmbYear.Text, cmbMonth.SelectedIndex + 1);
			int nWeek;
			int nWeek2;

			nWeek = 0;
			nWeek2 = 0;
			tmWeeklyAccruals.Rows.Clear();
			dr.Query(szSQL);
			bool result = !dr.HasErrors;
			while (result && dr.Read()) {
				Row row = new Row();
				nWeek = dr.GetInt("Semana");
				Cell cell = new Cell(string.Empty);
				cell.Tag = nWeek;
				if (nWeek2 == 0 || nWeek2 != nWeek) {
					nWeek2 = nWeek;
					cell.Text = CalendarFunctions.SetWeekLimits(nWeek, Conversor.StringToInt(cmbYear.Text));
				}

				row.Cells.Add(cell);
				cell = new Cell(dr.GetString("IdAcumulador") + " - " + dr.GetString("Descripcion"));
				cell.Tag = dr.GetString("IdAcumulador");
				row.Cells.Add(cell);
				cell = new Cell(Conversor.MinutesToTime(dr.GetInt("Tiempo")));
				cell.Tag = dr.GetInt("Tiempo");
				row.Cells.Add(cell);
				cell = new Cell(dr.GetInt("Veces").ToString());
				cell.Tag = dr.GetInt("Veces");
				row.Cells.Add(cell);
				tmWeeklyAccruals.Rows.Add(row);
			}

			dr.CloseReader();
			return result;
		}

		/// <summary>
		/// Muestra la información del tooltip de la tabla pasada.
		/// </summary>
		/// <param name="table">Table with tooltip information.</param>
		/// <param name="e">Cell event arguments.</param>
		private void Tooltip_MouseEnter(LiteTable table, CellMouseEventArgs e) {
			// Skips work while the pointer stays on the cell whose tooltip is shown; tooltipRow is
			// reset in Tooltip_MouseMove once the pointer leaves.
			if (tooltipRow == e.CellPos) {
				// El tooltip ya estaba visible
				return;
			}

			// Only cells whose Data holds a punch, set by LoadChecks and LoadAccess, get a
			// tooltip.
			ISimplePunch punch = e.Cell.Data as ISimplePunch;
			if( punch == null)
				return;

			// Placeholders for both kinds; only the one matching the cell's concrete type is
			// replaced, and the HasValue checks below then add the processed line for attendance
			// punches or the center and department lines for access punches.
			SimplePunch simplePunch= new SimplePunch();
			AccessPunch accessPunch = new AccessPunch();

			if( e.Cell.Data is SimplePunch)
				simplePunch = e.Cell.Data as SimplePunch;
			if( e.Cell.Data is AccessPunch)
				accessPunch = e.Cell.Data as AccessPunch;

			System.Text.StringBuilder stbTooltip = new System.Text.StringBuilder();
			stbTooltip.AppendLine(string.Format("{0}: {1}", Reporte.Date, punch.Date.ToShortDateString()));
			stbTooltip.AppendLine(string.Format("{0}: {1}", Reporte.Time, punch.Time));
			// Manual punches have no terminal to look up, so a fixed text replaces the terminal
			// description.
			if (punch.DeviceId == Constants.DefaultValues.ManualCheck) {
				stbTooltip.AppendLine(string.Format("{0}: {1}", Reporte.Terminal, GeneralTexts.ManualPunch));
			} else {
				stbTooltip.AppendLine(string.Format("{0}: {1} - {2}", Reporte.Terminal, punch.DeviceId,
									  ((NorreTra.Punches.IPunchClosure)m_punchClosure).GetTerminal(punch.DeviceId).Description));
			}

			stbTooltip.AppendLine(string.Format("{0}: {1} - {2}", Reporte.Event, punch.EventId,
												((NorreTra.Punches.IPunchClosure)m_punchClosure).GetEvent(punch.EventId).Description));
			if (((ISimplePunch)simplePunch).HasValue)
			{
				stbTooltip.AppendLine(string.Format("{0}: {1}", Reporte.Processed,
													  punch.Processed ? Miscelanea.Yes : Miscelanea.No));
			}
			if (((ISimplePunch)accessPunch).HasValue) {
				stbTooltip.AppendLine(string.Format("{0}: {1}", Miscelanea.Center, GetCenter(accessPunch.CenterId).Text));
				stbTooltip.AppendLine(string.Format("{0}: {1}", Miscelanea.Department,
													GetDepartment(accessPunch.DepartmentId).Text));
			}
			if( punch.Temperature.HasValue) {
				stbTooltip.AppendLine(string.Format( "{0}: {1}", Miscelanea.Temperature, punch.Temperature));
			}
			if( punch.Masked.HasValue) {
				stbTooltip.AppendLine(string.Format( "{0}: {1}", Miscelanea.MaskFace, punch.Masked.Value? Miscelanea.Yes: Miscelanea.No));
			}

			// Shown just under the cell for 2800 ms; the cell rectangle goes into Tag so mouse
			// moves can hide it.
			Point p = e.CellRect.Location;
			p.Y += e.CellRect.Height;
			tooltipInfo.Show(stbTooltip.ToString(), table, p, 2800);
			tooltipRow = e.CellPos;

			tooltipInfo.Tag = e.CellRect;
		}

		/// <summary>
		/// Gestiona la eliminación del tooltip de la tabla pasada.
		/// </summary>
		/// <param name="table">Table with tooltip information.</param>
		/// <param name="e">Mouse event arguments.</param>
		private void Tooltip_MouseMove(LiteTable table, MouseEventArgs e) {
			if (tooltipInfo.Tag == null) {
				return;
			}

			Rectangle rect = (Rectangle)tooltipInfo.Tag;
			// Widened by one pixel on each side so the tooltip is not hidden while the pointer is
			// on the cell's edge pixels.
			rect.Inflate(1, 0);


			if (!rect.Contains(e.Location)) {
				// El cursor ha salido de la celda
				tooltipRow = CellPos.Empty;
				tooltipInfo.Hide(table);
			}
		}
		#endregion Private methods

		#region Events

		#region Controls events

		#region Buttons clicked

		private void cmdClose_Click(object sender, System.EventArgs e) {
			this.Close();
		}
		#endregion Buttons clicked

		#region Selection changed
		/// <summary>
		/// Only the event log depends on the incident filter, so only LoadLog reruns.
		/// </summary>
		private void cmbIncident_SelectedIndexChanged(object sender, EventArgs e) {
			if (!LoadLog()) {
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#region Contains selection

		/// <summary>
		/// Actualiza el empleado seleccionado.
		/// </summary>
		private void Selection_SelectedIndex(object sender, EventArgs e) {
			// Shared by the employee, month and year combos. A cleared employee only resets
			// employeeId and the title; any other change reloads all tabs, which LoadData skips
			// until initialisation is done.
			if (m_cmbEmployee.SelectedIndex == -1) {
				employeeId = string.Empty;
				this.Text = " " + string.Format(Miscelanea.EmployeeLog, string.Empty);
			} else {
				employeeId = m_cmbEmployee.SelectedKey;
				this.Text = " " + string.Format(Miscelanea.EmployeeLog, this.m_cmbEmployee.Text);

				LoadData();
			}
		}
		#endregion Contains selection

		#endregion Selection changed
		#endregion Controls events

		#region Internal events

		#region Grid
		/// <summary>
		/// Analiza posibles reparaciones de la celda seleccionada.
		/// </summary>
		/// <param name="sender">Ignored.</param>
		/// <param name="e">Receives the selected cell.</param>
		private void lvAttChecks_CellButtonClicked(object sender, XPTable.Events.CellButtonEventArgs e) {
			// Sends one missing exit for the clicked day to the fix form; the date comes from the
			// Tag LoadChecks put on column 1 of the day's first row. Data is reloaded after Open
			// returns so fixes appear.
			List<TelneBex.Punches.MissingExit> list = new List<TelneBex.Punches.MissingExit>();
			TelneBex.Punches.MissingExit missingExit;

			missingExit.Date = (DateTime)this.tmChecks[e.Cell.Row.Index, 1].Tag;
			missingExit.EmployeeId = employeeId;
			list.Add(missingExit);
			frmPunchesFix.MissingExits = new List<TelneBex.Punches.MissingExit>(list);
			frmPunchesFix.Open();
			LoadData();
		}

		/// <summary>
		/// After Enter in the time column, an automatic row's cost is recomputed as edited minutes
		/// times the row's stored rate, so 150 minutes at 0.5 gives 75.00; manual rows keep their
		/// typed cost.
		/// </summary>
		private void lvWeeklyAttCosts_CellKeyUp(object sender, CellKeyEventArgs e) {
			if (e.Column == 2 && e.KeyData == Keys.Return) {
				double nMinutes = ((TimeSpan)e.Cell.Data).TotalMinutes;
				if (lvWeeklyAttCosts.TableModel[e.Row, 4].Checked) {
					lvWeeklyAttCosts.TableModel[e.Row, 3].Text = (nMinutes * Convert.ToDouble(m_costPerMinWeek[e.Row])).ToString("###0.00");
				}

				lvWeeklyAttCosts.Refresh();
			}
		}

		/// <summary>
		/// Monthly counterpart, with time in column 1, cost in column 2 and the automatic check in
		/// column 3.
		/// </summary>
		private void lvAttCosts_CellKeyUp(object sender, CellKeyEventArgs e) {
			if (e.Column == 1 && e.KeyData == Keys.Return) {
				if (lvAttCosts.TableModel[e.Row, 3].Checked) {
					double nMinutes = ((TimeSpan)e.Cell.Data).TotalMinutes;
					lvAttCosts.TableModel[e.Row, 2].Text = (nMinutes * Convert.ToDouble(m_costPerMinMonth[e.Row])).ToString("###0.00");
					lvAttCosts.Refresh();
				}
			}
		}

		/// <summary>
		/// Blocks typing in the cost column of automatic rows, whose cost the key-up handler keeps
		/// in sync.
		/// </summary>
		private void lvWeeklyAttCosts_BeginEditing(object sender, CellEditEventArgs e) {
			if (e.Column == 3 && e.Table.TableModel[e.Row, 4].Checked) {
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Updates the cost cell when the automatic calculation check changes and enables or disables its edition.
		/// </summary>
		/// <param name="sender">Ignored.</param>
		/// <param name="e">Check box cell arguments.</param>
		private void lvWeeklyAttCosts_CellCheckChanged(object sender, CellCheckBoxEventArgs e) {
			// Checking the box copies the checkbox cell's text into the cost when it has any; the
			// cost is editable only while unchecked.
			if (e.Column == 4) {
				if (e.Cell.Checked && !string.IsNullOrEmpty(e.Cell.Text)) {
					lvWeeklyAttCosts.TableModel[e.Row, 3].Text = e.Cell.Text;
				}

				lvWeeklyAttCosts.TableModel[e.Row, 3].Editable = !e.Cell.Checked;
			}
		}

		/// <summary>
		/// Monthly counterpart, acting on the check in column 3 and the cost in column 2.
		/// </summary>
		private void lvAttCosts_CellCheckChanged(object sender, CellCheckBoxEventArgs e) {
			if(e.Column == 3) {
				if (e.Cell.Checked && !string.IsNullOrEmpty(e.Cell.Text)) {
					lvAttCosts.TableModel[e.Row, 2].Text = e.Cell.Text;
				}

				lvAttCosts.TableModel[e.Row, 2].Editable = !e.Cell.Checked;
			}
		}
		#endregion Grid

		#region Toolbar

		#region Open employees search form
		/// <summary>
		/// Opens the employees search form to search a employee.
		/// </summary>
		private void m_cmdSearchFrom_Click(object sender, EventArgs e) {
			// An empty key leaves the selection unchanged; the window is reactivated in either
			// case.
			string employeeId;

			employeeId = frmEmployeeSearch.Open();
			if (employeeId != string.Empty) {
				this.m_cmbEmployee.SelectItem(employeeId);
			}

			this.Activate();
		}
		#endregion Open employees search form
		#endregion Toolbar

		#endregion Internal events

		#region Non generated events

		/// <summary>
		/// Start the check listing.
		/// </summary>
		private void frmEmployeeChecks_LoadComplete(object sender, EventArgs e) {
			// Applies the employee passed to Open, or clears the selection, before StartLog loads
			// the lookups and the data.
			if (!string.IsNullOrEmpty(this.employeeId)) {
				this.m_cmbEmployee.SelectItem(this.employeeId);
			} else {
				this.m_cmbEmployee.SelectedIndex = -1;
			}

			StartLog();
		}

		private void lvAttChecks_MouseMove(object sender, MouseEventArgs e) {
			Tooltip_MouseMove(this.lvAttChecks, e);
		}

		/// <summary>
		/// Both punch tables route their cell-enter and mouse-move events to these handlers.
		/// </summary>
		private void lvAttChecks_CellMouseEnter(object sender, CellMouseEventArgs e) {
			Tooltip_MouseEnter(this.lvAttChecks, e);
		}

		/// <summary>
		/// Reloads every tab with the current employee, month and year.
		/// </summary>
		private void m_cmdRefresh_Click(object sender, EventArgs e) {
			LoadData();
		}
		#endregion Non generated events

		#endregion Events

		#region Windows Form Designer generated code

		/// <summary>
		/// Container for designer components, released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.ImageList ilIconos;
		internal System.Windows.Forms.TabControl tcLog;
		internal System.Windows.Forms.TabPage tpAttChecks;
		internal System.Windows.Forms.TabPage tpAccessChecks;
		internal System.Windows.Forms.TabPage tpLog;
		internal System.Windows.Forms.Label lblWork;
		internal System.Windows.Forms.Label lblSystemIncidents;
		internal System.Windows.Forms.Label lblUserIncidents;
		internal System.Windows.Forms.Label lblIncident;
		internal System.Windows.Forms.TabPage tpMonthlyAccruals;
		internal System.Windows.Forms.TabPage tpWeeklyAccruals;
		internal System.Windows.Forms.TabPage tpAttCosts;
		internal System.Windows.Forms.TabPage tpWeeklyAttCosts;
		/// <summary>
		/// Attendance punch table; its model tmChecks is filled by LoadChecks, and its button
		/// column opens the punch fix form.
		/// </summary>
		private DrasaNix.LiteTable lvAttChecks;
		private XPTable.Models.TableModel tmChecks;
		private XPTable.Models.TextColumn chCheckDate;
		private XPTable.Models.TextColumn chEntry1;
		private XPTable.Models.TextColumn chExit1;
		private XPTable.Models.TextColumn chEntry2;
		private XPTable.Models.TextColumn chExit2;
		private XPTable.Models.TextColumn chEntry3;
		private XPTable.Models.TextColumn chExit4;
		private XPTable.Models.TextColumn chWorkday;
		/// <summary>
		/// Access punch table; its model tmAccessChecks is filled by LoadAccess.
		/// </summary>
		private DrasaNix.LiteTable lvAccessChecks;
		private XPTable.Models.TableModel tmAccessChecks;
		private XPTable.Models.TextColumn chAccessDate;
		private XPTable.Models.TextColumn chAccess1;
		private XPTable.Models.TextColumn chAccess2;
		private XPTable.Models.TextColumn chAccess3;
		private XPTable.Models.TextColumn chAccess4;
		private XPTable.Models.TextColumn chAccess5;
		private XPTable.Models.TextColumn chAccess6;
		private XPTable.Models.TextColumn chAccess7;
		private DrasaNix.LiteGroup gbKey;
		private DrasaNix.LiteComboBox cmbIncident;
		private DrasaNix.LiteTable lvLog;
		private XPTable.Models.TableModel tmLog;
		private XPTable.Models.TextColumn chLogDate;
		private XPTable.Models.TextColumn chLogFrom;
		private XPTable.Models.TextColumn chLogTo;
		private XPTable.Models.TextColumn chLogTotal;
		private XPTable.Models.TextColumn chLogIncident;
		private DrasaNix.LiteTable lvMonthlyAccruals;
		private XPTable.Models.TableModel tmMonthlyAccruals;
		private XPTable.Models.TextColumn chAccrual;
		private XPTable.Models.TextColumn chAccrualOccurences;
		private DrasaNix.LiteTable lvWeeklyAccruals;
		private XPTable.Models.TextColumn chAccrualWeek;
		private XPTable.Models.TableModel tmWeeklyAccruals;
		private DrasaNix.LiteTable lvAttCosts;
		private XPTable.Models.TableModel tmAttCosts;
		private XPTable.Models.TextColumn chAttCostsItem;
		private XPTable.Models.TextColumn chAttCostsPrice;
		private XPTable.Models.TextColumn chAttCostsWeek;
		internal System.Windows.Forms.Label lblMonth;
		internal System.Windows.Forms.Label lblYear;
		private DrasaNix.LiteComboBox cmbMonth;
		private DrasaNix.LiteComboBox cmbYear;
		private DrasaNix.LiteButton cmdClose;
		private XPTable.Models.ColumnModel cmAccessChecks;
		private XPTable.Models.ButtonColumn chFix;
		private XPTable.Models.ColumnModel cmChecks;
		private XPTable.Models.ColumnModel cmLog;
		private XPTable.Models.TimeColumn tcTime;
		private XPTable.Models.TimeColumn m_timeCol2;
		private XPTable.Models.TimeColumn timeColumn2;
		private XPTable.Models.TimeColumn m_timeColumn;
		private XPTable.Models.CheckBoxColumn checkBoxColumn1;
		private XPTable.Models.ColumnModel cmWeeklyAttCosts;
		private XPTable.Models.TableModel tmWeeklyAttCosts;
		internal System.Windows.Forms.Label m_lblEmployee;
		private DrasaNix.LiteGroup gbMain;
		private XPTable.Models.TextColumn m_chAccrualOccurences;
		private XPTable.Models.ColumnModel cmAttCosts;
		private XPTable.Models.ColumnModel cmWeeklyAccruals;
		private XPTable.Models.ColumnModel cmMonthlyAccruals;
		private DrasaNix.LiteGroup liteGroup1;
		internal System.Windows.Forms.Label m_lblAllowedAccessPunches;
		internal System.Windows.Forms.Label m_lblDeniedAccessPunches;
		private TelneBex.Forms.ComboPlusSearchButton m_cmbEmployee;
		private DrasaNix.LiteButton m_cmdRefresh;
		private DrasaNix.LiteTable lvWeeklyAttCosts;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed.</param>
		protected override void Dispose(bool disposing) {
			// Releases the designer components only on an explicit dispose, then lets the base
			// form release the rest.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			XPTable.Models.CheckBoxColumn checkBoxColumn2;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmployeeLogs));
			this.ilIconos = new System.Windows.Forms.ImageList(this.components);
			this.tcLog = new System.Windows.Forms.TabControl();
			this.tpAttChecks = new System.Windows.Forms.TabPage();
			this.lvAttChecks = new DrasaNix.LiteTable();
			this.cmChecks = new XPTable.Models.ColumnModel();
			this.chFix = new XPTable.Models.ButtonColumn();
			this.chCheckDate = new XPTable.Models.TextColumn();
			this.chEntry1 = new XPTable.Models.TextColumn();
			this.chExit1 = new XPTable.Models.TextColumn();
			this.chEntry2 = new XPTable.Models.TextColumn();
			this.chExit2 = new XPTable.Models.TextColumn();
			this.chEntry3 = new XPTable.Models.TextColumn();
			this.chExit4 = new XPTable.Models.TextColumn();
			this.chWorkday = new XPTable.Models.TextColumn();
			this.tmChecks = new XPTable.Models.TableModel();
			this.tpAccessChecks = new System.Windows.Forms.TabPage();
			this.liteGroup1 = new DrasaNix.LiteGroup();
			this.m_lblAllowedAccessPunches = new System.Windows.Forms.Label();
			this.m_lblDeniedAccessPunches = new System.Windows.Forms.Label();
			this.lvAccessChecks = new DrasaNix.LiteTable();
			this.cmAccessChecks = new XPTable.Models.ColumnModel();
			this.chAccessDate = new XPTable.Models.TextColumn();
			this.chAccess1 = new XPTable.Models.TextColumn();
			this.chAccess2 = new XPTable.Models.TextColumn();
			this.chAccess3 = new XPTable.Models.TextColumn();
			this.chAccess4 = new XPTable.Models.TextColumn();
			this.chAccess5 = new XPTable.Models.TextColumn();
			this.chAccess6 = new XPTable.Models.TextColumn();
			this.chAccess7 = new XPTable.Models.TextColumn();
			this.tmAccessChecks = new XPTable.Models.TableModel();
			this.tpLog = new System.Windows.Forms.TabPage();
			this.lvLog = new DrasaNix.LiteTable();
			this.cmLog = new XPTable.Models.ColumnModel();
			this.chLogDate = new XPTable.Models.TextColumn();
			this.chLogFrom = new XPTable.Models.TextColumn();
			this.chLogTo = new XPTable.Models.TextColumn();
			this.chLogTotal = new XPTable.Models.TextColumn();
			this.chLogIncident = new XPTable.Models.TextColumn();
			this.tmLog = new XPTable.Models.TableModel();
			this.cmbIncident = new DrasaNix.LiteComboBox();
			this.gbKey = new DrasaNix.LiteGroup();
			this.lblWork = new System.Windows.Forms.Label();
			this.lblSystemIncidents = new System.Windows.Forms.Label();
			this.lblUserIncidents = new System.Windows.Forms.Label();
			this.lblIncident = new System.Windows.Forms.Label();
			this.tpWeeklyAccruals = new System.Windows.Forms.TabPage();
			this.lvWeeklyAccruals = new DrasaNix.LiteTable();
			this.cmWeeklyAccruals = new XPTable.Models.ColumnModel();
			this.chAccrualWeek = new XPTable.Models.TextColumn();
			this.chAccrual = new XPTable.Models.TextColumn();
			this.tcTime = new XPTable.Models.TimeColumn();
			this.chAccrualOccurences = new XPTable.Models.TextColumn();
			this.tmWeeklyAccruals = new XPTable.Models.TableModel();
			this.tpMonthlyAccruals = new System.Windows.Forms.TabPage();
			this.lvMonthlyAccruals = new DrasaNix.LiteTable();
			this.cmMonthlyAccruals = new XPTable.Models.ColumnModel();
			this.m_timeCol2 = new XPTable.Models.TimeColumn();
			this.m_chAccrualOccurences = new XPTable.Models.TextColumn();
			this.tmMonthlyAccruals = new XPTable.Models.TableModel();
			this.tpWeeklyAttCosts = new System.Windows.Forms.TabPage();
			this.lvWeeklyAttCosts = new DrasaNix.LiteTable();
			this.cmWeeklyAttCosts = new XPTable.Models.ColumnModel();
			this.chAttCostsWeek = new XPTable.Models.TextColumn();
			this.chAttCostsItem = new XPTable.Models.TextColumn();
			this.timeColumn2 = new XPTable.Models.TimeColumn();
			this.chAttCostsPrice = new XPTable.Models.TextColumn();
			this.checkBoxColumn1 = new XPTable.Models.CheckBoxColumn();
			this.tmWeeklyAttCosts = new XPTable.Models.TableModel();
			this.tpAttCosts = new System.Windows.Forms.TabPage();
			this.lvAttCosts = new DrasaNix.LiteTable();
			this.cmAttCosts = new XPTable.Models.ColumnModel();
			this.m_timeColumn = new XPTable.Models.TimeColumn();
			this.tmAttCosts = new XPTable.Models.TableModel();
			this.lblMonth = new System.Windows.Forms.Label();
			this.lblYear = new System.Windows.Forms.Label();
			this.cmbMonth = new DrasaNix.LiteComboBox();
			this.cmbYear = new DrasaNix.LiteComboBox();
			this.cmdClose = new DrasaNix.LiteButton();
			this.m_lblEmployee = new System.Windows.Forms.Label();
			this.gbMain = new DrasaNix.LiteGroup();
			this.m_cmdRefresh = new DrasaNix.LiteButton();
			this.m_cmbEmployee = new TelneBex.Forms.ComboPlusSearchButton();
			checkBoxColumn2 = new XPTable.Models.CheckBoxColumn();
			this.tcLog.SuspendLayout();
			this.tpAttChecks.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lvAttChecks)).BeginInit();
			this.tpAccessChecks.SuspendLayout();
			this.liteGroup1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lvAccessChecks)).BeginInit();
			this.tpLog.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lvLog)).BeginInit();
			this.gbKey.SuspendLayout();
			this.tpWeeklyAccruals.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lvWeeklyAccruals)).BeginInit();
			this.tpMonthlyAccruals.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lvMonthlyAccruals)).BeginInit();
			this.tpWeeklyAttCosts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lvWeeklyAttCosts)).BeginInit();
			this.tpAttCosts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lvAttCosts)).BeginInit();
			this.gbMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBoxColumn2
			// 
			checkBoxColumn2.CanChangeVisibility = false;
			checkBoxColumn2.MaximumWidth = 260;
			checkBoxColumn2.MinimumWidth = 200;
			checkBoxColumn2.Sortable = false;
			resources.ApplyResources(checkBoxColumn2, "checkBoxColumn2");
			// 
			// ilIconos
			// 
			this.ilIconos.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilIconos.ImageStream")));
			this.ilIconos.TransparentColor = System.Drawing.Color.Transparent;
			this.ilIconos.Images.SetKeyName(0, "clipboard-with-pencil.png");
			this.ilIconos.Images.SetKeyName(1, "calendar.png");
			this.ilIconos.Images.SetKeyName(2, "coin-stack.png");
			this.ilIconos.Images.SetKeyName(3, "clock-2.png");
			this.ilIconos.Images.SetKeyName(4, "business.png");
			// 
			// tcLog
			// 
			resources.ApplyResources(this.tcLog, "tcLog");
			this.tcLog.CausesValidation = false;
			this.tcLog.Controls.Add(this.tpAttChecks);
			this.tcLog.Controls.Add(this.tpAccessChecks);
			this.tcLog.Controls.Add(this.tpLog);
			this.tcLog.Controls.Add(this.tpWeeklyAccruals);
			this.tcLog.Controls.Add(this.tpMonthlyAccruals);
			this.tcLog.Controls.Add(this.tpWeeklyAttCosts);
			this.tcLog.Controls.Add(this.tpAttCosts);
			this.tcLog.ImageList = this.ilIconos;
			this.tcLog.Name = "tcLog";
			this.tcLog.SelectedIndex = 0;
			// 
			// tpAttChecks
			// 
			this.tpAttChecks.Controls.Add(this.lvAttChecks);
			resources.ApplyResources(this.tpAttChecks, "tpAttChecks");
			this.tpAttChecks.Name = "tpAttChecks";
			this.tpAttChecks.UseVisualStyleBackColor = true;
			// 
			// lvAttChecks
			// 
			this.lvAttChecks.AlternatingRowColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.lvAttChecks, "lvAttChecks");
			this.lvAttChecks.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvAttChecks.ColumnModel = this.cmChecks;
			this.lvAttChecks.FullRowSelect = true;
			this.lvAttChecks.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvAttChecks.HScroll = false;
			this.lvAttChecks.Name = "lvAttChecks";
			this.lvAttChecks.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvAttChecks.TableModel = this.tmChecks;
			this.lvAttChecks.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvAttChecks.CellMouseEnter += new XPTable.Events.CellMouseEventHandler(this.lvAttChecks_CellMouseEnter);
			this.lvAttChecks.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.lvAttChecks_CellButtonClicked);
			this.lvAttChecks.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvAttChecks_MouseMove);
			// 
			// cmChecks
			// 
			this.cmChecks.Columns.AddRange(new XPTable.Models.Column[] {
			this.chFix,
			this.chCheckDate,
			this.chEntry1,
			this.chExit1,
			this.chEntry2,
			this.chExit2,
			this.chEntry3,
			this.chExit4,
			this.chWorkday});
			this.cmChecks.HeaderHeight = 28;
			// 
			// chFix
			// 
			this.chFix.CanChangeVisibility = false;
			this.chFix.MaximumWidth = 25;
			this.chFix.MinimumWidth = 25;
			this.chFix.Sortable = false;
			resources.ApplyResources(this.chFix, "chFix");
			this.chFix.ToolTipText = "Fix day's checks";
			// 
			// chCheckDate
			// 
			this.chCheckDate.CanChangeVisibility = false;
			this.chCheckDate.DataType = XPTable.Editors.Input.Text;
			this.chCheckDate.Editable = false;
			this.chCheckDate.IsNullable = false;
			this.chCheckDate.MaximumWidth = 1024;
			this.chCheckDate.MaxLength = 255;
			this.chCheckDate.MinimumWidth = 16;
			this.chCheckDate.Separator = XPTable.Editors.Character.Dot;
			this.chCheckDate.Sortable = false;
			resources.ApplyResources(this.chCheckDate, "chCheckDate");
			// 
			// chEntry1
			// 
			this.chEntry1.CanChangeVisibility = false;
			this.chEntry1.DataType = XPTable.Editors.Input.Text;
			this.chEntry1.Editable = false;
			this.chEntry1.IsNullable = false;
			this.chEntry1.MaximumWidth = 1024;
			this.chEntry1.MaxLength = 255;
			this.chEntry1.MinimumWidth = 16;
			this.chEntry1.Separator = XPTable.Editors.Character.Dot;
			this.chEntry1.Sortable = false;
			resources.ApplyResources(this.chEntry1, "chEntry1");
			// 
			// chExit1
			// 
			this.chExit1.CanChangeVisibility = false;
			this.chExit1.DataType = XPTable.Editors.Input.Text;
			this.chExit1.Editable = false;
			this.chExit1.IsNullable = false;
			this.chExit1.MaximumWidth = 1024;
			this.chExit1.MaxLength = 255;
			this.chExit1.MinimumWidth = 16;
			this.chExit1.Separator = XPTable.Editors.Character.Dot;
			this.chExit1.Sortable = false;
			resources.ApplyResources(this.chExit1, "chExit1");
			// 
			// chEntry2
			// 
			this.chEntry2.CanChangeVisibility = false;
			this.chEntry2.DataType = XPTable.Editors.Input.Text;
			this.chEntry2.Editable = false;
			this.chEntry2.IsNullable = false;
			this.chEntry2.MaximumWidth = 1024;
			this.chEntry2.MaxLength = 255;
			this.chEntry2.MinimumWidth = 16;
			this.chEntry2.Separator = XPTable.Editors.Character.Dot;
			this.chEntry2.Sortable = false;
			resources.ApplyResources(this.chEntry2, "chEntry2");
			// 
			// chExit2
			// 
			this.chExit2.CanChangeVisibility = false;
			this.chExit2.DataType = XPTable.Editors.Input.Text;
			this.chExit2.Editable = false;
			this.chExit2.IsNullable = false;
			this.chExit2.MaximumWidth = 1024;
			this.chExit2.MaxLength = 255;
			this.chExit2.MinimumWidth = 16;
			this.chExit2.Separator = XPTable.Editors.Character.Dot;
			this.chExit2.Sortable = false;
			resources.ApplyResources(this.chExit2, "chExit2");
			// 
			// chEntry3
			// 
			this.chEntry3.CanChangeVisibility = false;
			this.chEntry3.DataType = XPTable.Editors.Input.Text;
			this.chEntry3.Editable = false;
			this.chEntry3.IsNullable = false;
			this.chEntry3.MaximumWidth = 1024;
			this.chEntry3.MaxLength = 255;
			this.chEntry3.MinimumWidth = 16;
			this.chEntry3.Separator = XPTable.Editors.Character.Dot;
			this.chEntry3.Sortable = false;
			resources.ApplyResources(this.chEntry3, "chEntry3");
			// 
			// chExit4
			// 
			this.chExit4.CanChangeVisibility = false;
			this.chExit4.DataType = XPTable.Editors.Input.Text;
			this.chExit4.Editable = false;
			this.chExit4.IsNullable = false;
			this.chExit4.MaximumWidth = 1024;
			this.chExit4.MaxLength = 255;
			this.chExit4.MinimumWidth = 16;
			this.chExit4.Separator = XPTable.Editors.Character.Dot;
			this.chExit4.Sortable = false;
			resources.ApplyResources(this.chExit4, "chExit4");
			// 
			// chWorkday
			// 
			this.chWorkday.CanChangeVisibility = false;
			this.chWorkday.DataType = XPTable.Editors.Input.Text;
			this.chWorkday.Editable = false;
			this.chWorkday.IsNullable = false;
			this.chWorkday.MaximumWidth = 1024;
			this.chWorkday.MaxLength = 255;
			this.chWorkday.MinimumWidth = 16;
			this.chWorkday.Separator = XPTable.Editors.Character.Dot;
			this.chWorkday.Sortable = false;
			resources.ApplyResources(this.chWorkday, "chWorkday");
			// 
			// tmChecks
			// 
			this.tmChecks.RowHeight = 25;
			// 
			// tpAccessChecks
			// 
			this.tpAccessChecks.Controls.Add(this.liteGroup1);
			this.tpAccessChecks.Controls.Add(this.lvAccessChecks);
			resources.ApplyResources(this.tpAccessChecks, "tpAccessChecks");
			this.tpAccessChecks.Name = "tpAccessChecks";
			this.tpAccessChecks.UseVisualStyleBackColor = true;
			// 
			// liteGroup1
			// 
			resources.ApplyResources(this.liteGroup1, "liteGroup1");
			this.liteGroup1.BackColor = System.Drawing.Color.Transparent;
			this.liteGroup1.BackgroundTexture = ZallaTec.Properties.Resources.noise;
			this.liteGroup1.Controls.Add(this.m_lblAllowedAccessPunches);
			this.liteGroup1.Controls.Add(this.m_lblDeniedAccessPunches);
			this.liteGroup1.Corners.BottomLeft = 3;
			this.liteGroup1.Corners.BottomRight = 3;
			this.liteGroup1.Corners.TopLeft = 3;
			this.liteGroup1.Corners.TopRight = 3;
			this.liteGroup1.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
			this.liteGroup1.HeaderSize = 20;
			this.liteGroup1.Icon = null;
			this.liteGroup1.InvalidateStyles = false;
			this.liteGroup1.Name = "liteGroup1";
			this.liteGroup1.StyleDisabled.Body.Angle = 90;
			this.liteGroup1.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.liteGroup1.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.liteGroup1.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.liteGroup1.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.liteGroup1.StyleDisabled.BorderWidth = 0;
			this.liteGroup1.StyleDisabled.Header.Angle = 360;
			this.liteGroup1.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.liteGroup1.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.liteGroup1.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.liteGroup1.StyleDisabled.ShowSeparator = false;
			this.liteGroup1.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.liteGroup1.StyleNormal.Body.Angle = 90;
			this.liteGroup1.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.liteGroup1.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.liteGroup1.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.liteGroup1.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.liteGroup1.StyleNormal.BorderWidth = 0;
			this.liteGroup1.StyleNormal.Header.Angle = 0;
			this.liteGroup1.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.liteGroup1.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.liteGroup1.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.liteGroup1.StyleNormal.ShowSeparator = false;
			this.liteGroup1.StyleNormal.TextColor = System.Drawing.Color.White;
			this.liteGroup1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lblAllowedAccessPunches
			// 
			resources.ApplyResources(this.m_lblAllowedAccessPunches, "m_lblAllowedAccessPunches");
			this.m_lblAllowedAccessPunches.ForeColor = System.Drawing.Color.Navy;
			this.m_lblAllowedAccessPunches.Name = "m_lblAllowedAccessPunches";
			// 
			// m_lblDeniedAccessPunches
			// 
			resources.ApplyResources(this.m_lblDeniedAccessPunches, "m_lblDeniedAccessPunches");
			this.m_lblDeniedAccessPunches.ForeColor = System.Drawing.Color.Red;
			this.m_lblDeniedAccessPunches.Name = "m_lblDeniedAccessPunches";
			// 
			// lvAccessChecks
			// 
			this.lvAccessChecks.AlternatingRowColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.lvAccessChecks, "lvAccessChecks");
			this.lvAccessChecks.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvAccessChecks.ColumnModel = this.cmAccessChecks;
			this.lvAccessChecks.FullRowSelect = true;
			this.lvAccessChecks.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvAccessChecks.HScroll = false;
			this.lvAccessChecks.Name = "lvAccessChecks";
			this.lvAccessChecks.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvAccessChecks.TableModel = this.tmAccessChecks;
			this.lvAccessChecks.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvAccessChecks.CellMouseEnter += new XPTable.Events.CellMouseEventHandler(this.lvAttChecks_CellMouseEnter);
			this.lvAccessChecks.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvAttChecks_MouseMove);
			// 
			// cmAccessChecks
			// 
			this.cmAccessChecks.Columns.AddRange(new XPTable.Models.Column[] {
			this.chAccessDate,
			this.chAccess1,
			this.chAccess2,
			this.chAccess3,
			this.chAccess4,
			this.chAccess5,
			this.chAccess6,
			this.chAccess7});
			this.cmAccessChecks.HeaderHeight = 28;
			// 
			// chAccessDate
			// 
			this.chAccessDate.CanChangeVisibility = false;
			this.chAccessDate.DataType = XPTable.Editors.Input.Text;
			this.chAccessDate.Editable = false;
			this.chAccessDate.IsNullable = false;
			this.chAccessDate.MaximumWidth = 140;
			this.chAccessDate.MaxLength = 255;
			this.chAccessDate.MinimumWidth = 80;
			this.chAccessDate.Separator = XPTable.Editors.Character.Dot;
			this.chAccessDate.Sortable = false;
			resources.ApplyResources(this.chAccessDate, "chAccessDate");
			// 
			// chAccess1
			// 
			this.chAccess1.CanChangeVisibility = false;
			this.chAccess1.DataType = XPTable.Editors.Input.Text;
			this.chAccess1.Editable = false;
			this.chAccess1.IsNullable = false;
			this.chAccess1.MaximumWidth = 1024;
			this.chAccess1.MaxLength = 255;
			this.chAccess1.MinimumWidth = 80;
			this.chAccess1.Separator = XPTable.Editors.Character.Dot;
			this.chAccess1.Sortable = false;
			resources.ApplyResources(this.chAccess1, "chAccess1");
			// 
			// chAccess2
			// 
			this.chAccess2.CanChangeVisibility = false;
			this.chAccess2.DataType = XPTable.Editors.Input.Text;
			this.chAccess2.Editable = false;
			this.chAccess2.IsNullable = false;
			this.chAccess2.MaximumWidth = 1024;
			this.chAccess2.MaxLength = 255;
			this.chAccess2.MinimumWidth = 80;
			this.chAccess2.Separator = XPTable.Editors.Character.Dot;
			this.chAccess2.Sortable = false;
			resources.ApplyResources(this.chAccess2, "chAccess2");
			// 
			// chAccess3
			// 
			this.chAccess3.CanChangeVisibility = false;
			this.chAccess3.DataType = XPTable.Editors.Input.Text;
			this.chAccess3.Editable = false;
			this.chAccess3.IsNullable = false;
			this.chAccess3.MaximumWidth = 1024;
			this.chAccess3.MaxLength = 255;
			this.chAccess3.MinimumWidth = 80;
			this.chAccess3.Separator = XPTable.Editors.Character.Dot;
			this.chAccess3.Sortable = false;
			resources.ApplyResources(this.chAccess3, "chAccess3");
			// 
			// chAccess4
			// 
			this.chAccess4.CanChangeVisibility = false;
			this.chAccess4.DataType = XPTable.Editors.Input.Text;
			this.chAccess4.Editable = false;
			this.chAccess4.IsNullable = false;
			this.chAccess4.MaximumWidth = 1024;
			this.chAccess4.MaxLength = 255;
			this.chAccess4.MinimumWidth = 80;
			this.chAccess4.Separator = XPTable.Editors.Character.Dot;
			this.chAccess4.Sortable = false;
			resources.ApplyResources(this.chAccess4, "chAccess4");
			// 
			// chAccess5
			// 
			this.chAccess5.CanChangeVisibility = false;
			this.chAccess5.DataType = XPTable.Editors.Input.Text;
			this.chAccess5.Editable = false;
			this.chAccess5.IsNullable = false;
			this.chAccess5.MaximumWidth = 1024;
			this.chAccess5.MaxLength = 255;
			this.chAccess5.MinimumWidth = 80;
			this.chAccess5.Separator = XPTable.Editors.Character.Dot;
			this.chAccess5.Sortable = false;
			resources.ApplyResources(this.chAccess5, "chAccess5");
			// 
			// chAccess6
			// 
			this.chAccess6.CanChangeVisibility = false;
			this.chAccess6.DataType = XPTable.Editors.Input.Text;
			this.chAccess6.Editable = false;
			this.chAccess6.IsNullable = false;
			this.chAccess6.MaximumWidth = 1024;
			this.chAccess6.MaxLength = 255;
			this.chAccess6.MinimumWidth = 80;
			this.chAccess6.Separator = XPTable.Editors.Character.Dot;
			this.chAccess6.Sortable = false;
			resources.ApplyResources(this.chAccess6, "chAccess6");
			// 
			// chAccess7
			// 
			this.chAccess7.CanChangeVisibility = false;
			this.chAccess7.DataType = XPTable.Editors.Input.Text;
			this.chAccess7.Editable = false;
			this.chAccess7.IsNullable = false;
			this.chAccess7.MaximumWidth = 1024;
			this.chAccess7.MaxLength = 255;
			this.chAccess7.MinimumWidth = 80;
			this.chAccess7.Separator = XPTable.Editors.Character.Dot;
			this.chAccess7.Sortable = false;
			resources.ApplyResources(this.chAccess7, "chAccess7");
			// 
			// tmAccessChecks
			// 
			this.tmAccessChecks.RowHeight = 25;
			// 
			// tpLog
			// 
			this.tpLog.Controls.Add(this.lvLog);
			this.tpLog.Controls.Add(this.cmbIncident);
			this.tpLog.Controls.Add(this.gbKey);
			this.tpLog.Controls.Add(this.lblIncident);
			resources.ApplyResources(this.tpLog, "tpLog");
			this.tpLog.Name = "tpLog";
			this.tpLog.UseVisualStyleBackColor = true;
			// 
			// lvLog
			// 
			this.lvLog.AlternatingRowColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.lvLog, "lvLog");
			this.lvLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvLog.ColumnModel = this.cmLog;
			this.lvLog.FullRowSelect = true;
			this.lvLog.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvLog.HScroll = false;
			this.lvLog.Name = "lvLog";
			this.lvLog.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvLog.TableModel = this.tmLog;
			this.lvLog.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			// 
			// cmLog
			// 
			this.cmLog.Columns.AddRange(new XPTable.Models.Column[] {
			this.chLogDate,
			this.chLogFrom,
			this.chLogTo,
			this.chLogTotal,
			this.chLogIncident});
			this.cmLog.HeaderHeight = 28;
			// 
			// chLogDate
			// 
			this.chLogDate.CanChangeVisibility = false;
			this.chLogDate.DataType = XPTable.Editors.Input.Text;
			this.chLogDate.Editable = false;
			this.chLogDate.IsNullable = false;
			this.chLogDate.MaximumWidth = 1024;
			this.chLogDate.MaxLength = 255;
			this.chLogDate.MinimumWidth = 90;
			this.chLogDate.Separator = XPTable.Editors.Character.Dot;
			this.chLogDate.Sortable = false;
			resources.ApplyResources(this.chLogDate, "chLogDate");
			// 
			// chLogFrom
			// 
			this.chLogFrom.CanChangeVisibility = false;
			this.chLogFrom.DataType = XPTable.Editors.Input.Text;
			this.chLogFrom.Editable = false;
			this.chLogFrom.IsNullable = false;
			this.chLogFrom.MaximumWidth = 1024;
			this.chLogFrom.MaxLength = 255;
			this.chLogFrom.MinimumWidth = 50;
			this.chLogFrom.Separator = XPTable.Editors.Character.Dot;
			this.chLogFrom.Sortable = false;
			resources.ApplyResources(this.chLogFrom, "chLogFrom");
			// 
			// chLogTo
			// 
			this.chLogTo.CanChangeVisibility = false;
			this.chLogTo.DataType = XPTable.Editors.Input.Text;
			this.chLogTo.Editable = false;
			this.chLogTo.IsNullable = false;
			this.chLogTo.MaximumWidth = 1024;
			this.chLogTo.MaxLength = 255;
			this.chLogTo.MinimumWidth = 50;
			this.chLogTo.Separator = XPTable.Editors.Character.Dot;
			this.chLogTo.Sortable = false;
			resources.ApplyResources(this.chLogTo, "chLogTo");
			// 
			// chLogTotal
			// 
			this.chLogTotal.CanChangeVisibility = false;
			this.chLogTotal.DataType = XPTable.Editors.Input.Text;
			this.chLogTotal.Editable = false;
			this.chLogTotal.IsNullable = false;
			this.chLogTotal.MaximumWidth = 1024;
			this.chLogTotal.MaxLength = 255;
			this.chLogTotal.MinimumWidth = 50;
			this.chLogTotal.Separator = XPTable.Editors.Character.Dot;
			this.chLogTotal.Sortable = false;
			resources.ApplyResources(this.chLogTotal, "chLogTotal");
			// 
			// chLogIncident
			// 
			this.chLogIncident.CanChangeVisibility = false;
			this.chLogIncident.DataType = XPTable.Editors.Input.Text;
			this.chLogIncident.Editable = false;
			this.chLogIncident.IsNullable = false;
			this.chLogIncident.MaximumWidth = 1024;
			this.chLogIncident.MaxLength = 255;
			this.chLogIncident.MinimumWidth = 200;
			this.chLogIncident.Separator = XPTable.Editors.Character.Dot;
			this.chLogIncident.Sortable = false;
			resources.ApplyResources(this.chLogIncident, "chLogIncident");
			// 
			// tmLog
			// 
			this.tmLog.RowHeight = 25;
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
			this.cmbIncident.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.cmbIncident.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.cmbIncident.StyleDisabled.BorderWidth = 2;
			this.cmbIncident.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbIncident.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.cmbIncident.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.cmbIncident.StyleError.BackColor = System.Drawing.Color.White;
			this.cmbIncident.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.cmbIncident.StyleError.BorderWidth = 2;
			this.cmbIncident.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbIncident.StyleError.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.cmbIncident.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.cmbIncident.StyleFocused.BackColor = System.Drawing.Color.White;
			this.cmbIncident.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.cmbIncident.StyleFocused.BorderWidth = 2;
			this.cmbIncident.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbIncident.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.cmbIncident.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
			this.cmbIncident.StyleNormal.BackColor = System.Drawing.Color.White;
			this.cmbIncident.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.cmbIncident.StyleNormal.BorderWidth = 2;
			this.cmbIncident.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbIncident.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
			this.cmbIncident.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.cmbIncident.SelectedIndexChanged += new System.EventHandler(this.cmbIncident_SelectedIndexChanged);
			// 
			// gbKey
			// 
			resources.ApplyResources(this.gbKey, "gbKey");
			this.gbKey.BackColor = System.Drawing.Color.Transparent;
			this.gbKey.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbKey.BackgroundTexture")));
			this.gbKey.Controls.Add(this.lblWork);
			this.gbKey.Controls.Add(this.lblSystemIncidents);
			this.gbKey.Controls.Add(this.lblUserIncidents);
			this.gbKey.HeaderPosition = DrasaNix.Enums.HeaderPosition.Bottom;
			this.gbKey.HeaderSize = 20;
			this.gbKey.Icon = null;
			this.gbKey.InvalidateStyles = false;
			this.gbKey.Name = "gbKey";
			this.gbKey.StyleDisabled.Body.Angle = 90;
			this.gbKey.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.gbKey.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.gbKey.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.gbKey.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.gbKey.StyleDisabled.BorderWidth = 0;
			this.gbKey.StyleDisabled.Header.Angle = 90;
			this.gbKey.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.gbKey.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.gbKey.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.gbKey.StyleDisabled.ShowSeparator = false;
			this.gbKey.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.gbKey.StyleNormal.Body.Angle = 90;
			this.gbKey.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.gbKey.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.gbKey.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.gbKey.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.gbKey.StyleNormal.BorderWidth = 0;
			this.gbKey.StyleNormal.Header.Angle = 90;
			this.gbKey.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.gbKey.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.gbKey.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.gbKey.StyleNormal.ShowSeparator = false;
			this.gbKey.StyleNormal.TextColor = System.Drawing.Color.White;
			this.gbKey.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblWork
			// 
			resources.ApplyResources(this.lblWork, "lblWork");
			this.lblWork.Name = "lblWork";
			// 
			// lblSystemIncidents
			// 
			resources.ApplyResources(this.lblSystemIncidents, "lblSystemIncidents");
			this.lblSystemIncidents.ForeColor = System.Drawing.Color.Navy;
			this.lblSystemIncidents.Name = "lblSystemIncidents";
			// 
			// lblUserIncidents
			// 
			resources.ApplyResources(this.lblUserIncidents, "lblUserIncidents");
			this.lblUserIncidents.ForeColor = System.Drawing.Color.SandyBrown;
			this.lblUserIncidents.Name = "lblUserIncidents";
			// 
			// lblIncident
			// 
			resources.ApplyResources(this.lblIncident, "lblIncident");
			this.lblIncident.Name = "lblIncident";
			// 
			// tpWeeklyAccruals
			// 
			this.tpWeeklyAccruals.Controls.Add(this.lvWeeklyAccruals);
			resources.ApplyResources(this.tpWeeklyAccruals, "tpWeeklyAccruals");
			this.tpWeeklyAccruals.Name = "tpWeeklyAccruals";
			this.tpWeeklyAccruals.UseVisualStyleBackColor = true;
			// 
			// lvWeeklyAccruals
			// 
			this.lvWeeklyAccruals.AlternatingRowColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.lvWeeklyAccruals, "lvWeeklyAccruals");
			this.lvWeeklyAccruals.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvWeeklyAccruals.ColumnModel = this.cmWeeklyAccruals;
			this.lvWeeklyAccruals.FullRowSelect = true;
			this.lvWeeklyAccruals.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvWeeklyAccruals.HScroll = false;
			this.lvWeeklyAccruals.Name = "lvWeeklyAccruals";
			this.lvWeeklyAccruals.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvWeeklyAccruals.TableModel = this.tmWeeklyAccruals;
			this.lvWeeklyAccruals.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			// 
			// cmWeeklyAccruals
			// 
			this.cmWeeklyAccruals.Columns.AddRange(new XPTable.Models.Column[] {
			this.chAccrualWeek,
			this.chAccrual,
			this.tcTime,
			this.chAccrualOccurences});
			this.cmWeeklyAccruals.HeaderHeight = 28;
			// 
			// chAccrualWeek
			// 
			this.chAccrualWeek.CanChangeVisibility = false;
			this.chAccrualWeek.DataType = XPTable.Editors.Input.Text;
			this.chAccrualWeek.Editable = false;
			this.chAccrualWeek.IsNullable = false;
			this.chAccrualWeek.MaximumWidth = 1024;
			this.chAccrualWeek.MaxLength = 255;
			this.chAccrualWeek.MinimumWidth = 16;
			this.chAccrualWeek.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.chAccrualWeek, "chAccrualWeek");
			// 
			// chAccrual
			// 
			this.chAccrual.CanChangeVisibility = false;
			this.chAccrual.DataType = XPTable.Editors.Input.Text;
			this.chAccrual.Editable = false;
			this.chAccrual.IsNullable = false;
			this.chAccrual.MaximumWidth = 1024;
			this.chAccrual.MaxLength = 255;
			this.chAccrual.MinimumWidth = 16;
			this.chAccrual.Separator = XPTable.Editors.Character.Dot;
			this.chAccrual.Sortable = false;
			resources.ApplyResources(this.chAccrual, "chAccrual");
			// 
			// tcTime
			// 
			this.tcTime.CanChangeVisibility = false;
			this.tcTime.Format = "hhh:mm";
			this.tcTime.IsNullable = false;
			this.tcTime.MaximumWidth = 90;
			this.tcTime.MinimumWidth = 16;
			this.tcTime.Sortable = false;
			resources.ApplyResources(this.tcTime, "tcTime");
			this.tcTime.ToolTipText = "Click to edit.";
			// 
			// chAccrualOccurences
			// 
			this.chAccrualOccurences.CanChangeVisibility = false;
			this.chAccrualOccurences.DataType = XPTable.Editors.Input.Integer;
			this.chAccrualOccurences.IsNullable = true;
			this.chAccrualOccurences.MaximumWidth = 1024;
			this.chAccrualOccurences.MaxLength = 3;
			this.chAccrualOccurences.MinimumWidth = 16;
			this.chAccrualOccurences.Separator = XPTable.Editors.Character.Dot;
			this.chAccrualOccurences.Sortable = false;
			resources.ApplyResources(this.chAccrualOccurences, "chAccrualOccurences");
			// 
			// tmWeeklyAccruals
			// 
			this.tmWeeklyAccruals.RowHeight = 25;
			// 
			// tpMonthlyAccruals
			// 
			this.tpMonthlyAccruals.Controls.Add(this.lvMonthlyAccruals);
			resources.ApplyResources(this.tpMonthlyAccruals, "tpMonthlyAccruals");
			this.tpMonthlyAccruals.Name = "tpMonthlyAccruals";
			this.tpMonthlyAccruals.UseVisualStyleBackColor = true;
			// 
			// lvMonthlyAccruals
			// 
			this.lvMonthlyAccruals.AlternatingRowColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.lvMonthlyAccruals, "lvMonthlyAccruals");
			this.lvMonthlyAccruals.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvMonthlyAccruals.ColumnModel = this.cmMonthlyAccruals;
			this.lvMonthlyAccruals.FullRowSelect = true;
			this.lvMonthlyAccruals.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvMonthlyAccruals.HScroll = false;
			this.lvMonthlyAccruals.Name = "lvMonthlyAccruals";
			this.lvMonthlyAccruals.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvMonthlyAccruals.TableModel = this.tmMonthlyAccruals;
			this.lvMonthlyAccruals.ToolTipShowAlways = true;
			this.lvMonthlyAccruals.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			// 
			// cmMonthlyAccruals
			// 
			this.cmMonthlyAccruals.Columns.AddRange(new XPTable.Models.Column[] {
			this.chAccrual,
			this.m_timeCol2,
			this.m_chAccrualOccurences});
			this.cmMonthlyAccruals.HeaderHeight = 28;
			// 
			// m_timeCol2
			// 
			this.m_timeCol2.CanChangeVisibility = false;
			this.m_timeCol2.Format = "hhh:mm";
			this.m_timeCol2.IsNullable = false;
			this.m_timeCol2.MaximumWidth = 90;
			this.m_timeCol2.MinimumWidth = 16;
			this.m_timeCol2.Sortable = false;
			resources.ApplyResources(this.m_timeCol2, "m_timeCol2");
			// 
			// m_chAccrualOccurences
			// 
			this.m_chAccrualOccurences.CanChangeVisibility = false;
			this.m_chAccrualOccurences.DataType = XPTable.Editors.Input.Integer;
			this.m_chAccrualOccurences.IsNullable = false;
			this.m_chAccrualOccurences.MaximumWidth = 125;
			this.m_chAccrualOccurences.MaxLength = 125;
			this.m_chAccrualOccurences.MinimumWidth = 16;
			this.m_chAccrualOccurences.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.m_chAccrualOccurences, "m_chAccrualOccurences");
			// 
			// tmMonthlyAccruals
			// 
			this.tmMonthlyAccruals.RowHeight = 25;
			// 
			// tpWeeklyAttCosts
			// 
			this.tpWeeklyAttCosts.Controls.Add(this.lvWeeklyAttCosts);
			resources.ApplyResources(this.tpWeeklyAttCosts, "tpWeeklyAttCosts");
			this.tpWeeklyAttCosts.Name = "tpWeeklyAttCosts";
			this.tpWeeklyAttCosts.UseVisualStyleBackColor = true;
			// 
			// lvWeeklyAttCosts
			// 
			this.lvWeeklyAttCosts.AlternatingRowColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.lvWeeklyAttCosts, "lvWeeklyAttCosts");
			this.lvWeeklyAttCosts.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvWeeklyAttCosts.ColumnModel = this.cmWeeklyAttCosts;
			this.lvWeeklyAttCosts.FullRowSelect = true;
			this.lvWeeklyAttCosts.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvWeeklyAttCosts.HScroll = false;
			this.lvWeeklyAttCosts.Name = "lvWeeklyAttCosts";
			this.lvWeeklyAttCosts.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvWeeklyAttCosts.TableModel = this.tmWeeklyAttCosts;
			this.lvWeeklyAttCosts.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvWeeklyAttCosts.CellKeyUp += new XPTable.Events.CellKeyEventHandler(this.lvWeeklyAttCosts_CellKeyUp);
			this.lvWeeklyAttCosts.CellCheckChanged += new XPTable.Events.CellCheckBoxEventHandler(this.lvWeeklyAttCosts_CellCheckChanged);
			this.lvWeeklyAttCosts.BeginEditing += new XPTable.Events.CellEditEventHandler(this.lvWeeklyAttCosts_BeginEditing);
			// 
			// cmWeeklyAttCosts
			// 
			this.cmWeeklyAttCosts.Columns.AddRange(new XPTable.Models.Column[] {
			this.chAttCostsWeek,
			this.chAttCostsItem,
			this.timeColumn2,
			this.chAttCostsPrice,
			this.checkBoxColumn1});
			this.cmWeeklyAttCosts.HeaderHeight = 28;
			// 
			// chAttCostsWeek
			// 
			this.chAttCostsWeek.CanChangeVisibility = false;
			this.chAttCostsWeek.DataType = XPTable.Editors.Input.Text;
			this.chAttCostsWeek.Editable = false;
			this.chAttCostsWeek.IsNullable = false;
			this.chAttCostsWeek.MaximumWidth = 300;
			this.chAttCostsWeek.MaxLength = 255;
			this.chAttCostsWeek.MinimumWidth = 80;
			this.chAttCostsWeek.Separator = XPTable.Editors.Character.Dot;
			this.chAttCostsWeek.Sortable = false;
			resources.ApplyResources(this.chAttCostsWeek, "chAttCostsWeek");
			// 
			// chAttCostsItem
			// 
			this.chAttCostsItem.CanChangeVisibility = false;
			this.chAttCostsItem.DataType = XPTable.Editors.Input.Text;
			this.chAttCostsItem.Editable = false;
			this.chAttCostsItem.IsNullable = false;
			this.chAttCostsItem.MaximumWidth = 498;
			this.chAttCostsItem.MaxLength = 255;
			this.chAttCostsItem.MinimumWidth = 160;
			this.chAttCostsItem.Separator = XPTable.Editors.Character.Dot;
			this.chAttCostsItem.Sortable = false;
			resources.ApplyResources(this.chAttCostsItem, "chAttCostsItem");
			// 
			// timeColumn2
			// 
			this.timeColumn2.CanChangeVisibility = false;
			this.timeColumn2.Format = "hhh:mm";
			this.timeColumn2.IsNullable = false;
			this.timeColumn2.MaximumWidth = 90;
			this.timeColumn2.MinimumWidth = 16;
			this.timeColumn2.Sortable = false;
			resources.ApplyResources(this.timeColumn2, "timeColumn2");
			// 
			// chAttCostsPrice
			// 
			this.chAttCostsPrice.CanChangeVisibility = false;
			this.chAttCostsPrice.DataType = XPTable.Editors.Input.Decimal;
			this.chAttCostsPrice.Format = "###0.00";
			this.chAttCostsPrice.IsNullable = false;
			this.chAttCostsPrice.MaximumWidth = 100;
			this.chAttCostsPrice.MaxLength = 255;
			this.chAttCostsPrice.MinimumWidth = 60;
			this.chAttCostsPrice.Separator = XPTable.Editors.Character.Dot;
			this.chAttCostsPrice.Sortable = false;
			resources.ApplyResources(this.chAttCostsPrice, "chAttCostsPrice");
			// 
			// checkBoxColumn1
			// 
			this.checkBoxColumn1.CanChangeVisibility = false;
			this.checkBoxColumn1.MaximumWidth = 270;
			this.checkBoxColumn1.MinimumWidth = 200;
			this.checkBoxColumn1.Sortable = false;
			resources.ApplyResources(this.checkBoxColumn1, "checkBoxColumn1");
			// 
			// tmWeeklyAttCosts
			// 
			this.tmWeeklyAttCosts.RowHeight = 25;
			// 
			// tpAttCosts
			// 
			this.tpAttCosts.Controls.Add(this.lvAttCosts);
			resources.ApplyResources(this.tpAttCosts, "tpAttCosts");
			this.tpAttCosts.Name = "tpAttCosts";
			this.tpAttCosts.UseVisualStyleBackColor = true;
			// 
			// lvAttCosts
			// 
			this.lvAttCosts.AlternatingRowColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.lvAttCosts, "lvAttCosts");
			this.lvAttCosts.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvAttCosts.ColumnModel = this.cmAttCosts;
			this.lvAttCosts.FullRowSelect = true;
			this.lvAttCosts.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvAttCosts.HScroll = false;
			this.lvAttCosts.Name = "lvAttCosts";
			this.lvAttCosts.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvAttCosts.TableModel = this.tmAttCosts;
			this.lvAttCosts.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvAttCosts.CellKeyUp += new XPTable.Events.CellKeyEventHandler(this.lvAttCosts_CellKeyUp);
			this.lvAttCosts.CellCheckChanged += new XPTable.Events.CellCheckBoxEventHandler(this.lvAttCosts_CellCheckChanged);
			// 
			// cmAttCosts
			// 
			this.cmAttCosts.Columns.AddRange(new XPTable.Models.Column[] {
			this.chAttCostsItem,
			this.m_timeColumn,
			this.chAttCostsPrice,
			checkBoxColumn2});
			this.cmAttCosts.HeaderHeight = 28;
			// 
			// m_timeColumn
			// 
			this.m_timeColumn.CanChangeVisibility = false;
			this.m_timeColumn.Format = "hhh:mm";
			this.m_timeColumn.IsNullable = false;
			this.m_timeColumn.MaximumWidth = 90;
			this.m_timeColumn.MinimumWidth = 16;
			this.m_timeColumn.Sortable = false;
			resources.ApplyResources(this.m_timeColumn, "m_timeColumn");
			// 
			// tmAttCosts
			// 
			this.tmAttCosts.RowHeight = 25;
			// 
			// lblMonth
			// 
			resources.ApplyResources(this.lblMonth, "lblMonth");
			this.lblMonth.BackColor = System.Drawing.Color.Transparent;
			this.lblMonth.Name = "lblMonth";
			// 
			// lblYear
			// 
			resources.ApplyResources(this.lblYear, "lblYear");
			this.lblYear.BackColor = System.Drawing.Color.Transparent;
			this.lblYear.Name = "lblYear";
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
			this.cmbMonth.SelectedIndexChanged += new System.EventHandler(this.Selection_SelectedIndex);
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
			this.cmbYear.SelectedIndexChanged += new System.EventHandler(this.Selection_SelectedIndex);
			// 
			// cmdClose
			// 
			resources.ApplyResources(this.cmdClose, "cmdClose");
			this.cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClose.BackgroundTexture")));
			this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdClose.DropDownVisible = false;
			this.cmdClose.Icon = ZallaTec.Properties.Resources.cancel16;
			this.cmdClose.InvalidateStyles = false;
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// m_lblEmployee
			// 
			resources.ApplyResources(this.m_lblEmployee, "m_lblEmployee");
			this.m_lblEmployee.BackColor = System.Drawing.Color.Transparent;
			this.m_lblEmployee.Name = "m_lblEmployee";
			// 
			// gbMain
			// 
			resources.ApplyResources(this.gbMain, "gbMain");
			this.gbMain.BackColor = System.Drawing.Color.Transparent;
			this.gbMain.BackgroundTexture = null;
			this.gbMain.Controls.Add(this.m_cmdRefresh);
			this.gbMain.Controls.Add(this.m_lblEmployee);
			this.gbMain.Controls.Add(this.cmbYear);
			this.gbMain.Controls.Add(this.lblYear);
			this.gbMain.Controls.Add(this.cmbMonth);
			this.gbMain.Controls.Add(this.lblMonth);
			this.gbMain.Controls.Add(this.m_cmbEmployee);
			this.gbMain.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
			this.gbMain.HeaderSize = 20;
			this.gbMain.Icon = null;
			this.gbMain.InvalidateStyles = false;
			this.gbMain.Name = "gbMain";
			this.gbMain.StyleDisabled.Body.Angle = 90;
			this.gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
			this.gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.gbMain.StyleDisabled.BorderWidth = 0;
			this.gbMain.StyleDisabled.Header.Angle = 90;
			this.gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
			this.gbMain.StyleDisabled.ShowSeparator = false;
			this.gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.gbMain.StyleNormal.Body.Angle = 90;
			this.gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
			this.gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.gbMain.StyleNormal.BorderWidth = 0;
			this.gbMain.StyleNormal.Header.Angle = 90;
			this.gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
			this.gbMain.StyleNormal.ShowSeparator = false;
			this.gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
			this.gbMain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_cmdRefresh
			// 
			resources.ApplyResources(this.m_cmdRefresh, "m_cmdRefresh");
			this.m_cmdRefresh.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdRefresh.BackgroundTexture")));
			this.m_cmdRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdRefresh.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdRefresh.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdRefresh.DropDownVisible = false;
			this.m_cmdRefresh.Icon = ZallaTec.Properties.Resources.Find16;
			this.m_cmdRefresh.InvalidateStyles = false;
			this.m_cmdRefresh.Name = "m_cmdRefresh";
			this.m_cmdRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdRefresh.Click += new System.EventHandler(this.m_cmdRefresh_Click);
			// 
			// m_cmbEmployee
			// 
			resources.ApplyResources(this.m_cmbEmployee, "m_cmbEmployee");
			this.m_cmbEmployee.DbField = null;
			this.m_cmbEmployee.IsDbNullable = false;
			this.m_cmbEmployee.Name = "m_cmbEmployee";
			this.m_cmbEmployee.SelectedIndexChanged += new System.EventHandler(this.Selection_SelectedIndex);
			// 
			// frmEmployeeLogs
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbMain);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.tcLog);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "frmEmployeeLogs";
			this.ShowInTaskbar = false;
			this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmEmployeeChecks_LoadComplete);
			this.tcLog.ResumeLayout(false);
			this.tpAttChecks.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lvAttChecks)).EndInit();
			this.tpAccessChecks.ResumeLayout(false);
			this.liteGroup1.ResumeLayout(false);
			this.liteGroup1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lvAccessChecks)).EndInit();
			this.tpLog.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lvLog)).EndInit();
			this.gbKey.ResumeLayout(false);
			this.gbKey.PerformLayout();
			this.tpWeeklyAccruals.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lvWeeklyAccruals)).EndInit();
			this.tpMonthlyAccruals.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lvMonthlyAccruals)).EndInit();
			this.tpWeeklyAttCosts.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lvWeeklyAttCosts)).EndInit();
			this.tpAttCosts.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lvAttCosts)).EndInit();
			this.gbMain.ResumeLayout(false);
			this.gbMain.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
