namespace NorreTra.Calendar
{
    partial class CalendarGenerationControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarGenerationControl));
            this.m_cmDateEvents = new XPTable.Models.ColumnModel();
            this.m_chDateEventFrom = new XPTable.Models.DateTimeColumn();
            this.m_chDateEventTo = new XPTable.Models.DateTimeColumn();
            this.m_chDateEventId = new XPTable.Models.ComboBoxColumn();
            this.m_chDateEventApplyTo = new XPTable.Models.ComboBoxColumn();
            this.m_chDateEventAdd = new XPTable.Models.ButtonColumn();
            this.m_tmDateEvents = new XPTable.Models.TableModel();
            this.m_cmVariants = new XPTable.Models.ColumnModel();
            this.m_chVariantFrom = new XPTable.Models.DateTimeColumn();
            this.m_chVariantTo = new XPTable.Models.DateTimeColumn();
            this.m_chVariantId = new XPTable.Models.ComboBoxColumn();
            this.m_chVariantAdd = new XPTable.Models.ButtonColumn();
            this.m_tmVariants = new XPTable.Models.TableModel();
            this.m_cmPublicHolidays = new XPTable.Models.ColumnModel();
            this.m_chHolidayDate = new XPTable.Models.DateTimeColumn();
            this.m_chHolidayDayType = new XPTable.Models.ComboBoxColumn();
            this.m_chHolidayAdd = new XPTable.Models.ButtonColumn();
            this.m_tmPublicHolidays = new XPTable.Models.TableModel();
            this.m_cmDayTypes = new XPTable.Models.ColumnModel();
            this.m_chDayTypeId = new XPTable.Models.ComboBoxColumn();
            this.m_chDayTypeVariant = new XPTable.Models.ComboBoxColumn();
            this.m_chDayTypeAdd = new XPTable.Models.ButtonColumn();
            this.m_tmDayTypes = new XPTable.Models.TableModel();
            this.m_gbEvents = new DrasaNix.LiteGroup();
            this.m_lvDateEvents = new DrasaNix.LiteTable();
            this.m_gbVariants = new DrasaNix.LiteGroup();
            this.m_lvVariants = new DrasaNix.LiteTable();
            this.m_gbHolidays = new DrasaNix.LiteGroup();
            this.m_lvPublicHolidays = new DrasaNix.LiteTable();
            this.m_gbDayTypes = new DrasaNix.LiteGroup();
            this.m_lvDayTypes = new DrasaNix.LiteTable();
            this.m_cmbDayOfWeek = new DrasaNix.LiteComboBox();
            this.m_rbReferenceDate = new DrasaNix.LiteRadioButton();
            this.m_rbDayOfWeek = new DrasaNix.LiteRadioButton();
            this.m_lblOfTheYear = new System.Windows.Forms.Label();
            this.m_cmbReferenceDate = new DrasaNix.LiteDateTimePicker();
            this.m_gbTakeAsReference = new DrasaNix.LiteGroup();
            this.m_gbEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvDateEvents)).BeginInit();
            this.m_gbVariants.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvVariants)).BeginInit();
            this.m_gbHolidays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvPublicHolidays)).BeginInit();
            this.m_gbDayTypes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvDayTypes)).BeginInit();
            this.m_gbTakeAsReference.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmDateEvents
            // 
            this.m_cmDateEvents.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_chDateEventFrom,
            this.m_chDateEventTo,
            this.m_chDateEventId,
            this.m_chDateEventApplyTo,
            this.m_chDateEventAdd});
            // 
            // m_chDateEventFrom
            // 
            this.m_chDateEventFrom.CanChangeVisibility = false;
            this.m_chDateEventFrom.CustomDateTimeFormat = "dd/MM/yyyy";
            this.m_chDateEventFrom.DateTimeFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_chDateEventFrom.MaximumWidth = 150;
            this.m_chDateEventFrom.MinimumWidth = 75;
            resources.ApplyResources(this.m_chDateEventFrom, "m_chDateEventFrom");
            this.m_chDateEventFrom.ShowYear = true;
            this.m_chDateEventFrom.Width = 115;
            // 
            // m_chDateEventTo
            // 
            this.m_chDateEventTo.CanChangeVisibility = false;
            this.m_chDateEventTo.CustomDateTimeFormat = "dd/MM/yyyy";
            this.m_chDateEventTo.DateTimeFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_chDateEventTo.MaximumWidth = 150;
            this.m_chDateEventTo.MinimumWidth = 75;
            resources.ApplyResources(this.m_chDateEventTo, "m_chDateEventTo");
            this.m_chDateEventTo.ShowYear = true;
            this.m_chDateEventTo.Width = 115;
            // 
            // m_chDateEventId
            // 
            this.m_chDateEventId.CanChangeVisibility = false;
            this.m_chDateEventId.MaximumWidth = 200;
            this.m_chDateEventId.MinimumWidth = 120;
            resources.ApplyResources(this.m_chDateEventId, "m_chDateEventId");
            this.m_chDateEventId.Width = 160;
            // 
            // m_chDateEventApplyTo
            // 
            this.m_chDateEventApplyTo.CanChangeVisibility = false;
            this.m_chDateEventApplyTo.MaximumWidth = 200;
            this.m_chDateEventApplyTo.MinimumWidth = 120;
            resources.ApplyResources(this.m_chDateEventApplyTo, "m_chDateEventApplyTo");
            this.m_chDateEventApplyTo.Width = 150;
            // 
            // m_chDateEventAdd
            // 
            this.m_chDateEventAdd.CanChangeVisibility = false;
            this.m_chDateEventAdd.MaximumWidth = 25;
            this.m_chDateEventAdd.MinimumWidth = 25;
            this.m_chDateEventAdd.Text = global::NorreTra.Properties.Resources.EmptyString;
            this.m_chDateEventAdd.Width = 25;
            // 
            // m_cmVariants
            // 
            this.m_cmVariants.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_chVariantFrom,
            this.m_chVariantTo,
            this.m_chVariantId,
            this.m_chVariantAdd});
            // 
            // m_chVariantFrom
            // 
            this.m_chVariantFrom.CanChangeVisibility = false;
            this.m_chVariantFrom.CustomDateTimeFormat = "dd/MM/yyyy";
            this.m_chVariantFrom.DateTimeFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_chVariantFrom.MaximumWidth = 130;
            this.m_chVariantFrom.MinimumWidth = 105;
            resources.ApplyResources(this.m_chVariantFrom, "m_chVariantFrom");
            this.m_chVariantFrom.ShowYear = true;
            this.m_chVariantFrom.Width = 115;
            // 
            // m_chVariantTo
            // 
            this.m_chVariantTo.CanChangeVisibility = false;
            this.m_chVariantTo.CustomDateTimeFormat = "dd/MM/yyyy";
            this.m_chVariantTo.DateTimeFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_chVariantTo.MaximumWidth = 130;
            this.m_chVariantTo.MinimumWidth = 105;
            resources.ApplyResources(this.m_chVariantTo, "m_chVariantTo");
            this.m_chVariantTo.ShowYear = true;
            this.m_chVariantTo.Width = 115;
            // 
            // m_chVariantId
            // 
            this.m_chVariantId.CanChangeVisibility = false;
            this.m_chVariantId.MaximumWidth = 180;
            this.m_chVariantId.MinimumWidth = 140;
            resources.ApplyResources(this.m_chVariantId, "m_chVariantId");
            this.m_chVariantId.Width = 160;
            // 
            // m_chVariantAdd
            // 
            this.m_chVariantAdd.CanChangeVisibility = false;
            this.m_chVariantAdd.MaximumWidth = 25;
            this.m_chVariantAdd.MinimumWidth = 25;
            this.m_chVariantAdd.Text = global::NorreTra.Properties.Resources.EmptyString;
            this.m_chVariantAdd.Width = 25;
            // 
            // m_cmPublicHolidays
            // 
            this.m_cmPublicHolidays.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_chHolidayDate,
            this.m_chHolidayDayType,
            this.m_chHolidayAdd});
            // 
            // m_chHolidayDate
            // 
            this.m_chHolidayDate.CanChangeVisibility = false;
            this.m_chHolidayDate.CustomDateTimeFormat = "dd\' of \'MMMM";
            this.m_chHolidayDate.DateTimeFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_chHolidayDate.MaximumWidth = 130;
            this.m_chHolidayDate.MinimumWidth = 90;
            resources.ApplyResources(this.m_chHolidayDate, "m_chHolidayDate");
            this.m_chHolidayDate.ShowYear = true;
            this.m_chHolidayDate.Width = 100;
            // 
            // m_chHolidayDayType
            // 
            this.m_chHolidayDayType.CanChangeVisibility = false;
            this.m_chHolidayDayType.MaximumWidth = 130;
            this.m_chHolidayDayType.MinimumWidth = 90;
            resources.ApplyResources(this.m_chHolidayDayType, "m_chHolidayDayType");
            this.m_chHolidayDayType.Width = 95;
            // 
            // m_chHolidayAdd
            // 
            this.m_chHolidayAdd.CanChangeVisibility = false;
            this.m_chHolidayAdd.MaximumWidth = 25;
            this.m_chHolidayAdd.MinimumWidth = 25;
            this.m_chHolidayAdd.Text = global::NorreTra.Properties.Resources.EmptyString;
            this.m_chHolidayAdd.Width = 25;
            // 
            // m_cmDayTypes
            // 
            this.m_cmDayTypes.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_chDayTypeId,
            this.m_chDayTypeVariant,
            this.m_chDayTypeAdd});
            // 
            // m_chDayTypeId
            // 
            this.m_chDayTypeId.CanChangeVisibility = false;
            this.m_chDayTypeId.MaximumWidth = 150;
            this.m_chDayTypeId.MinimumWidth = 75;
            resources.ApplyResources(this.m_chDayTypeId, "m_chDayTypeId");
            this.m_chDayTypeId.Width = 130;
            // 
            // m_chDayTypeVariant
            // 
            this.m_chDayTypeVariant.CanChangeVisibility = false;
            this.m_chDayTypeVariant.MaximumWidth = 150;
            this.m_chDayTypeVariant.MinimumWidth = 75;
            resources.ApplyResources(this.m_chDayTypeVariant, "m_chDayTypeVariant");
            this.m_chDayTypeVariant.Width = 130;
            // 
            // m_chDayTypeAdd
            // 
            this.m_chDayTypeAdd.CanChangeVisibility = false;
            this.m_chDayTypeAdd.MaximumWidth = 25;
            this.m_chDayTypeAdd.MinimumWidth = 25;
            this.m_chDayTypeAdd.Text = global::NorreTra.Properties.Resources.EmptyString;
            this.m_chDayTypeAdd.Width = 25;
            // 
            // m_gbEvents
            // 
            this.m_gbEvents.Controls.Add(this.m_lvDateEvents);
            this.m_gbEvents.Corners.BottomLeft = 3;
            this.m_gbEvents.Corners.BottomRight = 3;
            this.m_gbEvents.Corners.TopLeft = 3;
            this.m_gbEvents.Corners.TopRight = 3;
            this.m_gbEvents.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.m_gbEvents.HeaderSize = 16;
            this.m_gbEvents.Icon = null;
            resources.ApplyResources(this.m_gbEvents, "m_gbEvents");
            this.m_gbEvents.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_gbEvents.Name = "m_gbEvents";
            this.m_gbEvents.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lvDateEvents
            // 
            this.m_lvDateEvents.ColumnModel = this.m_cmDateEvents;
            this.m_lvDateEvents.GridLines = XPTable.Models.GridLines.None;
            resources.ApplyResources(this.m_lvDateEvents, "m_lvDateEvents");
            this.m_lvDateEvents.Name = "m_lvDateEvents";
            this.m_lvDateEvents.NoItemsText = global::NorreTra.Properties.Resources.EmptyString;
            this.m_lvDateEvents.TableModel = this.m_tmDateEvents;
            this.m_lvDateEvents.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvDateEvents_EditingStopped);
            this.m_lvDateEvents.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvDateEvents_BeginEditing);
            this.m_lvDateEvents.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvDateEvents_KeyDown);
            this.m_lvDateEvents.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvDateEvents_CellButtonClicked);
            // 
            // m_gbVariants
            // 
            this.m_gbVariants.Controls.Add(this.m_lvVariants);
            this.m_gbVariants.Corners.BottomLeft = 3;
            this.m_gbVariants.Corners.BottomRight = 3;
            this.m_gbVariants.Corners.TopLeft = 3;
            this.m_gbVariants.Corners.TopRight = 3;
            this.m_gbVariants.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.m_gbVariants.HeaderSize = 16;
            this.m_gbVariants.Icon = null;
            resources.ApplyResources(this.m_gbVariants, "m_gbVariants");
            this.m_gbVariants.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_gbVariants.Name = "m_gbVariants";
            this.m_gbVariants.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lvVariants
            // 
            this.m_lvVariants.ColumnModel = this.m_cmVariants;
            this.m_lvVariants.GridLines = XPTable.Models.GridLines.None;
            resources.ApplyResources(this.m_lvVariants, "m_lvVariants");
            this.m_lvVariants.Name = "m_lvVariants";
            this.m_lvVariants.NoItemsText = global::NorreTra.Properties.Resources.EmptyString;
            this.m_lvVariants.TableModel = this.m_tmVariants;
            this.m_lvVariants.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvVariants_EditingStopped);
            this.m_lvVariants.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvVariants_BeginEditing);
            this.m_lvVariants.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvVariants_KeyDown);
            this.m_lvVariants.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvVariants_CellButtonClicked);
            // 
            // m_gbHolidays
            // 
            this.m_gbHolidays.Controls.Add(this.m_lvPublicHolidays);
            this.m_gbHolidays.Corners.BottomLeft = 3;
            this.m_gbHolidays.Corners.BottomRight = 3;
            this.m_gbHolidays.Corners.TopLeft = 3;
            this.m_gbHolidays.Corners.TopRight = 3;
            this.m_gbHolidays.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.m_gbHolidays.HeaderSize = 16;
            this.m_gbHolidays.Icon = null;
            resources.ApplyResources(this.m_gbHolidays, "m_gbHolidays");
            this.m_gbHolidays.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_gbHolidays.Name = "m_gbHolidays";
            this.m_gbHolidays.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lvPublicHolidays
            // 
            this.m_lvPublicHolidays.ColumnModel = this.m_cmPublicHolidays;
            this.m_lvPublicHolidays.GridLines = XPTable.Models.GridLines.None;
            resources.ApplyResources(this.m_lvPublicHolidays, "m_lvPublicHolidays");
            this.m_lvPublicHolidays.Name = "m_lvPublicHolidays";
            this.m_lvPublicHolidays.NoItemsText = global::NorreTra.Properties.Resources.EmptyString;
            this.m_lvPublicHolidays.TableModel = this.m_tmPublicHolidays;
            this.m_lvPublicHolidays.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvPublicHolidays_EditingStopped);
            this.m_lvPublicHolidays.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvPublicHolidays_BeginEditing);
            this.m_lvPublicHolidays.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvPublicHolidays_KeyDown);
            this.m_lvPublicHolidays.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvPublicHolidays_CellButtonClicked);
            // 
            // m_gbDayTypes
            // 
            this.m_gbDayTypes.Controls.Add(this.m_lvDayTypes);
            this.m_gbDayTypes.Corners.BottomLeft = 3;
            this.m_gbDayTypes.Corners.BottomRight = 3;
            this.m_gbDayTypes.Corners.TopLeft = 3;
            this.m_gbDayTypes.Corners.TopRight = 3;
            this.m_gbDayTypes.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.m_gbDayTypes.HeaderSize = 16;
            this.m_gbDayTypes.Icon = null;
            resources.ApplyResources(this.m_gbDayTypes, "m_gbDayTypes");
            this.m_gbDayTypes.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_gbDayTypes.Name = "m_gbDayTypes";
            this.m_gbDayTypes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lvDayTypes
            // 
            this.m_lvDayTypes.ColumnModel = this.m_cmDayTypes;
            this.m_lvDayTypes.GridLines = XPTable.Models.GridLines.None;
            resources.ApplyResources(this.m_lvDayTypes, "m_lvDayTypes");
            this.m_lvDayTypes.Name = "m_lvDayTypes";
            this.m_lvDayTypes.NoItemsText = global::NorreTra.Properties.Resources.EmptyString;
            this.m_lvDayTypes.TableModel = this.m_tmDayTypes;
            this.m_lvDayTypes.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvDayTypes_EditingStopped);
            this.m_lvDayTypes.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvDayTypes_BeginEditing);
            this.m_lvDayTypes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvDayTypes_KeyDown);
            this.m_lvDayTypes.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvDayTypes_CellButtonClicked);
            // 
            // m_cmbDayOfWeek
            // 
            this.m_cmbDayOfWeek.DbField = null;
            this.m_cmbDayOfWeek.DroppedDown = false;
            this.m_cmbDayOfWeek.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbDayOfWeek, "m_cmbDayOfWeek");
            this.m_cmbDayOfWeek.MaxDropDownItems = 8;
            this.m_cmbDayOfWeek.Name = "m_cmbDayOfWeek";
            this.m_cmbDayOfWeek.SelectedIndex = -1;
            this.m_cmbDayOfWeek.SelectedItem = null;
            this.m_cmbDayOfWeek.ToolTipText = null;
            // 
            // m_rbReferenceDate
            // 
            resources.ApplyResources(this.m_rbReferenceDate, "m_rbReferenceDate");
            this.m_rbReferenceDate.Name = "m_rbReferenceDate";
            this.m_rbReferenceDate.TabStop = true;
            this.m_rbReferenceDate.ToolTipText = null;
            this.m_rbReferenceDate.UseVisualStyleBackColor = true;
            // 
            // m_rbDayOfWeek
            // 
            resources.ApplyResources(this.m_rbDayOfWeek, "m_rbDayOfWeek");
            this.m_rbDayOfWeek.Name = "m_rbDayOfWeek";
            this.m_rbDayOfWeek.TabStop = true;
            this.m_rbDayOfWeek.ToolTipText = null;
            this.m_rbDayOfWeek.UseVisualStyleBackColor = true;
            this.m_rbDayOfWeek.CheckedChanged += new System.EventHandler(this.m_rbDayOfWeek_CheckedChanged);
            // 
            // m_lblOfTheYear
            // 
            resources.ApplyResources(this.m_lblOfTheYear, "m_lblOfTheYear");
            this.m_lblOfTheYear.Name = "m_lblOfTheYear";
            // 
            // m_cmbReferenceDate
            // 
            this.m_cmbReferenceDate.DbField = null;
            this.m_cmbReferenceDate.DroppedDown = false;
            this.m_cmbReferenceDate.IsDbNullable = false;
            this.m_cmbReferenceDate.IsNull = false;
            resources.ApplyResources(this.m_cmbReferenceDate, "m_cmbReferenceDate");
            this.m_cmbReferenceDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbReferenceDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbReferenceDate.Name = "m_cmbReferenceDate";
            this.m_cmbReferenceDate.NotNullFormat = null;
            this.m_cmbReferenceDate.ToolTipText = null;
            this.m_cmbReferenceDate.Value = new System.DateTime(2010, 8, 9, 0, 0, 0, 0);
            // 
            // m_gbTakeAsReference
            // 
            this.m_gbTakeAsReference.Controls.Add(this.m_cmbReferenceDate);
            this.m_gbTakeAsReference.Controls.Add(this.m_cmbDayOfWeek);
            this.m_gbTakeAsReference.Controls.Add(this.m_lblOfTheYear);
            this.m_gbTakeAsReference.Controls.Add(this.m_rbReferenceDate);
            this.m_gbTakeAsReference.Controls.Add(this.m_rbDayOfWeek);
            this.m_gbTakeAsReference.Corners.BottomLeft = 3;
            this.m_gbTakeAsReference.Corners.BottomRight = 3;
            this.m_gbTakeAsReference.Corners.TopLeft = 3;
            this.m_gbTakeAsReference.Corners.TopRight = 3;
            this.m_gbTakeAsReference.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.m_gbTakeAsReference.HeaderSize = 16;
            this.m_gbTakeAsReference.Icon = null;
            resources.ApplyResources(this.m_gbTakeAsReference, "m_gbTakeAsReference");
            this.m_gbTakeAsReference.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_gbTakeAsReference.Name = "m_gbTakeAsReference";
            this.m_gbTakeAsReference.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CalendarGenerationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_gbEvents);
            this.Controls.Add(this.m_gbVariants);
            this.Controls.Add(this.m_gbHolidays);
            this.Controls.Add(this.m_gbDayTypes);
            this.Controls.Add(this.m_gbTakeAsReference);
            this.Name = "CalendarGenerationControl";
            this.m_gbEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvDateEvents)).EndInit();
            this.m_gbVariants.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvVariants)).EndInit();
            this.m_gbHolidays.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvPublicHolidays)).EndInit();
            this.m_gbDayTypes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvDayTypes)).EndInit();
            this.m_gbTakeAsReference.ResumeLayout(false);
            this.m_gbTakeAsReference.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private DrasaNix.LiteGroup m_gbEvents;
        private DrasaNix.LiteTable m_lvDateEvents;
        private DrasaNix.LiteGroup m_gbVariants;
        private DrasaNix.LiteTable m_lvVariants;
        private DrasaNix.LiteGroup m_gbHolidays;
        private DrasaNix.LiteTable m_lvPublicHolidays;
        private DrasaNix.LiteGroup m_gbDayTypes;
        private DrasaNix.LiteTable m_lvDayTypes;
        private DrasaNix.LiteComboBox m_cmbDayOfWeek;
        private DrasaNix.LiteRadioButton m_rbReferenceDate;
        private XPTable.Models.ColumnModel m_cmDayTypes;
        private XPTable.Models.TableModel m_tmDayTypes;
        private XPTable.Models.ColumnModel m_cmPublicHolidays;
        private XPTable.Models.TableModel m_tmPublicHolidays;
        private XPTable.Models.TableModel m_tmVariants;
        private XPTable.Models.TableModel m_tmDateEvents;
        private XPTable.Models.ComboBoxColumn m_chDayTypeId;
        private XPTable.Models.ComboBoxColumn m_chDayTypeVariant;
        private XPTable.Models.ButtonColumn m_chDayTypeAdd;
        private DrasaNix.LiteRadioButton m_rbDayOfWeek;
        private System.Windows.Forms.Label m_lblOfTheYear;
        private DrasaNix.LiteDateTimePicker m_cmbReferenceDate;
        private DrasaNix.LiteGroup m_gbTakeAsReference;
        private XPTable.Models.DateTimeColumn m_chHolidayDate;
        private XPTable.Models.ComboBoxColumn m_chHolidayDayType;
        private XPTable.Models.ButtonColumn m_chHolidayAdd;
        protected XPTable.Models.DateTimeColumn m_chVariantFrom;
        protected XPTable.Models.DateTimeColumn m_chVariantTo;
        protected XPTable.Models.ComboBoxColumn m_chVariantId;
        protected XPTable.Models.ButtonColumn m_chVariantAdd;
        private XPTable.Models.ColumnModel m_cmDateEvents;
        protected XPTable.Models.DateTimeColumn m_chDateEventFrom;
        protected XPTable.Models.DateTimeColumn m_chDateEventTo;
        protected XPTable.Models.ComboBoxColumn m_chDateEventId;
        protected XPTable.Models.ComboBoxColumn m_chDateEventApplyTo;
        protected XPTable.Models.ButtonColumn m_chDateEventAdd;
        private XPTable.Models.ColumnModel m_cmVariants;
    }
}
