/*
 * Manages saved setups for the change-log report and then shows that report. The window lists the
 * setups of the selected type that the logged-in user owns or can see, loads one into the
 * selection control for editing, saves or deletes it, and builds the report on a background worker
 * before showing it in the log report viewer. The type combo's handler sets currentReport and
 * fills the list. List selection, Next, Previous and Cancel all go through LoadReport with the id
 * kept in code, while Save and Delete clear the screen and refill the list. A single window is
 * kept in m_instance for GetInstance and both Open overloads, and the row marker's range follows
 * the list through the row added and removed handlers.
 */
using BD;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;

#region Controles
using DrasaNix;
using LiteControls.Forms;
using NorreTra;
using NorreTra.Databases;
using NorreTra.Reports;
using TelneBex;
#endregion

namespace ZallaTec
{
    public partial class frmLogReportSettings: EnterpriseTemplate
    {
        #region Variables
        /// <summary>
        /// The selection control being shown, set only through SetControlToView. Every save, load,
        /// delete, view and column-count call goes to it, so it must be set before any of them
        /// runs.
        /// </summary>
        private IReportSelectionControl currentReport;
        /// <summary>
        /// Written by bw_DoWork on the worker thread and read by bw_RunWorkerCompleted after the
        /// worker has finished.
        /// </summary>
        private bool reportOk;
        private System.Globalization.CultureInfo bw_cultureinfo;
        /// <summary>
        /// Owner of the last setup that LoadReport read, held as the text of the IdUsuario column.
        /// LoadReport compares it with UserInfo.Id to set the buttons, and DeleteReport checks it
        /// again; ClearScreen leaves it as it was.
        /// </summary>
        private string m_userOwnerId;
        #endregion
        #region Variables estáticas
        /// <summary>
        /// Static, so every GetInstance and Open call shares the same window until ClearInstance
        /// empties the field.
        /// </summary>
        private static frmLogReportSettings m_instance;     //Instancia del formulario para crear una 煤nica ventana
        #endregion

