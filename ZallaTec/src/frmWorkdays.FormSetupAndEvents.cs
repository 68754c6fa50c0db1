/*
 * Drives the workday editing form: it seeds its editable grids, loads combos and the workday list,
 * applies edit privileges, and reacts to user events. The grids for rotatives, variants, payroll
 * and incident limits share one pattern. A cell button appends a new row and disables the clicked
 * button. BeginEditing fills that column's combo from the database, leaving out values already
 * used in other rows. EditingStopped then validates the edit and re-enables the add button on the
 * last row. Radio-button and checkbox handlers keep the workday type and the visibility and
 * enabled state of dependent panels consistent with the user's choices.
 */
#region

using System;
using System.IO;
using System.Windows.Forms;
using BD;
using CommonData;
using Communication;
using DbTransferUserInterface;
using LiteControls.Forms;
using Library.ExtensionMethods;
using Shared.Common;
using SoftwareType = Shared.Common.SoftwareType;
using Utils;
using XPTable.Events;
using XPTable.Models;
using DrasaNix;
using ZallaTec.Idioma;
using TelneBex.Forms;
using NorreTra;
using NorreTra.Databases;
using NorreTra.Workday;

#endregion

namespace ZallaTec
{
	/// <summary>
	///     Descripción breve de frmWorkdays.
	/// </summary>
	public partial class frmWorkdays : StandardFormWithTabTemplate
	{
		/// <summary>
		///     Crea un nuevo array de máximos y mínimos de incidencias.
		/// </summary>
		private void NewMaxMinTime()
		{
			// Resets the incident-limit grid to a single blank row. Its seven cells match the rows
			// added by m_lvMaxMinTime_CellButtonClicked: two incident combos, a min/max selector
			// defaulting to "0", a checkbox, a "0000" text cell, another checkbox and the add
			// button.
			this.m_tmMaxMinTime.Rows.Clear();
			XPTable.Models.Row item = new XPTable.Models.Row(new XPTable.Models.Cell[]
			{
				new XPTable.Models.Cell(Miscelanea.NoneF, string.Empty),
				new XPTable.Models.Cell(Miscelanea.NoneF, string.Empty),
				new XPTable.Models.Cell(Miscelanea.MinimumTime, "0"),
				new XPTable.Models.Cell(string.Empty, true),
				new XPTable.Models.Cell("0000"),
				new XPTable.Models.Cell(string.Empty, true),
				new XPTable.Models.Cell(string.Empty, Properties.Resources.add_button)
			});
			// The add button of the seed row starts disabled, so a second row cannot be appended
			// before this one has content.
			item.Cells[6].Enabled = false;

			this.m_tmMaxMinTime.Rows.Add(item);
		}

		/// <summary>
		///     Crea un nuevo array de máximos y mínimos de incidencias de usuario, its (Interrupción, Salida repentina, Entrada tardía,
		///     Salida temprana)
		/// </summary>
		private void NewIncidentLimits()
		{
            // Leaves the user-incident grid with one blank row whose last cell is the disabled add
            // button.
            this.m_tmEvents.Rows.Clear();
			m_tmEvents.Rows.Clear();
			XPTable.Models.Row item = new XPTable.Models.Row(new[]
			{
				new XPTable.Models.Cell(Miscelanea.None, string.Empty),
				new XPTable.Models.Cell(string.Empty),
				new XPTable.Models.Cell(string.Empty),
				new XPTable.Models.Cell(Miscelanea.None, string.Empty),
				new XPTable.Models.Cell(string.Empty, Properties.Resources.add_button)
			});
			item.Cells[4].Enabled = false;
			this.m_tmEvents.Rows.Add(item);
		}

		protected override bool LoadFormStuff()
		{
			// The calls short-circuit: if the breaks combo fails to load, the incidents combo is
			// not loaded and false is returned.
			bool ret = this.LoadBreaks();
			if (ret)
				ret = this.LoadComboUserIncidents();
			return ret;
		}

		/// <summary>
		/// Rellena los RadioButtons del RadioButtonGroup de ListenersStart
		/// </summary>
		private void FillBoundsEventStartGroup()
		{
			// Each radio button is registered with its position in the group, 0 for starting with
			// a punch and 1 for starting at session end.
			this.m_gbStartEvent.AddRadioButton(0, this.m_rbStartWithPunch);
			this.m_gbStartEvent.AddRadioButton(1, this.m_rbStartOnSessionEnding);
		}
		
