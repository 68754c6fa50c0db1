/*
 * A Windows Forms panel that sets up a workday report: a title, a from/to workday range, a sort
 * order and up to eight extra columns, all stored on the inherited m_currentReport. ClearScreen
 * starts a new empty report, and LoadReport reads a stored one and pushes its saved settings back
 * into the combos through FillDataInView. Save copies the title, owner and combo keys onto the
 * report and then persists it. The column-selection dialog returns entries that are a
 * two-character key followed by a name, and WorkdayReport_AcceptBtnClick splits them into
 * m_szColumns, m_szColumnKeys and the shared ViewCols flags. Index 0 of the workday combos is the
 * All/None entry that SetFromWorkdayItems and SetToWorkdayItems add first, so those setters are
 * expected to run before ClearScreen selects index 0.
 */
using System;
using System.Windows.Forms;
using TelneBex.Reports;
using TelneBex;
using NorreTra.Reports;
using ZallaTec.Properties;
using ZallaTec.Formularios.Reports;
using ZallaTec.Formularios.Reports.View.Implementations;
using ZallaTec.Idioma;
using DrasaNix;

namespace ZallaTec
{
    public class WorkdayReport : ReportSelectionControl
    {
        // Atributos
        string[] m_szColumns;
        /// <summary>
        /// Two-character keys for the selectable columns, so index j pairs with m_szColumns[j + 3].
        /// </summary>
        string[] m_szColumnKeys;

        #region Controles de Windows Forms
        private System.ComponentModel.IContainer components;
        LiteButton m_selectColsBtn;
        internal LiteComboBox m_cmbWorkdayTo;
        private System.Windows.Forms.Label m_lblEmpTo;
        internal LiteComboBox m_cmbWorkdayFrom;
        private System.Windows.Forms.Label m_lblEmpFrom;
        private LiteTextBox m_txtTitle;
        private Label m_lblTitle;
        private LiteGroup m_group;
        internal LiteComboBox m_cmbOrderBy;
        internal System.Windows.Forms.Label m_lblOrderBy;
        #endregion

        #region Constantes y/o Estructuras y/o Delegados
        private const string user_dateKey = "{0};{1}";
        /// <summary>
        /// ClearScreen shows columns 0 to 3 by default, and GetColumn offsets by this value minus
        /// one (3) to reach the first selectable slot.
        /// </summary>
        private const int m_firstCustomColumn = 4;
        #endregion

        #region Constructor principal
        /// <summary>
        /// Constructor principal
        /// </summary>
        public WorkdayReport()
        {
            // Must run before LoadOrderByCombo, because m_cmbOrderBy is created inside
            // InitializeComponent.
            InitializeComponent();
            m_szColumns = new string[ColumnCount];
            m_szColumns[0] = TelneBex.Idioma.Reporte.Code;
            m_szColumns[1] = TelneBex.Idioma.Reporte.Description;
            m_szColumns[2] = TelneBex.Idioma.Reporte.Type;
            // 11 - 3 = 8 keys, one per selectable column.
            m_szColumnKeys = new string[ColumnCount - 3];
            LoadOrderByCombo();
        }
        #endregion

        #region Manejadores de eventos
       
        /// <summary>
        /// Método manejador para el evento Resize
        /// </summary>
        private void WorkdayReport_Resize(object sender, EventArgs e)
        {
            // Every resize snaps the control back to 539 by 188, whatever size was requested.
            this.Size = new System.Drawing.Size(539, 188);
        }

        /// <summary>
        /// Manejador para el evento Click del Button m_selectColsBtn
        /// </summary>
        private void m_selectColsBtn_Click(object sender, EventArgs e)
        {            
            // Creación vista
            var view = frmWorkdayColumnOrder.GetInstance();

            // Creación controlador
            IOrderController c = new OrderController();

            // Asignación de controlador a vista
            view.AddController(c);

            // Asignación de vista a controlador
            c.AddView(view);

            // Asignación del modelo al controlador
            c.AddModel(m_currentReport.GetColumnModel());

            // Carga de datos
            m_currentReport.GetColumnModel().LoadColumns();

            // Mostrar vista de selección de columnas
            frmWorkdayColumnOrder.Open(frmMain.GetInstance());
        }

