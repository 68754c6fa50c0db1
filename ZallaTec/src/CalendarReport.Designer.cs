namespace ZallaTec {
    using System;
    using System.Windows.Forms;
    using NorreTra.Reports;

    public class CalendarReport : TelneBex.ReportSelectionControl {
        #region Atributos

        private const string user_dateKey = "{0};{1}";
        private const int firstCustomColumn = 4;

        #region Variables privadas

        private System.Collections.Generic.Dictionary<string, string> m_eventList;
        private System.Collections.Generic.Dictionary<string, string> m_variantList;

        #endregion Variables privadas

        #region Components

        private System.ComponentModel.IContainer components = null;
        private DrasaNix.LiteGroup m_group;
        private DrasaNix.LiteTextBox m_txtTitle;
        private System.Windows.Forms.Label m_lblTitle;
        private System.Windows.Forms.Label m_lblEmpFrom;
        private System.Windows.Forms.Label m_lblEmpTo;
        internal DrasaNix.LiteComboBox m_cmbCalendarType;
        internal DrasaNix.LiteComboBox m_cmbYear;
        private System.Windows.Forms.Label m_lblCalendarType;
        private System.Windows.Forms.Label lblYear;
        internal DrasaNix.LiteComboBox m_cmbCalendarTo;
        private System.Windows.Forms.Label m_lblFromCalendar;
        internal DrasaNix.LiteComboBox m_cmbCalendarFrom;
        private System.Windows.Forms.Label m_lblToCalendar;
        private System.Windows.Forms.CheckBox m_chkYearlyView;
        private TelneBex.Forms.ComboPlusSearchButton m_cmbEmpTo;
        private TelneBex.Forms.ComboPlusSearchButton m_cmbEmpFrom;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Components

        #endregion Atributos

        #region Constructors

        public CalendarReport() {
            InitializeComponent();
            this.LoadYears();
            this.LoadCalendarType();
        }

        #endregion Constructors

        #region Métodos públicos

        public override bool Save() {
            this.m_currentReport.Title = this.m_txtTitle.Text;
            this.m_currentReport.OwnerId = UserInfo.Id;
            this.AddSettings();
            return m_currentReport.SaveReport();
        }

        public override void AddSettings() {
            this.AddSettingToReport("OrientacionPapel", ((int)this.m_orientation).ToString());
            this.AddSettingToReport("TipoListado", m_cmbCalendarType.SelectedKey);
            this.AddSettingToReport("Anho", m_cmbYear.SelectedKey);
            this.AddSettingToReport("VistaAnual", Utils.Conversor.BoolToString(m_chkYearlyView.Checked));
            this.AddSettingToReport("DesdeCalendario", m_cmbCalendarFrom.SelectedKey);
            this.AddSettingToReport("HastaCalendario", m_cmbCalendarTo.SelectedKey);
            this.AddSettingToReport("Desde", m_cmbEmpFrom.SelectedKey);
            this.AddSettingToReport("Hasta", m_cmbEmpTo.SelectedKey);
        }

        public override void LoadReport(string reportId) {
            try {
                this.m_currentReport = this.m_reportManager.LoadReport(reportId);
                this.newRecord = false;
                this.m_txtTitle.Text = this.m_currentReport.Title;
                foreach (TelneBex.Reports.SingleReportSetting setting in this.m_currentReport.Settings.Settings) {
                    this.FillDataInView(setting);
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected void FillDataInView(TelneBex.Reports.SingleReportSetting setting) {
            switch (setting.Field) {
                case "TipoListado":
                    m_cmbCalendarType.SelectItem(setting.Value);
                    break;
                case "Anho":
                    this.m_cmbYear.SelectItem(setting.Value);
                    break;
                case "VistaAnual":
                    m_chkYearlyView.Checked = Utils.Conversor.StringToBool(setting.Value);
                    break;
                case "Desde":
                    if (ComboManager.CanOnlySeeMyself) break;
                    m_cmbEmpFrom.SelectItem(setting.Value);
                    break;
                case "Hasta":
                    if (ComboManager.CanOnlySeeMyself) break;
                    this.m_cmbEmpTo.SelectItem(setting.Value);
                    break;
                case "DesdeCalendario":
                    m_cmbCalendarFrom.SelectItem(setting.Value);
                    break;
                case "HastaCalendario":
                    this.m_cmbCalendarTo.SelectItem(setting.Value);
                    break;

            }
        }

        public override void ClearScreen() {
            this.m_currentReport = this.m_reportManager.CreateEmptyReport(this.ReportTag, UserInfo.Id);
            this.newRecord = true;
            this.m_txtTitle.Text = TelneBex.Idioma.Reporte.CalendarReport;
            m_cmbCalendarType.SelectedIndex = 0;
            this.m_cmbYear.SelectItem(DateTime.Now.Year.ToString());
            this.m_cmbCalendarFrom.SelectedIndex = 0;
            this.m_cmbCalendarTo.SelectedIndex = 0;
            m_chkYearlyView.Checked = false;
            if (this.ComboManager.CanOnlySeeMyself) {
                this.m_cmbEmpFrom.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
                this.m_cmbEmpTo.SelectedIndex = 0;
                this.m_cmbEmpFrom.Enabled = false;
                this.m_cmbEmpTo.Enabled = false;
                // Por defecto estaban seleccionados los datos del calendario "Todos"
                // y un usuario con rol empleado no contaba con esos datos. Si el usuario
                // es rol empleado se selecciona la segunda opción, de la que debería disponer en su rol.
                m_cmbCalendarFrom.SelectedIndex = 1;
                
                this.m_cmbCalendarFrom.Enabled = false;
                this.m_cmbCalendarTo.Enabled = false;
            } else {
                this.m_cmbEmpFrom.SelectedIndex = 0;
                this.m_cmbEmpTo.SelectedIndex = 0;
            }
        }

        public void SetFromEmployeeItems(DrasaNix.ImageComboItem[] items) {
            this.m_cmbEmpFrom.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            this.m_cmbEmpFrom.AddRange(items);
        }

        public void SetToEmployeeItems(DrasaNix.ImageComboItem[] items) {
            this.m_cmbEmpTo.AddItem(ZallaTec.Idioma.Miscelanea.None, "None");
            this.m_cmbEmpTo.AddRange(items);
        }

        public void SetFromCalendarItems(DrasaNix.ImageComboItem[] items) {
            this.m_cmbCalendarFrom.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            this.m_cmbCalendarFrom.AddRange(items);
        }

        public void SetToCalendarItems(DrasaNix.ImageComboItem[] items) {
            m_cmbCalendarTo.AddItem(ZallaTec.Idioma.Miscelanea.None, "None");
            this.m_cmbCalendarTo.AddRange(items);
        }

        #endregion Métodos públicos

        #region Métodos protegidos

        protected override void EnableOrientationBtn(bool enable) {
            frmMasterReportView.GetInstance().EnableOrientationBtn(enable);
        }

        #endregion Métodos protegidos

        #region Métodos privados

        private void LoadYears() {
            this.ComboManager.FillYearsCombo(this.m_cmbYear,true);
            this.m_cmbYear.SelectItem(DateTime.Now.Year.ToString());
        }        

        private void LoadCalendarType() {
            this.m_cmbCalendarType.AddItem(Idioma.Miscelanea.Public, "Public");
            this.m_cmbCalendarType.AddItem(Idioma.Miscelanea.Private, "Private");
            this.m_cmbCalendarType.SelectedIndex = 0;
        }

        #endregion Métodos privados

        #region Propiedades públicas

        public override int ColumnCount {
            get {
                return 11;
            }
        }

        public override NorreTra.Reports.EnumReports ReportTag {
            get {
                return NorreTra.Reports.EnumReports.CALENDAR;
            }
        }

        public override string[] ColumnNames {
            get { return null; }
        }

        public override string Title {
            get {
                return this.m_txtTitle.Text;
            }
        }

        #endregion Propiedades públicas

        #region Propiedades privadas

        #endregion Propiedades privadas

        #region EventList

        private void m_cmbEmpFrom_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_cmbEmpFrom.SelectedIndex == 0) {
                m_cmbEmpTo.Enabled = false;
            } else {
                m_cmbEmpTo.Enabled = true;
            }
        }

        private void m_cmbFromCalendar_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_cmbCalendarFrom.SelectedIndex == 0) {
                m_cmbCalendarTo.Enabled = false;
            } else {
                m_cmbCalendarTo.Enabled = true;
            }
        }

        private void m_cmbCalendarType_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_cmbCalendarType.SelectedKey == "Public") {
                m_lblFromCalendar.Visible = true;
                m_lblToCalendar.Visible = true;
                m_cmbCalendarFrom.Visible = true;
                m_cmbCalendarTo.Visible = true;
                m_lblEmpFrom.Visible = false;
                m_lblEmpTo.Visible = false;
                m_cmbEmpFrom.Visible = false;
                m_cmbEmpTo.Visible = false;
                m_chkYearlyView.Visible = false;
                m_chkYearlyView.Checked = false;
            } else {
                m_lblFromCalendar.Visible = false;
                m_lblToCalendar.Visible = false;
                m_cmbCalendarFrom.Visible = false;
                m_cmbCalendarTo.Visible = false;
                m_lblEmpFrom.Visible = true;
                m_lblEmpTo.Visible = true;
                m_cmbEmpFrom.Visible = true;
                m_cmbEmpTo.Visible = true;
                m_chkYearlyView.Visible = true;
            }
        }
        #endregion EventList
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarReport));
            this.m_group = new DrasaNix.LiteGroup();
            this.m_cmbEmpTo = new TelneBex.Forms.ComboPlusSearchButton();
            this.m_cmbEmpFrom = new TelneBex.Forms.ComboPlusSearchButton();
            this.m_chkYearlyView = new System.Windows.Forms.CheckBox();
            this.m_lblFromCalendar = new System.Windows.Forms.Label();
            this.m_lblToCalendar = new System.Windows.Forms.Label();
            this.m_txtTitle = new DrasaNix.LiteTextBox();
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_cmbCalendarType = new DrasaNix.LiteComboBox();
            this.m_cmbYear = new DrasaNix.LiteComboBox();
            this.m_lblCalendarType = new System.Windows.Forms.Label();
            this.lblYear = new System.Windows.Forms.Label();
            this.m_lblEmpFrom = new System.Windows.Forms.Label();
            this.m_lblEmpTo = new System.Windows.Forms.Label();
            this.m_cmbCalendarFrom = new DrasaNix.LiteComboBox();
            this.m_cmbCalendarTo = new DrasaNix.LiteComboBox();
            this.m_group.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_group
            // 
            resources.ApplyResources(this.m_group, "m_group");
            this.m_group.BackColor = System.Drawing.Color.Transparent;
            this.m_group.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_group.Controls.Add(this.m_cmbEmpTo);
            this.m_group.Controls.Add(this.m_cmbEmpFrom);
            this.m_group.Controls.Add(this.m_chkYearlyView);
            this.m_group.Controls.Add(this.m_lblFromCalendar);
            this.m_group.Controls.Add(this.m_lblToCalendar);
            this.m_group.Controls.Add(this.m_txtTitle);
            this.m_group.Controls.Add(this.m_lblTitle);
            this.m_group.Controls.Add(this.m_cmbCalendarType);
            this.m_group.Controls.Add(this.m_cmbYear);
            this.m_group.Controls.Add(this.m_lblCalendarType);
            this.m_group.Controls.Add(this.lblYear);
            this.m_group.Controls.Add(this.m_lblEmpFrom);
            this.m_group.Controls.Add(this.m_lblEmpTo);
            this.m_group.Controls.Add(this.m_cmbCalendarFrom);
            this.m_group.Controls.Add(this.m_cmbCalendarTo);
            this.m_group.ForeColor = System.Drawing.Color.Black;
            this.m_group.HeaderPosition = DrasaNix.Enums.HeaderPosition.Middle;
            this.m_group.HeaderSize = 16;
            this.m_group.Icon = null;
            this.m_group.InvalidateStyles = false;
            this.m_group.Name = "m_group";
            this.m_group.StyleDisabled.Body.Angle = 90;
            this.m_group.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_group.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Body.Style = DrasaNix.GradientStyle.GlassHorizontalReverse2;
            this.m_group.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_group.StyleDisabled.BorderWidth = 1;
            this.m_group.StyleDisabled.Header.Angle = 90;
            this.m_group.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleDisabled.Header.Style = DrasaNix.GradientStyle.GlassVertical;
            this.m_group.StyleDisabled.ShowSeparator = true;
            this.m_group.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_group.StyleNormal.Body.Angle = 90;
            this.m_group.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_group.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_group.StyleNormal.Body.Style = DrasaNix.GradientStyle.GlassHorizontalReverse2;
            this.m_group.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_group.StyleNormal.BorderWidth = 1;
            this.m_group.StyleNormal.Header.Angle = 90;
            this.m_group.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_group.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleNormal.Header.Style = DrasaNix.GradientStyle.GlassVertical;
            this.m_group.StyleNormal.ShowSeparator = true;
            this.m_group.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_group.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cmbEmpTo
            // 
            resources.ApplyResources(this.m_cmbEmpTo, "m_cmbEmpTo");
            this.m_cmbEmpTo.DbField = null;
            this.m_cmbEmpTo.IsDbNullable = false;
            this.m_cmbEmpTo.Name = "m_cmbEmpTo";
            // 
            // m_cmbEmpFrom
            // 
            resources.ApplyResources(this.m_cmbEmpFrom, "m_cmbEmpFrom");
            this.m_cmbEmpFrom.DbField = null;
            this.m_cmbEmpFrom.IsDbNullable = false;
            this.m_cmbEmpFrom.Name = "m_cmbEmpFrom";
            this.m_cmbEmpFrom.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmpFrom_SelectedIndexChanged);
            // 
            // m_chkYearlyView
            // 
            resources.ApplyResources(this.m_chkYearlyView, "m_chkYearlyView");
            this.m_chkYearlyView.Name = "m_chkYearlyView";
            this.m_chkYearlyView.UseVisualStyleBackColor = true;
            // 
            // m_lblFromCalendar
            // 
            resources.ApplyResources(this.m_lblFromCalendar, "m_lblFromCalendar");
            this.m_lblFromCalendar.Name = "m_lblFromCalendar";
            // 
            // m_lblToCalendar
            // 
            resources.ApplyResources(this.m_lblToCalendar, "m_lblToCalendar");
            this.m_lblToCalendar.Name = "m_lblToCalendar";
            // 
            // m_txtTitle
            // 
            this.m_txtTitle.AcceptsReturn = false;
            this.m_txtTitle.AcceptsTab = false;
            resources.ApplyResources(this.m_txtTitle, "m_txtTitle");
            this.m_txtTitle.Corners.BottomLeft = 3;
            this.m_txtTitle.Corners.BottomRight = 3;
            this.m_txtTitle.Corners.TopLeft = 3;
            this.m_txtTitle.Corners.TopRight = 3;
            this.m_txtTitle.DataType = ((DrasaNix.TypeAllowed)((DrasaNix.TypeAllowed.Text | DrasaNix.TypeAllowed.AllCharacters)));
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
            this.m_txtTitle.Separator = ((DrasaNix.DecimalCharacter)(((DrasaNix.DecimalCharacter.Dot | DrasaNix.DecimalCharacter.Comma)
                        | DrasaNix.DecimalCharacter.Custom)));
            this.m_txtTitle.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleDisabled.BorderWidth = 1;
            this.m_txtTitle.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.GlassVertical;
            this.m_txtTitle.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BorderWidth = 1;
            this.m_txtTitle.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleError.GradientStyle = DrasaNix.GradientStyle.GlassVertical;
            this.m_txtTitle.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BorderWidth = 1;
            this.m_txtTitle.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleFocused.GradientStyle = DrasaNix.GradientStyle.GlassVertical;
            this.m_txtTitle.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BorderWidth = 1;
            this.m_txtTitle.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleNormal.GradientStyle = DrasaNix.GradientStyle.GlassVertical;
            this.m_txtTitle.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblTitle
            // 
            resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
            this.m_lblTitle.Name = "m_lblTitle";
            // 
            // m_cmbCalendarType
            // 
            resources.ApplyResources(this.m_cmbCalendarType, "m_cmbCalendarType");
            this.m_cmbCalendarType.DbField = null;
            this.m_cmbCalendarType.DroppedDown = false;
            this.m_cmbCalendarType.InvalidateStyles = false;
            this.m_cmbCalendarType.IsDbNullable = false;
            this.m_cmbCalendarType.MaxDropDownItems = 8;
            this.m_cmbCalendarType.Name = "m_cmbCalendarType";
            this.m_cmbCalendarType.SelectedIndex = -1;
            this.m_cmbCalendarType.SelectedItem = null;
            this.m_cmbCalendarType.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbCalendarType.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCalendarType.StyleDisabled.BorderWidth = 1;
            this.m_cmbCalendarType.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCalendarType.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.GlassHorizontalReverse;
            this.m_cmbCalendarType.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbCalendarType.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbCalendarType.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCalendarType.StyleError.BorderWidth = 1;
            this.m_cmbCalendarType.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCalendarType.StyleError.GradientStyle = DrasaNix.GradientStyle.GlassHorizontalReverse;
            this.m_cmbCalendarType.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbCalendarType.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbCalendarType.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbCalendarType.StyleFocused.BorderWidth = 1;
            this.m_cmbCalendarType.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCalendarType.StyleFocused.GradientStyle = DrasaNix.GradientStyle.GlassHorizontalReverse;
            this.m_cmbCalendarType.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbCalendarType.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbCalendarType.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCalendarType.StyleNormal.BorderWidth = 1;
            this.m_cmbCalendarType.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCalendarType.StyleNormal.GradientStyle = DrasaNix.GradientStyle.GlassHorizontalReverse;
            this.m_cmbCalendarType.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbCalendarType.SelectedIndexChanged += new System.EventHandler(this.m_cmbCalendarType_SelectedIndexChanged);
            // 
            // m_cmbYear
            // 
            resources.ApplyResources(this.m_cmbYear, "m_cmbYear");
            this.m_cmbYear.DbField = null;
            this.m_cmbYear.DroppedDown = false;
            this.m_cmbYear.InvalidateStyles = false;
            this.m_cmbYear.IsDbNullable = false;
            this.m_cmbYear.MaxDropDownItems = 8;
            this.m_cmbYear.Name = "m_cmbYear";
            this.m_cmbYear.SelectedIndex = -1;
            this.m_cmbYear.SelectedItem = null;
            this.m_cmbYear.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbYear.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleDisabled.BorderWidth = 1;
            this.m_cmbYear.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbYear.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.GlassHorizontalReverse;
            this.m_cmbYear.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbYear.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleError.BorderWidth = 1;
            this.m_cmbYear.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbYear.StyleError.GradientStyle = DrasaNix.GradientStyle.GlassHorizontalReverse;
            this.m_cmbYear.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbYear.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbYear.StyleFocused.BorderWidth = 1;
            this.m_cmbYear.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbYear.StyleFocused.GradientStyle = DrasaNix.GradientStyle.GlassHorizontalReverse;
            this.m_cmbYear.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbYear.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleNormal.BorderWidth = 1;
            this.m_cmbYear.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbYear.StyleNormal.GradientStyle = DrasaNix.GradientStyle.GlassHorizontalReverse;
            this.m_cmbYear.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblCalendarType
            // 
            resources.ApplyResources(this.m_lblCalendarType, "m_lblCalendarType");
            this.m_lblCalendarType.Name = "m_lblCalendarType";
            // 
            // lblYear
            // 
            resources.ApplyResources(this.lblYear, "lblYear");
            this.lblYear.Name = "lblYear";
            // 
            // m_lblEmpFrom
            // 
            resources.ApplyResources(this.m_lblEmpFrom, "m_lblEmpFrom");
            this.m_lblEmpFrom.Name = "m_lblEmpFrom";
            // 
            // m_lblEmpTo
            // 
            resources.ApplyResources(this.m_lblEmpTo, "m_lblEmpTo");
            this.m_lblEmpTo.Name = "m_lblEmpTo";
            // 
            // m_cmbCalendarFrom
            // 
            resources.ApplyResources(this.m_cmbCalendarFrom, "m_cmbCalendarFrom");
            this.m_cmbCalendarFrom.DbField = null;
            this.m_cmbCalendarFrom.DroppedDown = false;
            this.m_cmbCalendarFrom.InvalidateStyles = false;
            this.m_cmbCalendarFrom.IsDbNullable = false;
            this.m_cmbCalendarFrom.MaxDropDownItems = 8;
            this.m_cmbCalendarFrom.Name = "m_cmbCalendarFrom";
            this.m_cmbCalendarFrom.SelectedIndex = -1;
            this.m_cmbCalendarFrom.SelectedItem = null;
            this.m_cmbCalendarFrom.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbCalendarFrom.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCalendarFrom.StyleDisabled.BorderWidth = 1;
            this.m_cmbCalendarFrom.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCalendarFrom.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.GlassHorizontalReverse;
            this.m_cmbCalendarFrom.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbCalendarFrom.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbCalendarFrom.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCalendarFrom.StyleError.BorderWidth = 1;
            this.m_cmbCalendarFrom.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCalendarFrom.StyleError.GradientStyle = DrasaNix.GradientStyle.GlassHorizontalReverse;
            this.m_cmbCalendarFrom.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbCalendarFrom.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbCalendarFrom.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbCalendarFrom.StyleFocused.BorderWidth = 1;
            this.m_cmbCalendarFrom.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCalendarFrom.StyleFocused.GradientStyle = DrasaNix.GradientStyle.GlassHorizontalReverse;
            this.m_cmbCalendarFrom.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbCalendarFrom.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbCalendarFrom.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCalendarFrom.StyleNormal.BorderWidth = 1;
            this.m_cmbCalendarFrom.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCalendarFrom.StyleNormal.GradientStyle = DrasaNix.GradientStyle.GlassHorizontalReverse;
            this.m_cmbCalendarFrom.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbCalendarFrom.SelectedIndexChanged += new System.EventHandler(this.m_cmbFromCalendar_SelectedIndexChanged);
            // 
            // m_cmbCalendarTo
            // 
            resources.ApplyResources(this.m_cmbCalendarTo, "m_cmbCalendarTo");
            this.m_cmbCalendarTo.DbField = null;
            this.m_cmbCalendarTo.DroppedDown = false;
            this.m_cmbCalendarTo.InvalidateStyles = false;
            this.m_cmbCalendarTo.IsDbNullable = false;
            this.m_cmbCalendarTo.MaxDropDownItems = 8;
            this.m_cmbCalendarTo.Name = "m_cmbCalendarTo";
            this.m_cmbCalendarTo.SelectedIndex = -1;
            this.m_cmbCalendarTo.SelectedItem = null;
            this.m_cmbCalendarTo.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbCalendarTo.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCalendarTo.StyleDisabled.BorderWidth = 1;
            this.m_cmbCalendarTo.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCalendarTo.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.GlassHorizontalReverse;
            this.m_cmbCalendarTo.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbCalendarTo.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbCalendarTo.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCalendarTo.StyleError.BorderWidth = 1;
            this.m_cmbCalendarTo.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCalendarTo.StyleError.GradientStyle = DrasaNix.GradientStyle.GlassHorizontalReverse;
            this.m_cmbCalendarTo.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbCalendarTo.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbCalendarTo.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbCalendarTo.StyleFocused.BorderWidth = 1;
            this.m_cmbCalendarTo.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCalendarTo.StyleFocused.GradientStyle = DrasaNix.GradientStyle.GlassHorizontalReverse;
            this.m_cmbCalendarTo.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbCalendarTo.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbCalendarTo.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCalendarTo.StyleNormal.BorderWidth = 1;
            this.m_cmbCalendarTo.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCalendarTo.StyleNormal.GradientStyle = DrasaNix.GradientStyle.GlassHorizontalReverse;
            this.m_cmbCalendarTo.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // CalendarReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_group);
            this.MaximumSize = new System.Drawing.Size(630, 222);
            this.MinimumSize = new System.Drawing.Size(630, 222);
            this.Name = "CalendarReport";
            this.m_group.ResumeLayout(false);
            this.m_group.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code
    }
}