		/// <summary>
		/// Rellena los RadioButtons del RadioButtonGroup de ListenersClose
		/// </summary>
		private void FillBoundsEventEndingGroup()
		{
			// Positions 0 to 2 in the closing group; position 2 (close after max hours) also
			// drives m_udMaxHours through m_rbCloseMaxHours_CheckedChanged.
			this.m_gbCloseEvent.AddRadioButton(0, this.m_rbCloseOnNextPunch);
			this.m_gbCloseEvent.AddRadioButton(1, this.m_rbCloseOnSessionStart);
			this.m_gbCloseEvent.AddRadioButton(2, this.m_rbCloseMaxHours);
		}

		private void FillWorkdayTypeGroup()
		{
			// Positions 0 to 2 in the shift-type group; checking a button updates workdayType
			// through the CheckedChanged handlers below.
			this.m_gbShiftType.AddRadioButton(0, this.m_rbDiurnal);
			this.m_gbShiftType.AddRadioButton(1, this.m_rbNocturnal);
			this.m_gbShiftType.AddRadioButton(2, this.m_rbRotative);
		}

		private bool LoadBreaks()
		{
			// The combo is cleared and given a "No" entry first, so that entry always precedes the
			// breaks read from the database.
			m_cmbBreaks.Clear();
			m_cmbBreaks.AddItem(Miscelanea.None, "No");

			return ComboManager.FillCombo(m_cmbBreaks, false, ComboItems.CbBreaks);
		}

		/// <summary>
		/// Habilitar los controles después de leer los datos
		/// </summary>
		protected override void EnableControlsAfterRead()
		{
			// Root users get the base behaviour; every other user has the action buttons set from
			// their employee privilege instead.
			if (UserInfo.Root)
				base.EnableControlsAfterRead();
			else
				this.SetPrivileges();
		}

		/// <summary>
		/// Establece los privilegios
		/// </summary>
		private void SetPrivileges()
		{
			if (UserInfo.Root)
			{
				m_cmdNew.Enabled = true;
				m_cmdSave.Enabled = true;
				m_cmdDelete.Enabled = true;
				this.m_cmdAccept.Enabled = true;
			}
			else
			{
				// For non-root users each of the four buttons is enabled only when
				// EmployeesPrivilege is exactly Change; any other access level leaves them
				// disabled.
				m_cmdNew.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Change;
				m_cmdSave.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Change;
				m_cmdDelete.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Change;
				this.m_cmdAccept.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Change;
			}
		}

		/// <summary>
		///     Carga la lista
		/// </summary>
		protected override bool LoadListview()
		{
			IDB readerCode;
			// Only workdays that pass Privileges.CanSeeWorkday for their code are listed; hidden
			// ones are skipped without touching the grid.
			readerCode = ComboManager.GetReader(ComboItems.CbWorkdays);
			m_tmItems.Rows.Clear();
			string[] itemList;
			while (readerCode.Read())
			{
                if (Privileges.CanSeeWorkday(readerCode.GetString("Codigo")))
				{
					itemList = new[]
					{
						readerCode.GetString("Codigo"),
						readerCode.GetString("Descripcion")
					};
					XPTable.Models.Row item = new XPTable.Models.Row(itemList);
					m_tmItems.Rows.Add(item);
				}
			}

			// The reader is closed before NewRecord(true) resets the form to a blank record. The
			// result reflects only errors seen by this reader.
			readerCode.CloseReader();
			this.NewRecord(true);

			return !readerCode.HasErrors;
		}

        private bool LoadComboUserIncidents()
		{
			// Unlike LoadBreaks, the combo is not cleared here, and true is passed as the second
			// argument to FillCombo.
			return ComboManager.FillCombo(m_cmbUserIncidents, true, ComboItems.CbIncidents);
		}