        /// <summary>
        /// Recibe las columnas seleccionadas y actualiza nombres, claves y visibilidad
        /// </summary>
        /// <param name="szColumns"></param>
        private void WorkdayReport_AcceptBtnClick(string[] szColumns)
        {
            // i walks the selectable columns 3 to 10 and j walks the incoming array from 0, so
            // szColumns needs at least 8 entries or indexing throws.
            int i = 3;
            int j = 0;
            while(i < this.ColumnCount)
            {
                if (!String.IsNullOrEmpty(szColumns[j]))
                {
                    // For example, "A1Hours" gives the name "Hours" and the key "A1". A non-empty
                    // entry shorter than two characters makes Substring throw.
                    this.m_szColumns[i] = szColumns[j].Substring(2);
                    this.m_szColumnKeys[j] = szColumns[j].Substring(0, 2);
                }
                else
                {
                    // A null or empty entry is copied unchanged into both the name and the key,
                    // which clears that slot.
                    this.m_szColumns[i] = szColumns[j];
                    this.m_szColumnKeys[j] = szColumns[j];
                }

                // A column is visible exactly when it ends up with a non-empty name.
                if (!String.IsNullOrEmpty(this.m_szColumns[i]))
                    this.ViewCols[i] = true;
                else
                    this.ViewCols[i] = false;

                i++;
                j++;
            }
        }

        /// <summary>
        /// Evento que se lanza cuando cambia el combo de Horario Desde
        /// </summary>
        private void m_cmbEmpFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 of the From combo is the "All" entry, so choosing All disables the To combo
            // and any specific workday enables it.
            this.m_cmbWorkdayTo.Enabled = (this.m_cmbWorkdayFrom.SelectedIndex == 0) ? false : true;
        }

        #endregion

        #region Components Calculated Properties

        /// <summary>
        /// Propiedad que define el tamaño de columnas para este reporte
        /// </summary>
        public override int ColumnCount
        {
            // 3 fixed columns plus 8 selectable ones.
            get { return 11; }
        }

        /// <summary>
        /// Propiedad que retorna los nombres de columnas de este reporte
        /// </summary>
        public override string[] ColumnNames
        {
            get { return this.m_szColumns; }
        }

        /// <summary>
        /// Propiedad que retorna el identificador Enumerado para este reporte
        /// </summary>
        public override EnumReports ReportTag
        {
            get { return EnumReports.WorkdayReport; }
        }

        /// <summary>
        /// Propiedad que retorna el título del reporte
        /// </summary>
        public override string Title
        {
            // Reads the live text box, so it can differ from m_currentReport.Title until Save
            // runs.
            get { return m_txtTitle.Text; }
        }
        #endregion

        #region Methods

        /// <summary>
		/// Método para guardar el reporte con la información de los componentes
		/// </summary>
		/// <returns></returns>
        public override bool Save()
        {
            // Title and owner are set before AddSettings and SaveReport so they are persisted
            // together, and Save returns whatever SaveReport returns.
            m_currentReport.Title = m_txtTitle.Text;
            m_currentReport.OwnerId = UserInfo.Id;

            // Add new settings
            AddSettings();

            // Try to save
            return m_currentReport.SaveReport();
        }

        /// <summary>
		/// Método que agrega el resto de configuraciones que son escritas
		/// en crudo en vez de utilizar columnas variables
		/// </summary>
		public override void AddSettings()
        {
            // Only DesdeHorario, HastaHorario and OrdenarPor are read back by FillDataInView. The
            // orientation, Desde and Hasta settings are written here but are not restored on load,
            // and Desde and Hasta are always empty strings.
            AddSettingToReport("OrientacionPapel", ((int)m_orientation).ToString());
            AddSettingToReport("DesdeHorario", m_cmbWorkdayFrom.SelectedKey);
            AddSettingToReport("HastaHorario", m_cmbWorkdayTo.SelectedKey);
            AddSettingToReport("OrdenarPor", m_cmbOrderBy.SelectedKey);
            AddSettingToReport("Desde", "");
            AddSettingToReport("Hasta", "");
        }

