/*
 * A dialog that either runs a punch closure or undoes one for the employees that match its date
 * range, employee range, center and department filters. When loading finishes, it fills the filter
 * combos and shows the latest closure date for the current filter. That date is refreshed whenever
 * the employee selection changes. Accept checks the dates, builds the WHERE clause into the shared
 * conditions field and starts a BackgroundWorker. On the worker, DoWork calls ProcessPunches when
 * makeClosure is true and RollbackClosure otherwise. The completion handler re-enables the
 * controls, reports the result and closes the form. Open and GetInstance hand out one static
 * instance, which ClearInstance resets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BD;
using CommonData.Punches;
using Database.Enterprise;
using Database.Enterprise.Punches;
using Shared.Common;
using Shared.Exceptions;
using Utils;
using DrasaNix;
using TelneBex.Punches;
using NorreTra.Punches;
using TelneBex;

namespace ZallaTec
{
	/// <summary>
	/// Diálogo que permite realizar un cierre de fichajes.
	/// </summary>
	public class frmClosure : EnterpriseTemplate
	{
		#region Private Fields
		/// <summary>
		/// Shared reader, created in frmClosure_LoadComplete, so no query may run before that
		/// event. Each query must be followed by CloseReader before the next one reuses it.
		/// </summary>
		private IDB dr;
		private IDB drAux;
		/// <summary>
		/// False while LoadComplete fills the combos, so the SelectedIndexChanged handlers do not
		/// run GetLastClosure for every intermediate selection.
		/// </summary>
		private bool isInit;
		/// <summary>
		/// Written by bw_DoWork on the worker thread and read by bw_RunWorkerCompleted on the UI
		/// thread after the work has ended.
		/// </summary>
		private bool success;
		private BackgroundWorker bw;
		/// <summary>
		/// WHERE clause captured on the UI thread in cmdAccept_Click before the worker starts.
		/// RollbackClosure uses the filter as it was when Accept was pressed and does not re-read
		/// the combos.
		/// </summary>
		private string conditions;
		/// <summary>
		/// UI culture of the thread that built the form. bw_DoWork applies it to the worker so
		/// resource lookups there use the same language.
		/// </summary>
		private System.Globalization.CultureInfo bw_cultureinfo;
		/// <summary>
		/// Original label text, kept as a format string on the first GetLastClosure call. Without
		/// it, later calls would format text that was already formatted and no longer holds the
		/// placeholder.
		/// </summary>
		private string m_lastClosureFormat;
		/// <summary>
		/// True runs ProcessPunches and false runs RollbackClosure. Open(bool) sets it before
		/// ShowDialog; Open(Form) leaves whatever value the instance already has.
		/// </summary>
		internal bool makeClosure = false;
		private static frmClosure m_instance;
        #endregion

        #region Windows Forms Designer Controls
        private System.ComponentModel.IContainer components = null;
        private LiteButton cmdClose;
        private LiteButton cmdAccept;
        private Label lblToEmployee;
        private Label lblFromEployee;
        private LiteComboBox cmbCenter;
        private LiteComboBox cmbDepartment;
        private LiteDateTimePicker cmbToDate;
        private LiteDateTimePicker cmbFromDate;
        private Label lblToDate;
        private Label lblFromDate;
        private Label lblLastClosure;
        private LiteGroup gbMain;
        private CheckBox m_chckRespectValueDate;
        private Label lblDeparment;
        private Label lblCenter;
        private System.Windows.Forms.ProgressBar m_pgbProgress;
        private XPTable.Models.ColumnModel columnModel1;
        private TelneBex.Forms.ComboPlusSearchButton cmbFromEmployee;
        private TelneBex.Forms.ComboPlusSearchButton cmbToEmployee;

        #endregion

        #region Public Methods
        /// <summary>
        /// Abre el formulario como diálogo.
        /// </summary>
        public static void Open(bool makeClosure)
		{
			// Reuses the existing instance if there is one, so repeated calls show the same form
			// until ClearInstance resets it.
			CreateInstance();
			m_instance.makeClosure = makeClosure;
			m_instance.ShowDialog();
		}

		/// <summary>
		/// Abre el formulario como mdi hijo de un formulario padre concreto.
		/// </summary>
		/// <param name="parent">Formulario padre concreto.</param>
		public static void Open(Form parent)
		{
			CreateInstance();
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();
		}
		#endregion

		#region Private/Protected Methods
		private static void CreateInstance()
		{
			if (m_instance == null)
				m_instance = new frmClosure();
		}


		/// <summary>
		/// Devuelve la única instancia del formulario.
		/// </summary>
		/// <returns>Devuelve la única instancia del formulario.</returns>
		public static frmClosure GetInstance()
		{
			CreateInstance();
			return m_instance;
		}

		/// <summary>
		/// Once the reference is null, the next Open or GetInstance builds a new form.
		/// </summary>
		protected override void ClearInstance()
		{
			m_instance = null;
		}
		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// Constructor en el que se inicializan los componentes.
		/// </summary>
		public frmClosure()
		{
			this.InitializeComponent();
			this.bw_cultureinfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
		}
		#endregion
		#region Query Methods
		/// <summary>
		/// Query que obtiene los empleados para realizar el cierre.
		/// </summary>
		private bool EmployeesForClosure(string conditions)
		{
			dr.Query("SELECT Codigo, IdCentro, IdUbicacion FROM EMPLEADOS[c] " + conditions);
            return !dr.HasErrors;
		}

		private bool EmployeesForClosure(string conditions, bool bGetAll)
		{
			// The table name is EMPLEADOS with the company id appended. Conditions is either
			// empty, which selects every employee, or starts with " WHERE". The rows stay open in
			// dr for the caller to Read and then CloseReader.
			dr.Query(String.Format("SELECT Codigo, IdCentro, IdUbicacion FROM EMPLEADOS{0} {1}", Template.companyId, conditions));
			return !dr.HasErrors;
		}
		#endregion

		/// <summary>
		/// Comprueba si el empleado puede ser tratado en el cierre.
		/// </summary>
		/// <param name="employee">Empleado.</param>
		/// <returns>Devuelve un valor indicando si el empleado puede ser tratado en el cierre o no.</returns>
		private bool MustProceed(NorreTra.EmployeeSpace.Employee employee)
		{
			// Root users and users allowed to see all employees skip every check. Otherwise each
			// enabled scope must match. For example, with the center scope on, EmployeeCenter "A"
			// and an employee in "B", the result is false. If no scope is enabled, only the user's
			// own employee code passes.
			if (!UserInfo.Root && !Privileges.ActivePrivileges.CanSeeEmployeesAll)
			{
				if (Privileges.ActivePrivileges.CanSeeEmployeesCenter && Privileges.ActivePrivileges.EmployeeCenter != employee.CenterId)
					return false;
				if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment && Privileges.ActivePrivileges.EmployeeDepartment != employee.DepartmentId)
					return false;
				if (Privileges.ActivePrivileges.CanSeeEmployeesInCharge && !Privileges.IsInEmployees(employee.Code))
					return false;
				if (!Privileges.ActivePrivileges.CanSeeEmployeesCenter && !Privileges.ActivePrivileges.CanSeeEmployeesDepartment && !Privileges.ActivePrivileges.CanSeeEmployeesInCharge)
					return employee.Code == Privileges.ActivePrivileges.EmployeeCode;
			}
			return true;
		}

		/// <summary>
		/// Realiza los fichajes del periodo indicado para cada empleado de la lista.
		/// </summary>
		/// <param name="bRespectValueDate">Indica si hay que respetar el inicio de vigencia.</param>
		/// <returns>Devuelve un valor indicando si se han realizado los fichajes con éxito.</returns>
		private bool ProcessPunches( bool bRespectValueDate)
		{
			var punchClosure = new PunchClosure(Template.companyId, frmMain.GetInstance().DbManager);
			// If the managers fail to start, done is false, the loop below never runs and false is
			// returned.
			var done = punchClosure.StartManagers(true);
			// This runs on the worker thread, so control values are read on the UI thread through
			// Invoke.
			DateTimeRange dateTimeRange = (DateTimeRange)this.Invoke((Func<DateTimeRange>)(() => DateTimeRange.Create(cmbFromDate.Value,cmbToDate.Value)));
			// Index 0 is the placeholder item added by the Load methods. It maps to null, meaning
			// no filter on that field.
			string sDepartmentId = (string)this.Invoke((Func<string>)(() => cmbDepartment.SelectedIndex == 0 ? null : cmbDepartment.SelectedKey));
			string sCenterId = (string)this.Invoke((Func<string>)(() => cmbCenter.SelectedIndex == 0 ? null : cmbCenter.SelectedKey));
			string sEmployeeIdFrom = (string)this.Invoke((Func<string>)(() => cmbFromEmployee.SelectedIndex == 0 ? null : cmbFromEmployee.SelectedKey));
			string sEmployeeIdTo = (string)this.Invoke((Func<string>)(() => cmbToEmployee.SelectedIndex == 0 ? null : cmbToEmployee.SelectedKey));
			
			var employees = punchClosure.EmployeeManager.GetEmployeesBy(sDepartmentId,sCenterId,sEmployeeIdFrom,sEmployeeIdTo);

			// The lambda returns the assigned int, which is why Func<int> is used for a plain
			// property set.
			this.Invoke((Func<int>)(()=>m_pgbProgress.Maximum = employees.Count));
			this.Invoke((Func<int>)(()=>m_pgbProgress.Value = 0));

			// The loop stops at the first employee whose ProcessPunches returns false, and the
			// remaining employees are not processed.
			for (int i = 0; done && i < employees.Count; i++)
			{
				 var employee = employees[i];
				
				try
				{
					if( MustProceed(employee) )
					{
						done = punchClosure.ProcessPunches(ClosureOverwrite.TotalOverwrite, employee.Code, dateTimeRange, null, bRespectValueDate, null);
					}
				}
				catch (Exception ex)
				{
					// Any exception is written to the Windows Application event log and the
					// closure transaction is rolled back. It is then rethrown with the employee
					// code, and bw_DoWork turns it into IDB.Err.Description. The finally block
					// still runs before the exception leaves the loop.
					string erEmployee = "Employee: " + employee.Code + Environment.NewLine +
					   "Reason: " + ex.Message + Environment.NewLine;

					using (EventLog eventLog = new EventLog("Application"))
					{
						eventLog.Source = "Application";
						eventLog.WriteEntry(erEmployee, EventLogEntryType.Error);
					}

					punchClosure.RollbackTransaction();

					throw new ApplicationException("Employee: " + employee.Code + Environment.NewLine +
						"Reason: " + ex.Message + Environment.NewLine);

				}
				finally
				{
					// Runs in finally, so the bar also moves for employees that MustProceed
					// skipped.
					this.Invoke((Func<int>)(() => m_pgbProgress.Value = i ));
				}
			}
				
			return done;
		}

		/// <summary>
		/// Duplica las comillas simples de un valor para incluirlo en un literal SQL.
		/// </summary>
		private static string EscapeSql(string value)
		{
			// Doubles single quotes, so "O'Neil" becomes "O''Neil". A null value stays null
			// because of ?.
			return value?.Replace("'", "''");
		}

		/// <summary>
		/// Construye en base a las seleccionadas en el formulario, la cláusula WHERE de la query que se utilizará para la obtención de empleados y de último fichaje grabado.
		/// </summary>
		/// <returns>Devuelve la cláusula WHERE construida.</returns>
		private string SetConditions()
		{
			// Builds the WHERE clause. For example, From "E01", To "E09" and center "C1" give "
			// WHERE (Codigo >= 'E01' AND Codigo <= 'E09') AND IdCentro='C1'". With no filter at
			// all it returns an empty string.
			string conditions = String.Empty;

			//Operator Condition
			List<string> instancesConditions = new List<string>();
			// A null or empty privilege list adds no IN condition.
			var instancesCodes = Privileges.ActivePrivileges.Employees?.Select(e => EscapeSql(e.Code)).ToArray();
			if (instancesCodes?.Any() == true)
				instancesConditions.Add("Codigo IN('" + String.Join("','", instancesCodes) + "')");
            
			// The range compares codes as strings, so membership follows the database's text
			// ordering. Only From selected gives a single-code match. To alone is never used,
			// because selecting From "All" resets To to index 0.
			if (cmbFromEmployee.SelectedIndex != 0 && cmbToEmployee.SelectedIndex != 0)
			{
				instancesConditions.Add("(Codigo >= '" + EscapeSql(cmbFromEmployee.SelectedKey) + "' AND Codigo <= '" + EscapeSql(cmbToEmployee.SelectedKey) + "')");
			}
			else if (cmbFromEmployee.SelectedIndex != 0)
			{
				instancesConditions.Add("Codigo ='" + EscapeSql(cmbFromEmployee.SelectedKey) + "'");
			}
			if (cmbCenter.SelectedIndex != 0)
			{
				instancesConditions.Add("IdCentro='" + EscapeSql(cmbCenter.SelectedKey) + "'");
			}
			if (cmbDepartment.SelectedIndex != 0)
			{
				instancesConditions.Add("IdUbicacion='" + EscapeSql(cmbDepartment.SelectedKey) + "'");
			}
			if (instancesConditions.Any())
			{
				conditions = " WHERE " + string.Join(" AND ", instancesConditions);
			}
			return conditions;
		}

        private bool RollbackClosure()
		{
			bool bAns;
			IDB drAux;
			// A separate connection carries the transaction, while the employee rows are read
			// through the shared dr.
			drAux = IDB.Create();
			var punchClosure = new PunchClosure(Template.companyId, frmMain.GetInstance().DbManager);
			punchClosure.StartTransaction(drAux);
			DateTimeRange dateTimeRange = (DateTimeRange)this.Invoke((Func<DateTimeRange>)(() => DateTimeRange.Create(cmbFromDate.Value,cmbToDate.Value)));
			try
			{
				// A failed employee query starts bAns as false, so nothing can be committed.
				bAns = EmployeesForClosure(conditions,false);
				// Any failed delete leaves bAns false, so a later success cannot cause a commit.
				while (dr.Read())
				{
	                // &= does not short-circuit, so DeleteClosure still runs for every remaining
	                // employee after a failure.
	                bAns &= punchClosure.DeleteClosure(ClosureOverwrite.Overwrite, dr.GetString("Codigo"), dateTimeRange, VirtualPunches.DeleteVirtual);
				}
			}
			catch (Exception ex)
			{
				// The exception text is passed to bw_RunWorkerCompleted, which shows it.
				bAns = false;
				IDB.Err.Description = string.Format("{0}\r\n{1}", ex.Message, ex.StackTrace);
			}
			finally
			{
				// The reader is closed even after an exception, so later GetLastClosure calls can
				// reuse dr.
				dr.CloseReader();
			}
			
			// A failed commit leaves bAns false, which falls through to the rollback below.
			if (bAns)
				bAns = drAux.CommitTransaction() ;
			if (!bAns)
				drAux.RollbackTransaction();

			return bAns;
		}

		
		/// <summary>
		/// Recarga el combo de empleados.
		/// </summary>
		private bool LoadEmployeeCombo(bool bGetAll)
		{
			// Both combos get a placeholder at index 0: All for From and None for To. The rest of
			// the form treats index 0 as no selection.
			cmbFromEmployee.Clear();
			cmbToEmployee.Clear();

			//Combo Sources with all and none
			cmbFromEmployee.AddItem(Idioma.Miscelanea.All);
			cmbToEmployee.AddItem(Idioma.Miscelanea.None);

			ImageComboItem[] empItems;
			// The employee items are added whatever this call returns. Only the returned flag
			// reports the failure.
			var bAux = LiteControls.Forms.FormattedFormTemplate.ComboManager.GetEmployeeComboItems(out empItems);

			//Combo sources with emp in the rest
			cmbFromEmployee.AddRange(empItems);
			cmbToEmployee.AddRange(empItems);

			// Locks From to the user's own code and To to None, so SetConditions produces a
			// single-code equality.
			if (LiteControls.Forms.FormattedFormTemplate.ComboManager.CanOnlySeeMyself)
            {
				cmbFromEmployee.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
				cmbToEmployee.SelectedIndex = 0;
				cmbFromEmployee.Enabled = false;
				cmbToEmployee.Enabled = false;
			}
            else
            {
				cmbFromEmployee.SelectedIndex = 0;
				cmbToEmployee.SelectedIndex = 0;
			}

			return bAux;
		}

		/// <summary>
		/// Recarga el combo de departamentos.
		/// </summary>
		private bool LoadDepartments()
		{
			// Index 0 is All, which SetConditions and ProcessPunches treat as no department
			// filter.
			cmbDepartment.Clear();
			cmbDepartment.AddItem(Idioma.Miscelanea.All);

			return LiteControls.Forms.FormattedFormTemplate.ComboManager.FillCombo(
					cmbDepartment,
					false,
					NorreTra.Databases.ComboItems.DepartmentsSources_All);
		}

		/// <summary>
		/// Recarga el combo de centros.
		/// </summary>
		private bool LoadCenters()
		{
			// Index 0 is All, which SetConditions and ProcessPunches treat as no center filter.
			cmbCenter.Clear();
			cmbCenter.AddItem(Idioma.Miscelanea.All);

			return LiteControls.Forms.FormattedFormTemplate.ComboManager.FillCombo(
					cmbCenter,
					false,
					NorreTra.Databases.ComboItems.CenterSources_All);
		}

		/// <summary>
		/// Obtiene la fecha del último cierre realizado para los empleados seleccionados por el usuario.
		/// </summary>
		/// <returns>Devuelve un valor indicando si se ha obtenido la fecha con éxito.</returns>
		private bool GetLastClosure()
		{
			string cond = SetConditions();
			string query = string.Empty;

			// Each server gets its own form of "latest row": TOP 1, LIMIT 0,1, or a ROWNUM = 1
			// wrapper around the ordered subquery. All of them take the most recent Fecha among
			// the closures of the filtered employees.
			switch (IDB.CurrentServer)
			{
				case ServerType.SqlServer:
					query = String.Format("SELECT TOP 1 Fecha FROM CIERRE{0} WHERE (IdEmpleado IN (SELECT Codigo FROM EMPLEADOS{0} {1})) ORDER BY Fecha DESC", Template.companyId, cond);
					break;
				case ServerType.MySql:
					query = String.Format("SELECT Fecha FROM CIERRE{0} WHERE(IdEmpleado IN (SELECT Codigo FROM EMPLEADOS{0} {1})) ORDER BY Fecha DESC LIMIT 0,1", Template.companyId, cond);
					break;
				case ServerType.Oracle:
					query = String.Format("SELECT Fecha FROM (SELECT Fecha FROM CIERRE{0} WHERE (IdEmpleado IN (SELECT Codigo FROM EMPLEADOS{0} {1})) ORDER BY Fecha DESC) WHERE ROWNUM = 1", Template.companyId, cond);
					break;
			}
			if (m_lastClosureFormat == null)
				m_lastClosureFormat = lblLastClosure.Text;
			dr.Query(query);
			// With no closure row, the label shows the NoProcess text instead of a date.
			if (dr.Read())
				lblLastClosure.Text = string.Format(m_lastClosureFormat, Conversor.ToDBDateFormat(dr.GetString("Fecha")));
			else
				lblLastClosure.Text = string.Format(m_lastClosureFormat, Idioma.Miscelanea.NoProcess);
			dr.CloseReader();

			return !dr.HasErrors;
		}

		/// <summary>
		/// Indica la fechas inicial y final máximas que se pueden seleccionar.
		/// </summary>
		private void SetDateTimePickerLimits()
		{
			// Keeps future dates from being picked in either picker.
			cmbFromDate.MaxDate = DateTime.Now;
			cmbToDate.MaxDate = DateTime.Now;
		}

		#region Form Events
		/// <summary>
		/// Evento que se lanza cuando ha finalizado la carga del formulario.
		/// </summary>
		private void frmClosure_LoadComplete(object sender, EventArgs e)
		{
			this.dr = IDB.Create();
			this.drAux = IDB.Create();
			isInit = false;

			lblDeparment.Text = Template.departmentLabel + ":";
			lblCenter.Text = Template.centerLabel + ":";

			if (makeClosure)
				this.Text = frmMain.GetInstance().m_mnuPunchesClosure.Text;
			else
				this.Text = frmMain.GetInstance().m_mnuPunchesClosure.Text;

			//Fechas
			cmbFromDate.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			cmbToDate.Value = DateTime.Now;
			cmbToDate.MaxDate = DateTime.Now;

			SetDateTimePickerLimits();
			// Each step runs only if the previous one succeeded, and the first failure shows
			// IDB.Err.Description. GetLastClosure comes last because it reads the combos filled
			// before it.
			bool bAns1 = LoadEmployeeCombo(false);
			if (bAns1) bAns1 = LoadDepartments();
			if (bAns1) bAns1 = LoadCenters();
			if (bAns1) bAns1 = GetLastClosure();
			
			if (!bAns1)
			{
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			isInit = true;
		}
		#endregion

		#region Data Events
		#region Form Events

		/// <summary>
		/// Evento que se lanza cuando se cambia el empleado seleccionado en el combo de selección del empleado.
		/// </summary>
		private void cmbFromEmployee_SelectedIndexChanged(object sendert, EventArgs e)
		{
			// From "All" forces To back to its placeholder and disables it, so a range always
			// needs a specific From first.
			if (cmbFromEmployee.SelectedIndex == 0)
			{
				cmbToEmployee.SelectedIndex = 0;
				cmbToEmployee.Enabled = false;
			}
			else
			{
				cmbToEmployee.Enabled = true;
			}

			if (isInit) GetLastClosure();
		}

		/// <summary>
		/// Evento que se lanza cuando se cambia el empleado seleccionado en el combo de selección del empleado.
		/// </summary>
		private void cmbToEmployee_SelectedIndexChanged(object sendert, EventArgs e)
		{
			if (isInit) GetLastClosure();
		}

		/// <summary>
		/// Evento que se lanza cuando se cierra el formulario.
		/// </summary>
		private void frmCierre_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Accept is disabled only while the worker runs, so the window cannot close
			// mid-process, whether from the close box or from Close.
			e.Cancel = !cmdAccept.Enabled;
		}

		/// <summary>
		/// Evento que se lanza al pulsar el botón de cerrar.
		/// </summary>
		private void cmdClose_Click(object sendert, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Evento que se lanza al pulsar el botón de aceptar.
		/// Comprueba que las fechas están correctamente informadas y a continuación lanza el proceso en segundo plano.
		/// </summary>
		private void cmdAccept_Click(object sendert, EventArgs e)
		{
			// Only the date parts are compared, so a one-day range with both dates equal is
			// accepted.
			if (this.cmbToDate.Value.Date < this.cmbFromDate.Value.Date)
			{
				MessageBox.Show(Idioma.MessageBoxText.InvalidStartingDate, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			m_pgbProgress.Visible = true;
			bw = new BackgroundWorker();
			// Computed here on the UI thread, because the worker must not read the combos.
			conditions = SetConditions();
			bw.DoWork += new DoWorkEventHandler(bw_DoWork);
			bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
			bw.WorkerReportsProgress = true;
			// The checkbox state travels as the worker argument, which bw_DoWork reads from
			// e.Argument.
			bw.RunWorkerAsync(m_chckRespectValueDate.Checked);
			this.UseWaitCursor = true;
			this.cmdAccept.Enabled = false;
			this.cmdClose.Enabled = false;
			this.gbMain.Enabled = false;
		}
		#endregion
		#region BackGroundWorker Events
		private void bw_DoWork(object sender, DoWorkEventArgs e)
		{
			// Applies the culture captured in the constructor, so text built on the worker uses
			// the UI language.
			System.Threading.Thread.CurrentThread.CurrentUICulture = bw_cultureinfo;
			if (makeClosure)
			{
				try
				{
					// Exceptions from ProcessPunches are turned into success false plus an error
					// text for the completion handler.
					success = ProcessPunches((bool)e.Argument);
				}
				catch (Exception ex)
				{
					success = false;
					IDB.Err.Description = string.Format("{0}\r\n{1}", ex.Message,ex.StackTrace);
				}
			}
			else
				success = RollbackClosure();
		}

		private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Accept must be enabled again before this.Close() below, otherwise
			// frmCierre_FormClosing would cancel the close.
			cmdClose.Enabled = true;
			cmdAccept.Enabled = true;
			gbMain.Enabled = true;

			this.UseWaitCursor = false;

			m_pgbProgress.Visible = false;

			if (success)
			{
				if (makeClosure)
					System.Windows.Forms.MessageBox.Show(Idioma.MessageBoxText.ProcessOK, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				else
					System.Windows.Forms.MessageBox.Show(Idioma.MessageBoxText.RollbackSucced, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
			else
			{
				// Shows the text set by bw_DoWork, RollbackClosure or the database layer.
				System.Windows.Forms.MessageBox.Show(IDB.Err.Description, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
			// Closed after the message: closing first disposes the dialog (Template.OnClosed), and
			// Mono's ShowDialog never returns when a message box is shown after that.
			this.Close();
		}
		#endregion
		#endregion

		#region Windows Forms Designer Generated Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on explicit disposal, not from the finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Forms Components Initializacion
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClosure));
            this.cmdClose = new DrasaNix.LiteButton();
            this.cmdAccept = new DrasaNix.LiteButton();
            this.lblToEmployee = new System.Windows.Forms.Label();
            this.lblFromEployee = new System.Windows.Forms.Label();
            this.cmbCenter = new DrasaNix.LiteComboBox();
            this.cmbDepartment = new DrasaNix.LiteComboBox();
            this.cmbToDate = new DrasaNix.LiteDateTimePicker();
            this.cmbFromDate = new DrasaNix.LiteDateTimePicker();
            this.lblToDate = new System.Windows.Forms.Label();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.lblLastClosure = new System.Windows.Forms.Label();
            this.gbMain = new DrasaNix.LiteGroup();
            this.cmbFromEmployee = new TelneBex.Forms.ComboPlusSearchButton();
            this.m_chckRespectValueDate = new System.Windows.Forms.CheckBox();
            this.lblDeparment = new System.Windows.Forms.Label();
            this.lblCenter = new System.Windows.Forms.Label();
            this.cmbToEmployee = new TelneBex.Forms.ComboPlusSearchButton();
            this.m_pgbProgress = new System.Windows.Forms.ProgressBar();
            this.columnModel1 = new XPTable.Models.ColumnModel();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClose.BackgroundTexture")));
            this.cmdClose.Corners.BottomLeft = 3;
            this.cmdClose.Corners.BottomRight = 3;
            this.cmdClose.Corners.TopLeft = 3;
            this.cmdClose.Corners.TopRight = 3;
            this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdClose.DropDownVisible = false;
            this.cmdClose.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.cmdClose.InvalidateStyles = false;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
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
            this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
            // 
            // lblToEmployee
            // 
            resources.ApplyResources(this.lblToEmployee, "lblToEmployee");
            this.lblToEmployee.BackColor = System.Drawing.Color.Transparent;
            this.lblToEmployee.Name = "lblToEmployee";
            // 
            // lblFromEployee
            // 
            resources.ApplyResources(this.lblFromEployee, "lblFromEployee");
            this.lblFromEployee.BackColor = System.Drawing.Color.Transparent;
            this.lblFromEployee.Name = "lblFromEployee";
            // 
            // cmbCenter
            // 
            resources.ApplyResources(this.cmbCenter, "cmbCenter");
            this.cmbCenter.DbField = null;
            this.cmbCenter.DroppedDown = false;
            this.cmbCenter.InvalidateStyles = false;
            this.cmbCenter.IsDbNullable = false;
            this.cmbCenter.MaxDropDownItems = 8;
            this.cmbCenter.Name = "cmbCenter";
            this.cmbCenter.SelectedIndex = -1;
            this.cmbCenter.SelectedItem = null;
            this.cmbCenter.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.cmbCenter.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.cmbCenter.StyleDisabled.BorderWidth = 2;
            this.cmbCenter.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCenter.StyleDisabled.GradientStyle = ((DrasaNix.GradientStyle)((DrasaNix.GradientStyle.BackwardDiagonal | DrasaNix.GradientStyle.ForwardDiagonal)));
            this.cmbCenter.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.cmbCenter.StyleError.BackColor = System.Drawing.Color.White;
            this.cmbCenter.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmbCenter.StyleError.BorderWidth = 2;
            this.cmbCenter.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCenter.StyleError.GradientStyle = ((DrasaNix.GradientStyle)((DrasaNix.GradientStyle.BackwardDiagonal | DrasaNix.GradientStyle.ForwardDiagonal)));
            this.cmbCenter.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmbCenter.StyleFocused.BackColor = System.Drawing.Color.White;
            this.cmbCenter.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.cmbCenter.StyleFocused.BorderWidth = 2;
            this.cmbCenter.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCenter.StyleFocused.GradientStyle = ((DrasaNix.GradientStyle)((DrasaNix.GradientStyle.BackwardDiagonal | DrasaNix.GradientStyle.ForwardDiagonal)));
            this.cmbCenter.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.cmbCenter.StyleNormal.BackColor = System.Drawing.Color.White;
            this.cmbCenter.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.cmbCenter.StyleNormal.BorderWidth = 2;
            this.cmbCenter.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCenter.StyleNormal.GradientStyle = ((DrasaNix.GradientStyle)((DrasaNix.GradientStyle.BackwardDiagonal | DrasaNix.GradientStyle.ForwardDiagonal)));
            this.cmbCenter.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // cmbDepartment
            // 
            resources.ApplyResources(this.cmbDepartment, "cmbDepartment");
            this.cmbDepartment.DbField = null;
            this.cmbDepartment.DroppedDown = false;
            this.cmbDepartment.InvalidateStyles = false;
            this.cmbDepartment.IsDbNullable = false;
            this.cmbDepartment.MaxDropDownItems = 8;
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.SelectedIndex = -1;
            this.cmbDepartment.SelectedItem = null;
            // 
            // cmbToDate
            // 
            resources.ApplyResources(this.cmbToDate, "cmbToDate");
            this.cmbToDate.ApplyEnterpriseStyle = true;
            this.cmbToDate.DbField = null;
            this.cmbToDate.DroppedDown = false;
            this.cmbToDate.InvalidateStyles = false;
            this.cmbToDate.IsDbNullable = false;
            this.cmbToDate.IsNull = false;
            this.cmbToDate.IsNullable = false;
            this.cmbToDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.cmbToDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.cmbToDate.Name = "cmbToDate";
            this.cmbToDate.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbToDate.StyleDisabled")));
            this.cmbToDate.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbToDate.StyleFocused")));
            this.cmbToDate.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbToDate.StyleNormal")));
            this.cmbToDate.Value = new System.DateTime(2007, 10, 29, 0, 0, 0, 0);
            // 
            // cmbFromDate
            // 
            resources.ApplyResources(this.cmbFromDate, "cmbFromDate");
            this.cmbFromDate.ApplyEnterpriseStyle = true;
            this.cmbFromDate.DbField = null;
            this.cmbFromDate.DroppedDown = false;
            this.cmbFromDate.InvalidateStyles = false;
            this.cmbFromDate.IsDbNullable = false;
            this.cmbFromDate.IsNull = false;
            this.cmbFromDate.IsNullable = false;
            this.cmbFromDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.cmbFromDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.cmbFromDate.Name = "cmbFromDate";
            this.cmbFromDate.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbFromDate.StyleDisabled")));
            this.cmbFromDate.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbFromDate.StyleFocused")));
            this.cmbFromDate.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbFromDate.StyleNormal")));
            this.cmbFromDate.Value = new System.DateTime(2007, 10, 29, 0, 0, 0, 0);
            // 
            // lblToDate
            // 
            resources.ApplyResources(this.lblToDate, "lblToDate");
            this.lblToDate.BackColor = System.Drawing.Color.Transparent;
            this.lblToDate.Name = "lblToDate";
            // 
            // lblFromDate
            // 
            resources.ApplyResources(this.lblFromDate, "lblFromDate");
            this.lblFromDate.BackColor = System.Drawing.Color.Transparent;
            this.lblFromDate.Name = "lblFromDate";
            // 
            // lblLastClosure
            // 
            resources.ApplyResources(this.lblLastClosure, "lblLastClosure");
            this.lblLastClosure.BackColor = System.Drawing.Color.Transparent;
            this.lblLastClosure.Name = "lblLastClosure";
            // 
            // gbMain
            // 
            resources.ApplyResources(this.gbMain, "gbMain");
            this.gbMain.BackColor = System.Drawing.Color.Transparent;
            this.gbMain.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.gbMain.Controls.Add(this.cmbFromEmployee);
            this.gbMain.Controls.Add(this.m_chckRespectValueDate);
            this.gbMain.Controls.Add(this.lblDeparment);
            this.gbMain.Controls.Add(this.lblCenter);
            this.gbMain.Controls.Add(this.lblFromEployee);
            this.gbMain.Controls.Add(this.cmbToDate);
            this.gbMain.Controls.Add(this.cmbFromDate);
            this.gbMain.Controls.Add(this.lblToDate);
            this.gbMain.Controls.Add(this.cmbDepartment);
            this.gbMain.Controls.Add(this.lblFromDate);
            this.gbMain.Controls.Add(this.cmbCenter);
            this.gbMain.Controls.Add(this.cmbToEmployee);
            this.gbMain.Controls.Add(this.lblToEmployee);
            this.gbMain.HeaderPosition = DrasaNix.Enums.HeaderPosition.On;
            this.gbMain.HeaderSize = 20;
            this.gbMain.Icon = null;
            this.gbMain.InvalidateStyles = false;
            this.gbMain.Name = "gbMain";
            this.gbMain.StyleDisabled.Body.Angle = 90;
            this.gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbMain.StyleDisabled.Body.Style = ((DrasaNix.GradientStyle)((DrasaNix.GradientStyle.BackwardDiagonal | DrasaNix.GradientStyle.ForwardDiagonal)));
            this.gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbMain.StyleDisabled.BorderWidth = 0;
            this.gbMain.StyleDisabled.Header.Angle = 90;
            this.gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbMain.StyleDisabled.Header.Style = ((DrasaNix.GradientStyle)((DrasaNix.GradientStyle.BackwardDiagonal | DrasaNix.GradientStyle.ForwardDiagonal)));
            this.gbMain.StyleDisabled.ShowSeparator = false;
            this.gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbMain.StyleNormal.Body.Angle = 90;
            this.gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbMain.StyleNormal.Body.Style = ((DrasaNix.GradientStyle)((DrasaNix.GradientStyle.BackwardDiagonal | DrasaNix.GradientStyle.ForwardDiagonal)));
            this.gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbMain.StyleNormal.BorderWidth = 0;
            this.gbMain.StyleNormal.Header.Angle = 90;
            this.gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbMain.StyleNormal.Header.Style = ((DrasaNix.GradientStyle)((DrasaNix.GradientStyle.BackwardDiagonal | DrasaNix.GradientStyle.ForwardDiagonal)));
            this.gbMain.StyleNormal.ShowSeparator = false;
            this.gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbMain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbFromEmployee
            // 
            resources.ApplyResources(this.cmbFromEmployee, "cmbFromEmployee");
            this.cmbFromEmployee.DbField = null;
            this.cmbFromEmployee.IsDbNullable = false;
            this.cmbFromEmployee.Name = "cmbFromEmployee";
            this.cmbFromEmployee.SelectedIndexChanged += new System.EventHandler(this.cmbFromEmployee_SelectedIndexChanged);
            // 
            // m_chckRespectValueDate
            // 
            resources.ApplyResources(this.m_chckRespectValueDate, "m_chckRespectValueDate");
            this.m_chckRespectValueDate.Name = "m_chckRespectValueDate";
            this.m_chckRespectValueDate.UseVisualStyleBackColor = true;
            // 
            // lblDeparment
            // 
            resources.ApplyResources(this.lblDeparment, "lblDeparment");
            this.lblDeparment.BackColor = System.Drawing.Color.Transparent;
            this.lblDeparment.Name = "lblDeparment";
            // 
            // lblCenter
            // 
            resources.ApplyResources(this.lblCenter, "lblCenter");
            this.lblCenter.BackColor = System.Drawing.Color.Transparent;
            this.lblCenter.Name = "lblCenter";
            // 
            // cmbToEmployee
            // 
            resources.ApplyResources(this.cmbToEmployee, "cmbToEmployee");
            this.cmbToEmployee.DbField = null;
            this.cmbToEmployee.IsDbNullable = false;
            this.cmbToEmployee.Name = "cmbToEmployee";
            this.cmbToEmployee.SelectedIndexChanged += new System.EventHandler(this.cmbToEmployee_SelectedIndexChanged);
            // 
            // m_pgbProgress
            // 
            resources.ApplyResources(this.m_pgbProgress, "m_pgbProgress");
            this.m_pgbProgress.Name = "m_pgbProgress";
            // 
            // frmClosure
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_pgbProgress);
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.lblLastClosure);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdAccept);
            this.Name = "frmClosure";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmClosure_LoadComplete);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCierre_FormClosing);
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