		/// <summary>
		/// Cambia el color de los botones de añadir variantes a deshabilitado si no hay otras horarios o filas de variantes
		/// </summary>
		/// <param name="firstVariant">Primera variante</param>
		private void CheckVariants(string firstVariant)
		{
			// The variants checkbox stays usable only when the grid has rows and the given key is
			// non-empty. Otherwise it is unchecked as well as disabled, so a checked-but-disabled
			// state cannot remain.
			bool availableVariant = !(m_tmVariants.Rows.Count == 0 || string.IsNullOrEmpty(firstVariant));
			if (!availableVariant)
				m_chkVariants.Checked = false;
			m_chkVariants.Enabled = availableVariant;
		}

		private void m_cmbUserIncidents_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Selecting any incident ticks the obligatory-attendance box; clearing the selection
			// (index -1) unticks it. Together with m_chkObligatoryAttendance_CheckedChanged this
			// keeps the combo and the box in step.
			m_chkObligatoryAttendance.Checked = m_cmbUserIncidents.SelectedIndex != -1;
		}

		private void m_cmdCopy1_Click(object sender, EventArgs e)
		{

			// Copies the first session's entry and exit times into the first obligatory-attendance
			// range. A null field is skipped, so the matching target keeps its previous value.
			if (!this.m_udEntry1.IsNull)
				this.m_cmbObligatoryAttendanceFrom1.Value = this.m_udEntry1.Value;

			if (!this.m_udExit1.IsNull)
				this.m_cmbObligatoryAttendanceTo1.Value = this.m_udExit1.Value;

		}

		private void m_cmdCopy2_Click(object sender, EventArgs e)
		{
			// Same copy as m_cmdCopy1_Click for the second session; each side is copied
			// independently.
			if (!this.m_udEntry2.IsNull)
				this.m_cmbObligatoryAttendanceFrom2.Value = this.m_udEntry2.Value;

			if (!this.m_udExit2.IsNull)
				this.m_cmbObligatoryAttendanceTo2.Value = this.m_udExit2.Value;
		}

		private void udSecondSession_IsNullChanged(object sender, EventArgs e)
		{
			if (this.noSecondSession != ((DateUpDown) sender).IsNull)
			{
				this.noSecondSession = ((DateUpDown) sender).IsNull;
				this.m_udEarlyEntry2.IsNull = noSecondSession;
				this.m_udLateEntry2.IsNull = noSecondSession;
				this.m_udEntry2.IsNull = noSecondSession;
				this.m_udEarlyExit2.IsNull = noSecondSession;
				this.m_udLateExit2.IsNull = noSecondSession;
				this.m_udExit2.IsNull = noSecondSession;
				this.m_udTotalTime2.IsNull = noSecondSession;
			}
		}


		private void m_rbDiurnal_CheckedChanged(object sender, EventArgs e)
		{
            // CheckedChanged fires on both check and uncheck, so workdayType is only assigned by
            // the button being checked.
            if (this.m_rbDiurnal.Checked)
                this.workdayType = NorreTra.Workday.WorkdayType.Diurnal;
		}

		private void m_rbNocturnal_CheckedChanged(object sender, EventArgs e)
		{
            if (this.m_rbNocturnal.Checked)
                this.workdayType = NorreTra.Workday.WorkdayType.Nocturnal;
		}

		private void m_rbRotative_CheckedChanged(object sender, EventArgs e)
		{
            // Choosing rotative sets the type and seeds the rotatives grid through NewRotative.
            if (this.m_rbRotative.Checked)
            {
                this.workdayType = NorreTra.Workday.WorkdayType.Rotative;
                this.NewRotative();
            }

			// Runs on both check and uncheck: the session and limit panels show only for
			// non-rotative workdays, and the rotatives grid only for rotative ones.
			this.m_gbFirstSession.Visible = !m_rbRotative.Checked;
			this.m_gbSecondSession.Visible = !m_rbRotative.Checked;
            this.m_gbWorkdayLimits.Visible = !m_rbRotative.Checked;
			this.m_lvRotatives.Visible = m_rbRotative.Checked;
		}

		private void m_cmdAssign_Click(object sender, EventArgs e)
		{
			// Assignment needs a saved workday, so nothing opens while newRecord is true.
			if (!this.newRecord)
			{
				frmWorkdaysAssign.Open(this.code, this.m_txtDescription.Text, ApplyAssign.Assign, AssignItem.Workday);
			}
		}