        /// <summary>
		/// Método que carga un reporte en memoria buscandolo por su Identificador de base de datos
		/// </summary>
		/// <returns></returns>
		public override void LoadReport(string reportId)
        {
            // Any failure while loading is shown in a message box under the parent form's caption.
            // By then m_currentReport may already hold the newly loaded report.
            try
            {
                // Delega la lectura a la capa de Datos de Reportes
                m_currentReport = m_reportManager.LoadReport(reportId);

                // Load columns
                this.m_currentReport.GetColumnModel().LoadColumnsFromReport(reportId);

                // Marks the loaded report as an existing record, the counterpart of ClearScreen
                // setting newRecord to true.
                newRecord = false;

                // Muestra el título
                m_txtTitle.Text = m_currentReport.Title;

                // Muestra informacion en columnas
                foreach (SingleReportSetting setting in m_currentReport.Settings.Settings)
                {
                    // Settings whose field is not handled in FillDataInView are skipped.
                    FillDataInView(setting);
                }
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message, ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
		/// Rutina para llenar los datos en la vista
		/// </summary>
		private void FillDataInView(SingleReportSetting setting)
        {
            // The case labels must match the keys written in AddSettings, or the stored value is
            // silently ignored.
            switch (setting.Field)
            {
                case "OrdenarPor":
                    m_cmbOrderBy.SelectItem(setting.Value);
                    break;

                case "DesdeHorario":
                    m_cmbWorkdayFrom.SelectItem(setting.Value);
                    break;

                case "HastaHorario":
                    m_cmbWorkdayTo.SelectItem(setting.Value);
                    break;

                default:
                    return;
            }
        }

        /// <summary>
        /// Crea el arreglo con las columnas activas del XPTable
        /// </summary>
        private void InitializeToViewArray()
        {
            // Unlike ClearScreen, which shows only the first four columns, this marks all 11
            // columns visible.
            this.ViewCols = new bool[ColumnCount];

            for (int i = 0; i < ViewCols.Length; i++)
                ViewCols[i] = true;
        }

        /// <summary>
        /// Método para limpiar la pantalla de captura para ingresar un nuevo documento
        /// </summary>
        public override void ClearScreen()
        {
            // Creación del reporte
            m_currentReport = m_reportManager.CreateEmptyReport(this.ReportTag, UserInfo.Id);

            // Este flag controla que si el reporte es nuevo entonces guarde cambios
            newRecord = true;

            // Asigna el título genérico
            m_txtTitle.Text = TelneBex.Idioma.Reporte.WorkdayReport;

            // Inicializa campos y columnas
            ViewCols = new bool[ColumnCount];
            // Clears only the selectable names from index 3 and keeps the fixed headers.
            // m_szColumnKeys is left unchanged.
            for (int i = 3; i < m_szColumns.Length; i++)
                m_szColumns[i] = string.Empty;

            // Habilita columnas default
            for (int i = 0; i < ViewCols.Length; i++)
                ViewCols[i] = (i < m_firstCustomColumn) ? true : false;

            // Indices de los combos de Horarios y Orden
            m_cmbWorkdayFrom.SelectedIndex = 0;
            // Index 0 is the first item added: All for From, None for To and Code for the order
            // combo.
            m_cmbWorkdayTo.SelectedIndex = 0;
            m_cmbOrderBy.SelectedIndex = 0;
        }

        /// <summary>
        /// Rutina para cargar las opciones del combo de Orden
        /// </summary>
        private void LoadOrderByCombo()
        {
            // The second argument is the key that SelectedKey returns, so "Code" or "Description"
            // is what gets saved as OrdenarPor.
            m_cmbOrderBy.AddItem(TelneBex.Idioma.Reporte.Code, "Code");
            m_cmbOrderBy.AddItem(TelneBex.Idioma.Reporte.Description, "Description");
        }

        /// <summary>
        /// Propiedad para establecer los elementos a mostrar en el combo de horario desde
        /// </summary>
        /// <param name="items"></param>
        public void SetFromWorkdayItems(ImageComboItem[] items)
        {
            // All is inserted before the supplied items so it sits at index 0. Calling this twice
            // adds a second All entry.
            this.m_cmbWorkdayFrom.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            this.m_cmbWorkdayFrom.AddRange(items);
        }

        /// <summary>
        /// Propiedad para establecer los elementos a mostrar en el combo de horario hasta
        /// </summary>
        /// <param name="items"></param>
        public void SetToWorkdayItems(ImageComboItem[] items)
        {
            // None sits at index 0 of the To combo, which is the entry ClearScreen selects.
            this.m_cmbWorkdayTo.AddItem(ZallaTec.Idioma.Miscelanea.None, "None");
            this.m_cmbWorkdayTo.AddRange(items);
        }

        /// <summary>
        /// Accesor a la columna
        /// </summary>
        public string GetColumn(int i)
        {
            // i is zero-based over the selectable columns, so GetColumn(0) returns m_szColumns[3]
            // and valid values run from 0 to 7, matching GetColumnKey(i).
            return m_szColumns[i + m_firstCustomColumn - 1];
        }
        internal string GetColumnKey(int i)
        {
            // Uses the same zero-based index as GetColumn, so both return data for the same
            // column.
            return m_szColumnKeys[i];
        }

        /// <summary>
        /// Accesor a la columna
        /// </summary>
        public bool GetViewColumnFlag(int i)
        {
            // Unlike GetColumn, this takes the full column index from 0 to 10.
            return ViewCols[i];
        }
        public void SetViewColumnFlag(int i, bool bVal)
        {
            // Writes the shared visibility flag read by GetViewColumnFlag and set by ClearScreen
            // and WorkdayReport_AcceptBtnClick.
            ViewCols[i] = bVal;

        }

        /// <summary>
		/// Activa o Desactiva el botón de la barra de título para Orientación de Página
		/// </summary>
		/// <param name="enable"></param>
		protected override void EnableOrientationBtn(bool enable)
        {
            // Forwards to the single frmMasterReportView instance that owns the orientation
            // button.
            frmMasterReportView.GetInstance().EnableOrientationBtn(enable);
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkdayReport));
            this.m_selectColsBtn = new DrasaNix.LiteButton();
            this.m_cmbWorkdayTo = new DrasaNix.LiteComboBox();
            this.m_lblEmpTo = new System.Windows.Forms.Label();
            this.m_cmbWorkdayFrom = new DrasaNix.LiteComboBox();
            this.m_lblEmpFrom = new System.Windows.Forms.Label();
            this.m_txtTitle = new DrasaNix.LiteTextBox();
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_group = new DrasaNix.LiteGroup();
            this.m_cmbOrderBy = new DrasaNix.LiteComboBox();
            this.m_lblOrderBy = new System.Windows.Forms.Label();
            this.m_group.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_selectColsBtn
            // 
            resources.ApplyResources(this.m_selectColsBtn, "m_selectColsBtn");
            this.m_selectColsBtn.BackgroundTexture = ((System.Drawing.Image)(ZallaTec.Properties.Resources.noise));
            this.m_selectColsBtn.Corners.BottomLeft = 3;
            this.m_selectColsBtn.Corners.BottomRight = 3;
            this.m_selectColsBtn.Corners.TopLeft = 3;
            this.m_selectColsBtn.Corners.TopRight = 3;
            this.m_selectColsBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_selectColsBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_selectColsBtn.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_selectColsBtn.DropDownVisible = false;
            this.m_selectColsBtn.Icon = null;
            this.m_selectColsBtn.InvalidateStyles = false;
            this.m_selectColsBtn.Name = "m_selectColsBtn";
            this.m_selectColsBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_selectColsBtn.Click += new System.EventHandler(this.m_selectColsBtn_Click);
            // 
            // m_cmbWorkdayTo
            // 
            resources.ApplyResources(this.m_cmbWorkdayTo, "m_cmbWorkdayTo");
            this.m_cmbWorkdayTo.DbField = null;
            this.m_cmbWorkdayTo.DroppedDown = false;
            this.m_cmbWorkdayTo.InvalidateStyles = false;
            this.m_cmbWorkdayTo.IsDbNullable = false;
            this.m_cmbWorkdayTo.MaxDropDownItems = 8;
            this.m_cmbWorkdayTo.Name = "m_cmbWorkdayTo";
            this.m_cmbWorkdayTo.SelectedIndex = -1;
            this.m_cmbWorkdayTo.SelectedItem = null;
            this.m_cmbWorkdayTo.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbWorkdayTo.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbWorkdayTo.StyleDisabled.BorderWidth = 1;
            this.m_cmbWorkdayTo.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWorkdayTo.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbWorkdayTo.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbWorkdayTo.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbWorkdayTo.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbWorkdayTo.StyleError.BorderWidth = 1;
            this.m_cmbWorkdayTo.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWorkdayTo.StyleError.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbWorkdayTo.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbWorkdayTo.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbWorkdayTo.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbWorkdayTo.StyleFocused.BorderWidth = 1;
            this.m_cmbWorkdayTo.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWorkdayTo.StyleFocused.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbWorkdayTo.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbWorkdayTo.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbWorkdayTo.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbWorkdayTo.StyleNormal.BorderWidth = 1;
            this.m_cmbWorkdayTo.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWorkdayTo.StyleNormal.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbWorkdayTo.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblEmpTo
            // 
            resources.ApplyResources(this.m_lblEmpTo, "m_lblEmpTo");
            this.m_lblEmpTo.Name = "m_lblEmpTo";
            // 
            // m_cmbWorkdayFrom
            // 
            resources.ApplyResources(this.m_cmbWorkdayFrom, "m_cmbWorkdayFrom");
            this.m_cmbWorkdayFrom.DbField = null;
            this.m_cmbWorkdayFrom.DroppedDown = false;
            this.m_cmbWorkdayFrom.InvalidateStyles = false;
            this.m_cmbWorkdayFrom.IsDbNullable = false;
            this.m_cmbWorkdayFrom.MaxDropDownItems = 8;
            this.m_cmbWorkdayFrom.Name = "m_cmbWorkdayFrom";
            this.m_cmbWorkdayFrom.SelectedIndex = -1;
            this.m_cmbWorkdayFrom.SelectedItem = null;
            this.m_cmbWorkdayFrom.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbWorkdayFrom.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbWorkdayFrom.StyleDisabled.BorderWidth = 1;
            this.m_cmbWorkdayFrom.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWorkdayFrom.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbWorkdayFrom.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbWorkdayFrom.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbWorkdayFrom.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbWorkdayFrom.StyleError.BorderWidth = 1;
            this.m_cmbWorkdayFrom.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWorkdayFrom.StyleError.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbWorkdayFrom.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbWorkdayFrom.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbWorkdayFrom.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbWorkdayFrom.StyleFocused.BorderWidth = 1;
            this.m_cmbWorkdayFrom.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWorkdayFrom.StyleFocused.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbWorkdayFrom.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbWorkdayFrom.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbWorkdayFrom.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbWorkdayFrom.StyleNormal.BorderWidth = 1;
            this.m_cmbWorkdayFrom.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbWorkdayFrom.StyleNormal.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbWorkdayFrom.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbWorkdayFrom.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmpFrom_SelectedIndexChanged);
            // 
            // m_lblEmpFrom
            // 
            resources.ApplyResources(this.m_lblEmpFrom, "m_lblEmpFrom");
            this.m_lblEmpFrom.Name = "m_lblEmpFrom";
            // 
            // m_txtTitle
            // 
            this.m_txtTitle.AcceptsReturn = false;
            this.m_txtTitle.AcceptsTab = false;
            resources.ApplyResources(this.m_txtTitle, "m_txtTitle");
            this.m_txtTitle.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.m_txtTitle.DbField = null;
            this.m_txtTitle.HideWhenDisabled = false;
            this.m_txtTitle.InvalidateStyles = false;
            this.m_txtTitle.IsDbNullable = false;
            this.m_txtTitle.MaxLength = 32767;
            this.m_txtTitle.MultiLine = false;
            this.m_txtTitle.Name = "m_txtTitle";
            this.m_txtTitle.PasswordChar = '\0';
            this.m_txtTitle.ReadOnly = false;
            this.m_txtTitle.ScapeChar = '\'';
            this.m_txtTitle.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtTitle.Separator = DrasaNix.DecimalCharacter.Point;
            this.m_txtTitle.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleDisabled.BorderWidth = 1;
            this.m_txtTitle.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtTitle.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BorderWidth = 1;
            this.m_txtTitle.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtTitle.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BorderWidth = 1;
            this.m_txtTitle.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtTitle.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BorderWidth = 1;
            this.m_txtTitle.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_txtTitle.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblTitle
            // 
            resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
            this.m_lblTitle.Name = "m_lblTitle";
            // 
            // m_group
            // 
            resources.ApplyResources(this.m_group, "m_group");
            this.m_group.BackColor = System.Drawing.Color.Transparent;
            this.m_group.BackgroundTexture = ((System.Drawing.Image)(ZallaTec.Properties.Resources.noise));
            this.m_group.Controls.Add(this.m_cmbOrderBy);
            this.m_group.Controls.Add(this.m_lblOrderBy);
            this.m_group.Controls.Add(this.m_txtTitle);
            this.m_group.Controls.Add(this.m_selectColsBtn);
            this.m_group.Controls.Add(this.m_lblTitle);
            this.m_group.Controls.Add(this.m_cmbWorkdayTo);
            this.m_group.Controls.Add(this.m_lblEmpFrom);
            this.m_group.Controls.Add(this.m_lblEmpTo);
            this.m_group.Controls.Add(this.m_cmbWorkdayFrom);
            this.m_group.ForeColor = System.Drawing.Color.Black;
            this.m_group.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_group.HeaderSize = 16;
            this.m_group.Icon = null;
            this.m_group.InvalidateStyles = false;
            this.m_group.Name = "m_group";
            this.m_group.StyleDisabled.Body.Angle = 90;
            this.m_group.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_group.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Cylindrical;
            this.m_group.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_group.StyleDisabled.BorderWidth = 1;
            this.m_group.StyleDisabled.Header.Angle = 90;
            this.m_group.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_group.StyleDisabled.ShowSeparator = true;
            this.m_group.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_group.StyleNormal.Body.Angle = 90;
            this.m_group.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_group.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_group.StyleNormal.Body.Style = DrasaNix.GradientStyle.Cylindrical;
            this.m_group.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_group.StyleNormal.BorderWidth = 1;
            this.m_group.StyleNormal.Header.Angle = 90;
            this.m_group.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_group.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.m_group.StyleNormal.ShowSeparator = true;
            this.m_group.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_group.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cmbOrderBy
            // 
            resources.ApplyResources(this.m_cmbOrderBy, "m_cmbOrderBy");
            this.m_cmbOrderBy.DbField = null;
            this.m_cmbOrderBy.DroppedDown = false;
            this.m_cmbOrderBy.InvalidateStyles = false;
            this.m_cmbOrderBy.IsDbNullable = false;
            this.m_cmbOrderBy.MaxDropDownItems = 8;
            this.m_cmbOrderBy.Name = "m_cmbOrderBy";
            this.m_cmbOrderBy.SelectedIndex = -1;
            this.m_cmbOrderBy.SelectedItem = null;
            this.m_cmbOrderBy.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbOrderBy.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbOrderBy.StyleDisabled.BorderWidth = 1;
            this.m_cmbOrderBy.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbOrderBy.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbOrderBy.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbOrderBy.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbOrderBy.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbOrderBy.StyleError.BorderWidth = 1;
            this.m_cmbOrderBy.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbOrderBy.StyleError.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbOrderBy.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbOrderBy.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbOrderBy.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbOrderBy.StyleFocused.BorderWidth = 1;
            this.m_cmbOrderBy.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbOrderBy.StyleFocused.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbOrderBy.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbOrderBy.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbOrderBy.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbOrderBy.StyleNormal.BorderWidth = 1;
            this.m_cmbOrderBy.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbOrderBy.StyleNormal.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbOrderBy.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblOrderBy
            // 
            resources.ApplyResources(this.m_lblOrderBy, "m_lblOrderBy");
            this.m_lblOrderBy.Name = "m_lblOrderBy";
            // 
            // WorkdayReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_group);
            this.MaximumSize = new System.Drawing.Size(630, 222);
            this.MinimumSize = new System.Drawing.Size(630, 222);
            this.Name = "WorkdayReport";
            this.Resize += new System.EventHandler(this.WorkdayReport_Resize);
            this.m_group.ResumeLayout(false);
            this.m_group.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
