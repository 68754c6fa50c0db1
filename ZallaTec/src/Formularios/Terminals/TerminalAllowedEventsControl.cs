/*
 * A Windows Forms user control that edits the allowed pairs of day type and event for one
 * terminal, stored in the TERM_INC_PERMI table of the current company. ClearScreen or LoadEvents
 * sets the device id and fills the table model. Each row's Tag holds a TerminalAllowedEvent, which
 * the edit handlers update as the combo boxes change. Save deletes the terminal's stored rows and
 * writes the valid ones again through the caller's transaction, using the device id from the last
 * ClearScreen or LoadEvents call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


using XPTable.Models;
using XPTable.Editors;
using XPTable.Events;


using TelneBex.Punches.Terminals;
using NorreTra.Properties;
using BD;

namespace ZallaTec.Formularios.Terminals
{
	/// <summary>
	/// Summary description for TerminalAllowedEventsControl.
	/// </summary>
	public class TerminalAllowedEventsControl : System.Windows.Forms.UserControl
	{
		#region Constants
		/// <summary>
		/// Column indexes used both when inserting cells in CreateRowFromTerminalEvent and when
		/// switching on e.Column in the handlers, so they must match the order in which the columns
		/// are added to m_cmEvents.
		/// </summary>
		private const int DAY_TYPE_COLUMN	= 0;
		private const int EVENT_ID_COLUMN	= 1;
		private const int ADD_COLUMN		= 2;
		#endregion

		#region Fields
		/// <summary>
		/// Terminal being edited; Save uses it in its delete filter, and new blank rows use it too.
		/// </summary>
		private string m_deviceId;

		private System.ComponentModel.IContainer components;
		private DrasaNix.LiteTable m_lvEvents;
		private TableModel m_tmEvents;
		private ColumnModel m_cmEvents;
		private ComboBoxColumn m_chEvent;
		private ComboBoxColumn m_chDayType;
		private ButtonColumn m_chAddButton;

		#endregion

		#region Constructors

		public TerminalAllowedEventsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

		#region Methods
		
		public void ClearScreen(string deviceId)
		{
			m_deviceId = deviceId;
			m_tmEvents.Rows.Clear();
			
			// With an empty device id the table is left with no rows.
			if (deviceId != string.Empty)
			{
				m_tmEvents.Rows.Add(this.CreateEmptyRow());
			}
		}

		public bool LoadEvents(string deviceId)
		{
			m_deviceId = deviceId;
			IDB dataBase = IDB.Create();

			// Every table name gets the company id appended, and the device id has its quotes
			// doubled, so a'b becomes a''b.
			string query = string.Format("SELECT t.*, i.Descripcion DescripcionIncidencia, d.Descripcion DescripcionDia FROM (TERM_INC_PERMI{0} t INNER JOIN TIPO_DIA{0} d ON d.Codigo = t.IdTipoDia) " +
				"INNER JOIN INCIDENCIAS{0} i ON i.Codigo = t.IdIncidencia WHERE IdTerminal = '{1}'", DrasaNix.Template.companyId, EscapeSqlValue(m_deviceId));

			dataBase.Query(query);

			m_tmEvents.Rows.Clear();

			while (dataBase.Read())
			{
				Row row;
				// Cells show "code - description", e.g. day type 01 described as Holiday gives "01
				// - Holiday", while the code itself goes into the cell's data.
				string dayTypeDescription = dataBase.GetString("IdTipoDia") + " - " + dataBase.GetString("DescripcionDia");
				string eventDescription = dataBase.GetString("IdIncidencia") + " - " + dataBase.GetString("DescripcionIncidencia");
				row = this.CreateRowFromTerminalEvent(new TerminalAllowedEvent() { DayTypeId = dataBase.GetString("IdTipoDia"), DeviceId = deviceId, 
					EventId = dataBase.GetString("IdIncidencia") }, dayTypeDescription, eventDescription);
				m_tmEvents.Rows.Add(row);
			}

			dataBase.CloseReader();

			// Leaves one blank row to edit when the terminal has nothing stored.
			if (m_tmEvents.Rows.Count == 0)
			{
				m_tmEvents.Rows.Add(this.CreateEmptyRow());
			}
			
			// Reports only the database error flag; any rows read before an error stay in the
			// table.
			return !dataBase.HasErrors;
		}

		public bool Save(IDB transaction)
		{
			bool ok;
			// The whole stored set is replaced. The loop skips invalid rows, such as blank ones,
			// and stops at the first failed save, returning false.
			ok = transaction.TransactionDelete("TERM_INC_PERMI" + DrasaNix.Template.companyId, "IdTerminal = '" + EscapeSqlValue(m_deviceId) + "'");
			for (int i = 0; (ok) && (i < m_tmEvents.Rows.Count); i++)
			{
				TerminalAllowedEvent terminalEvent = (TerminalAllowedEvent)m_tmEvents.Rows[i].Tag;
				if (terminalEvent.IsValidTerminalAllowedEvent)
				{
					ok = terminalEvent.Save(DrasaNix.Template.companyId, transaction);
				}
			}
			
			return ok;
		}

		private static string EscapeSqlValue(string value)
		{
			// A null value is returned unchanged.
			return value == null ? null : value.Replace("'", "''");
		}

		private Row CreateRowFromTerminalEvent(TerminalAllowedEvent terminalEvent)
		{
			return this.CreateRowFromTerminalEvent(terminalEvent, string.Empty, string.Empty);
		}

		private Row CreateRowFromTerminalEvent(TerminalAllowedEvent terminalEvent, string dayTypeDescription, string eventDescription)
		{
			Row row = new Row();

			// Each cell's text is the description and its data is the id code.
			row.Cells.Insert(DAY_TYPE_COLUMN, new Cell(dayTypeDescription, terminalEvent.DayTypeId));
			row.Cells.Insert(EVENT_ID_COLUMN, new Cell(eventDescription, terminalEvent.EventId));

			row.Cells.Insert(ADD_COLUMN, new Cell(string.Empty, Resources.add_button));
			// The add button works only once the row holds a valid event.
			row.Cells[ADD_COLUMN].Enabled = terminalEvent.IsValidTerminalAllowedEvent;
			row.Tag = terminalEvent;

			return row;
		}

		private Row CreateEmptyRow()
		{
			return CreateRowFromTerminalEvent(new TerminalAllowedEvent() { DeviceId = m_deviceId });
		}


		#endregion

		#region Events

		/// <summary>
		/// Fills the combo editor with codes just before a day type or event cell is edited; other
		/// columns return at once.
		/// </summary>
		private void m_lvEvents_BeginEditing(object sender, XPTable.Events.CellEditEventArgs e)
		{
			IDB database = IDB.Create();

			switch(e.Column)
			{
				case DAY_TYPE_COLUMN:
					database.Query("SELECT Codigo, Descripcion FROM TIPO_DIA" + DrasaNix.Template.companyId);
					break;
				case EVENT_ID_COLUMN:
					// Lists only events that allow punches and leaves out code 0000.
					database.Query("SELECT Codigo, Descripcion FROM INCIDENCIAS" + DrasaNix.Template.companyId + " WHERE PermiteFichaje = 1 AND Codigo <> '0000'");
					break;
				default: 
					return;
			}

			ComboBoxCellEditor comboBox = (ComboBoxCellEditor)e.Editor;

			comboBox.ClearItems();

			while (database.Read())
			{
				comboBox.AddItem(database.GetString("Codigo"), database.GetString("Codigo") + " - " + database.GetString("Descripcion"));
			}

			database.CloseReader();

			// Errors are shown, but the editor still opens with whatever items were read.
			if (database.HasErrors)
			{
				MessageBox.Show(IDB.Err.Description, this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void m_lvEvents_EditingStopped(object sender, XPTable.Events.CellEditEventArgs e)
		{
			TerminalAllowedEvent terminalEvent = (TerminalAllowedEvent)e.Cell.Row.Tag;
			switch(e.Column)
			{
				case DAY_TYPE_COLUMN:
					// SelectedKey is the code passed first to AddItem in BeginEditing.
					terminalEvent.DayTypeId = (e.Editor as ComboBoxCellEditor).SelectedKey;
					break;
				case EVENT_ID_COLUMN:
					terminalEvent.EventId = (e.Editor as ComboBoxCellEditor).SelectedKey;
					break;
			}

			e.Cell.Row.Cells[ADD_COLUMN].Enabled = terminalEvent.IsValidTerminalAllowedEvent;
			e.Cell.Row.Tag = terminalEvent;
		}

		private void m_lvEvents_CellButtonClicked(object sender, XPTable.Events.CellButtonEventArgs e)
		{
			// Any enabled add button appends one blank row at the end, whichever row it sits on.
			m_tmEvents.Rows.Add(CreateEmptyRow());
		}



		private void m_lvEvents_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Delete)
			{
				// Every selected row is removed, so it is also left out of the next Save.
				m_tmEvents.Rows.RemoveRange(m_lvEvents.SelectedItems);
			}
		}

		#endregion

		#region IDisposable Members

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TerminalAllowedEventsControl));
			this.m_chDayType = new XPTable.Models.ComboBoxColumn();
			this.m_chEvent = new XPTable.Models.ComboBoxColumn();
			this.m_chAddButton = new XPTable.Models.ButtonColumn();
			this.m_lvEvents = new DrasaNix.LiteTable();
			this.m_cmEvents = new XPTable.Models.ColumnModel();
			this.m_tmEvents = new XPTable.Models.TableModel();
			((System.ComponentModel.ISupportInitialize)(this.m_lvEvents)).BeginInit();
			this.SuspendLayout();
			// 
			// m_chDayType
			// 
			this.m_chDayType.ApplyEnterpriseStyle = true;
			this.m_chDayType.CanChangeVisibility = false;
			this.m_chDayType.MaximumWidth = 280;
			this.m_chDayType.MinimumWidth = 200;
			resources.ApplyResources(this.m_chDayType, "m_chDayType");
			// 
			// m_chEvent
			// 
			this.m_chEvent.ApplyEnterpriseStyle = true;
			this.m_chEvent.CanChangeVisibility = false;
			this.m_chEvent.MaximumWidth = 280;
			this.m_chEvent.MinimumWidth = 200;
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
			this.m_lvEvents.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
			this.m_lvEvents.HScroll = false;
			this.m_lvEvents.Name = "m_lvEvents";
			this.m_lvEvents.TableModel = this.m_tmEvents;
			this.m_lvEvents.VScroll = true;
			this.m_lvEvents.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvEvents_CellButtonClicked);
			this.m_lvEvents.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvEvents_BeginEditing);
			this.m_lvEvents.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvEvents_EditingStopped);
			this.m_lvEvents.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvEvents_KeyDown);
			// 
			// m_cmEvents
			// 
			this.m_cmEvents.Columns.AddRange(new XPTable.Models.Column[] {
																			 this.m_chDayType,
																			 this.m_chEvent,
																			 this.m_chAddButton});
			this.m_cmEvents.HeaderHeight = 28;
			// 
			// m_tmEvents
			// 
			this.m_tmEvents.RowHeight = 25;
			// 
			// TerminalAllowedEventsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_lvEvents);
			this.Name = "TerminalAllowedEventsControl";
			((System.ComponentModel.ISupportInitialize)(this.m_lvEvents)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