		private void m_chkObligatoryAttendance_CheckedChanged(object sender, EventArgs e)
		{
			this.m_gbObligatoryAttendance1.Enabled = m_chkObligatoryAttendance.Checked;
			this.m_gbObligatoryAttendance2.Enabled = m_chkObligatoryAttendance.Checked;
			// Disabling the panels also clears their times. Resetting the incident combo to -1
			// raises its SelectedIndexChanged, which sets Checked to false again; that value is
			// already false, so the two handlers do not loop.
			if (!m_gbObligatoryAttendance1.Enabled)
				this.ClearObligatoryTimePanel();
			if (!this.m_chkObligatoryAttendance.Checked)
				this.m_cmbUserIncidents.SelectedIndex = -1;
		}

		private void m_rbCloseMaxHours_CheckedChanged(object sender, EventArgs e)
		{
			// The max-hours field is editable only while closing after max hours is the chosen
			// option.
			this.m_udMaxHours.Enabled = this.m_rbCloseMaxHours.Checked;
		}

		private void m_chkJustifyOutWorkday_CheckedChanged(object sender, EventArgs e)
		{
			// Both event groups are editable only while justifying outside the workday is checked.
			this.m_gbStartEvent.Enabled = this.m_chkJustifyOutWorkday.Checked;
			this.m_gbCloseEvent.Enabled = this.m_chkJustifyOutWorkday.Checked;
		}


		private void m_chkJustifyFromStart_CheckedChanged(object sender, EventArgs e)
		{
			// When unchecked, the combo is hidden and reset to CompleteHours. The key is the
			// enum's numeric value as text, which is what GetHashCode returns for an enum.
			m_cmbJustifyFromStart.Visible = m_chkJustifyFromStart.Checked;
			if(!m_chkJustifyFromStart.Checked)
				m_cmbJustifyFromStart.SelectItem(JustifyIncidentsTypeValue.CompleteHours.GetHashCode().ToString());
		}

		private void m_chkJustifyEntryEvent_CheckedChanged(object sender, EventArgs e)
		{
			// Same pattern as above: when hidden, the entry-event combo falls back to the Allows
			// option, keyed by its numeric value.
			m_cmbJustifyEntryEvent.Visible = m_chkJustifyEntryEvent.Checked;
			if (!m_chkJustifyEntryEvent.Checked)
				m_cmbJustifyEntryEvent.SelectItem(JustifyEntryEventTypeValue.Allows.GetHashCode().ToString());
		}

		private void m_lvRotatives_CellButtonClicked(object sender, CellButtonEventArgs e)
		{
			// New rotative row: a workday combo, an interruption combo and the add button. Both
			// the clicked row's button and the new row's start disabled until
			// m_lvRotatives_EditingStopped re-enables the last one.
			XPTable.Models.Row item = new XPTable.Models.Row(new[]
			{
				new XPTable.Models.Cell(Miscelanea.None, string.Empty),
				new XPTable.Models.Cell(Miscelanea.NoneF, string.Empty),
				new XPTable.Models.Cell(string.Empty, Properties.Resources.add_button)
			});
			m_tmRotatives.Rows[e.Cell.Row.Index].Cells[2].Enabled = false;
			item.Cells[2].Enabled = false;
			m_tmRotatives.Rows.Add(item);
		}

