namespace ZallaTec
{
    partial class EmployeeNotesReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeeNotesReport));
            this.m_group = new DrasaNix.LiteGroup();
            this.m_lblWeekTo = new System.Windows.Forms.Label();
            this.m_lblWeekFrom = new System.Windows.Forms.Label();
            this.m_cmdDateFrom = new DrasaNix.LiteDateTimePicker();
            this.m_cmdDateTo = new DrasaNix.LiteDateTimePicker();
            this.m_searchEmpTo = new DrasaNix.LiteButton();
            this.m_searchEmpFrom = new DrasaNix.LiteButton();
            this.m_cmbCenter = new DrasaNix.LiteComboBox();
            this.m_lblCenter = new System.Windows.Forms.Label();
            this.m_cmbDepartment = new DrasaNix.LiteComboBox();
            this.m_lblDepartment = new System.Windows.Forms.Label();
            this.m_cmbEmpTo = new DrasaNix.LiteComboBox();
            this.m_lblEmpTo = new System.Windows.Forms.Label();
            this.m_cmbEmpFrom = new DrasaNix.LiteComboBox();
            this.m_lblEmpFrom = new System.Windows.Forms.Label();
            this.m_txtTitle = new DrasaNix.LiteTextBox();
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_group.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_group
            // 
            resources.ApplyResources(this.m_group, "m_group");
            this.m_group.BackColor = System.Drawing.Color.Transparent;
            this.m_group.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_group.Controls.Add(this.m_lblWeekTo);
            this.m_group.Controls.Add(this.m_lblWeekFrom);
            this.m_group.Controls.Add(this.m_cmdDateFrom);
            this.m_group.Controls.Add(this.m_cmdDateTo);
            this.m_group.Controls.Add(this.m_searchEmpTo);
            this.m_group.Controls.Add(this.m_searchEmpFrom);
            this.m_group.Controls.Add(this.m_cmbCenter);
            this.m_group.Controls.Add(this.m_lblCenter);
            this.m_group.Controls.Add(this.m_cmbDepartment);
            this.m_group.Controls.Add(this.m_lblDepartment);
            this.m_group.Controls.Add(this.m_cmbEmpTo);
            this.m_group.Controls.Add(this.m_lblEmpTo);
            this.m_group.Controls.Add(this.m_cmbEmpFrom);
            this.m_group.Controls.Add(this.m_lblEmpFrom);
            this.m_group.Controls.Add(this.m_txtTitle);
            this.m_group.Controls.Add(this.m_lblTitle);
            this.m_group.ForeColor = System.Drawing.Color.Black;
            this.m_group.HeaderPosition = DrasaNix.Enums.HeaderPosition.Center;
            this.m_group.HeaderSize = 16;
            this.m_group.Icon = null;
            this.m_group.InvalidateStyles = false;
            this.m_group.Name = "m_group";
            this.m_group.StyleDisabled.Body.Angle = 90;
            this.m_group.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_group.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_group.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_group.StyleDisabled.BorderWidth = 1;
            this.m_group.StyleDisabled.Header.Angle = 90;
            this.m_group.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_group.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Horizontal;
            this.m_group.StyleDisabled.ShowSeparator = true;
            this.m_group.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_group.StyleNormal.Body.Angle = 90;
            this.m_group.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_group.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_group.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.m_group.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_group.StyleNormal.BorderWidth = 1;
            this.m_group.StyleNormal.Header.Angle = 90;
            this.m_group.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_group.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_group.StyleNormal.Header.Style = DrasaNix.GradientStyle.Horizontal;
            this.m_group.StyleNormal.ShowSeparator = true;
            this.m_group.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_group.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblWeekTo
            // 
            resources.ApplyResources(this.m_lblWeekTo, "m_lblWeekTo");
            this.m_lblWeekTo.Name = "m_lblWeekTo";
            // 
            // m_lblWeekFrom
            // 
            resources.ApplyResources(this.m_lblWeekFrom, "m_lblWeekFrom");
            this.m_lblWeekFrom.Name = "m_lblWeekFrom";
            // 
            // m_cmdDateFrom
            // 
            resources.ApplyResources(this.m_cmdDateFrom, "m_cmdDateFrom");
            this.m_cmdDateFrom.ApplyEnterpriseStyle = true;
            this.m_cmdDateFrom.Corners.BottomLeft = 3;
            this.m_cmdDateFrom.Corners.BottomRight = 3;
            this.m_cmdDateFrom.Corners.TopLeft = 3;
            this.m_cmdDateFrom.Corners.TopRight = 3;
            this.m_cmdDateFrom.DbField = null;
            this.m_cmdDateFrom.DroppedDown = false;
            this.m_cmdDateFrom.InvalidateStyles = false;
            this.m_cmdDateFrom.IsDbNullable = false;
            this.m_cmdDateFrom.IsNull = false;
            this.m_cmdDateFrom.IsNullable = false;
            this.m_cmdDateFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmdDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmdDateFrom.Name = "m_cmdDateFrom";
            this.m_cmdDateFrom.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmdDateFrom.StyleDisabled")));
            this.m_cmdDateFrom.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmdDateFrom.StyleFocused")));
            this.m_cmdDateFrom.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmdDateFrom.StyleNormal")));
            this.m_cmdDateFrom.Value = new System.DateTime(2009, 7, 9, 0, 0, 0, 0);
            // 
            // m_cmdDateTo
            // 
            resources.ApplyResources(this.m_cmdDateTo, "m_cmdDateTo");
            this.m_cmdDateTo.ApplyEnterpriseStyle = true;
            this.m_cmdDateTo.DbField = null;
            this.m_cmdDateTo.DroppedDown = false;
            this.m_cmdDateTo.InvalidateStyles = false;
            this.m_cmdDateTo.IsDbNullable = false;
            this.m_cmdDateTo.IsNull = false;
            this.m_cmdDateTo.IsNullable = false;
            this.m_cmdDateTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmdDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmdDateTo.Name = "m_cmdDateTo";
            this.m_cmdDateTo.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmdDateTo.StyleDisabled")));
            this.m_cmdDateTo.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmdDateTo.StyleFocused")));
            this.m_cmdDateTo.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("m_cmdDateTo.StyleNormal")));
            this.m_cmdDateTo.Value = new System.DateTime(2009, 7, 9, 0, 0, 0, 0);
            // 
            // m_searchEmpTo
            // 
            resources.ApplyResources(this.m_searchEmpTo, "m_searchEmpTo");
            this.m_searchEmpTo.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_searchEmpTo.BackgroundTexture")));
            this.m_searchEmpTo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_searchEmpTo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_searchEmpTo.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_searchEmpTo.DropDownVisible = false;
            this.m_searchEmpTo.Icon = null;
            this.m_searchEmpTo.InvalidateStyles = false;
            this.m_searchEmpTo.Name = "m_searchEmpTo";
            this.m_searchEmpTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_searchEmpTo.Click += new System.EventHandler(this.m_searchEmpTo_Click);
            // 
            // m_searchEmpFrom
            // 
            resources.ApplyResources(this.m_searchEmpFrom, "m_searchEmpFrom");
            this.m_searchEmpFrom.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_searchEmpFrom.BackgroundTexture")));
            this.m_searchEmpFrom.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_searchEmpFrom.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_searchEmpFrom.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_searchEmpFrom.DropDownVisible = false;
            this.m_searchEmpFrom.Icon = null;
            this.m_searchEmpFrom.InvalidateStyles = false;
            this.m_searchEmpFrom.Name = "m_searchEmpFrom";
            this.m_searchEmpFrom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_searchEmpFrom.Click += new System.EventHandler(this.m_searchEmpFrom_Click);
            // 
            // m_cmbCenter
            // 
            resources.ApplyResources(this.m_cmbCenter, "m_cmbCenter");
            this.m_cmbCenter.DbField = null;
            this.m_cmbCenter.DroppedDown = false;
            this.m_cmbCenter.InvalidateStyles = false;
            this.m_cmbCenter.IsDbNullable = false;
            this.m_cmbCenter.MaxDropDownItems = 8;
            this.m_cmbCenter.Name = "m_cmbCenter";
            this.m_cmbCenter.SelectedIndex = -1;
            this.m_cmbCenter.SelectedItem = null;
            this.m_cmbCenter.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbCenter.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbCenter.StyleDisabled.BorderWidth = 1;
            this.m_cmbCenter.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbCenter.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleError.BorderWidth = 1;
            this.m_cmbCenter.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleError.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbCenter.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbCenter.StyleFocused.BorderWidth = 1;
            this.m_cmbCenter.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleFocused.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbCenter.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbCenter.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbCenter.StyleNormal.BorderWidth = 1;
            this.m_cmbCenter.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbCenter.StyleNormal.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbCenter.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblCenter
            // 
            resources.ApplyResources(this.m_lblCenter, "m_lblCenter");
            this.m_lblCenter.Name = "m_lblCenter";
            // 
            // m_cmbDepartment
            // 
            resources.ApplyResources(this.m_cmbDepartment, "m_cmbDepartment");
            this.m_cmbDepartment.DbField = null;
            this.m_cmbDepartment.DroppedDown = false;
            this.m_cmbDepartment.InvalidateStyles = false;
            this.m_cmbDepartment.IsDbNullable = false;
            this.m_cmbDepartment.MaxDropDownItems = 8;
            this.m_cmbDepartment.Name = "m_cmbDepartment";
            this.m_cmbDepartment.SelectedIndex = -1;
            this.m_cmbDepartment.SelectedItem = null;
            this.m_cmbDepartment.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbDepartment.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbDepartment.StyleDisabled.BorderWidth = 1;
            this.m_cmbDepartment.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbDepartment.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleError.BorderWidth = 1;
            this.m_cmbDepartment.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleError.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbDepartment.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbDepartment.StyleFocused.BorderWidth = 1;
            this.m_cmbDepartment.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleFocused.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbDepartment.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbDepartment.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbDepartment.StyleNormal.BorderWidth = 1;
            this.m_cmbDepartment.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbDepartment.StyleNormal.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbDepartment.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblDepartment
            // 
            resources.ApplyResources(this.m_lblDepartment, "m_lblDepartment");
            this.m_lblDepartment.Name = "m_lblDepartment";
            // 
            // m_cmbEmpTo
            // 
            resources.ApplyResources(this.m_cmbEmpTo, "m_cmbEmpTo");
            this.m_cmbEmpTo.DbField = null;
            this.m_cmbEmpTo.DroppedDown = false;
            this.m_cmbEmpTo.InvalidateStyles = false;
            this.m_cmbEmpTo.IsDbNullable = false;
            this.m_cmbEmpTo.MaxDropDownItems = 8;
            this.m_cmbEmpTo.Name = "m_cmbEmpTo";
            this.m_cmbEmpTo.SelectedIndex = -1;
            this.m_cmbEmpTo.SelectedItem = null;
            this.m_cmbEmpTo.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpTo.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpTo.StyleDisabled.BorderWidth = 1;
            this.m_cmbEmpTo.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbEmpTo.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpTo.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleError.BorderWidth = 1;
            this.m_cmbEmpTo.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleError.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbEmpTo.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpTo.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpTo.StyleFocused.BorderWidth = 1;
            this.m_cmbEmpTo.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleFocused.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbEmpTo.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpTo.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpTo.StyleNormal.BorderWidth = 1;
            this.m_cmbEmpTo.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpTo.StyleNormal.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbEmpTo.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblEmpTo
            // 
            resources.ApplyResources(this.m_lblEmpTo, "m_lblEmpTo");
            this.m_lblEmpTo.Name = "m_lblEmpTo";
            // 
            // m_cmbEmpFrom
            // 
            resources.ApplyResources(this.m_cmbEmpFrom, "m_cmbEmpFrom");
            this.m_cmbEmpFrom.DbField = null;
            this.m_cmbEmpFrom.DroppedDown = false;
            this.m_cmbEmpFrom.InvalidateStyles = false;
            this.m_cmbEmpFrom.IsDbNullable = false;
            this.m_cmbEmpFrom.MaxDropDownItems = 8;
            this.m_cmbEmpFrom.Name = "m_cmbEmpFrom";
            this.m_cmbEmpFrom.SelectedIndex = -1;
            this.m_cmbEmpFrom.SelectedItem = null;
            this.m_cmbEmpFrom.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpFrom.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpFrom.StyleDisabled.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbEmpFrom.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpFrom.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleError.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleError.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbEmpFrom.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpFrom.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbEmpFrom.StyleFocused.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleFocused.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbEmpFrom.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbEmpFrom.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.StyleNormal.BorderWidth = 1;
            this.m_cmbEmpFrom.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEmpFrom.StyleNormal.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
            this.m_cmbEmpFrom.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbEmpFrom.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmpFrom_SelectedIndexChanged);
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
            this.m_txtTitle.DataType = DrasaNix.TypeAllowed.Alfabetico;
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
            this.m_txtTitle.Separator = DrasaNix.DecimalCharacter.Punto;
            this.m_txtTitle.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleDisabled.BorderWidth = 1;
            this.m_txtTitle.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Horizontal;
            this.m_txtTitle.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleError.BorderWidth = 1;
            this.m_txtTitle.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleError.GradientStyle = DrasaNix.GradientStyle.Horizontal;
            this.m_txtTitle.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleFocused.BorderWidth = 1;
            this.m_txtTitle.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Horizontal;
            this.m_txtTitle.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtTitle.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtTitle.StyleNormal.BorderWidth = 1;
            this.m_txtTitle.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtTitle.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Horizontal;
            this.m_txtTitle.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblTitle
            // 
            resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
            this.m_lblTitle.Name = "m_lblTitle";
            // 
            // EmployeeNotesReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_group);
            this.MaximumSize = new System.Drawing.Size(630, 225);
            this.MinimumSize = new System.Drawing.Size(630, 225);
            this.Name = "EmployeeNotesReport";
            this.Resize += new System.EventHandler(this.EmployeeNotesReport_Resize);
            this.m_group.ResumeLayout(false);
            this.m_group.PerformLayout();
            this.ResumeLayout(false);

        }
        readonly BD.IDB dr;
        readonly BD.IDB drAux;
        private const string user_dateKey = "{0};{1}";
        private const int firstCustomColumn = 3;

        private DrasaNix.LiteGroup m_group;
        private DrasaNix.LiteButton m_searchEmpTo;
        private DrasaNix.LiteButton m_searchEmpFrom;
        internal DrasaNix.LiteComboBox m_cmbCenter;
        internal System.Windows.Forms.Label m_lblCenter;
        internal DrasaNix.LiteComboBox m_cmbDepartment;
        internal System.Windows.Forms.Label m_lblDepartment;
        internal DrasaNix.LiteComboBox m_cmbEmpTo;
        private System.Windows.Forms.Label m_lblEmpTo;
        internal DrasaNix.LiteComboBox m_cmbEmpFrom;
        private System.Windows.Forms.Label m_lblEmpFrom;
        private DrasaNix.LiteTextBox m_txtTitle;
        private System.Windows.Forms.Label m_lblTitle;
        internal System.Windows.Forms.Label m_lblWeekTo;
        internal System.Windows.Forms.Label m_lblWeekFrom;
        internal DrasaNix.LiteDateTimePicker m_cmdDateFrom;
        internal DrasaNix.LiteDateTimePicker m_cmdDateTo;

        #endregion
    }
}
