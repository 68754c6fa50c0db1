namespace ZallaTec.Formularios.Terminals
{
    partial class TerminalEventsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DrasaNix.LiteTable m_lvEvents;
        private XPTable.Models.TableModel m_tmEvents;
        private XPTable.Models.ColumnModel m_cmEvents;
        private XPTable.Models.TimeColumn m_chFrom;
        private XPTable.Models.TimeColumn m_chTo;
        private XPTable.Models.ComboBoxColumn m_chEvent;
        private XPTable.Models.ComboBoxColumn m_chDayType;
        private XPTable.Models.ButtonColumn m_chAddButton;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TerminalEventsControl));
            this.m_chFrom = new XPTable.Models.TimeColumn();
            this.m_chTo = new XPTable.Models.TimeColumn();
            this.m_chDayType = new XPTable.Models.ComboBoxColumn();
            this.m_chEvent = new XPTable.Models.ComboBoxColumn();
            this.m_chAddButton = new XPTable.Models.ButtonColumn();
            this.m_lvEvents = new DrasaNix.LiteTable();
            this.m_cmEvents = new XPTable.Models.ColumnModel();
            this.m_tmEvents = new XPTable.Models.TableModel();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvEvents)).BeginInit();
            this.SuspendLayout();
            // 
            // m_chFrom
            // 
            this.m_chFrom.CanChangeVisibility = false;
            this.m_chFrom.Format = "hh:mm";
            this.m_chFrom.IsNullable = false;
            this.m_chFrom.MaximumWidth = 80;
            this.m_chFrom.MinimumWidth = 75;
            resources.ApplyResources(this.m_chFrom, "m_chFrom");
            // 
            // m_chTo
            // 
            this.m_chTo.CanChangeVisibility = false;
            this.m_chTo.Format = "hh:mm";
            this.m_chTo.IsNullable = false;
            this.m_chTo.MaximumWidth = 80;
            this.m_chTo.MinimumWidth = 75;
            resources.ApplyResources(this.m_chTo, "m_chTo");
            // 
            // m_chDayType
            // 
            this.m_chDayType.ApplyEnterpriseStyle = true;
            this.m_chDayType.CanChangeVisibility = false;
            this.m_chDayType.MaximumWidth = 202;
            this.m_chDayType.MinimumWidth = 170;
            resources.ApplyResources(this.m_chDayType, "m_chDayType");
            // 
            // m_chEvent
            // 
            this.m_chEvent.ApplyEnterpriseStyle = true;
            this.m_chEvent.CanChangeVisibility = false;
            this.m_chEvent.MaximumWidth = 202;
            this.m_chEvent.MinimumWidth = 170;
            resources.ApplyResources(this.m_chEvent, "m_chEvent");
            // 
            // m_chAddButton
            // 
            this.m_chAddButton.CanChangeVisibility = false;
            this.m_chAddButton.MaximumWidth = 25;
            this.m_chAddButton.MinimumWidth = 25;
            resources.ApplyResources(this.m_chAddButton, "m_chAddButton");
            // 
            // m_lvEvents
            // 
            this.m_lvEvents.ColumnModel = this.m_cmEvents;
            resources.ApplyResources(this.m_lvEvents, "m_lvEvents");
            this.m_lvEvents.FullRowSelect = true;
            this.m_lvEvents.GridLines = XPTable.Models.GridLines.Both;
            this.m_lvEvents.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
            this.m_lvEvents.HScroll = false;
            this.m_lvEvents.Name = "m_lvEvents";
            this.m_lvEvents.TableModel = this.m_tmEvents;
            this.m_lvEvents.VScroll = true;
            this.m_lvEvents.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvEvents_CellButtonClicked);
            this.m_lvEvents.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvEvents_BeginEditing);
            this.m_lvEvents.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvEvents_EditingStopped);
            // 
            // m_cmEvents
            // 
            this.m_cmEvents.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_chFrom,
            this.m_chTo,
            this.m_chDayType,
            this.m_chEvent,
            this.m_chAddButton});
            this.m_cmEvents.HeaderHeight = 28;
            // 
            // m_tmEvents
            // 
            this.m_tmEvents.RowHeight = 25;
            // 
            // TerminalEventsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lvEvents);
            this.Name = "TerminalEventsControl";
            ((System.ComponentModel.ISupportInitialize)(this.m_lvEvents)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