		private void m_lvRotatives_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyData is compared, so Delete pressed with a modifier does not delete.
			if (e.KeyData == Keys.Delete)
				this.DeleteRotatives();
		}

		private void m_lvRotatives_BeginEditing(object sender, CellEditEventArgs e)
		{
			XPTable.Editors.ComboBoxCellEditor editor = (XPTable.Editors.ComboBoxCellEditor) e.Editor;
			BD.IDB myReader;

			string codigo;
			string descripcion;
			string itemText;
			string sql;
			myReader = BD.IDB.Create();
			editor.ClearItems();

			// Column 0 lists workdays other than the current one and not of the current
			// workdayType; the current code is escaped by doubling quotes. Column 1 lists
			// interruptions. Any other column runs no query.
			switch (e.Column)
			{
				case 0:
					sql = "SELECT Codigo, Descripcion FROM HORARIOS" + DrasaNix.Template.companyId + " " +
					      string.Format("WHERE Codigo <> '{0}' AND TipoHorario <> {1} ", (this.code ?? string.Empty).Replace("'", "''"), (int)this.workdayType) + "ORDER BY Codigo";
					myReader.Query(sql);
					// Only the last row gets a blank entry, so clearing a selection is possible
					// there but not in earlier rows.
					if (e.Row == m_tmRotatives.Rows.Count - 1)
						editor.AddItem(string.Empty, Miscelanea.None);
					break;
				case 1:
					sql = "SELECT Codigo, Descripcion FROM INTERRUPCIONES" + DrasaNix.Template.companyId + " " +
					      "ORDER BY Codigo";
					myReader.Query(sql);
					if (e.Row == m_tmRotatives.Rows.Count - 1)
						editor.AddItem(string.Empty, Miscelanea.NoneF);
					break;
			}

			while (myReader.Read())
			{
				codigo = myReader.GetString("Codigo");
				descripcion = myReader.GetString("Descripcion");
				itemText = codigo + "-" + descripcion;

				// Workdays (column 0) whose "code-description" text already appears in the grid
				// are left out, so a workday is used once; interruptions can repeat.
				if (e.Column != 0 || m_tmRotatives.Rows.IndexOf(itemText, 0) == -1)
				{
					editor.AddItem(codigo, itemText);
				}
			}

			// Errors are reported after the reader is closed, using the shared IDB.Err
			// description.
			myReader.CloseReader();
			if (myReader.HasErrors)
				MessageBox.Show(IDB.Err.Description, this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void m_lvRotatives_EditingStopped(object sender, CellEditEventArgs e)
		{
			if (m_tmRotatives.Rows.Count > 0 && e.Column == 0)
			{
				// Despite the name, firstVariant is the index of the last row. Its add button is
				// enabled only when that index is not 2 and a workday is chosen. Example: with
				// three rows the last index is 2, so no fourth row can be added from the button.
				int firstVariant = m_tmRotatives.Rows.Count - 1;

				if (e.Row != firstVariant)
				{
					// Editing an earlier row checks the last row's stored key. Editing the last
					// row itself checks the editor's new selection, because the cell is not yet
					// committed.
					this.m_tmRotatives[firstVariant, 2].Enabled = (firstVariant != 2) && (m_tmRotatives[firstVariant, 0].SelectedKey != string.Empty);
				}
				else
				{
					this.m_tmRotatives[firstVariant, 2].Enabled = (firstVariant != 2) && (((XPTable.Editors.ComboBoxCellEditor) e.Editor).SelectedKey != string.Empty);
				}
			}
		}

		private void m_lvVariants_CellButtonClicked(object sender, CellButtonEventArgs e)
		{
			// Software types other than Bioview may add a variant only while the grid has fewer
			// than two rows.
			if (DrasaNix.Template.m_softwareType == SoftwareType.Bioview || this.m_tmVariants.Rows.Count < 2)
			{
				// The new row's first cell takes a free variant number from FirstFreeIndex, and
				// its two combos start empty.
				XPTable.Models.Row newRow = new XPTable.Models.Row(new[]
					{
						new XPTable.Models.Cell(this.FirstFreeIndex().ToString()),
						new XPTable.Models.Cell(Miscelanea.None),
						new XPTable.Models.Cell(Miscelanea.None),
						new XPTable.Models.Cell(string.Empty, Properties.Resources.add_button)
					});
				m_tmVariants.Rows[e.Cell.Row.Index].Cells[3].Enabled = false;
				newRow.Cells[3].Enabled = false;
				m_tmVariants.Rows.Add(newRow);
				if (DrasaNix.Template.m_softwareType == SoftwareType.Zk10 && this.m_tmVariants.Rows.Count == 2)
				{
					newRow.Cells[3].Enabled = false;
				}
			}
		}

		private void m_lvVariants_KeyDown(object sender, KeyEventArgs e)
		{
			// Unlike the rotatives grid, KeyCode is compared here, so Delete is acted on even with
			// modifiers held.
			if (e.KeyCode == Keys.Delete)
				this.DeleteVariants();
		}

		private void m_lvVariants_BeginEditing(object sender, CellEditEventArgs e)
		{
			// Only the workday column (2) has a database-filled combo; the other columns keep
			// their own editors.
			if (e.Column == 2)
			{
				XPTable.Editors.ComboBoxCellEditor editor = (XPTable.Editors.ComboBoxCellEditor) e.Editor;
				BD.IDB myReader;
                string codigo;
				string item;
				myReader = BD.IDB.Create();
				editor.ClearItems();

                if (e.Row == m_tmVariants.Rows.Count - 1)
					editor.AddItem(string.Empty, Miscelanea.None);
				// Candidates are workdays other than the current one and never rotative ones,
				// escaped like the rotatives query.
				string sql = "SELECT Codigo, Descripcion FROM HORARIOS" + DrasaNix.Template.companyId + " " +
				             string.Format("WHERE Codigo <> '{0}' AND TipoHorario <> {1} ", (this.code ?? string.Empty).Replace("'", "''"), (int) WorkdayType.Rotative) + "ORDER BY Codigo";
				myReader.Query(sql);
				while (myReader.Read())
				{
					codigo = myReader.GetString("Codigo");
					string descripcion = myReader.GetString("Descripcion");
					item = codigo + "-" + descripcion;
					// A workday already shown in column 2 of any row, or one the user may not see,
					// is left out of the list.
					if (m_tmVariants.Rows.IndexOf(item, 2) == -1 && Privileges.CanSeeWorkday(codigo))
					{
						editor.AddItem(codigo, item);
					}
				}
				myReader.CloseReader();
				if (myReader.HasErrors)
					MessageBox.Show(BD.IDB.Err.Description, this.Text,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void m_lvVariants_EditingStopped(object sender, CellEditEventArgs e)
		{
			// Habilita los botones Anadir de la tabla de variantes

			if (m_tmVariants.Rows.Count > 0)
			{
				// firstVariant is the last row's index, and secondVariant starts as that row's
				// committed workday key.
				int firstVariant = this.m_tmVariants.Rows.Count - 1;
				string secondVariant = m_tmVariants[firstVariant, 2].SelectedKey;

				switch (e.Column)
				{
					case 0:
						// A variant number must be an integer from 1 to 9 not already in column 0.
						// Example: empty text gives 0 and "5" when a row already holds 5 is a
						// duplicate, so both cancel the edit; "3" on a new value is accepted.
						XPTable.Editors.TextCellEditor code_editor = (XPTable.Editors.TextCellEditor) e.Editor;
						int code = 0;
						if (!string.IsNullOrEmpty(code_editor.Text))
						{
							code = Conversor.StringToInt(code_editor.Text);
						}

						e.Cancel = m_tmVariants.Rows.IndexOf(code_editor.Text, e.Column) != -1 ||
						           (code < 1 || code > 9);
						break;

					case 2:
						// When the workday cell is being edited, the editor's selection replaces
						// the stored key, because the cell has not been committed yet.
						secondVariant = ((XPTable.Editors.ComboBoxCellEditor) e.Editor).SelectedKey;
						break;
				}

				if (e.Cancel == false)
				{

					// Zk10 enables the last add button only while there is one row (last index not
					// 1); other types allow up to nine rows (last index not 8). In both cases a
					// workday must be chosen.
					if (DrasaNix.Template.m_softwareType == SoftwareType.Zk10)
					{
						m_tmVariants[firstVariant, 3].Enabled = (firstVariant != 1) &&
						                                        (secondVariant != string.Empty);
					}
					else
					{
						m_tmVariants[firstVariant, 3].Enabled = (firstVariant != 8) &&
						                                        (secondVariant != string.Empty);
					}

					// Here CheckVariants receives the last row's key, while RowAdded and
					// RowRemoved pass the first row's key.
					this.CheckVariants(secondVariant);
				}
			}
		}

		private void m_lvVariants_RowRemoved(object sender, TableModelEventArgs e)
		{
			// After any row removal the checkbox is rechecked against the first row's workday, or
			// against empty when the grid is now empty.
			string firstVariant = m_tmVariants.Rows.Count == 0 ? string.Empty : m_tmVariants[0, 2].SelectedKey;
			CheckVariants(firstVariant);
		}

		private void m_lvVariants_RowAdded(object sender, TableModelEventArgs e)
		{
			string firstVariant = m_tmVariants.Rows.Count == 0 ? string.Empty : m_tmVariants[0, 2].SelectedKey;
			CheckVariants(firstVariant);
		}

		private void lvPayroll_CellButtonClicked(object sender, CellButtonEventArgs e)
		{
			// New payroll row: a cost combo, a day-type combo and the add button. The button is
			// disabled on both rows until lvPayroll_EditingStopped enables the last one.
			XPTable.Models.Row newRow = new XPTable.Models.Row(new[]
			{
				new XPTable.Models.Cell(Miscelanea.None),
				new XPTable.Models.Cell(Miscelanea.None),
				new XPTable.Models.Cell(string.Empty, Properties.Resources.add_button)
			});
			newRow.Cells[2].Enabled = false;
			m_tmPayroll.Rows[e.Cell.Row.Index].Cells[2].Enabled = false;
			m_tmPayroll.Rows.Add(newRow);
		}

		private void lvPayroll_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
				this.DeletePayrolls();
		}

		private void lvPayroll_BeginEditing(object sender, CellEditEventArgs e)
		{
			IDB myReader = IDB.Create();

			string sql;
			XPTable.Editors.ComboBoxCellEditor editor = (XPTable.Editors.ComboBoxCellEditor) e.Editor;

			// Column 0 lists COSTES and column 1 lists TIPO_DIA; any other column returns before a
			// query runs.
			switch (e.Column)
			{
				case 0:
					sql = "SELECT Codigo, Descripcion FROM COSTES" + DrasaNix.Template.companyId;
					break;
				case 1:
					sql = "SELECT Codigo, Descripcion FROM TIPO_DIA" + DrasaNix.Template.companyId;
					break;
				default:
					return;
			}

			myReader.Query(sql);

			editor.ClearItems();
			// The blank option is offered only on the last row, as in the other grids.
			if (e.Row == m_tmPayroll.Rows.Count - 1)
				editor.AddItem(string.Empty, Miscelanea.None);
			while (myReader.Read())
			{
				editor.AddItem(myReader.GetString("Codigo"),
					myReader.GetString("Codigo") + "-" +
					myReader.GetString("Descripcion"));
			}
			myReader.CloseReader();

			if (myReader.HasErrors)
				MessageBox.Show(IDB.Err.Description, this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void lvPayroll_EditingStopped(object sender, CellEditEventArgs e)
		{
			string firstPayroll = String.Empty;
			string secondPayroll = String.Empty;

			switch (e.Column)
			{
				case 0:
					// Both keys are set only when the other cell of the row is already filled;
					// otherwise both stay empty.
					if (m_tmPayroll[e.Row, 1].Text != string.Empty)
					{
						firstPayroll = ((XPTable.Editors.ComboBoxCellEditor) e.Editor).SelectedKey;
						secondPayroll = m_tmPayroll[e.Row, 1].SelectedKey;
					}
					break;
				case 1:
					if (m_tmPayroll[e.Row, 0].SelectedKey != string.Empty)
					{
						firstPayroll = m_tmPayroll[e.Row, 0].SelectedKey;
						secondPayroll = ((XPTable.Editors.ComboBoxCellEditor) e.Editor).SelectedKey;
					}
					break;
			}

			// The edit is cancelled if any other row already has the same day-type key in column
			// 1, so each day type appears at most once.
			for (int i = 0; i < m_tmPayroll.Rows.Count && !e.Cancel; i++)
			{
				if (m_tmPayroll[i, 1].SelectedKey == secondPayroll && e.Row != i)
				{
					e.Cancel = true;
				}
			}

			if (m_tmPayroll.Rows.Count > 0 && !e.Cancel)
			{
				int lastRow = m_tmPayroll.Rows.Count - 1;
				// The last row's add button is enabled only when both keys of the edited pair are
				// non-empty and the edit was not cancelled.
				this.m_tmPayroll[lastRow, 2].Enabled = (secondPayroll != string.Empty) && (firstPayroll != string.Empty);
			}
		}

		private void m_lvMaxMinTime_CellButtonClicked(object sender, CellButtonEventArgs e)
		{
			// Builds a row with the same seven-cell layout as NewMaxMinTime.
			XPTable.Models.Row item = new XPTable.Models.Row(new[]
			{
				new XPTable.Models.Cell(Miscelanea.NoneF, string.Empty),
				new XPTable.Models.Cell(Miscelanea.NoneF, string.Empty),
				new XPTable.Models.Cell(Miscelanea.MinimumTime, "0"),
				new XPTable.Models.Cell(string.Empty, true),
				new XPTable.Models.Cell("0000"),
				new XPTable.Models.Cell(string.Empty, true),
				new XPTable.Models.Cell(string.Empty, Properties.Resources.add_button)
			});
			m_tmMaxMinTime.Rows[e.Cell.Row.Index].Cells[6].Enabled = false;
			item.Cells[6].Enabled = false;
			m_tmMaxMinTime.Rows.Add(item);
		}

		private void m_lvMaxMinTime_KeyDown(object sender, KeyEventArgs e)
		{
			// Delete is matched on KeyData, so it must be pressed without modifiers.
			if (e.KeyData == Keys.Delete)
				this.DeleteMaxMinTime();
		}

		private void m_lvMaxMinTime_BeginEditing(object sender, CellEditEventArgs e)
		{
			// Only combo columns are handled; other editors are left as they are.
			if (e.Editor is XPTable.Editors.ComboBoxCellEditor)
			{
				XPTable.Editors.ComboBoxCellEditor editor = (XPTable.Editors.ComboBoxCellEditor) e.Editor;
				IDB myReader = IDB.Create();

				editor.ClearItems();

				switch (e.Column)
				{
					case 0:
						// Column 0 uses the shared incidents reader, which replaces the reader
						// created above. Column 1 queries only incidents whose codes fall between
						// the two fixed bounds.
						myReader = ComboManager.GetReader(ComboItems.CbIncidents);
						if (e.Row == m_tmMaxMinTime.Rows.Count - 1)
							editor.AddItem(string.Empty, Miscelanea.NoneF);
						break;

					case 1:
						myReader.Query(String.Format("SELECT Codigo, Descripcion FROM INCIDENCIAS{0} " +
						                             "WHERE Codigo >= '{1}' AND Codigo <= '{2}'",
							DrasaNix.Template.companyId, "S006", "S009"));
						if (e.Row == m_tmMaxMinTime.Rows.Count - 1)
							editor.AddItem(string.Empty, Miscelanea.NoneF);
						break;

					case 2:
						// The min/max selector has two fixed entries and returns before any
						// reading.
						editor.AddItem("0", Miscelanea.MinimumTime);
						editor.AddItem("1", Miscelanea.MaximumTime);
						return;
				}

				string incId;
				string itemText;
				bool repeat;
				int index = 0;

				while (myReader.Read())
				{
					incId = myReader.GetString("Codigo");
					repeat = false;
					/*Comprobamos que no se encuentra seleccionada la incidencia en otra fila si estamos escogiendo el nombre
					 de la incidencia*/
					for (int i = 0; e.Column == 1 && i < m_tmMaxMinTime.Rows.Count - 1; i++)
					{
						if (m_tmMaxMinTime[i, e.Column].SelectedKey == incId)
							repeat = true;
					}

					if (!repeat)
					{
						itemText = String.Format("{0} - {1}", incId, myReader.GetString("Descripcion"));
						// In column 0 an incident is offered when its text appears in no row, or
						// in exactly one row (no further match after index). Example: present only
						// in row 0, it is offered; present in rows 0 and 2, it is not.
						index = m_tmMaxMinTime.Rows.IndexOf(itemText, e.Column);
						if (index == -1 || e.Column == 1)
						{
							//Añadimos si no existe o es de la incidencia
							editor.AddItem(incId, itemText);
						}
						else if (m_tmMaxMinTime.Rows.IndexOf(itemText, e.Column, index + 1) == -1)
						{
							//Añadimos si no ha sido ya seleccionado.
							editor.AddItem(incId, itemText);
						}
					}
				}

				// The reader is closed before errors are checked, and failures are shown as a
				// message box.
				myReader.CloseReader();
				if (myReader.HasErrors)
					MessageBox.Show(IDB.Err.Description, this.Text,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
