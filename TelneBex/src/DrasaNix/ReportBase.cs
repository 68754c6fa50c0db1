/*
 * Edits saved report configurations. A type combo chooses which report selection control is shown,
 * and a table lists the stored configurations of that type by title. A toolbar creates, saves,
 * deletes, browses and runs them. Choosing a type swaps CurrentReport, resets to a new record and
 * rebuilds m_tuples, which pairs each editing control with its database column. Loading, saving
 * and deleting all walk that list or key rows by the current code against IdConfiguracion in
 * m_mainTable, and they report failures from IDB.Err. Running a report happens on a
 * BackgroundWorker whose completion handler opens the viewer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using BD;
using LiteControls.Forms;
using Utils;
using XPTable.Models;
using Resources = NorreTra.Properties.Resources;
using TelneBex;
using NorreTra.Idioma;
using NorreTra.Reports;
using DrasaNix;
using System.ComponentModel;
using System.Globalization;

namespace DrasaNix
{
	public partial class ReportBase : NakedInputForm
	{
		/// <summary>
		/// Table that every load, list, save and delete query in this form targets.
		/// </summary>
		protected string m_mainTable;
		/// <summary>
		/// Control-to-column pairs rebuilt by FillFormTuples; the order of this list is the order
		/// of the fields and values passed to TransactionSave.
		/// </summary>
		protected List<ControlDbFieldTuple> m_tuples;
		/// <summary>
		/// Worker that runs CurrentReport.ShowReport off the UI thread; each View click creates a
		/// new one.
		/// </summary>
		private BackgroundWorker bw;
		/// <summary>
		/// Result of the last ShowReport, written in bw_DoWork and read in bw_RunWorkerCompleted,
		/// which runs after DoWork has finished.
		/// </summary>
		private bool reportOk;
		/// <summary>
		/// Applied as the worker thread's CurrentUICulture in bw_DoWork, so the report is built
		/// under this culture instead of the worker thread's own.
		/// </summary>
		private CultureInfo bw_cultureinfo;

		/// <summary>
		/// Report selection control taken from the selected type combo item; LoadData, ReadData,
		/// NewRecord and the browse and run handlers all call into it, so a type must be selected
		/// before they run.
		/// </summary>
		public ReportSelectionControl CurrentReport { get; set; }

		public override void AcceptMethod()
		{
			// Accept saves exactly as the Save button does, validation included.
			Save();
		}

		/// <summary>
		/// For a new record, cancelling just clears the report control; for a stored one, it
		/// reloads the row by code, discarding unsaved edits.
		/// </summary>
		public override void CancelMethod()
		{
			if (newRecord)
			{
				CurrentReport.ClearScreen();
			}
			else
			{
				LoadData(code, false);
			}
		}

		/// <summary>
		/// Enabled once a stored record is showing; NewRecord disables delete and cancel again.
		/// </summary>
		protected virtual void EnableControlsAfterRead()
		{
			m_cmdAccept.Enabled = true;
			m_cmdDelete.Enabled = true;
			m_cmdSave.Enabled = true;
			m_cmdCancel.Enabled = true;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Brien
		/// becomes O''Brien; null stays null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Reads the configuration row whose IdConfiguracion equals code and passes the reader to
		/// the overload below.
		/// </summary>
		protected virtual void LoadData(string code, bool clearScreen)
		{
			LoadData(IDB.Create("SELECT * FROM " + m_mainTable + " WHERE IdConfiguracion = '" + EscapeSql(code) + "'"), clearScreen);
		}

		/// <summary>
		/// Fills the form from the reader's first row, if there is one, then syncs the list
		/// selection. With no row nothing is shown and the record state is left unchanged. The
		/// reader is closed and the wait cursor cleared on every path.
		/// </summary>
		protected virtual void LoadData(IDB dr, Boolean clearScreen)
		{
			this.UseWaitCursor = true;
			// Starts from the reader's error state, so a failed query is reported even when Read
			// yields no row.
			bool returnValue = !dr.HasErrors;
			if (dr.Read())
			{
				returnValue = ReadData(dr);

				EnableControlsAfterRead();
				newRecord = false;

                if (m_tmItems.Rows.Count > 0)
                {
                    // List rows carry the id as text in Tag, as LoadListView writes them, so the
                    // loaded id is compared as a string.
                    int indexToSelect = -1;
                    foreach (Row r in m_tmItems.Rows)
                    {
                        if (r.Tag.ToString() == dr.GetInt("IdConfiguracion").ToString())
                        {
                            indexToSelect = r.Index;
                            break;
                        }
                    }
                    // Taking code from the loaded row keeps it in step when navigation loads by id
                    // rather than by code.
                    code = dr.GetInt("IdConfiguracion").ToString();

                    if (indexToSelect != -1)
                    {
                        m_tmItems.Selections.SelectRow(indexToSelect);
                    }

                    m_lvItems.EnsureVisible(indexToSelect, 0);
                }
			}
			if (!returnValue)
			{
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			dr.CloseReader();
			this.UseWaitCursor = false;
		}

		/// <summary>
		/// Pushes each tuple's column into its control. A bad field sets IDB.Err and marks that
		/// control, but the loop goes on so the other fields still load. The report control then
		/// loads its own part of the row, and the method returns false if any field failed.
		/// </summary>
		protected virtual bool ReadData(IDB dr)
		{
			bool returnValue = true;
			foreach (ControlDbFieldTuple tuple in m_tuples)
			{
				try
				{
					tuple.Control.SetValue(dr, tuple.DbField);

					// Nullable controls re-run their check so a stored value that breaks the
					// control's rules shows as an error straight away.
					if (tuple.Control is INullableControl)
					{
						((INullableControl)tuple.Control).CheckErrors();
					}
				}
				catch (Exception e)
				{
					IDB.Err.Description = e.Message;
					tuple.Control.SetError(string.Format(GeneralTexts.FieldContainsInvalidDate, tuple.DbField));
					returnValue = false;
				}
			}

			CurrentReport.LoadReport(dr);

			return returnValue;
		}

		/// <summary>
		/// Sets a control from a column by testing its type in order, so the first matching branch
		/// wins; ReadData uses the tuple control's SetValue instead.
		/// </summary>
		protected virtual void SetValueToControl(Control control, string field, IDB dr)
		{
			string value = string.Empty;

			if (control is ZBDateTimePicker)
			{
				ZBDateTimePicker temp = (ZBDateTimePicker)control;
				// For date pickers, an empty column is an error when the picker is not nullable
				// and a null value when it is; otherwise the text must pass IsValidDate before
				// conversion.
				if (!temp.IsNullable && dr.GetString(field) == string.Empty)
				{
					temp.SetError(string.Format(GeneralTexts.FieldContainsInvalidNullDate, field));
					return;
				}
				else if (dr.GetString(field) == string.Empty)
				{
					temp.IsNull = true;
					return;
				}

				if (CalendarFunctions.IsValidDate(dr.GetString(field)))
				{
					temp.Value = Conversor.StringToDate(dr.GetString(field));
					return;
				}
				else
				{
					temp.SetError(string.Format(GeneralTexts.FieldContainsInvalidDate, field));
					return;
				}
			}
			else if (control is ZBTextBox)
			{
				control.Text = dr.GetString(field);
			}
			else if (control is ComboBox)
			{
				((ComboBox)control).SelectItem(dr.GetData(field).ToString().Trim());
			}
			else if (control is DateUpDown)
			{
				// DateUpDown covers both plain time pickers and LiteTimeSpanUpDown; the helper
				// picks the storage format.
				SetTimeSpanUpDownValue(field, dr, control);
			}
			else if (control is System.Windows.Forms.CheckBox)
			{
				((System.Windows.Forms.CheckBox)control).Checked = dr.GetBool(field);
			}
			else if (control is ZBUpDown)
			{
				((ZBUpDown)control).Value = dr.GetInt(field);
			}
			else if (control is RadioButtonGroup)
			{
				((RadioButtonGroup)control).Value = dr.GetInt(field);
			}
		}

		/// <summary>
		/// Reads a time column according to the control's save method: Seconds and Minutes columns
		/// hold integers, and Hour and HourFrac hold time text.
		/// </summary>
		private static void SetTimeSpanUpDownValue(string field, IDB dr, Control control)
		{
			if (control is LiteTimeSpanUpDown)
			{
				LiteTimeSpanUpDown spanUpDown = (LiteTimeSpanUpDown)control;

				switch (spanUpDown.TimeSpanSaveMethod)
				{
					case TimeSpanSaveMethod.Seconds:
						// A zero in a DbNullable control's column means no value, matching the "0"
						// written for a null control on save; e.g. 0 reads back as null and 90
						// becomes SecondsToTime(90).
						if (dr.GetInt(field) == 0 && spanUpDown.IsDbNullable)
						{
							spanUpDown.IsNull = true;
						}
						else
						{
							spanUpDown.Value = Conversor.SecondsToTime(dr.GetInt(field));
						}
						break;
					case TimeSpanSaveMethod.Minutes:
						if (dr.GetInt(field) == 0 && spanUpDown.IsDbNullable)
						{
							spanUpDown.IsNull = true;
						}
						else
						{
							spanUpDown.Value = Conversor.MinutesToTime(dr.GetInt(field));
						}
						break;
					case TimeSpanSaveMethod.Hour:
					case TimeSpanSaveMethod.HourFrac:
						// HourFrac differs from Hour only in this flag, which is passed to
						// StringToTime here and to TimeToString on save.
						bool tempOption = (spanUpDown.TimeSpanSaveMethod == TimeSpanSaveMethod.HourFrac ? true : false);
						if (!spanUpDown.IsNullable && dr.GetString(field) == string.Empty)
						{
							spanUpDown.SetError(string.Format(GeneralTexts.FieldContainsInvalidNullDate, field));
						}
						else if (dr.GetString(field) == string.Empty)
						{
							spanUpDown.IsNull = true;
						}
						else if (CalendarFunctions.IsValidTime(dr.GetString(field)))
						{
							spanUpDown.Value = Conversor.StringToTime(dr.GetString(field), tempOption);
						}
						else
						{
							spanUpDown.SetError(string.Format(GeneralTexts.FieldContainsInvalidDate, field));
						}

						break;
					default:
						break;
				}
			}
			else
			{
				// Any other DateUpDown is read as plain time text, with the same empty and invalid
				// rules as the date picker.
				DateUpDown timeUpDown = (DateUpDown)control;
				if (!timeUpDown.IsNullable && dr.GetString(field) == string.Empty)
				{
					timeUpDown.SetError(string.Format(GeneralTexts.FieldContainsInvalidNullDate, field));
				}
				else if (dr.GetString(field) == string.Empty)
				{
					timeUpDown.IsNull = true;
				}
				else if (CalendarFunctions.IsValidTime(dr.GetString(field)))
				{
					timeUpDown.Value = Conversor.StringToTime(dr.GetString(field));
				}
				else
				{
					timeUpDown.SetError(string.Format(GeneralTexts.FieldContainsInvalidDate, field));
				}
			}
		}

		/// <summary>
		/// Switches to new-record mode. Emptying code makes the next save an insert, and the list
		/// is reloaded for the current type so it reflects any row just saved or deleted.
		/// </summary>
		protected virtual void NewRecord()
		{
			code = string.Empty;
			newRecord = true;
			m_cmdDelete.Enabled = false;
			m_cmdCancel.Enabled = false;
			CurrentReport.ClearScreen();
			m_tmItems.Selections.Clear();
			if (!LoadListView())
			{
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Runs only when IsValid passes. ExecuteSave writes into a transaction that is committed
		/// on success and rolled back otherwise, and a failed commit also counts as failure.
		/// Success resets the form through NewRecord, while any failure shows IDB.Err.Description.
		/// </summary>
		protected virtual void Save()
		{
			if (IsValid())
			{
				IDB transaction;
				bool returnValue;

				this.UseWaitCursor = true;

				// IDB.Create with no query gives the transaction handle that ExecuteSave writes
				// through.
				transaction = IDB.Create();

				returnValue = ExecuteSave(transaction);

				if (returnValue)
				{
					returnValue = transaction.CommitTransaction();
				}
				else
				{
					transaction.RollbackTransaction();
				}

				if (returnValue)
				{
					NewRecord();
				}

				if (!returnValue)
				{
					MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				this.UseWaitCursor = false;
			}
		}

		/// <summary>
		/// Checks the nullable controls in tuple order, then rejects a title already used by
		/// another row in the list.
		/// </summary>
		protected virtual bool IsValid()
		{
			var controls = from control in m_tuples
						   where control.Control is INullableControl
						   select control.Control;
			bool noErrors = true;
			foreach (INullableControl control in controls)
			{
				// The method returns at the first failing control, leaving its error shown, so
				// later controls are not checked.
				noErrors &= control.CheckErrors();
				if (!noErrors)
				{
					return false;
				}
			}

			// Finds the tuple bound to the Titulo column, whose value is compared with the first
			// cell of each list row.
			ControlDbFieldTuple titleTuple = new ControlDbFieldTuple();
			foreach (ControlDbFieldTuple tuple in m_tuples)
			{
				if (tuple.DbField == "Titulo")
				{
					titleTuple = tuple;
					break;
				}
			}
			foreach (Row row in m_tmItems.Rows)
			{
				// A matching title counts as a duplicate for a new report or when that row's id
				// differs from code, so resaving a record under its own title passes; e.g. editing
				// record 7 titled A passes, but saving record 8 as A fails.
				if (row.Cells[0].Text == titleTuple.Control.GetValue() &&
					(CurrentReport.NewRecord || row.Tag.ToString() != code))
				{
					titleTuple.Control.SetError(GeneralTexts.RepeatedTitle);
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Builds parallel arrays of column names and control values from m_tuples, so index i of
		/// one matches index i of the other. A new record is inserted; otherwise the row with the
		/// current code is updated.
		/// </summary>
		protected virtual bool ExecuteSave(IDB transaction)
		{

			var fields = (from item in m_tuples
						  select item.Control.DbField).ToList();

			List<string> values = new List<string>();
			for (int i = 0; i < m_tuples.Count; i++)
			{
				values.Add(m_tuples[i].Control.GetValue());
			}

			if (newRecord)
			{
				return transaction.TransactionSave(m_mainTable, fields.ToArray(), values.ToArray());
			}
			else
			{
				// The where clause is what turns this call into an update of the loaded row rather
				// than an insert.
				return transaction.TransactionSave(m_mainTable, fields.ToArray(), values.ToArray(), string.Format("IdConfiguracion = '{0}'", EscapeSql(code)));
			}
		}

		/// <summary>
		/// Devuelve el valor referente a un tipo de control, por ejemplo:
		/// para un Combo, su key seleccionada.
		/// </summary>
		/// <param name="control">Control a evaluar</param>
		/// <returns>Valor en formato "string" del control.</returns>
		protected virtual string GetValueFromControl(Control control)
		{
			string result = string.Empty;
			// Unmatched control types and null date pickers yield the empty string.
			if (control is ZBDateTimePicker)
			{
				ZBDateTimePicker temp = (ZBDateTimePicker)control;
				if (!temp.IsNull)
				{
                    result = Conversor.DateToString(temp.Value);
				}
			}
			else if (control is ZBTextBox)
			{
				result = control.Text;
			}
			else if (control is ComboBox)
			{
				// Combos give their selected key, not the displayed text, matching the key
				// SelectItem receives on load.
				result = ((ComboBox)control).SelectedKey;
			}
			else if (control is DateUpDown)
			{
				result = GetValueFromTimeSpanUpDown(control);
			}
			else if (control is System.Windows.Forms.CheckBox)
			{
				result = Conversor.BoolToString(((System.Windows.Forms.CheckBox)control).Checked);
			}
			else if (control is ZBUpDown)
			{
				int val = ((ZBUpDown)control).Value;
				result = val.ToString();
			}
			else if (control is RadioButtonGroup)
			{
				result = ((RadioButtonGroup)control).Value.ToString();
			}
			else if (control is NorreTra.ComboPlusSearchButtonBase)
			{
				result = ((NorreTra.ComboPlusSearchButtonBase)control).SelectedKey;
			}

			return result;
		}

		/// <summary>
		/// Converts a time control to the format SetTimeSpanUpDownValue reads. Hour and HourFrac
		/// become time text, empty when null, and Minutes and Seconds become integer text.
		/// </summary>
		private string GetValueFromTimeSpanUpDown(Control control)
		{
			string value = string.Empty;
			if (control is LiteTimeSpanUpDown)
			{
				LiteTimeSpanUpDown spanUpDown = (LiteTimeSpanUpDown)control;

				switch (spanUpDown.TimeSpanSaveMethod)
				{
					case TimeSpanSaveMethod.Hour:
						if (!spanUpDown.IsNull)
						{
							value = Conversor.TimeToString(spanUpDown.Value, false);
						}
						break;
					case TimeSpanSaveMethod.HourFrac:
						if (!spanUpDown.IsNull)
						{
							value = Conversor.TimeToString(spanUpDown.Value, true);
						}
						break;
					case TimeSpanSaveMethod.Minutes:
						if (!spanUpDown.IsNull)
						{
							value = Conversor.TimeToMinutes(spanUpDown.Value).ToString();
						}
						else
						{
							// A null integer span is stored as zero, which the loader turns back
							// into null only for DbNullable controls.
							value = "0";
						}
						break;
					case TimeSpanSaveMethod.Seconds:
						if (!spanUpDown.IsNull)
						{
							value = Conversor.TimeToSeconds(spanUpDown.Value).ToString();
						}
						else
						{
							value = "0";
						}
						break;
					default:
						break;
				}
			}
			else
			{
				DateUpDown timeUpDown = (DateUpDown)control;
				if (!timeUpDown.IsNull)
				{
					value = Conversor.TimeToString(timeUpDown.Value);
				}
			}

			return value;
		}

		/// <summary>
		/// Acts only on a stored record and only after the user confirms. It deletes the row for
		/// code inside a transaction, then resets to a new record or shows the error.
		/// </summary>
		protected virtual void Delete()
		{
			if (!newRecord)
			{
				this.UseWaitCursor = true;
				bool returnValue = true;
				if (CanDelete())
				{
					IDB transaction = IDB.Create();
					returnValue = ExecuteDelete(transaction);

					if (returnValue)
					{
						returnValue = transaction.CommitTransaction();
					}
					if (!returnValue)
					{
						transaction.RollbackTransaction();
					}
					if (returnValue)
					{
						NewRecord();
					}

					if (!returnValue)
					{
						MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
			// Reset on every path, including when the delete was skipped or declined.
			this.UseWaitCursor = false;
		}

		protected virtual bool CanDelete()
		{
			return MessageBox.Show(GeneralTexts.DeleteCurrentRecord, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		/// <summary>
		/// Deletes by code inside the given transaction, or directly through IDB.Delete when none
		/// is passed.
		/// </summary>
		protected virtual bool ExecuteDelete(IDB transaction)
		{
			if (transaction != null)
			{
				return transaction.TransactionDelete(m_mainTable, "IdConfiguracion = '" + EscapeSql(this.code) + "'");
			}
			return IDB.Delete(m_mainTable, "IdConfiguracion = '" + EscapeSql(this.code) + "'");
		}

		protected override void FillCombosAndListviews()
		{
			// The || stops at the first failure, so LoadCombos is not called when the list fails
			// to load.
			if (!LoadListView() || !LoadCombos())
			{
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}
		/// <summary>
		/// Replaces the list with the title of each configuration of the selected type, in id
		/// order, and tags each row with its id as text. With no type selected it leaves the list
		/// untouched and reports success.
		/// </summary>
		protected virtual bool LoadListView()
		{
			if (m_cmbType.SelectedIndex == -1)
				return true;

			IDB dr = IDB.Create(String.Format("SELECT IdConfiguracion, Titulo FROM {0} WHERE Tipo = '{1}' ORDER BY IdConfiguracion",
				m_mainTable,
				EscapeSql(m_cmbType.SelectedKey)));
			m_tmItems.Rows.Clear();
			m_tmItems.Selections.Clear();

			while (dr.Read())
			{
				string[] cells = { dr.GetString("Titulo") };
				Row row = new Row(cells);
				row.Tag = dr.GetInt("IdConfiguracion").ToString();

				m_tmItems.Rows.Add(row);
			}
			dr.CloseReader();

			// The error state is read after closing, so a failed query returns false even when no
			// rows were read.
			return !dr.HasErrors;
		}

		/// <summary>
		/// Binds a type key to the report control that is shown when that item is selected;
		/// m_cmbType_SelectedIndexChanged reads ReportControl back.
		/// </summary>
		protected virtual void AddReportComboItem(string key, string description, ReportSelectionControl reportControl)
		{
			NorreTra.Reports.ReportComboItem comboItem = new NorreTra.Reports.ReportComboItem();

			comboItem.Key = key;
			comboItem.Item = description;
			comboItem.ReportControl = reportControl;

			m_cmbType.AddItem(comboItem);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			SetFormat(e.Control);
		}

		/// <summary>
		/// Rebuilds m_tuples from the form's own editing controls, then CurrentReport's, then its
		/// report type control and custom columns. AddTuple skips repeated columns, so a column on
		/// both keeps the form's control. The report type and custom columns are appended without
		/// that check.
		/// </summary>
		protected virtual void FillFormTuples()
		{
			//Sacamos lo que tiene este formulario en propiedad
			m_tuples.Clear();
			// AddTuple does not descend into child selection controls, so the report's fields come
			// only from the explicit call below.
			AddTuple(this);

			//si no busquemos los que tiene la propiedad
			if (CurrentReport == null)
				return;

			AddTuple(CurrentReport);

			//Agrego el tipo de informe
			m_tuples.Add(new ControlDbFieldTuple()
			{
				Control = CurrentReport.ReportType,
				DbField = CurrentReport.ReportType.DbField,
			});

			if (CurrentReport.CustomColumns != null)
			{
				foreach (CustomColumn c in CurrentReport.CustomColumns)
				{
					ControlDbFieldTuple tuple = new ControlDbFieldTuple()
					{
						Control = c,
						DbField = c.DbField
					};

					m_tuples.Add(tuple);
				}
			}
		}

		/// <summary>
		/// Walks the control tree depth first, adding each editing control that has a column not
		/// already listed. Selection controls met as children are skipped along with everything
		/// under them.
		/// </summary>
		protected void AddTuple(Control control)
		{
			if (control is IEditingControl)
			{
				ControlDbFieldTuple newTuple = new ControlDbFieldTuple()
				{
					DbField = ((IEditingControl)control).DbField,
					Control = (IEditingControl)control
				};

				if (!string.IsNullOrEmpty(newTuple.DbField) && !m_tuples.Any(item => item.DbField == newTuple.DbField))
				{
					m_tuples.Add(newTuple);
				}
			}

			foreach (Control c in control.Controls)
			{
				if (!(c is TelneBex.ReportSelectionControl))
				{
					AddTuple(c);
				}
			}
		}

		#region Manejadores de eventos

		private void ReportBase_LoadComplete(object sender, EventArgs e)
		{
			// Selecting index 0 raises SelectedIndexChanged, which shows the first report and
			// loads its list.
			if (!string.IsNullOrEmpty(DrasaNix.Template.companyId))
			{
				FillCombosAndListviews();
				m_cmbType.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Hides the previous report control, shows the one bound to the new item, and resets to a
		/// new record before rebuilding the tuples for that report.
		/// </summary>
		private void m_cmbType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_cmbType.SelectedIndex == -1)
				return;

			m_tmItems.Rows.Clear();

			if (CurrentReport != null)
			{
				CurrentReport.Hide();
			}

			CurrentReport = ((NorreTra.Reports.ReportComboItem)m_cmbType.SelectedItem).ReportControl;
			CurrentReport.Show();
			NewRecord();
			FillFormTuples();
		}

		protected virtual void m_cmdClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		protected virtual void m_cmdDelete_Click(object sender, EventArgs e)
		{
			Delete();
		}

		protected virtual void m_cmdNew_Click(object sender, EventArgs e)
		{
			NewRecord();
		}

		protected virtual void m_cmdSave_Click(object sender, EventArgs e)
		{
			Save();
		}

		protected virtual void m_cmdNext_Click(object sender, EventArgs e)
		{
			// Loads the row IDB.Next returns relative to the report's selected id within the same
			// Tipo, without clearing the screen.
			LoadData(IDB.Next("LISTADOS_CONFIGURACION[c]", "IdConfiguracion", CurrentReport.SelectedReportId, "Tipo", CurrentReport.ReportTypeId), false);
		}

		protected virtual void m_cmdPrevious_Click(object sender, EventArgs e)
		{
			LoadData(IDB.Previous("LISTADOS_CONFIGURACION[c]", "IdConfiguracion", CurrentReport.SelectedReportId, "Tipo", CurrentReport.ReportTypeId), false);
		}

		protected virtual void m_cmdView_Click(object sender, EventArgs e)
		{
			// The bar stays visible until bw_RunWorkerCompleted hides it.
			m_progressBar.Visible = true;
			bw = new BackgroundWorker();
			bw.DoWork += new System.ComponentModel.DoWorkEventHandler(bw_DoWork);
			bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
			bw.RunWorkerAsync();
		}

		void bw_DoWork(object sender, DoWorkEventArgs e)
		{
			System.Threading.Thread.CurrentThread.CurrentUICulture = bw_cultureinfo;
			reportOk = CurrentReport.ShowReport();
		}

		/// <summary>
		/// Opens the viewer only when the report succeeded and has rows, so a successful empty
		/// report just hides the progress bar.
		/// </summary>
		void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (reportOk && CurrentReport.HasRows)
			{
				OpenReportViewer();
			}

			m_progressBar.Visible = false;

			if (!reportOk)
			{
				MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void m_lvItems_KeyDown(object sender, KeyEventArgs e)
		{
			// Delete acts on the loaded record held in code, not on whichever row has the focus.
			if (e.KeyCode == Keys.Delete &&
				m_lvItems.SelectedItems.Length > 0)
			{
				Delete();
			}
		}

		private void m_lvItems_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			// Reloads only when the selected row's id differs from code, so the selection LoadData
			// sets itself does not trigger a second load.
			if (m_lvItems.SelectedItems.Length > 0 && code != (string)m_lvItems.SelectedItems[0].Tag)
			{
				LoadData((string)m_lvItems.SelectedItems[0].Tag, false);
			}
		}

		#endregion


		#region Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		protected LiteTable m_lvItems;
		/// <summary>
		/// Rows hold the title in cell 0 and the configuration id as text in Tag.
		/// </summary>
		protected XPTable.Models.TableModel m_tmItems;
		protected LiteToolbar m_tbMain;
		protected Separator separator5;
		protected LiteButton m_cmdClose;
		protected Separator separator3;
		protected LiteButton m_cmdDelete;
		protected LiteButton m_cmdNew;
		protected LiteButton m_cmdSave;
		protected Separator separator2;
		protected LiteButton m_cmdNext;
		protected LiteButton m_cmdPrevious;
		protected Separator separator1;
		/// <summary>
		/// Items are ReportComboItem instances, each carrying the report control for its type.
		/// </summary>
		protected LiteComboBox m_cmbType;
		protected System.Windows.Forms.Label m_lblType;
		protected ProgressBar m_progressBar;
		protected XPTable.Models.ColumnModel m_cmItems;
		protected XPTable.Models.TextColumn m_chTitle;
		protected Separator separator4;
		protected LiteButton m_cmdView;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportBase));
			XPTable.Models.Row row1 = new XPTable.Models.Row();
            this.m_progressBar = new ProgressBar();
			this.m_lvItems = new DrasaNix.LiteTable();
			this.m_cmItems = new XPTable.Models.ColumnModel();
			this.m_chTitle = new XPTable.Models.TextColumn();
			this.m_tmItems = new XPTable.Models.TableModel();
			this.m_tbMain = new DrasaNix.LiteToolbar();
			this.separator5 = new DrasaNix.Separator();
			this.m_cmdClose = new DrasaNix.LiteButton();
			this.separator4 = new DrasaNix.Separator();
			this.m_cmdView = new DrasaNix.LiteButton();
			this.separator3 = new DrasaNix.Separator();
			this.m_cmdDelete = new DrasaNix.LiteButton();
			this.m_cmdNew = new DrasaNix.LiteButton();
			this.m_cmdSave = new DrasaNix.LiteButton();
			this.separator2 = new DrasaNix.Separator();
			this.m_cmdNext = new DrasaNix.LiteButton();
			this.m_cmdPrevious = new DrasaNix.LiteButton();
			this.separator1 = new DrasaNix.Separator();
			this.m_cmbType = new DrasaNix.LiteComboBox();
			this.m_lblType = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).BeginInit();
			this.m_tbMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_cmdCancel
			// 
			this.m_cmdCancel.AccessibleDescription = null;
			this.m_cmdCancel.AccessibleName = null;
			resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
			this.m_cmdCancel.Corners.BottomLeft = 3;
			this.m_cmdCancel.Corners.BottomRight = 3;
			this.m_cmdCancel.Corners.TopLeft = 3;
			this.m_cmdCancel.Corners.TopRight = 3;
			this.m_cmdCancel.Font = null;
			// 
			// m_cmdAccept
			// 
			this.m_cmdAccept.AccessibleDescription = null;
			this.m_cmdAccept.AccessibleName = null;
			resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
			this.m_cmdAccept.Corners.BottomLeft = 3;
			this.m_cmdAccept.Corners.BottomRight = 3;
			this.m_cmdAccept.Corners.TopLeft = 3;
			this.m_cmdAccept.Corners.TopRight = 3;
			this.m_cmdAccept.Font = null;
			// 
			// m_progressBar
			// 
			this.m_progressBar.AccessibleDescription = null;
			this.m_progressBar.AccessibleName = null;
			resources.ApplyResources(this.m_progressBar, "m_progressBar");
			this.m_progressBar.BackColor = System.Drawing.Color.Transparent;
			this.m_progressBar.BackgroundImage = null;
			this.m_progressBar.Font = null;
			this.m_progressBar.Name = "m_progressBar";
			// 
			// m_lvItems
			// 
			this.m_lvItems.AccessibleDescription = null;
			this.m_lvItems.AccessibleName = null;
			resources.ApplyResources(this.m_lvItems, "m_lvItems");
			this.m_lvItems.BackgroundImage = null;
			this.m_lvItems.ColumnModel = this.m_cmItems;
			this.m_lvItems.Font = null;
			this.m_lvItems.FullRowSelect = true;
			this.m_lvItems.GridLines = XPTable.Models.GridLines.None;
			this.m_lvItems.Name = "m_lvItems";
			this.m_lvItems.NoItemsText = NorreTra.Properties.Resources.EmptyString;
			this.m_lvItems.TableModel = this.m_tmItems;
			this.m_lvItems.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Highlight;
			this.m_lvItems.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_lvItems.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_lvItems_SelectionChanged);
			this.m_lvItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvItems_KeyDown);
			// 
			// m_cmItems
			// 
			this.m_cmItems.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_chTitle});
			// 
			// m_chTitle
			// 
			this.m_chTitle.CanChangeVisibility = false;
			this.m_chTitle.DataType = XPTable.Editors.Input.Character;
			this.m_chTitle.Editable = false;
			this.m_chTitle.IsNullable = false;
			this.m_chTitle.MaximumWidth = 398;
			this.m_chTitle.MaxLength = 300;
			this.m_chTitle.MinimumWidth = 16;
			this.m_chTitle.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.m_chTitle, "m_chTitle");
			this.m_chTitle.Width = 375;
			// 
			// m_tmItems
			// 
			row1.ChildIndex = 0;
			this.m_tmItems.Rows.AddRange(new XPTable.Models.Row[] {
            row1});
			// 
			// m_tbMain
			// 
			this.m_tbMain.AccessibleDescription = null;
			this.m_tbMain.AccessibleName = null;
			resources.ApplyResources(this.m_tbMain, "m_tbMain");
			this.m_tbMain.Controls.Add(this.separator5);
			this.m_tbMain.Controls.Add(this.m_cmdClose);
			this.m_tbMain.Controls.Add(this.separator4);
			this.m_tbMain.Controls.Add(this.m_cmdView);
			this.m_tbMain.Controls.Add(this.separator3);
			this.m_tbMain.Controls.Add(this.m_cmdDelete);
			this.m_tbMain.Controls.Add(this.m_cmdNew);
			this.m_tbMain.Controls.Add(this.m_cmdSave);
			this.m_tbMain.Controls.Add(this.separator2);
			this.m_tbMain.Controls.Add(this.m_cmdNext);
			this.m_tbMain.Controls.Add(this.m_cmdPrevious);
			this.m_tbMain.Controls.Add(this.separator1);
			this.m_tbMain.Corners.BottomLeft = 1;
			this.m_tbMain.Corners.BottomRight = 1;
			this.m_tbMain.Corners.TopLeft = 1;
			this.m_tbMain.Corners.TopRight = 1;
			this.m_tbMain.Font = null;
			this.m_tbMain.Name = "m_tbMain";
			// 
			// separator5
			// 
			this.separator5.AccessibleDescription = null;
			this.separator5.AccessibleName = null;
			resources.ApplyResources(this.separator5, "separator5");
			this.separator5.Font = null;
			this.separator5.Name = "separator5";
			this.separator5.TileCount = 7;
			// 
			// m_cmdClose
			// 
			this.m_cmdClose.AccessibleDescription = null;
			this.m_cmdClose.AccessibleName = null;
			resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
			this.m_cmdClose.Corners.BottomLeft = 3;
			this.m_cmdClose.Corners.BottomRight = 3;
			this.m_cmdClose.Corners.TopLeft = 3;
			this.m_cmdClose.Corners.TopRight = 3;
			this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdClose.DropDownVisible = false;
			this.m_cmdClose.Font = null;
			this.m_cmdClose.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.Icon")));
			this.m_cmdClose.Name = "m_cmdClose";
			this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
			// 
			// separator4
			// 
			this.separator4.AccessibleDescription = null;
			this.separator4.AccessibleName = null;
			resources.ApplyResources(this.separator4, "separator4");
			this.separator4.Font = null;
			this.separator4.Name = "separator4";
			this.separator4.TileCount = 7;
			// 
			// m_cmdView
			// 
			this.m_cmdView.AccessibleDescription = null;
			this.m_cmdView.AccessibleName = null;
			resources.ApplyResources(this.m_cmdView, "m_cmdView");
			this.m_cmdView.Corners.BottomLeft = 3;
			this.m_cmdView.Corners.BottomRight = 3;
			this.m_cmdView.Corners.TopLeft = 3;
			this.m_cmdView.Corners.TopRight = 3;
			this.m_cmdView.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdView.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdView.DropDownVisible = false;
			this.m_cmdView.Font = null;
			this.m_cmdView.Icon = global::NorreTra.Properties.Resources.buscar;
			this.m_cmdView.Name = "m_cmdView";
			this.m_cmdView.Tag = NorreTra.Properties.Resources.EmptyString;
			this.m_cmdView.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdView.Click += new System.EventHandler(this.m_cmdView_Click);
			// 
			// separator3
			// 
			this.separator3.AccessibleDescription = null;
			this.separator3.AccessibleName = null;
			resources.ApplyResources(this.separator3, "separator3");
			this.separator3.Font = null;
			this.separator3.Name = "separator3";
			this.separator3.TileCount = 7;
			// 
			// m_cmdDelete
			// 
			this.m_cmdDelete.AccessibleDescription = null;
			this.m_cmdDelete.AccessibleName = null;
			resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
			this.m_cmdDelete.Corners.BottomLeft = 3;
			this.m_cmdDelete.Corners.BottomRight = 3;
			this.m_cmdDelete.Corners.TopLeft = 3;
			this.m_cmdDelete.Corners.TopRight = 3;
			this.m_cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdDelete.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdDelete.DropDownVisible = false;
			this.m_cmdDelete.Font = null;
			this.m_cmdDelete.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdDelete.Icon")));
			this.m_cmdDelete.Name = "m_cmdDelete";
			this.m_cmdDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdDelete.Click += new System.EventHandler(this.m_cmdDelete_Click);
			// 
			// m_cmdNew
			// 
			this.m_cmdNew.AccessibleDescription = null;
			this.m_cmdNew.AccessibleName = null;
			resources.ApplyResources(this.m_cmdNew, "m_cmdNew");
			this.m_cmdNew.Corners.BottomLeft = 3;
			this.m_cmdNew.Corners.BottomRight = 3;
			this.m_cmdNew.Corners.TopLeft = 3;
			this.m_cmdNew.Corners.TopRight = 3;
			this.m_cmdNew.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdNew.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdNew.DropDownVisible = false;
			this.m_cmdNew.Font = null;
			this.m_cmdNew.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdNew.Icon")));
			this.m_cmdNew.Name = "m_cmdNew";
			this.m_cmdNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdNew.Click += new System.EventHandler(this.m_cmdNew_Click);
			// 
			// m_cmdSave
			// 
			this.m_cmdSave.AccessibleDescription = null;
			this.m_cmdSave.AccessibleName = null;
			resources.ApplyResources(this.m_cmdSave, "m_cmdSave");
			this.m_cmdSave.Corners.BottomLeft = 3;
			this.m_cmdSave.Corners.BottomRight = 3;
			this.m_cmdSave.Corners.TopLeft = 3;
			this.m_cmdSave.Corners.TopRight = 3;
			this.m_cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdSave.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdSave.DropDownVisible = false;
			this.m_cmdSave.Font = null;
			this.m_cmdSave.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdSave.Icon")));
			this.m_cmdSave.Name = "m_cmdSave";
			this.m_cmdSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdSave.Click += new System.EventHandler(this.m_cmdSave_Click);
			// 
			// separator2
			// 
			this.separator2.AccessibleDescription = null;
			this.separator2.AccessibleName = null;
			resources.ApplyResources(this.separator2, "separator2");
			this.separator2.Font = null;
			this.separator2.Name = "separator2";
			this.separator2.TileCount = 7;
			// 
			// m_cmdNext
			// 
			this.m_cmdNext.AccessibleDescription = null;
			this.m_cmdNext.AccessibleName = null;
			resources.ApplyResources(this.m_cmdNext, "m_cmdNext");
			this.m_cmdNext.Corners.BottomLeft = 3;
			this.m_cmdNext.Corners.BottomRight = 3;
			this.m_cmdNext.Corners.TopLeft = 3;
			this.m_cmdNext.Corners.TopRight = 3;
			this.m_cmdNext.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdNext.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdNext.DropDownVisible = false;
			this.m_cmdNext.Font = null;
			this.m_cmdNext.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdNext.Icon")));
			this.m_cmdNext.Name = "m_cmdNext";
			this.m_cmdNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdNext.Click += new System.EventHandler(this.m_cmdNext_Click);
			// 
			// m_cmdPrevious
			// 
			this.m_cmdPrevious.AccessibleDescription = null;
			this.m_cmdPrevious.AccessibleName = null;
			resources.ApplyResources(this.m_cmdPrevious, "m_cmdPrevious");
			this.m_cmdPrevious.Corners.BottomLeft = 3;
			this.m_cmdPrevious.Corners.BottomRight = 3;
			this.m_cmdPrevious.Corners.TopLeft = 3;
			this.m_cmdPrevious.Corners.TopRight = 3;
			this.m_cmdPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdPrevious.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdPrevious.DropDownVisible = false;
			this.m_cmdPrevious.Font = null;
			this.m_cmdPrevious.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdPrevious.Icon")));
			this.m_cmdPrevious.Name = "m_cmdPrevious";
			this.m_cmdPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdPrevious.Click += new System.EventHandler(this.m_cmdPrevious_Click);
			// 
			// separator1
			// 
			this.separator1.AccessibleDescription = null;
			this.separator1.AccessibleName = null;
			resources.ApplyResources(this.separator1, "separator1");
			this.separator1.Font = null;
			this.separator1.Name = "separator1";
			this.separator1.TileCount = 7;
			// 
			// m_cmbType
			// 
			this.m_cmbType.AccessibleDescription = null;
			this.m_cmbType.AccessibleName = null;
			resources.ApplyResources(this.m_cmbType, "m_cmbType");
			this.m_cmbType.BackgroundImage = null;
			this.m_cmbType.DbField = "Tipo";
			this.m_cmbType.DroppedDown = false;
			this.m_cmbType.Font = null;
			this.m_cmbType.IsDbNullable = false;
			this.m_cmbType.MaxDropDownItems = 8;
			this.m_cmbType.Name = "m_cmbType";
			this.m_cmbType.SelectedIndex = -1;
			this.m_cmbType.SelectedItem = null;
			this.m_cmbType.ToolTipText = null;
			this.m_cmbType.SelectedIndexChanged += new System.EventHandler(this.m_cmbType_SelectedIndexChanged);
			// 
			// m_lblType
			// 
			this.m_lblType.AccessibleDescription = null;
			this.m_lblType.AccessibleName = null;
			resources.ApplyResources(this.m_lblType, "m_lblType");
			this.m_lblType.BackColor = System.Drawing.Color.Transparent;
			this.m_lblType.Font = null;
			this.m_lblType.Name = "m_lblType";
			// 
			// ReportBase
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.m_lblType);
			this.Controls.Add(this.m_cmbType);
			this.Controls.Add(this.m_tbMain);
			this.Controls.Add(this.m_lvItems);
			this.Controls.Add(this.m_progressBar);
			this.Font = null;
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Name = "ReportBase";
			this.LoadComplete += new DrasaNix.OnLoadComplete(this.ReportBase_LoadComplete);
			this.Controls.SetChildIndex(this.m_cmdAccept, 0);
			this.Controls.SetChildIndex(this.m_cmdCancel, 0);
			this.Controls.SetChildIndex(this.m_progressBar, 0);
			this.Controls.SetChildIndex(this.m_lvItems, 0);
			this.Controls.SetChildIndex(this.m_tbMain, 0);
			this.Controls.SetChildIndex(this.m_cmbType, 0);
			this.Controls.SetChildIndex(this.m_lblType, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).EndInit();
			this.m_tbMain.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