        #region Controles del formulario
        private Stimulsoft.Report.StiReport m_punchLogReport;
        private DrasaNix.LiteTable m_reportList;
        /// <summary>
        /// The form's only selection control; LoadReportTypes registers its type id, and the
        /// employee, department, center and who-modified combos are filled into it.
        /// </summary>
        private LogNotesReport m_ucPunchLogReport;
        private XPTable.Models.TableModel tmReportList;
        private XPTable.Models.TextColumn chTitle;
        private XPTable.Models.ColumnModel cmReportList;
        private DrasaNix.LiteButton m_cmdCancel;
        private DrasaNix.LiteButton m_cmdAccept;
        private DrasaNix.ProgressBar m_progressBar;
        internal DrasaNix.LiteComboBox m_cmbPunchesChanged;
        private System.Windows.Forms.Label m_lblPunchesChanged;
        private System.ComponentModel.IContainer components;
        #endregion
        #region M茅todos estáticos
        /// <summary>
        /// Retorna una ventana
        /// </summary>
        /// <returns></returns>
        public static frmLogReportSettings GetInstance()
        {
            // There is only one window. ClearInstance resets the field so the next call creates it
            // again.
            if (m_instance == null)
            {
                // The constructor only builds the controls and hooks LoadComplete, so the lists
                // and combos are filled later, when that event fires.
                m_instance = new frmLogReportSettings();
            }
            return m_instance;
        }
        /// <summary>
        /// Abre la ventana, si existe le hace un focus
        /// </summary>
        public static void Open()
        {
            // ShowDialog blocks the caller until the window closes; it shows the same instance
            // that Open(parent) would.
            GetInstance().ShowDialog();
        }
        /// <summary>
        /// Abre la ventana, si existe la abre como hija del padre indicado y le hace un focus
        /// </summary>
        public static void Open(Form parent)
        {
            // Unlike Open(), this shows the window without blocking, as an MDI child of the given
            // parent.
            frmLogReportSettings obj = GetInstance();
            // Restores the window from a minimized or maximized state before it is shown inside
            // the parent.
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }
        #endregion
        protected override void ClearInstance()
        {
            m_instance = null;
        }
        /// <summary>
        /// Holds the current row index and a From..To range for Next and Previous. The selection
        /// handler moves Current, and the row added and removed handlers keep the range in step
        /// with the list.
        /// </summary>
        RowMarker m_rowMarker = new RowMarker();
        private DrasaNix.LiteToolbar m_toolbar;
        private DrasaNix.Separator separator5;
        private DrasaNix.LiteButton m_cmdClose;
        private DrasaNix.Separator separator4;
        private DrasaNix.LiteButton m_cmdView;
        private DrasaNix.Separator separator3;
        private DrasaNix.LiteButton m_cmdDelete;
        private DrasaNix.LiteButton m_cmdSave;
        private DrasaNix.LiteButton m_cmdNew;
        private DrasaNix.Separator separator2;
        private DrasaNix.LiteButton m_cmdNext;
        private DrasaNix.LiteButton m_cmdPrevious;
        #region Construcción del formulario
        public frmLogReportSettings()
        {
            //Obligatorio por ser un ventana del diseñador
            InitializeComponent();
            // LoadComplete is an event of the base template, and frmLogReportSettings_LoadComplete
            // does the data loading when it fires.
            LoadComplete += new OnLoadComplete(frmLogReportSettings_LoadComplete);

            // The UI culture is captured here on the UI thread so bw_DoWork can copy it onto the
            // background thread that builds the report.
            bw_cultureinfo = Thread.CurrentThread.CurrentUICulture;
        }
        #endregion
        #region Métodos de uso
        /// <summary>
        /// Resets the form for a new setup. The control empties its fields and the list loses its
        /// selection, but the list rows and m_userOwnerId are kept.
        /// </summary>
        private void ClearScreen()
        {
            // Clearing starts a new setup, so the buttons that LoadReport may have disabled for
            // someone else's setup are turned back on.
            m_cmdSave.Enabled = true;
            m_cmdAccept.Enabled = true;
            m_cmdDelete.Enabled = true;
            // currentReport must already be set, which the type combo's handler does while the
            // form loads.
            this.currentReport.ClearScreen();
            this.tmReportList.Selections.Clear();
        }
        /// <summary>
        /// Guarda los datos del informe;
        /// </summary>
        private void SaveReport()
        {
            // A duplicate title is only refused for a new setup; saving an existing one under its
            // own title must not be blocked by its own row in the list.
            if (this.currentReport.NewRecord && ReportExists(this.currentReport.Title))
                MessageBox.Show(TelneBex.Idioma.Reporte.RedundantTitle, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                // On success the screen is cleared and the list is reloaded so the saved title
                // appears. If either the save or the reload fails, the shared IDB.Err description
                // is shown.
                bool succeeded = this.currentReport.Save();
                if (succeeded)
                {
                    ClearScreen();
                    succeeded = LoadSavedReports();
                }
                if (!succeeded)
                    MessageBox.Show(IDB.Err.Description, this.Text);
            }
        }
        /// <summary>
        /// Walks the title column row by row and stops at the first match; on an empty list it
        /// returns false.
        /// </summary>
        private bool ReportExists(string szTitle)
        {
            bool exists = false;
            for (int i = 0; i < this.m_reportList.RowCount; i++)
            {
                // The match is exact and case-sensitive, and only titles in the loaded list are
                // checked, which holds the current type's setups visible to this user.
                if (this.m_reportList.TableModel[i, 0].Text.Equals(szTitle))
                {
                    exists = true;
                    break;
                }
            }
            return exists;
        }

