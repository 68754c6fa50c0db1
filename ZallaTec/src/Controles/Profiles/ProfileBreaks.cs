namespace ZallaTec.Controles.Profiles {
	using System;
	using System.Windows.Forms;
	using BD;
	using XPTable.Events;
	using XPTable.Models;
	using XPTable.Editors;
	using ZallaTec.Idioma;
	using DrasaNix;
	using System.Drawing;
	using NorreTra.ExtensionMethods;
	using ExtensionMethods;
	using NorreTra.Properties;

	/// <summary>
	/// Class to manage Breaks.
	/// </summary>
	public class ProfileBreaks : ProfileControlBase {

		/// <summary>
		/// Column indexes into each row's cells; the cell arrays built in LoadData, NewBreak and
		/// the add-button handler use this order.
		/// </summary>
		public const int DayTypeIdColumn	= 0;
		public const int BreakIdColumn		= 1;
		public const int BreakAddColumn		= 2;

		#region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private LiteTable m_lvBreaks;
        private ColumnModel m_cmBreaks;
        private TableModel m_tmBreaks;
        private ComboBoxColumn chDayType;
        private ComboBoxColumn chBreak;
        private ButtonColumn chAddBreak;

		/// <summary>
		/// Public constructor.
		/// </summary>
		public ProfileBreaks() {
			// This call is required by the Windows.Forms Designer.
            InitializeComponent();
		}
		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		/// <param name="disposing">Determines when releases unmanaged resources.</param>
		protected override void Dispose( bool disposing ) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileBreaks));
			this.m_lvBreaks = new DrasaNix.LiteTable();
			this.m_cmBreaks = new XPTable.Models.ColumnModel();
			this.chDayType = new XPTable.Models.ComboBoxColumn();
			this.chBreak = new XPTable.Models.ComboBoxColumn();
			this.chAddBreak = new XPTable.Models.ButtonColumn();
			this.m_tmBreaks = new XPTable.Models.TableModel();
			((System.ComponentModel.ISupportInitialize)(this.m_lvBreaks)).BeginInit();
			this.SuspendLayout();
			// 
			// m_lvBreaks
			// 
			this.m_lvBreaks.ColumnModel = this.m_cmBreaks;
			resources.ApplyResources(this.m_lvBreaks, "m_lvBreaks");
			this.m_lvBreaks.FullRowSelect = true;
			this.m_lvBreaks.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
			this.m_lvBreaks.HScroll = false;
			this.m_lvBreaks.Name = "m_lvBreaks";
			this.m_lvBreaks.TableModel = this.m_tmBreaks;
			this.m_lvBreaks.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Highlight;
			this.m_lvBreaks.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_lvBreaks.VScroll = true;
			this.m_lvBreaks.CellDoubleClick += new XPTable.Events.CellMouseEventHandler(this.m_lvBreaks_CellDoubleClick);
			this.m_lvBreaks.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvBreaks_CellButtonClicked);
			this.m_lvBreaks.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvBreaks_BeginEditing);
			this.m_lvBreaks.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvBreaks_EditingStopped);
			this.m_lvBreaks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvBreaks_KeyDown);
			// 
			// m_cmBreaks
			// 
			this.m_cmBreaks.Columns.AddRange(new XPTable.Models.Column[] {
				this.chDayType,
				this.chBreak,
				this.chAddBreak});
			this.m_cmBreaks.HeaderHeight = 28;
			// 
			// chDayType
			// 
			this.chDayType.ApplyEnterpriseStyle = true;
			this.chDayType.CanChangeVisibility = false;
			this.chDayType.MaximumWidth = 310;
			this.chDayType.MinimumWidth = 120;
			resources.ApplyResources(this.chDayType, "chDayType");
			this.chDayType.Width = 310;
			// 
			// chBreak
			// 
			this.chBreak.ApplyEnterpriseStyle = true;
			this.chBreak.CanChangeVisibility = false;
			this.chBreak.MaximumWidth = 310;
			this.chBreak.MinimumWidth = 120;
			resources.ApplyResources(this.chBreak, "chBreak");
			this.chBreak.Width = 310;
			// 
			// chAddBreak
			// 
			this.chAddBreak.CanChangeVisibility = false;
			this.chAddBreak.MaximumWidth = 25;
			this.chAddBreak.MinimumWidth = 25;
			resources.ApplyResources(this.chAddBreak, "chAddBreak");
			this.chAddBreak.Width = 25;
			// 
			// m_tmBreaks
			// 
			this.m_tmBreaks.RowHeight = 25;
			// 
			// ProfileBreaks
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_lvBreaks);
			this.Name = "ProfileBreaks";
			((System.ComponentModel.ISupportInitialize)(this.m_lvBreaks)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Create a query for SQL.
		/// </summary>
		/// <param name="publicProfile">At true, the query is for common profile, another case is for employee profile.</param>
		/// <returns>String with the text for query.</returns>
		private string GetLoadQuery( bool publicProfile ) {
			string query;
			// m_isPublic forces the shared-profile query even when the caller asked for the
			// employee view, so a control marked public never lists employee rows.
			if( publicProfile || m_isPublic ) {
				query = string.Format(
					"SELECT " +
						"p.IdTipoDia, t.Descripcion AS TipoDia, p.IdInterrupcion, i.Descripcion AS Interrupcion, p.Publico " +
					"FROM " +
						"(PERFILES_INTERRUPCIONES{0} p INNER JOIN TIPO_DIA{0} t ON t.Codigo = p.IdTipoDia) INNER JOIN INTERRUPCIONES{0} i ON p.IdInterrupcion = i.Codigo " +
					"WHERE " +
						"(p.IdPerfil = '{1}' AND p.Publico = 1) " +
					"ORDER BY " +
						"p.Publico, p.IdTipoDia",
					m_companyId,
					EscapeSqlValue(m_profileId)
				);
			} else {
				// Employee view: the employee's own rows (Publico = 0) and the profile's shared
				// rows (Publico = 1). Ordering by Publico puts the employee rows first, which the
				// duplicate check in LoadData relies on.
				query = string.Format(
					"SELECT " +
						"p.IdTipoDia, t.Descripcion AS TipoDia, p.IdInterrupcion, i.Descripcion AS Interrupcion, p.Publico " +
					"FROM " +
						"(PERFILES_INTERRUPCIONES{0} p INNER JOIN TIPO_DIA{0} t ON t.Codigo = p.IdTipoDia) INNER JOIN INTERRUPCIONES{0} i ON p.IdInterrupcion = i.Codigo " +
					"WHERE " +
						"(p.IdPerfil = '{1}' AND p.Publico = 0) OR (p.IdPerfil = '{2}' AND p.Publico = 1) " +
					"ORDER BY " +
						"p.Publico, p.IdTipoDia",
					m_companyId,
					EscapeSqlValue(m_employeeId),
					EscapeSqlValue(m_profileId)
				);
			}
			return query;
		}																												//GetLoadQuery
		/// <summary>
		/// Fill the control information.
		/// </summary>
		/// <param name="publicProfile">At true, load common profile.</param>
		/// <returns>At true, load data is a success or at false a failed.</returns>
		protected override bool LoadData( bool publicProfile ) {
			IDB mydb;
			mydb = IDB.Create();

			string driverQuery;

			m_tmBreaks.Rows.Clear();

			driverQuery = GetLoadQuery(publicProfile);
			mydb.Query(driverQuery);
			while (mydb.Read()) {
				Row row = new Row(
					new Cell[] {
						new Cell(mydb.GetString("IdTipoDia") + "-" + mydb.GetString("TipoDia"), mydb.GetString("IdTipoDia")),
						new Cell(mydb.GetString("IdInterrupcion") + "-" + mydb.GetString("Interrupcion"), mydb.GetString("IdInterrupcion")),
						new Cell(string.Empty, Resources.add_button)
					}
				);
				// Only the last row keeps an enabled add button; it is enabled after the read
				// loop.
				row.Cells[BreakAddColumn].Enabled = false;
				// A shared row is skipped when an identical day type and break pair was already
				// added from the employee's own rows, so each pair shows once.
				if (
					mydb.GetBool("Publico") == false
					|| IsEqualRow(row, m_cmBreaks, m_tmBreaks) == false
				) {
					//Special track to relationate row with Employee, when this row is public and not this is a new record.
					if (mydb.GetBool("Publico") && publicProfile == false && m_isPublic == false && IsNewRecord == false) {
						row.ForeColor = SystemColors.GrayText;
						row.Editable = false;
					}
					m_tmBreaks.Rows.Add(row);
				}
			}

			// When any row was read, enable the add button on the last row. With no rows, start
			// from a single blank row instead. The blank row is left out only when the active code
			// is empty.
			if (mydb.HasRows) {
				m_tmBreaks[m_tmBreaks.Rows.Count - 1, BreakAddColumn].Enabled = true;
			} else {
				NewBreak(GetActiveCode(publicProfile) == string.Empty);
			}
			// This runs after the rows are built, so while rows load IsNewRecord still holds the
			// value set by the caller.
			m_isNewRecord = publicProfile;

			mydb.CloseReader();
			return !mydb.HasErrors;
		}																												//LoadData
		/// <summary>
		/// Valid Breaks.
		/// </summary>
		/// <param name="errorMessage">At out, have a a message of error when a valid fail.</param>
		/// <returns>At true, means the Breaks are correct or at false, invalid break information.</returns>
		public bool ValidBreaks( System.Text.StringBuilder errorMessage ) {
			// Row 0 is checked on its own because it may be the placeholder row. A partly filled
			// row 0 fails when it is the only row and its add button is disabled. Note that a
			// fully filled single row also leaves the button disabled after LoadData, so it fails
			// here too.
			if (
				(m_tmBreaks[0, DayTypeIdColumn].SelectedKey != string.Empty)
				|| (m_tmBreaks[0, BreakIdColumn].SelectedKey != string.Empty)
			) {
				if (m_tmBreaks.Rows.Count == 1 && m_tmBreaks[0, BreakAddColumn].Enabled == false) {
					errorMessage.AppendLine(MessageBoxText.InvalidBreak);
					return false;
				}
			}
			// The other rows must have both keys set, except greyed shared rows.
			for (int x = 1; x < m_tmBreaks.Rows.Count; x++) {
				if (m_tmBreaks[x, DayTypeIdColumn].ForeColor != SystemColors.GrayText) {
					if (
						(m_tmBreaks[x, DayTypeIdColumn].SelectedKey == string.Empty)
						|| (m_tmBreaks[x, BreakIdColumn].SelectedKey == string.Empty)
					) {
						errorMessage.AppendLine(MessageBoxText.InvalidBreak);
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Save Breaks in the transaction.
		/// </summary>
		/// <param name="transaction">Transaction to used to save.</param>
		/// <returns>At true, all breaks are correct or at false, means a error for saved.</returns>
		public bool SaveBreaks(IDB transaction) {
			bool saved;
			string
				searchKey = "IdPerfil = '" + EscapeSqlValue(Code) + "' AND Publico = " + m_isPublic.ToStringExt();
			string[]
				keys = new string[] { "IdPerfil", "Publico", "IdInterrupcion", "IdTipoDia" };
			string[] values;

			saved = transaction.TransactionDelete("PERFILES_INTERRUPCIONES[c]", searchKey);
			// The loop stops at the first failed save. The caller's transaction decides whether
			// the earlier delete is kept.
			for (int x = 0; saved && x < m_tmBreaks.Rows.Count; x++) {
				// Rows with no break chosen, and greyed shared rows, are not written.
				if (m_tmBreaks[x, BreakIdColumn].SelectedKey != string.Empty && RowIsApplied(m_tmBreaks.Rows[x])) {
					values = new string[] {
						Code,  //IdPerfil
						m_isPublic.ToStringExt(), //Publico
						m_tmBreaks[x, BreakIdColumn].SelectedKey, //IdInterrupcion
						m_tmBreaks[x, DayTypeIdColumn].SelectedKey, //IdTipoDia
					};
					saved = transaction.TransactionSave("PERFILES_INTERRUPCIONES[c]", keys, values, false);
				}
			}
			return saved;
		}
		/// <summary>
		/// Delete specifics Breaks.
		/// </summary>
		private void DeleteBreaks() {
			int x;
			// Selected rows are walked from last to first so that removing a row does not shift
			// the indexes of the ones still to be visited.
			for (x = m_lvBreaks.SelectedItems.Length - 1; x >= 0; x--) {
				if (RowIsApplied(m_lvBreaks.SelectedItems[x])) {
					// The last remaining row is never removed; it is reset to the None placeholder
					// so the grid keeps a row to edit.
					if (m_tmBreaks.Rows.Count != 1) {
						//If not is the first row, delete with out problem.
						m_tmBreaks.Rows.RemoveAt(m_lvBreaks.SelectedItems[x].Index);
					} else {
						//If is the first row, cleat information in row.
						m_tmBreaks[0, DayTypeIdColumn].Text = Miscelanea.None;
						m_tmBreaks[0, DayTypeIdColumn].SelectedKey = string.Empty;
						m_tmBreaks[0, BreakIdColumn].Text = Miscelanea.None;
						m_tmBreaks[0, BreakIdColumn].SelectedKey = string.Empty;
						m_tmBreaks[0, BreakAddColumn].Enabled = false;
					}
				}
			}
			// Any delete marks the data as changed, even when every selected row was a greyed
			// shared row and nothing was removed.
			m_isNewRecord = true;
			if (m_tmBreaks.Rows.Count > 0) {
				x = m_tmBreaks.Rows.Count - 1;
				// The add button on the last row is enabled only when that row has both keys, so a
				// blank row cannot be followed by another.
				m_tmBreaks[x, BreakAddColumn].Enabled =
					m_tmBreaks[x, DayTypeIdColumn].SelectedKey != string.Empty
					&& m_tmBreaks[x, BreakIdColumn].SelectedKey != string.Empty
				;
			}
		}																												//DeleteBreaks
		/// <summary>
		/// For new Break.
		/// </summary>
		/// <param name="cleanAll">At true, set none to ComboBoxColumn.</param>
		public void NewBreak(bool cleanAll) {
			m_tmBreaks.Rows.Clear();
			// An empty grid is only left when cleanAll is true.
			if (cleanAll == false) {
				Row row = new Row(
					new Cell[] {
						new Cell(Miscelanea.None, string.Empty),
						new Cell(Miscelanea.None, string.Empty),
						new Cell(string.Empty, Resources.add_button)
					}
				);
				row.Cells[BreakAddColumn].Enabled = false;
				m_tmBreaks.Rows.Add(row);
			}
		}																												//NewBreak

		#region Methods Events
		/// <summary>
		///		A cell has been doubleclicked.
		/// </summary>
		private void m_lvBreaks_CellDoubleClick( object sender, XPTable.Events.CellMouseEventArgs ev ) {
			// Double-clicking a greyed shared row takes it over for the employee. It becomes
			// editable and counts as applied, so the next save writes it as an employee row.
			if (m_tmBreaks.Rows[ev.Row].Editable == false) {
				m_tmBreaks.Rows[ev.Row].ForeColor = SystemColors.ControlText;
				m_tmBreaks.Rows[ev.Row].Editable = true;
				m_tmBreaks.Selections.Clear();
				m_isNewRecord = true;
			}
		}																												//m_lvBreaks_CellDoubleClick
		/// <summary>
		/// Button cell clicked.
		/// </summary>
		/// <param name="sender">Element clicked.</param>
		/// <param name="ev">Information extra from event.</param>
		private void m_lvBreaks_CellButtonClicked( object sender, CellButtonEventArgs ev ) {
			// The new row starts blank with its button disabled. The button on the clicked row is
			// disabled as well, so only the newest row can add.
			Row row = new Row(
				new Cell[] {
					new Cell(Miscelanea.None, string.Empty),
					new Cell(Miscelanea.None, string.Empty),
					new Cell(string.Empty, Resources.add_button)
				}
			);
			row.Cells[BreakAddColumn].Enabled = false;
			m_tmBreaks[ev.Cell.Row.Index, BreakAddColumn].Enabled = false;
			m_tmBreaks.Rows.Add(row);
		}																												//m_lvBreaks_CellButtonClicked
		/// <summary>
		/// Routine to manage the some key, this for delete rows.
		/// </summary>
		/// <param name="sender">Sender of the key</param>
		/// <param name="ev">Key pressed</param>
		private void m_lvBreaks_KeyDown( object sender, KeyEventArgs ev ) {
			if (ev.KeyData == Keys.Delete) {
				DeleteBreaks();
			}
		}																												//m_lvBreaks_KeyDown
		/// <summary>
		/// Finished fill cell editor.
		/// </summary>
		private void m_lvBreaks_EditingStopped( object sender, XPTable.Events.CellEditEventArgs ev ) {
			string key2 = string.Empty, key1 = string.Empty;
			ComboBoxCellEditor editor_dt = null, editor_br = null;

			switch (ev.Column) {
				case DayTypeIdColumn:
					// The duplicate check needs both keys. If the other cell in the row is still
					// empty, key1 and key2 stay empty.
					if (m_tmBreaks[ev.Row, BreakIdColumn].Text != string.Empty) {
						editor_dt = (ComboBoxCellEditor)ev.Editor;
						key1 = (ev.Editor as ComboBoxCellEditor).SelectedKey;
						key2 = m_tmBreaks[ev.Row, BreakIdColumn].SelectedKey;
					}
					break;
				case BreakIdColumn:
					if (m_tmBreaks[ev.Row, DayTypeIdColumn].SelectedKey != string.Empty) {
						editor_br = (ComboBoxCellEditor)ev.Editor;
						key1 = m_tmBreaks[ev.Row, DayTypeIdColumn].SelectedKey;
						key2 = (ev.Editor as ComboBoxCellEditor).SelectedKey;
					}
					break;
			}
			// Setting Cancel rejects an edit that would give this row the same day type and break
			// pair as another row. With both keys empty, this also rejects the edit when another
			// row is still a blank placeholder.
			for (int x = 0; ev.Cancel == false && x < m_tmBreaks.Rows.Count; x += 1) {
				if (m_tmBreaks[x, DayTypeIdColumn].SelectedKey == key1 && m_tmBreaks[x, BreakIdColumn].SelectedKey == key2 && ev.Row != x) {
					ev.Cancel = true;
				}
			}
			if (m_tmBreaks.Rows.Count > 0 && ev.Cancel == false) {
				// The add button's state is worked out for the last row only, and read from the
				// editor text because the edited cell has not been committed yet.
				int x = m_tmBreaks.Rows.Count - 1;
				bool rowComplete = false;
				if (editor_dt != null) {
					rowComplete = editor_dt.Text != Miscelanea.None && m_tmBreaks[x, BreakIdColumn].SelectedKey != "";
				} else if (editor_br != null) {
					rowComplete = editor_br.Text != Miscelanea.None && m_tmBreaks[x, DayTypeIdColumn].SelectedKey != "";
				}
				m_tmBreaks[x, BreakAddColumn].Enabled = rowComplete;
			}
			if (ev.Cancel == false) {
				m_isNewRecord = true;
			}
		}																												//m_lvBreaks_EditingStopped
		/// <summary>
		/// Set the editor for cell.
		/// </summary>
		private void m_lvBreaks_BeginEditing( object sender, XPTable.Events.CellEditEventArgs ev ) {
			if (ev.Editor is ComboBoxCellEditor) {
				string query_Table = string.Empty;
				ComboBoxCellEditor editor = (ComboBoxCellEditor)ev.Editor;
				switch (ev.Column) {
					case DayTypeIdColumn:
						query_Table = "TIPO_DIA[c]";
						break;
					case BreakIdColumn:
						query_Table = "INTERRUPCIONES[c]";
						break;
				}
				// The choices are reloaded from the database every time a combo cell opens, so
				// they follow the current catalog.
				IDB mydb = IDB.Create();
				editor.ClearItems();
				mydb.Query("SELECT Codigo, Descripcion FROM " + query_Table);
				while (mydb.Read()) {
					editor.AddItem(mydb.GetString("Codigo"), mydb.GetString("Codigo") + " - " + mydb.GetString("Descripcion"));
				}
				mydb.CloseReader();
				if (mydb.HasErrors) {
					MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}																												//m_lvBreaks_BeginEditing
		#endregion
	}																				//ProfileBreaks
}																					//Controles.Profiles.Controles