        /// <summary>
        /// Carga los datos del reporte seleccionado
        /// </summary>
        /// <param name="reportId"></param>
        private void LoadReport(string reportId)
        {
            // The control loads its own fields from the id. The query below only reads the owner
            // to set the buttons and to reselect the row.
            this.currentReport.LoadReport(reportId);
            IDB idb = IDB.Create();
            // The id comes from the selected row, so single quotes are doubled before it goes into
            // the SQL text, and a null id becomes an empty string.
            idb.Query(string.Format("SELECT IdUsuario from LISTADOS{0} WHERE IdListado = '{1}'", Template.companyId, (reportId ?? string.Empty).Replace("'", "''")));
            // When no row matches the id, the buttons and m_userOwnerId keep their previous state.
            if (idb.Read())
            {
                //Habilita o desabilita seg煤n el due帽o del reporte
                m_userOwnerId = idb.GetLong("IdUsuario").ToString();
                // Save, Accept and Delete are enabled only when the logged-in user owns the loaded
                // setup. ClearScreen turns them back on for a new one.
                if (UserInfo.Id == m_userOwnerId)
                {
                    m_cmdSave.Enabled = true;
                    m_cmdAccept.Enabled = true;
                    m_cmdDelete.Enabled = true;
                }
                else
                {
                    m_cmdSave.Enabled = false;
                    m_cmdAccept.Enabled = false;
                    m_cmdDelete.Enabled = false;
                }
                //Se coloca seleccionado el r贸gistro en la tabla.
                int index = this.tmReportList.Rows.IndexOf(currentReport.SelectedReportId, 1);
                if (index != -1)
                    this.tmReportList.Selections.SelectRow(index);
            }
            // The reader is closed whether or not a row was read, and only then are the errors
            // checked.
            idb.CloseReader();
            if (idb.HasErrors)
                MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Borra el reporte que se está mirando
        /// </summary>
        private void DeleteReport()
        {
            // The owner is checked again here as well as through the button state; a new, unsaved
            // setup has nothing to delete.
            if (!this.currentReport.NewRecord && UserInfo.Id == m_userOwnerId)
            {
                // Nothing is deleted unless the user answers Yes; the control performs the delete
                // itself.
                if (MessageBox.Show(Idioma.MessageBoxText.DeleteCurrentRecord, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    bool succeeded = this.currentReport.Delete();
                    if (succeeded)
                    {
                        ClearScreen();
                        succeeded = LoadSavedReports();
                    }
                    if (!succeeded)
                        MessageBox.Show(IDB.Err.Description);
                }
            }
        }
        /// <summary>
        /// Carga los reportes guardados en la tabla
        /// </summary>
        private bool LoadSavedReports()
        {
            //El script debe seleccionar solo 2 campos: IdListado de tipo Int64, Titulo de tipo string
            if (this.currentReport != null && !string.IsNullOrEmpty(UserInfo.Id))
            {
                // One IDB instance serves both the query and the reads below.
                IDB idb = IDB.Create();
                // The list is emptied before the query, so on a database error it stays empty and
                // the caller shows the error.
                this.tmReportList.Rows.Clear();
                // Lists the setups of the current report type that the user owns or that are
                // shared with them through LISTADOS_VISIBILIDAD. The rows go in with the title in
                // cell 0 and the id in cell 1; ReportExists, the selection handler and the
                // navigation buttons read those positions.
                idb.Query(string.Format("SELECT IdListado, Titulo FROM LISTADOS{0} WHERE Tipo = '{1}' AND (IdUsuario = {2} OR IdListado IN (SELECT IdConfiguracion FROM LISTADOS_VISIBILIDAD{0} WHERE IdUsuario = {2}))", Template.companyId,this.currentReport.ReportTypeId,UserInfo.Id));
                // Each record read adds one list row. The list's RowAdded handler then widens the
                // row marker's range to match the new count.
                while (idb.Read())
                {
                    XPTable.Models.Row row = new XPTable.Models.Row();
                    row.Cells.AddRange(new XPTable.Models.Cell[]{
                        new XPTable.Models.Cell(idb.GetString("Titulo")),
                        new XPTable.Models.Cell(idb.GetLong("IdListado").ToString())
                    });
                    this.tmReportList.Rows.Add(row);
                }
                idb.CloseReader();
                // True when the database reported no error, even if no rows came back; an empty
                // list is a valid result.
                return !idb.HasErrors;
            }
            // With no control or no user id there is nothing to query. The list is left as it was
            // and true is returned, so callers show no error.
            return true;
        }

        /// <summary>
        /// Carga los objetos de la clase que deseemos mostrar en el combobox cmbReportType de tipo string
        /// </summary>
        private void LoadReportTypes()
        {
            // The combo shows the localized title, and its key is the control's type id; the
            // selection handler switches on that key.
            m_cmbPunchesChanged.AddItem(TelneBex.Idioma.Reporte.ChangeLog, m_ucPunchLogReport.ReportTypeId);
            // Setting the index raises SelectedIndexChanged, which shows the control and fills the
            // list before LoadCombos runs.
            m_cmbPunchesChanged.SelectedIndex = 0;
        }
        /// <summary>
        ///  M脙漏todos utilizados por los elementos visuales
        /// </summary>
        /// <returns></returns>
        private bool LoadCombos()
        {
            // Loading stops at the first loader that fails, and that failure is what the caller
            // reports.
            bool loaded = LoadEmployeeCombos();
            if (loaded)
                loaded = LoadDepartmentCombos();
            if (loaded)
                loaded = LoadCenterCombos();
            if (loaded)
                loaded = LoadWhoModifiedIt();
            return loaded;
        }
        /// <summary>
        /// One item array from the combo manager is handed to both the from-employee and
        /// to-employee lists. On failure neither list is set and false is returned.
        /// </summary>
        private bool LoadEmployeeCombos()
        {
            ImageComboItem[] employeeItems;
            bool loaded = FormattedFormTemplate.ComboManager.GetEmployeeComboItems(out employeeItems);
            if (loaded)
            {
                m_ucPunchLogReport.SetFromEmployeeItems(employeeItems);
                m_ucPunchLogReport.SetToEmployeeItems(employeeItems);
            }
            return loaded;
        }

        /// <summary>
        /// Carga el combo de departmentos mediante derivación al gestor utilizado.
        /// </summary>
        private bool LoadDepartmentCombos()
        {
            ImageComboItem[] departmentItems;
            bool loaded = FormattedFormTemplate.ComboManager.GetComboItems(out departmentItems, ComboItems.DepartmentCombos);
            // The items are passed on even when loading failed.
            this.m_ucPunchLogReport.SetDepartmentItems(departmentItems);
            return loaded;
        }

        /// <summary>
        /// Carga el combo de centros mediante derivación al gestor utilizado.
        /// </summary>
        private bool LoadCenterCombos()
        {
            ImageComboItem[] centerItems;
            // As with departments, the center items are set even if loading failed, and the
            // boolean carries the result back to LoadCombos.
            bool loaded = FormattedFormTemplate.ComboManager.GetComboItems(out centerItems, ComboItems.CenterCombos);
            this.m_ucPunchLogReport.SetCenterItems(centerItems);
            return loaded;
        }
        private bool LoadWhoModifiedIt()
        {
            // Fills the who-modified list inside the control; its result is the last link in the
            // LoadCombos chain.
            return m_ucPunchLogReport.SetWhoModifiedIt();
        }
        /// <summary>
        /// Keeps only one selection control visible at a time. The casts require every control
        /// passed here to be a UserControl.
        /// </summary>
        private void SetControlToView(IReportSelectionControl control)
        {
            if (currentReport != null)
                ((System.Windows.Forms.UserControl)currentReport).Visible = false;
            currentReport = control;
            ((System.Windows.Forms.UserControl)currentReport).Visible = true;
        }
        #endregion
        #region Eventos
        //Aparecida la ventana
        void frmLogReportSettings_LoadComplete(object sender, EventArgs e)
        {
            // The type combo is filled first because setting its index fires the selection
            // handler, which sets currentReport. The combos are then filled, and the control is
            // cleared last.
            LoadReportTypes();
            if (!LoadCombos())
                MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            this.m_ucPunchLogReport.ClearScreen();
        }
        #region Eventos del combo de tipo de infome
        private void m_cmbPunchesChanged_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected key is the report type id. Only 11 is handled; for any other value the
            // current control stays as it was.
            switch (Utils.Conversor.StringToInt(m_cmbPunchesChanged.SelectedKey))
            {
                case 11:
                    SetControlToView(m_ucPunchLogReport);
                    break;
            }
            // The selection is cleared so that no row from the previous list stays selected while
            // the list is refilled for the new type.
            this.tmReportList.Selections.Clear();
            if (!LoadSavedReports())
                MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        #endregion
        #region Eventos de la tabla de informes
        private void m_reportList_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
        {
            // When nothing is selected there is no row to load, so the handler does nothing.
            if (this.tmReportList.Selections.SelectedItems.Length > 0)
            {
                // Reselecting the setup already shown returns early, which also stops the
                // SelectRow call inside LoadReport from loading the same setup a second time.
                if (currentReport.SelectedReportId == tmReportList.Selections.SelectedItems[0].Cells[1].Text)
                    return;
                // The id in cell 1 is kept in code so that Cancel can reload the same setup later.
                code = tmReportList.Selections.SelectedItems[0].Cells[1].Text;
                // The row marker follows the clicked row so Next and Previous step from it.
                this.m_rowMarker.Current = this.m_reportList.TableModel.Selections.SelectedIndicies[0];
                LoadReport(code);
            }
        }
        private void m_cmdCancel_Click(object sender, EventArgs e)
        {
            // Cancel throws away the edits by reloading the last selected setup from the database.
            LoadReport(code);
        }
        private void m_cmdAccept_Click(object sender, EventArgs e)
        {
            SaveReport();
        }
        #endregion
        /// <summary>
        /// Whenever the form gets focus it is returned to the Normal window state.
        /// </summary>
        private void frmLogReportSettings_Enter(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
        }
        #region Manejo de la tabla
        private void m_reportList_RowAdded(object sender, XPTable.Events.TableModelEventArgs e)
        {
            // The marker's range is kept at 0..RowCount-1 whenever rows are added or removed.
            this.m_rowMarker.To = this.m_reportList.RowCount - 1;
            this.m_rowMarker.From = 0; //Si el From es mayor que el To, con estos cambios se sale del if, puesto
            //que este por defecto es 0
        }
        private void m_reportList_RowRemoved(object sender, XPTable.Events.TableModelEventArgs e)
        {
            // To becomes RowCount - 1 after each removal; for example, removing one of three rows
            // sets To to 1.
            this.m_rowMarker.To = this.m_reportList.RowCount - 1;
            // With no rows, From is set equal to To, so the range is the single value -1.
            if (this.m_reportList.RowCount == 0)
                this.m_rowMarker.From = this.m_rowMarker.To;
        }
        #endregion
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = bw_cultureinfo;
            // Runs on a worker thread, so the UI culture captured in the constructor is reapplied
            // first; without it the report would be built in the thread's default culture. The
            // result is kept in reportOk for the completion handler.
            this.reportOk = this.currentReport.ShowReport();
        }
        /// <summary>
        /// Back on the UI thread: opens the log report viewer with the built report, or shows why
        /// it could not be built (an empty report was already announced by ShowReport).
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The bar is hidden first, so it disappears whether the build failed, came back empty
            // or succeeded.
            this.m_progressBar.Visible = false;
            if (!this.reportOk)
            {
                // A failed build shows the shared IDB.Err description and stops there; the viewer
                // isn't touched.
                MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (this.currentReport.HasRows)
            {
                // The cast requires the control to be a ReportSelectionControl, which supplies the
                // report, its title, its data set and the orientation and redraw methods that the
                // viewer calls back.
                ReportSelectionControl report = (ReportSelectionControl)this.currentReport;
                frmLogReportView viewer = frmLogReportView.GetInstance();
                viewer.Report = report.Report;
                viewer.Text = report.Title;
                viewer.SetOrientationMethod = new SetPageOrientation(report.SetOrientation);
                viewer.RedrawMethod = new RedrawReport(report.RedrawReport);
                // The data set is rendered into the shared viewer instance before it opens as a
                // child of this window's own MDI parent.
                viewer.RenderReport(report.DataSet);
                frmLogReportView.Open(this.MdiParent);
            }
        }
        private void m_cmdNext_Click(object sender, EventArgs e)
        {
            // On an empty list nothing is selected, so the cell read below would fail; the guard
            // skips it.
            if (this.m_reportList.RowCount > 0)
            {
                // The marker's Next gives the index to select. The row's id is then read from cell
                // 1, kept in code and loaded.
                this.m_reportList.TableModel.Selections.SelectRow(m_rowMarker.Next());
                code = this.m_reportList.TableModel.Selections.SelectedItems[0].Cells[1].Text;
                LoadReport(code);
            }
        }
        private void m_cmdPrevious_Click(object sender, EventArgs e)
        {
            if (this.m_reportList.RowCount > 0)
            {
                // Works like Next, but steps back through the marker's Previous.
                this.m_reportList.TableModel.Selections.SelectRow(m_rowMarker.Previous());
                code = this.m_reportList.TableModel.Selections.SelectedItems[0].Cells[1].Text;
                LoadReport(code);
            }
        }
        private void m_cmdSave_Click(object sender, EventArgs e)
        {
            SaveReport();
        }
        /// <summary>
        /// Nuevo report
        /// </summary>
        private void m_cmdNew_Click(object sender, EventArgs e)
        {
            // New only clears the form; nothing reaches the database until Save or Accept is
            // pressed.
            ClearScreen();
        }
        private void m_cmdView_Click(object sender, EventArgs e)
        {
            // The report is built on a BackgroundWorker so the window keeps responding while it
            // runs; the progress bar is shown until the completion handler runs.
            this.m_progressBar.Visible = true;
            // Each click creates its own worker and attaches both handlers before starting it.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
            bw.RunWorkerAsync();
        }
        private void m_cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void m_cmdDelete_Click(object sender, EventArgs e)
        {
            DeleteReport();
        }
        #endregion
        #region Propiedades
        /// <summary>
        /// Read-only access to the shown control; it is null until the type combo has selected one.
        /// </summary>
        public IReportSelectionControl CurrentReport
        {
            get { return currentReport; }
        }
        /// <summary>
        /// Reads through to the shown control, so it needs currentReport to be set.
        /// </summary>
        public int ColumnsCount
        {
            get
            {
                return currentReport.ColumnCount;
            }
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// template release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region C贸digo generado por el Dise帽ador de Windows Forms

        /// <summary> 
        /// M茅todo necesario para admitir el Dise帽ador. No se puede modificar
        /// el contenido de este m茅todo con el editor de c贸digo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogReportSettings));
            this.m_punchLogReport = new Stimulsoft.Report.StiReport();
            this.m_reportList = new DrasaNix.LiteTable();
            this.cmReportList = new XPTable.Models.ColumnModel();
            this.chTitle = new XPTable.Models.TextColumn();
            this.tmReportList = new XPTable.Models.TableModel();
            this.m_cmdCancel = new DrasaNix.LiteButton();
            this.m_cmdAccept = new DrasaNix.LiteButton();
            this.m_progressBar = new DrasaNix.ProgressBar();
            this.m_cmbPunchesChanged = new DrasaNix.LiteComboBox();
            this.m_lblPunchesChanged = new System.Windows.Forms.Label();
            this.m_toolbar = new DrasaNix.LiteToolbar();
            this.separator5 = new DrasaNix.Separator();
            this.m_cmdClose = new DrasaNix.LiteButton();
            this.separator4 = new DrasaNix.Separator();
            this.m_cmdView = new DrasaNix.LiteButton();
            this.separator3 = new DrasaNix.Separator();
            this.m_cmdDelete = new DrasaNix.LiteButton();
            this.m_cmdSave = new DrasaNix.LiteButton();
            this.m_cmdNew = new DrasaNix.LiteButton();
            this.separator2 = new DrasaNix.Separator();
            this.m_cmdNext = new DrasaNix.LiteButton();
            this.m_cmdPrevious = new DrasaNix.LiteButton();
            this.m_ucPunchLogReport = new ZallaTec.LogNotesReport();
            ((System.ComponentModel.ISupportInitialize)(this.m_reportList)).BeginInit();
            this.m_toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_punchLogReport
            // 
            this.m_punchLogReport.EngineVersion = Stimulsoft.Report.Engine.StiEngineVersion.EngineV2;
            this.m_punchLogReport.ReferencedAssemblies = new string[] {
        "System.Dll",
        "System.Drawing.Dll",
        "System.Windows.Forms.Dll",
        "System.Data.Dll",
        "System.Xml.Dll",
        "Stimulsoft.Controls.Dll",
        "Stimulsoft.Base.Dll",
        "Stimulsoft.Report.Dll"};
            this.m_punchLogReport.ReportAlias = "Report";
            this.m_punchLogReport.ReportGuid = "14d01dd7b4fe489b8c1ed650c9cbecc7";
            this.m_punchLogReport.ReportName = "Report";
            this.m_punchLogReport.ReportSource = resources.GetString("m_punchLogReport.ReportSource");
            this.m_punchLogReport.ReportUnit = Stimulsoft.Report.StiReportUnitType.Centimeters;
            this.m_punchLogReport.ScriptLanguage = Stimulsoft.Report.StiReportLanguageType.CSharp;
            // 
            // m_reportList
            // 
            this.m_reportList.AlternatingRowColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.m_reportList, "m_reportList");
            this.m_reportList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_reportList.ColumnModel = this.cmReportList;
            this.m_reportList.FullRowSelect = true;
            this.m_reportList.HScroll = false;
            this.m_reportList.Name = "m_reportList";
            this.m_reportList.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_reportList.TableModel = this.tmReportList;
            this.m_reportList.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_reportList.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_reportList.VScroll = true;
            this.m_reportList.RowAdded += new XPTable.Events.TableModelEventHandler(this.m_reportList_RowAdded);
            this.m_reportList.RowRemoved += new XPTable.Events.TableModelEventHandler(this.m_reportList_RowRemoved);
            this.m_reportList.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_reportList_SelectionChanged);
            // 
            // cmReportList
            // 
            this.cmReportList.Columns.AddRange(new XPTable.Models.Column[] {
            this.chTitle});
            this.cmReportList.HeaderHeight = 28;
            // 
            // chTitle
            // 
            this.chTitle.CanChangeVisibility = false;
            this.chTitle.DataType = XPTable.Editors.Input.Text;
            this.chTitle.IsNullable = false;
            this.chTitle.MaximumWidth = 492;
            this.chTitle.MaxLength = 300;
            this.chTitle.MinimumWidth = 16;
            this.chTitle.Separator = XPTable.Editors.Character.Period;
            resources.ApplyResources(this.chTitle, "chTitle");
            // 
            // tmReportList
            // 
            this.tmReportList.RowHeight = 25;
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCancel.BackgroundTexture")));
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            this.m_cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCancel.DropDownVisible = false;
            this.m_cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.m_cmdCancel.InvalidateStyles = false;
            this.m_cmdCancel.Name = "m_cmdCancel";
            this.m_cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCancel.Click += new System.EventHandler(this.m_cmdCancel_Click);
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAccept.BackgroundTexture")));
            this.m_cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAccept.DropDownVisible = false;
            this.m_cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
            this.m_cmdAccept.InvalidateStyles = false;
            this.m_cmdAccept.Name = "m_cmdAccept";
            this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
            // 
            // m_progressBar
            // 
            this.m_progressBar.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.m_progressBar, "m_progressBar");
            this.m_progressBar.Name = "m_progressBar";
            // 
            // m_cmbPunchesChanged
            // 
            resources.ApplyResources(this.m_cmbPunchesChanged, "m_cmbPunchesChanged");
            this.m_cmbPunchesChanged.DbField = null;
            this.m_cmbPunchesChanged.DroppedDown = false;
            this.m_cmbPunchesChanged.InvalidateStyles = false;
            this.m_cmbPunchesChanged.IsDbNullable = false;
            this.m_cmbPunchesChanged.MaxDropDownItems = 8;
            this.m_cmbPunchesChanged.Name = "m_cmbPunchesChanged";
            this.m_cmbPunchesChanged.SelectedIndex = -1;
            this.m_cmbPunchesChanged.SelectedItem = null;
            this.m_cmbPunchesChanged.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbPunchesChanged.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbPunchesChanged.StyleDisabled.BorderWidth = 2;
            this.m_cmbPunchesChanged.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbPunchesChanged.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BottomTop;
            this.m_cmbPunchesChanged.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbPunchesChanged.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbPunchesChanged.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbPunchesChanged.StyleError.BorderWidth = 2;
            this.m_cmbPunchesChanged.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbPunchesChanged.StyleError.GradientStyle = DrasaNix.GradientStyle.BottomTop;
            this.m_cmbPunchesChanged.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbPunchesChanged.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbPunchesChanged.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_cmbPunchesChanged.StyleFocused.BorderWidth = 2;
            this.m_cmbPunchesChanged.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbPunchesChanged.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BottomTop;
            this.m_cmbPunchesChanged.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_cmbPunchesChanged.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbPunchesChanged.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbPunchesChanged.StyleNormal.BorderWidth = 2;
            this.m_cmbPunchesChanged.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbPunchesChanged.StyleNormal.GradientStyle = DrasaNix.GradientStyle.BottomTop;
            this.m_cmbPunchesChanged.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbPunchesChanged.SelectedIndexChanged += new System.EventHandler(this.m_cmbPunchesChanged_SelectedIndexChanged);
            // 
            // m_lblPunchesChanged
            // 
            resources.ApplyResources(this.m_lblPunchesChanged, "m_lblPunchesChanged");
            this.m_lblPunchesChanged.BackColor = System.Drawing.Color.Transparent;
            this.m_lblPunchesChanged.Name = "m_lblPunchesChanged";
            // 
            // m_toolbar
            // 
            this.m_toolbar.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_toolbar.Controls.Add(this.separator5);
            this.m_toolbar.Controls.Add(this.m_cmdClose);
            this.m_toolbar.Controls.Add(this.separator4);
            this.m_toolbar.Controls.Add(this.m_cmdView);
            this.m_toolbar.Controls.Add(this.separator3);
            this.m_toolbar.Controls.Add(this.m_cmdDelete);
            this.m_toolbar.Controls.Add(this.m_cmdSave);
            this.m_toolbar.Controls.Add(this.m_cmdNew);
            this.m_toolbar.Controls.Add(this.separator2);
            this.m_toolbar.Controls.Add(this.m_cmdNext);
            this.m_toolbar.Controls.Add(this.m_cmdPrevious);
            this.m_toolbar.Corners.BottomLeft = 1;
            this.m_toolbar.Corners.BottomRight = 1;
            this.m_toolbar.Corners.TopLeft = 1;
            this.m_toolbar.Corners.TopRight = 1;
            resources.ApplyResources(this.m_toolbar, "m_toolbar");
            this.m_toolbar.Name = "m_toolbar";
            this.m_toolbar.StyleButtonFocused.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.m_toolbar.StyleButtonFocused.BorderWidth = 0;
            this.m_toolbar.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_toolbar.StyleButtonFocused.GradientInfo.Angle = 90;
            this.m_toolbar.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.m_toolbar.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_toolbar.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.BottomTop;
            this.m_toolbar.StyleButtonFocused.TextColor = System.Drawing.Color.WhiteSmoke;
            // 
            // separator5
            // 
            resources.ApplyResources(this.separator5, "separator5");
            this.separator5.Name = "separator5";
            this.separator5.PointColor = System.Drawing.Color.Transparent;
            this.separator5.ShadowColor = System.Drawing.Color.White;
            this.separator5.TileCount = 6;
            // 
            // m_cmdClose
            // 
            this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
            this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
            this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdClose.DropDownVisible = false;
            this.m_cmdClose.Icon = global::ZallaTec.Properties.Resources.close24;
            this.m_cmdClose.InvalidateStyles = false;
            this.m_cmdClose.Name = "m_cmdClose";
            this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
            // 
            // separator4
            // 
            resources.ApplyResources(this.separator4, "separator4");
            this.separator4.Name = "separator4";
            this.separator4.PointColor = System.Drawing.Color.Transparent;
            this.separator4.ShadowColor = System.Drawing.Color.White;
            this.separator4.TileCount = 6;
            // 
            // m_cmdView
            // 
            this.m_cmdView.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdView.BackgroundTexture")));
            this.m_cmdView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdView.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdView, "m_cmdView");
            this.m_cmdView.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdView.DropDownVisible = false;
            this.m_cmdView.Icon = global::ZallaTec.Properties.Resources.find24;
            this.m_cmdView.InvalidateStyles = false;
            this.m_cmdView.Name = "m_cmdView";
            this.m_cmdView.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdView.Click += new System.EventHandler(this.m_cmdView_Click);
            // 
            // separator3
            // 
            resources.ApplyResources(this.separator3, "separator3");
            this.separator3.Name = "separator3";
            this.separator3.PointColor = System.Drawing.Color.Transparent;
            this.separator3.ShadowColor = System.Drawing.Color.White;
            this.separator3.TileCount = 6;
            // 
            // m_cmdDelete
            // 
            this.m_cmdDelete.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdDelete.BackgroundTexture")));
            this.m_cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
            this.m_cmdDelete.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDelete.DropDownVisible = false;
            this.m_cmdDelete.Icon = global::ZallaTec.Properties.Resources.can24;
            this.m_cmdDelete.InvalidateStyles = false;
            this.m_cmdDelete.Name = "m_cmdDelete";
            this.m_cmdDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdDelete.Click += new System.EventHandler(this.m_cmdDelete_Click);
            // 
            // m_cmdSave
            // 
            this.m_cmdSave.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdSave.BackgroundTexture")));
            this.m_cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdSave.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdSave, "m_cmdSave");
            this.m_cmdSave.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdSave.DropDownVisible = false;
            this.m_cmdSave.Icon = global::ZallaTec.Properties.Resources.save24;
            this.m_cmdSave.InvalidateStyles = false;
            this.m_cmdSave.Name = "m_cmdSave";
            this.m_cmdSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdSave.Click += new System.EventHandler(this.m_cmdSave_Click);
            // 
            // m_cmdNew
            // 
            this.m_cmdNew.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdNew.BackgroundTexture")));
            this.m_cmdNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdNew.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdNew, "m_cmdNew");
            this.m_cmdNew.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdNew.DropDownVisible = false;
            this.m_cmdNew.Icon = global::ZallaTec.Properties.Resources.add24;
            this.m_cmdNew.InvalidateStyles = false;
            this.m_cmdNew.Name = "m_cmdNew";
            this.m_cmdNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdNew.Click += new System.EventHandler(this.m_cmdNew_Click);
            // 
            // separator2
            // 
            resources.ApplyResources(this.separator2, "separator2");
            this.separator2.Name = "separator2";
            this.separator2.PointColor = System.Drawing.Color.Transparent;
            this.separator2.ShadowColor = System.Drawing.Color.White;
            this.separator2.TileCount = 6;
            // 
            // m_cmdNext
            // 
            this.m_cmdNext.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdNext.BackgroundTexture")));
            this.m_cmdNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdNext.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdNext, "m_cmdNext");
            this.m_cmdNext.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdNext.DropDownVisible = false;
            this.m_cmdNext.Icon = global::ZallaTec.Properties.Resources.Right24;
            this.m_cmdNext.InvalidateStyles = false;
            this.m_cmdNext.Name = "m_cmdNext";
            this.m_cmdNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdNext.Click += new System.EventHandler(this.m_cmdNext_Click);
            // 
            // m_cmdPrevious
            // 
            this.m_cmdPrevious.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPrevious.BackgroundTexture")));
            this.m_cmdPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPrevious.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdPrevious, "m_cmdPrevious");
            this.m_cmdPrevious.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPrevious.DropDownVisible = false;
            this.m_cmdPrevious.Icon = global::ZallaTec.Properties.Resources.previous24;
            this.m_cmdPrevious.InvalidateStyles = false;
            this.m_cmdPrevious.Name = "m_cmdPrevious";
            this.m_cmdPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdPrevious.Click += new System.EventHandler(this.m_cmdPrevious_Click);
            // 
            // m_ucPunchLogReport
            // 
            resources.ApplyResources(this.m_ucPunchLogReport, "m_ucPunchLogReport");
            this.m_ucPunchLogReport.Name = "m_ucPunchLogReport";
            // 
            // frmLogReportSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_ucPunchLogReport);
            this.Controls.Add(this.m_reportList);
            this.Controls.Add(this.m_cmdCancel);
            this.Controls.Add(this.m_cmdAccept);
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.m_cmbPunchesChanged);
            this.Controls.Add(this.m_lblPunchesChanged);
            this.Controls.Add(this.m_toolbar);
            this.Name = "frmLogReportSettings";
            this.Enter += new System.EventHandler(this.frmLogReportSettings_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.m_reportList)).EndInit();
            this.m_toolbar.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
