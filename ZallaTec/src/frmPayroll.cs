/*
 * Edits payroll cost schemes: a header record handled by the inherited form template, plus a table
 * of time bands, each with a concept, a payment mode and a price. The form is a lazily created
 * single instance, opened either modally or as an MDI child. After the base read, the bands are
 * loaded from the lines table. Saving and deleting run the base operation first and then rewrite
 * or remove the lines in the same transaction. The table's edit handlers keep the bands contiguous
 * from 00:00 to 23:59, and only the last row can add a new band, once it has a concept.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BD;
using CommonData.CodeLenghts;
using Library.ExtensionMethods;
using LiteControls;
using LiteControls.Forms;
using XPTable.Events;
using XPTable.Editors;
using XPTable.Models;
using XPTable.Renderers;

namespace ZallaTec
{
	/// <summary>
	/// Members used here but not declared, such as code, m_mainTable, m_cmdSave and m_lvItems, come
	/// from the template base class.
	/// </summary>
	public class frmPayroll : TelneBex.Forms.StandardFormTemplate
	{
		/// <summary>
		/// Updated only from rbTotalTime's CheckedChanged handler. Because the two radios exclude
		/// each other, that one event covers both choices.
		/// </summary>
		private NorreTra.Payroll.PayrollMode mode;

		/// <summary>
		/// The single form shared by both Open overloads and GetInstance. It stays alive until
		/// ClearInstance drops it.
		/// </summary>
		private static frmPayroll m_instance;

		private IContainer components;

		/// <summary>
		/// Bound through DbField to the Redondeo column. NewRecord resets it to unchecked.
		/// </summary>
		internal DrasaNix.LiteCheckBox chkApplyRoundings;

		internal DrasaNix.LiteRadioButton rbTotalTime;

		internal DrasaNix.LiteRadioButton rbTimeZones;

		private DrasaNix.LiteTable lvPayrollItems;

		/// <summary>
		/// Cell layout of every row: 0 start time, 1 end time, 2 concept (key "code,weight" from
		/// the combo, or just the code after a load), 3 payment mode key, 4 price text, 5 hidden
		/// concept weight, 6 add button.
		/// </summary>
		private TableModel m_tmPayrollItems;

		private ComboBoxColumn chPayrollItem;

		private ComboBoxColumn chPaymentMode;

		private TextColumn chPrize;

		private ButtonColumn chAdd;

		private TimeColumn chFrom;

		private TimeColumn chTo;

		private TextColumn textColumn1;

		private ColumnModel m_cmPayrollItems;

		private DrasaNix.LiteButton cmdCostItems;

		private DrasaNix.Separator separator5;

		/// <summary>
		/// Bound through DbField to the Metodo column. The constructor registers which PayrollMode
		/// value each radio stands for.
		/// </summary>
		private DrasaNix.RadioButtonGroup m_gbPayrollMode;

		//INSTANCE METHODS
		public static void Open()
		{
			// Shown modally, and the same instance is reused on later calls until ClearInstance
			// runs.
			frmPayroll.CreateInstance();
			frmPayroll.m_instance.ShowDialog();
		}

		public static void Open(Form parent)
		{
			CreateInstance();
			// Opened as a non-modal MDI child. The window state is restored to Normal in case an
			// earlier showing left it minimized or maximized.
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent   = parent;
			m_instance.Show();
			m_instance.Activate();
		}

		/// <summary>
		/// This is a lazy singleton. ClearInstance resets it so the next Open builds a fresh form.
		/// </summary>
		private static void CreateInstance()
		{
			if (m_instance == null)
			{
				m_instance = new frmPayroll();
			}
		}

		/// <summary>
		/// Builds the form on first use, so callers always get a non-null instance.
		/// </summary>
		public static frmPayroll GetInstance()
		{
			CreateInstance();

			return m_instance;
		}

		protected override void ClearInstance()
		{
			m_instance = null;
		}

		public frmPayroll()
		{
			InitializeComponent();

			// The radio values are registered by PayrollMode number, so the value the group stores
			// in "Metodo" is that enum value.
			m_gbPayrollMode.StyleNormal = new DrasaNix.StyleGroupProperty(m_gbPayrollMode.StyleNormal);
			m_gbPayrollMode.AddRadioButton((int) NorreTra.Payroll.PayrollMode.TimeZones,  rbTimeZones);
			m_gbPayrollMode.AddRadioButton((int) NorreTra.Payroll.PayrollMode.TotalTime, rbTotalTime);

			// The header table name carries the company suffix, like the COSTES_LINEAS and
			// COSTES_CONCEPTOS names built elsewhere in this form.
			m_mainTable           = "COSTES" + DrasaNix.Template.companyId;
			base.CodeLength = CodeLengths.PayrollId;
			LoadListview();
		}

		/// <summary>
		/// A null code is treated as empty text. For example, a code O'Neil becomes O''Neil inside
		/// the WHERE clause.
		/// </summary>
		private string EscapedCode()
		{
			// Single quotes are doubled because the code is placed directly inside SQL string
			// literals.
			return (code ?? string.Empty).Replace("'", "''");
		}

		private void cmdCostItems_Click(object sender, EventArgs e)
		{
			// The concepts editor opens under the same MDI parent as this form, not as a child of
			// it.
			frmPayrollItem.Open(this.MdiParent);
		}

		protected override bool ExecuteSave(IDB transaction)
		{
			// The header row is written first. Band lines are written only if that succeeded, so a
			// failed header save leaves the lines untouched.
			bool result = base.ExecuteSave(transaction);

			if (result)
			{
				result = this.SaveItems(transaction);
			}
			return result;
		}

		private bool SaveItems(IDB transaction)
		{
			bool result = true;
            // The field order must match the order of each values array built in the loop.
            string[] fields = { "IdCoste", "Desde", "Hasta", "IdCosteConcepto", "TipoPrecio", "Precio" };
			// All existing lines for this scheme are deleted and then every row is rewritten,
			// inside the caller's transaction. The loop stops at the first failure.
			result = transaction.TransactionDelete("COSTES_LINEAS" + DrasaNix.Template.companyId, "IdCoste = '" + EscapedCode() + "'");
			for (int i = 0; (result && (i < m_tmPayrollItems.Rows.Count)); i++)
			{
                // Only the code before the comma is stored for the concept: a combo key "12,3"
                // saves "12", and a loaded key "12" with no comma stays "12". The hidden weight
                // column is not saved. The time casts require cells 0 and 1 to hold TimeSpan data.
                string[] values = {
					this.code, Utils.Conversor.TimeToString((TimeSpan) m_tmPayrollItems[i, 0].Data), Utils.Conversor.TimeToString((TimeSpan) m_tmPayrollItems[i, 1].Data),
					m_tmPayrollItems[i, 2].SelectedKey.Split(new char[] { ',' })[0], m_tmPayrollItems[i, 3].SelectedKey, m_tmPayrollItems[i, 4].Text
				};
				result = transaction.TransactionSave("COSTES_LINEAS" + DrasaNix.Template.companyId, fields, values, false);
			}
			return result;
		}

		protected override bool ExecuteDelete(IDB transaction)
		{
			bool result = base.ExecuteDelete(transaction);

			if (result)
			{
				// The scheme's lines and its schedule links are removed only after the base delete
				// succeeds, all in the same transaction.
				result = transaction.TransactionDelete("COSTES_LINEAS[c]", "IdCoste = '" + EscapedCode() + "'");
			}
			if (result)
			{
				result = transaction.TransactionDelete("HORARIO_COSTES[c]", "IdCoste = '" + EscapedCode() + "'");
			}
			return result;
		}

		private void DeleteItems()
		{
			int index;
			// Rows are walked from the last selected index backwards so that removing one row does
			// not shift the indexes still to be visited.
			for (int i = lvPayrollItems.SelectedItems.Length - 1; i >= 0; i--)
			{
				// The last remaining row is never removed. It is reset to a single default
				// 00:00-23:59 band, so the table never ends up empty.
				if (m_tmPayrollItems.Rows.Count != 1)
				{
					// For example, with bands 00:00-08:00, 08:00-14:00 and 14:00-23:59, deleting
					// index 1 copies 14:00 into row 0's end, leaving 00:00-14:00 and 14:00-23:59.
					index = lvPayrollItems.SelectedItems[i].Index;
					if (index > 0)
					{
						// When a band is removed, the band before it takes over its end time, so
						// the remaining bands still meet with no gap.
						m_tmPayrollItems.Rows[index - 1].Cells[1].Data = m_tmPayrollItems.Rows[index].Cells[1].Data;
						m_tmPayrollItems.Rows[index - 1].Cells[1].Text = m_tmPayrollItems.Rows[index].Cells[1].Text;
					}
					else
					{
						// Removing the first band makes the next row the new first band, so its
						// start is reset to 00:00.
						m_tmPayrollItems[1, 0].Text = "0000";
						m_tmPayrollItems[1, 0].Data = new TimeSpan(0, 0, 0);
					}
					m_tmPayrollItems.Rows.RemoveAt(index);
				}
				else
				{
					// If the selection covers every row, the later iterations land here, and the
					// surviving row is replaced by the default band.
					NewPayrollItem();
				}
			}
			if (lvPayrollItems.RowCount > 0)
			{
				// The last row's add button is re-enabled unless row 0 still has the empty concept
				// key ",".
				m_tmPayrollItems.Rows[lvPayrollItems.RowCount - 1].Cells[6].Enabled = m_tmPayrollItems[0, 2].SelectedKey != string.Empty + ',';
			}
		}

		protected override bool ReadData(IDB dr)
		{
			// Bands are loaded only after the base read succeeds, so a failed read returns false
			// without touching the table.
			bool result = base.ReadData(dr);
			if (result)
			{
				result = this.LoadItemData();
			}
			return result;
		}

		private bool LoadItemData()
		{
			IDB dBManager = IDB.Create();
			// Cleared first so that rows from the previously shown record never mix with this
			// one's.
			m_tmPayrollItems.Rows.Clear();
			// Rows are ordered by start time so the bands rebuild in sequence. The inner join
			// drops lines whose concept no longer exists.
			dBManager.Query(string.Format("SELECT cl.*, cc.Descripcion, cc.Peso FROM COSTES_LINEAS{0} cl INNER JOIN COSTES_CONCEPTOS{0} cc ON cc.Codigo = cl.IdCosteConcepto WHERE IdCoste = '{1}' ORDER BY Desde", DrasaNix.Template.companyId, EscapedCode()));
			while (dBManager.Read())
			{
				// TipoPrecio is stored as the integer value of PaymentMode, which is the same
				// number used as the mode combo key.
				NorreTra.Payroll.PaymentMode paymentMode = (NorreTra.Payroll.PaymentMode) dBManager.GetInt("TipoPrecio");
				if (lvPayrollItems.RowCount > 0)
				{
					// Each new row disables the add button of the row before it, so only the final
					// row keeps its button.
					m_tmPayrollItems.Rows[m_tmPayrollItems.Rows.Count - 1].Cells[6].Enabled = false;
				}
				// The concept cell's key is the bare code with no weight, and Peso from the join
				// fills the hidden column 5 directly.
				Row row = new Row(new Cell[] { 
					new Cell(Utils.Conversor.StringToTime(dBManager.GetString("Desde"))), new Cell(Utils.Conversor.StringToTime(dBManager.GetString("Hasta"))), new Cell(dBManager.GetString("IdCosteConcepto") + "-" + dBManager.GetString("Descripcion"), dBManager.GetString("IdCosteConcepto")), 
					new Cell(this.SetCostMode(paymentMode), dBManager.GetInt("TipoPrecio").ToString()), new Cell(dBManager.GetString("Precio")), new Cell(dBManager.GetInt("Peso").ToString()), new Cell(string.Empty, Properties.Resources.add_button)
                });
				// This is the same price-cell rule as in EditingStopped: only modes 1-5 lock the
				// price.
				row.Cells[4].Enabled = (((int) paymentMode) < 1) || (((int) paymentMode) > 5);
				m_tmPayrollItems.Rows.Add(row);
			}
			dBManager.CloseReader();

			// A scheme with no stored lines still gets one full-day default band.
			if (m_tmPayrollItems.Rows.Count == 0)
			{
				NewPayrollItem();
			}
			// The result reflects only query errors. An empty result still succeeds, after the
			// default band is added.
			return !dBManager.HasErrors;
		}

		/// <summary>
		/// Turns a stored payment mode into its display text, using the same texts BeginEditing
		/// puts in the mode combo.
		/// </summary>
		private string SetCostMode(NorreTra.Payroll.PaymentMode mode)
		{
			switch (mode)
			{
				case NorreTra.Payroll.PaymentMode.Manual:
					return NorreTra.Idioma.PayrollTexts.ManualPayroll;

				case NorreTra.Payroll.PaymentMode.Cost1:
				case NorreTra.Payroll.PaymentMode.Cost2:
				case NorreTra.Payroll.PaymentMode.Cost3:
				case NorreTra.Payroll.PaymentMode.Cost4:
				case NorreTra.Payroll.PaymentMode.Cost5:
					return String.Format(NorreTra.Idioma.PayrollTexts.EmployeeCost, ((int)mode).ToString());

			    case NorreTra.Payroll.PaymentMode.PercentCost1:
				case NorreTra.Payroll.PaymentMode.PercentCost2:
				case NorreTra.Payroll.PaymentMode.PercentCost3:
				case NorreTra.Payroll.PaymentMode.PercentCost4:
				case NorreTra.Payroll.PaymentMode.PercentCost5:
					// Percentage modes are stored as 6-10 but shown as 1-5. For example,
					// PercentCost3 = 8 is displayed as 8 - 5 = 3.
					return String.Format(NorreTra.Idioma.PayrollTexts.Percentage, ((int)mode-5).ToString());
			}
			// Any value outside 0-10 shows as empty text.
			return string.Empty;
		}

		/// <summary>
		/// New, Save, Delete and Accept are enabled only with full configuration access. The other
		/// toolbar buttons keep whatever state they had.
		/// </summary>
		public void SetUserPrivileges()
		{
			this.m_cmdNew.Enabled = (Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.FullAccess);
			this.m_cmdSave.Enabled = (Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.FullAccess);
			this.m_cmdDelete.Enabled = (Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.FullAccess);
			this.m_cmdAccept.Enabled = (Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.FullAccess);
        }

		protected override void EnableControlsAfterRead()
		{
			// Root users get the template's normal enabling, and everyone else gets the privilege
			// check.
			if (UserInfo.Root)
			{
				base.EnableControlsAfterRead();
			}
			else
			{
				this.SetUserPrivileges();
			}
		}

		protected override void NewRecord(bool cleanAll)
		{
			base.NewRecord(cleanAll);
			// A new scheme starts with roundings off, total-time mode and one full-day band.
			chkApplyRoundings.Checked = false;
			rbTotalTime.Checked = true;
			NewPayrollItem();
			// Applied last, so the privilege check decides the final state of the four buttons for
			// non-root users.
			if (!UserInfo.Root)
			{
				SetUserPrivileges();
			}
		}

		private void NewPayrollItem()
		{
			// Clears the table rather than appending, so callers get exactly one row. The concept
			// key "," (empty code plus comma) is the marker the other handlers treat as no
			// concept.
			m_tmPayrollItems.Rows.Clear();			
			// This is the default single band covering the whole day, with no concept, manual mode
			// and price 0. It has no add button until a concept is chosen.
			Row row = new Row(new Cell[] { 
				new Cell(new TimeSpan(0, 0, 0)), new Cell(new TimeSpan(23, 59, 0)), new Cell(NorreTra.Idioma.PayrollTexts.PayrollNone, string.Empty + ','), 
				new Cell(NorreTra.Idioma.PayrollTexts.ManualPayroll, "0"), new Cell("0"), new Cell(0.ToString()), new Cell(string.Empty, Properties.Resources.add_button)
            });
			row.Cells[6].Enabled = false;
			m_tmPayrollItems.Rows.Add(row);
		}

		private void rbTotalTime_CheckedChanged(object sender, EventArgs e)
		{
			mode = (rbTotalTime.Checked) ? NorreTra.Payroll.PayrollMode.TotalTime : NorreTra.Payroll.PayrollMode.TimeZones;
		}

		private void lvPayrollItems_CellButtonClicked(object sender, CellButtonEventArgs e)
		{
			// The new band starts where the clicked row ends and runs to 23:59. The clicked row's
			// button is turned off.
			TimeSpan from = (TimeSpan) m_tmPayrollItems.Rows[ e.Cell.Row.Index].Cells[1].Data;
			m_tmPayrollItems.Rows[e.Cell.Row.Index].Cells[6].Enabled = false;
			Row row = new Row(new Cell[] { 
				new Cell(from), new Cell(new TimeSpan(23, 59, 0)), new Cell(NorreTra.Idioma.PayrollTexts.PayrollNone, string.Empty + ','), 
				new Cell(NorreTra.Idioma.PayrollTexts.ManualPayroll, "0"), new Cell("0"), new Cell(0.ToString()), new Cell(string.Empty, Properties.Resources.add_button)
            });
			// The new row's button stays off until EditingStopped sees a real concept chosen on
			// it.
			row.Cells[6].Enabled = false;
			m_tmPayrollItems.Rows.Add(row);
		}

		private void lvPayrollItems_KeyDown(object sender, KeyEventArgs e)
		{
			// Delete removes every selected band through DeleteItems, which keeps the remaining
			// bands contiguous.
			if (e.KeyCode == Keys.Delete)
			{
				this.DeleteItems();
			}
		}

		private void lvPayrollItems_BeginEditing(object sender, CellEditEventArgs e)
		{
			if ((e.Editor is ComboBoxCellEditor))
			{
				IDB  dBManager                  = IDB.Create();
				ComboBoxCellEditor combo = (ComboBoxCellEditor) e.Editor;
				// The combo is refilled on every edit, so its items are cleared first to avoid
				// duplicates.
				combo.ClearItems();
				switch (e.Column)
				{
					case 2:
						dBManager.Query("SELECT Codigo, Peso, Descripcion FROM COSTES_CONCEPTOS[c]");
						// The "none" choice is offered only on the last row. Inner rows must keep
						// a concept, since the following band depends on them.
						if (e.Row == (m_tmPayrollItems.Rows.Count - 1))
						{
							combo.AddItem(string.Empty, NorreTra.Idioma.PayrollTexts.PayrollNone);
						}
						while (dBManager.Read())
						{
							// The key is "code,weight" so that EditingStopped can copy the weight
							// into the hidden column 5. Saving keeps only the part before the
							// comma.
							combo.AddItem(dBManager.GetString("Codigo") + "," + dBManager.GetInt("Peso").ToString(), dBManager.GetString("Codigo") + "-" + dBManager.GetString("Descripcion"));
						}
						dBManager.CloseReader();
						if (dBManager.HasErrors)
						{
							// The error is reported, but editing goes on with whatever items were
							// already added.
							MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
						break;

					case 3:
						int i;
						// Manual mode takes key "0", which also matches the default new-row mode
						// cell.
						combo.AddItem("0", NorreTra.Idioma.PayrollTexts.ManualPayroll);
						// Keys 1-5 are employee cost levels and 6-10 are the matching percentages.
						// They must stay aligned with the PaymentMode values used by SetCostMode.
						for (i = 1; (i < 6); i++)
						{
							combo.AddItem(i.ToString(), string.Format(NorreTra.Idioma.PayrollTexts.EmployeeCost, i.ToString()));
						}
						for (i = 1; i < 6; i++)
						{
							combo.AddItem((i + 5).ToString(), string.Format(NorreTra.Idioma.PayrollTexts.Percentage, i.ToString()));
						}
						break;
				}
			}
		}

		private void lvPayrollItems_EditingStopped(object sender, CellEditEventArgs e)
		{
			// Read before the switch so that, for edits to any column other than the concept, the
			// add button still follows the last row's stored concept key.
			int  lastRow = m_tmPayrollItems.Rows.Count - 1;
			// lastRow and selectedKey are taken before any change, so the button update below
			// always targets the row that was last when the edit ended.
			string selectedKey = m_tmPayrollItems[lastRow, 2].SelectedKey;
			switch (e.Column)
			{
				case 0:
				case 1:
                {
                    TimeCellEditor editor = (TimeCellEditor)e.Editor;
                    if (e.Column == 0)
                    {
	                    // For example, with the previous row starting at 08:00 and this row ending
	                    // at 14:00, a new start of 10:00 passes both tests and becomes the
	                    // previous row's end. A new start of 15:00 cancels the edit. The
	                    // zero-padded hh:mm text makes string order match time order.
	                    if (e.Row > 0)
	                    {
		                    // Times are compared as text in the editor's format. The new start
		                    // must fall after the previous row's start and before this row's end,
		                    // and the previous row's end then moves to match, so the bands stay
		                    // contiguous.
		                    if (String.Compare(m_tmPayrollItems[e.Row - 1, 0].Text, editor.Text) < 0 && String.Compare(m_tmPayrollItems[e.Row, 1].Text, editor.Text) > 0)
		                    {
			                    m_tmPayrollItems[e.Row - 1, 1].Data = editor.Value;
		                    }
		                    else
		                    {
			                    // A cancelled edit also skips the add-button update at the end of
			                    // this handler.
			                    e.Cancel = true;
		                    }
	                    }
	                    else
	                    {
		                    // The first band must always start at 00:00. Any other value cancels
		                    // the edit.
		                    e.Cancel = (editor.Value != new TimeSpan(0, 0, 0));
	                    }
                    }
                    else if (e.Column == 1)
                    {
	                    if (e.Row < lastRow)
	                    {
		                    // This mirrors the start check: the new end must fall before the next
		                    // row's end and after this row's start, and the next row's start
		                    // follows it.
		                    if (String.Compare(m_tmPayrollItems[e.Row + 1, 1].Text, editor.Text) > 0 && String.Compare(m_tmPayrollItems[e.Row, 0].Text, editor.Text) < 0)
		                    {
			                    // For example, with this row at 08:00-14:00 and the next at
			                    // 14:00-18:00, a new end of 16:00 passes both tests and the next
			                    // row starts at 16:00. A new end of 19:00 cancels.
			                    m_tmPayrollItems[e.Row + 1, 0].Data = editor.Value;
		                    }
		                    else
		                    {
			                    e.Cancel = true;
		                    }
	                    }
	                    else
	                    {
		                    // The last band must always end at 23:59, so the day is covered with
		                    // no gap.
		                    e.Cancel = (editor.Value != new TimeSpan(23, 59, 0));
	                    }
                    }
                    break;
                }
				case 3:
                {
                    // The combo's selected index is cast straight to PaymentMode, so the item
                    // order built in BeginEditing (0, 1-5, 6-10) must match the enum values.
                    NorreTra.Payroll.PaymentMode selectedMode = (NorreTra.Payroll.PaymentMode) ((ComboBoxCellEditor) e.Editor).SelectedIndex;
                    // A price is only entered for manual (0) and percentage (6-10) modes. For cost
                    // levels 1-5 it is forced to "0" and locked.
                    if ((((int) selectedMode) < 1) || (((int) selectedMode) > 5))
                    {
                        // Manual and percentage modes re-enable the price cell, so a price locked
                        // by an earlier cost-level choice becomes editable again.
                        m_tmPayrollItems[e.Row, 4].Enabled = true;
                    }
                    else
                    {
                        m_tmPayrollItems[e.Row, 4].Text = "0";
                        m_tmPayrollItems[e.Row, 4].Enabled = false;
                    }
                    break;
                }
				case 2:
				{
					ComboBoxCellEditor comboEditor = e.Editor as ComboBoxCellEditor;
					if (!String.IsNullOrEmpty(comboEditor.SelectedKey))
					{
						// For example, the key "12,3" puts 3 into the hidden weight column and
						// leaves selectedKey as 12. The key from the "none" item is empty and
						// takes the else branch.
						string[] key = comboEditor.SelectedKey.Split(new char[] { ',' });
						if (key.Length > 1)
						{
							e.Table.TableModel[e.Row, 5].Text = key[1];
						}
						selectedKey = key[0];
					}
					else
					{
						selectedKey = String.Empty;
					}
					break;
				}
			}
			// This runs after every accepted edit, whatever the column, so the last row's button
			// always follows the current concept key.
			if ((m_tmPayrollItems.Rows.Count > 0) && !e.Cancel)
			{
				// The add button is only enabled on the last row, and only once that row has a
				// real concept. The empty-code key "," from a new row counts as no concept.
				m_tmPayrollItems[lastRow, 6].Enabled = (!String.IsNullOrEmpty(selectedKey) && (selectedKey != (String.Empty + ',')));
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes only the designer container's components before the base form's own
			// cleanup.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The column order added to m_cmPayrollItems fixes the cell indexes 0-6 used by every
		/// handler, with the hidden textColumn1 holding the concept weight. The table events, the
		/// radio change and the cost-items click are wired here, and DbField binds the check box
		/// and the radio group to Redondeo and Metodo.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPayroll));
			chkApplyRoundings = new DrasaNix.LiteCheckBox();
			rbTotalTime = new DrasaNix.LiteRadioButton();
			rbTimeZones = new DrasaNix.LiteRadioButton();
			lvPayrollItems = new DrasaNix.LiteTable();
			m_cmPayrollItems = new XPTable.Models.ColumnModel();
			chFrom = new XPTable.Models.TimeColumn();
			chTo = new XPTable.Models.TimeColumn();
			chPayrollItem = new XPTable.Models.ComboBoxColumn();
			chPaymentMode = new XPTable.Models.ComboBoxColumn();
			chPrize = new XPTable.Models.TextColumn();
			textColumn1 = new XPTable.Models.TextColumn();
			chAdd = new XPTable.Models.ButtonColumn();
			m_tmPayrollItems = new XPTable.Models.TableModel();
			cmdCostItems = new DrasaNix.LiteButton();
			separator5 = new DrasaNix.Separator();
			m_gbPayrollMode = new DrasaNix.RadioButtonGroup();
			((System.ComponentModel.ISupportInitialize)(m_lvItems)).BeginInit();
			m_gbMain.SuspendLayout();
			m_tbMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(lvPayrollItems)).BeginInit();
			m_gbPayrollMode.SuspendLayout();
			SuspendLayout();
			// 
			// m_chCode
			// 
			resources.ApplyResources(m_chCode, "m_chCode");
			// 
			// m_chDescription
			// 
			m_chDescription.MaximumWidth = 336;
			resources.ApplyResources(m_chDescription, "m_chDescription");
			// 
			// m_lvItems
			// 
			resources.ApplyResources(m_lvItems, "m_lvItems");
			// 
			// m_txtDescription
			// 
			resources.ApplyResources(m_txtDescription, "m_txtDescription");
			m_txtDescription.Corners.BottomLeft = ((byte) (3));
			m_txtDescription.Corners.BottomRight = ((byte) (3));
			m_txtDescription.Corners.TopLeft = ((byte) (3));
			m_txtDescription.Corners.TopRight = ((byte) (3));
			m_txtDescription.MaxLength = 30;
			m_txtDescription.StyleDisabled.BackColor = System.Drawing.Color.White;
			m_txtDescription.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (120)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
			m_txtDescription.StyleDisabled.BorderWidth = 2;
			m_txtDescription.StyleDisabled.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
			m_txtDescription.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
			m_txtDescription.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int) (((byte) (120)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
			m_txtDescription.StyleError.BackColor = System.Drawing.Color.White;
			m_txtDescription.StyleError.BorderColor = System.Drawing.Color.Black;
			m_txtDescription.StyleError.BorderWidth = 2;
			m_txtDescription.StyleError.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
			m_txtDescription.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
			m_txtDescription.StyleError.TextColor = System.Drawing.Color.FromArgb(((int) (((byte) (120)))), ((int) (((byte) (120)))), ((int) (((byte) (120)))));
			m_txtDescription.StyleFocused.BackColor = System.Drawing.Color.White;
			m_txtDescription.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (121)))), ((int) (((byte) (188)))), ((int) (((byte) (40)))));
			m_txtDescription.StyleFocused.BorderWidth = 2;
			m_txtDescription.StyleFocused.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
			m_txtDescription.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
			m_txtDescription.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int) (((byte) (69)))), ((int) (((byte) (106)))), ((int) (((byte) (21)))));
			m_txtDescription.StyleNormal.BackColor = System.Drawing.Color.White;
			m_txtDescription.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (120)))), ((int) (((byte) (120)))), ((int) (((byte) (120)))));
			m_txtDescription.StyleNormal.BorderWidth = 2;
			m_txtDescription.StyleNormal.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
			m_txtDescription.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
			m_txtDescription.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int) (((byte) (120)))), ((int) (((byte) (120)))), ((int) (((byte) (120)))));
			// 
			// m_txtCode
			// 
			resources.ApplyResources(m_txtCode, "m_txtCode");
			// 
			// m_gbMain
			// 
			resources.ApplyResources(m_gbMain, "m_gbMain");
			m_gbMain.Controls.Add(chkApplyRoundings);
			m_gbMain.Controls.Add(m_gbPayrollMode);
			m_gbMain.Controls.SetChildIndex(m_gbPayrollMode, 0);
			m_gbMain.Controls.SetChildIndex(m_txtDescription, 0);
			m_gbMain.Controls.SetChildIndex(chkApplyRoundings, 0);
			m_gbMain.Controls.SetChildIndex(m_lblDescription, 0);
			m_gbMain.Controls.SetChildIndex(m_txtCode, 0);
			m_gbMain.Controls.SetChildIndex(m_lblCode, 0);
			m_gbMain.StyleDisabled.Body.Angle = 90;
			m_gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int) (((byte) (245)))), ((int) (((byte) (245)))), ((int) (((byte) (245)))));
			m_gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			m_gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
			m_gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			m_gbMain.StyleDisabled.BorderWidth = 0;
			m_gbMain.StyleDisabled.Header.Angle = 90;
			m_gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int) (((byte) (180)))), ((int) (((byte) (180)))), ((int) (((byte) (180)))));
			m_gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			m_gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
			m_gbMain.StyleDisabled.ShowSeparator = false;
			m_gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int) (((byte) (120)))), ((int) (((byte) (120)))), ((int) (((byte) (120)))));
			m_gbMain.StyleNormal.Body.Angle = 90;
			m_gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			m_gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			m_gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
			m_gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
			m_gbMain.StyleNormal.BorderWidth = 0;
			m_gbMain.StyleNormal.Header.Angle = 90;
			m_gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int) (((byte) (100)))), ((int) (((byte) (100)))), ((int) (((byte) (100)))));
			m_gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			m_gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
			m_gbMain.StyleNormal.ShowSeparator = false;
			m_gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
			// 
			// separator4
			// 
			resources.ApplyResources(separator4, "separator4");
			// 
			// m_cmdClose
			// 
			resources.ApplyResources(m_cmdClose, "m_cmdClose");
			// 
			// separator3
			// 
			resources.ApplyResources(separator3, "separator3");
			// 
			// m_cmdDelete
			// 
			resources.ApplyResources(m_cmdDelete, "m_cmdDelete");
			// 
			// m_cmdNew
			// 
			resources.ApplyResources(m_cmdNew, "m_cmdNew");
			// 
			// m_cmdSave
			// 
			resources.ApplyResources(m_cmdSave, "m_cmdSave");
			// 
			// separator2
			// 
			resources.ApplyResources(separator2, "separator2");
			// 
			// m_cmdNext
			// 
			resources.ApplyResources(m_cmdNext, "m_cmdNext");
			// 
			// m_cmdPrevious
			// 
			resources.ApplyResources(m_cmdPrevious, "m_cmdPrevious");
			// 
			// m_tbMain
			// 
			resources.ApplyResources(m_tbMain, "m_tbMain");
			m_tbMain.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
			m_tbMain.Controls.Add(cmdCostItems);
			m_tbMain.Controls.Add(separator5);
			m_tbMain.Corners.BottomLeft = ((byte) (1));
			m_tbMain.Corners.BottomRight = ((byte) (1));
			m_tbMain.Corners.TopLeft = ((byte) (1));
			m_tbMain.Corners.TopRight = ((byte) (1));
			m_tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.Black;
			m_tbMain.StyleButtonFocused.BorderWidth = 0;
			m_tbMain.StyleButtonFocused.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
			m_tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
			m_tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int) (((byte) (97)))), ((int) (((byte) (149)))), ((int) (((byte) (29)))));
			m_tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
			m_tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.Vertical;
			m_tbMain.StyleButtonFocused.TextColor = System.Drawing.Color.Black;
			m_tbMain.Controls.SetChildIndex(m_cmdPrevious, 0);
			m_tbMain.Controls.SetChildIndex(m_cmdNext, 0);
			m_tbMain.Controls.SetChildIndex(separator2, 0);
			m_tbMain.Controls.SetChildIndex(m_cmdSave, 0);
			m_tbMain.Controls.SetChildIndex(m_cmdNew, 0);
			m_tbMain.Controls.SetChildIndex(m_cmdDelete, 0);
			m_tbMain.Controls.SetChildIndex(separator5, 0);
			m_tbMain.Controls.SetChildIndex(cmdCostItems, 0);
			m_tbMain.Controls.SetChildIndex(separator3, 0);
			m_tbMain.Controls.SetChildIndex(m_cmdClose, 0);
			m_tbMain.Controls.SetChildIndex(separator4, 0);
			// 
			// m_lblDescription
			// 
			resources.ApplyResources(m_lblDescription, "m_lblDescription");
			// 
			// m_lblCode
			// 
			resources.ApplyResources(m_lblCode, "m_lblCode");
			// 
			// m_cmdCancel
			// 
			resources.ApplyResources(m_cmdCancel, "m_cmdCancel");
			// 
			// m_cmdAccept
			// 
			resources.ApplyResources(m_cmdAccept, "m_cmdAccept");
			// 
			// chkApplyRoundings
			// 
			resources.ApplyResources(chkApplyRoundings, "chkApplyRoundings");
			chkApplyRoundings.BackColor = System.Drawing.Color.Transparent;
			chkApplyRoundings.DbField = "Redondeo";
			chkApplyRoundings.Error = false;
			chkApplyRoundings.Name = "chkApplyRoundings";
			chkApplyRoundings.UseVisualStyleBackColor = false;
			// 
			// rbTotalTime
			// 
			resources.ApplyResources(rbTotalTime, "rbTotalTime");
			rbTotalTime.Checked = true;
			rbTotalTime.Name = "rbTotalTime";
			rbTotalTime.TabStop = true;
			rbTotalTime.ToolTipText = null;
			rbTotalTime.CheckedChanged += new EventHandler(rbTotalTime_CheckedChanged);
			// 
			// rbTimeZones
			// 
			resources.ApplyResources(rbTimeZones, "rbTimeZones");
			rbTimeZones.Name = "rbTimeZones";
			rbTimeZones.ToolTipText = null;
			// 
			// lvPayrollItems
			// 
			resources.ApplyResources(lvPayrollItems, "lvPayrollItems");
			lvPayrollItems.AlternatingRowColor = System.Drawing.Color.LightGray;
			lvPayrollItems.BorderStyle = BorderStyle.None;
			lvPayrollItems.ColumnModel = m_cmPayrollItems;
			lvPayrollItems.FullRowSelect = true;
			lvPayrollItems.HeaderFont = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
			lvPayrollItems.HScroll = false;
			lvPayrollItems.Name = "lvPayrollItems";
			lvPayrollItems.SelectionBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (121)))), ((int) (((byte) (188)))), ((int) (((byte) (40)))));
			lvPayrollItems.SelectionStyle = XPTable.Models.SelectionStyle.Grid;
			lvPayrollItems.TableModel = m_tmPayrollItems;
			lvPayrollItems.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (121)))), ((int) (((byte) (188)))), ((int) (((byte) (40)))));
			lvPayrollItems.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
			lvPayrollItems.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(lvPayrollItems_CellButtonClicked);
			lvPayrollItems.BeginEditing += new XPTable.Events.CellEditEventHandler(lvPayrollItems_BeginEditing);
			lvPayrollItems.EditingStopped += new XPTable.Events.CellEditEventHandler(lvPayrollItems_EditingStopped);
			lvPayrollItems.KeyDown += new KeyEventHandler(lvPayrollItems_KeyDown);
			// 
			// m_cmPayrollItems
			// 
			m_cmPayrollItems.Columns.AddRange(new XPTable.Models.Column[] {
            chFrom,
            chTo,
            chPayrollItem,
            chPaymentMode,
            chPrize,
            textColumn1,
            chAdd});
			m_cmPayrollItems.HeaderHeight = 28;
			// 
			// chFrom
			// 
			chFrom.CanChangeVisibility = false;
			chFrom.Format = "hh:mm";
			chFrom.IsNullable = false;
			chFrom.MaximumWidth = 1024;
			chFrom.MinimumWidth = 16;
			chFrom.Sortable = false;
			resources.ApplyResources(chFrom, "chFrom");
			// 
			// chTo
			// 
			chTo.CanChangeVisibility = false;
			chTo.Format = "hh:mm";
			chTo.IsNullable = false;
			chTo.MaximumWidth = 1024;
			chTo.MinimumWidth = 16;
			chTo.Sortable = false;
			resources.ApplyResources(chTo, "chTo");
			// 
			// chPayrollItem
			// 
			chPayrollItem.ApplyEnterpriseStyle = true;
			chPayrollItem.CanChangeVisibility = false;
			chPayrollItem.MaximumWidth = 249;
			chPayrollItem.MinimumWidth = 140;
			chPayrollItem.Sortable = false;
			resources.ApplyResources(chPayrollItem, "chPayrollItem");
			// 
			// chPaymentMode
			// 
			chPaymentMode.ApplyEnterpriseStyle = true;
			chPaymentMode.CanChangeVisibility = false;
			chPaymentMode.MaximumWidth = 1024;
			chPaymentMode.MinimumWidth = 16;
			chPaymentMode.Sortable = false;
			resources.ApplyResources(chPaymentMode, "chPaymentMode");
			// 
			// chPrize
			// 
			chPrize.CanChangeVisibility = false;
			chPrize.DataType = XPTable.Editors.Input.Double;
			chPrize.IsNullable = false;
			chPrize.MaximumWidth = 1024;
			chPrize.MaxLength = 7;
			chPrize.MinimumWidth = 16;
			chPrize.Separator = XPTable.Editors.Character.Comma;
			chPrize.Sortable = false;
			resources.ApplyResources(chPrize, "chPrize");
			// 
			// textColumn1
			// 
			textColumn1.CanChangeVisibility = false;
			textColumn1.DataType = XPTable.Editors.Input.String;
			textColumn1.Editable = false;
			textColumn1.IsNullable = false;
			textColumn1.MaximumWidth = 74;
			textColumn1.MaxLength = 255;
			textColumn1.MinimumWidth = 16;
			textColumn1.Separator = XPTable.Editors.Character.Comma;
			textColumn1.Sortable = false;
			resources.ApplyResources(textColumn1, "textColumn1");
			textColumn1.Visible = false;
			// 
			// chAdd
			// 
			chAdd.CanChangeVisibility = false;
			chAdd.MaximumWidth = 1024;
			chAdd.MinimumWidth = 16;
			resources.ApplyResources(chAdd, "chAdd");
			// 
			// m_tmPayrollItems
			// 
			m_tmPayrollItems.RowHeight = 25;
			// 
			// cmdCostItems
			// 
			resources.ApplyResources(cmdCostItems, "cmdCostItems");
			cmdCostItems.BackgroundTexture = ((System.Drawing.Image) (resources.GetObject("cmdCostItems.BackgroundTexture")));
			cmdCostItems.Cursor = Cursors.Hand;
			cmdCostItems.DialogResult = DialogResult.None;
			cmdCostItems.DropDownLocation = new Point(0, 0);
			cmdCostItems.DropDownVisible = false;
			cmdCostItems.Icon = ((System.Drawing.Image) (resources.GetObject("cmdCostItems.Icon")));
			cmdCostItems.InvalidateStyles = false;
			cmdCostItems.Name = "cmdCostItems";
			cmdCostItems.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			cmdCostItems.Click += new EventHandler(cmdCostItems_Click);
			// 
			// separator5
			// 
			resources.ApplyResources(separator5, "separator5");
			separator5.Name = "separator5";
			separator5.PointColor = System.Drawing.Color.Transparent;
			separator5.ShadowColor = System.Drawing.Color.White;
			separator5.TileCount = 6;
			// 
			// m_gbPayrollMode
			// 
			resources.ApplyResources(m_gbPayrollMode, "m_gbPayrollMode");
			m_gbPayrollMode.BackColor = System.Drawing.Color.Transparent;
			m_gbPayrollMode.BackgroundTexture = global::ZallaTec.Properties.Resources.noise25;
			m_gbPayrollMode.Controls.Add(rbTotalTime);
			m_gbPayrollMode.Controls.Add(rbTimeZones);
			m_gbPayrollMode.DbField = "Metodo";
			m_gbPayrollMode.Error = false;
			m_gbPayrollMode.HeaderPosition = DrasaNix.Enums.HeaderPosition.Up;
			m_gbPayrollMode.HeaderSize = 20;
			m_gbPayrollMode.Icon = null;
			m_gbPayrollMode.InvalidateStyles = false;
			m_gbPayrollMode.IsNullable = false;
			m_gbPayrollMode.Name = "m_gbPayrollMode";
			m_gbPayrollMode.StyleDisabled.Body.Angle = 90;
			m_gbPayrollMode.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int) (((byte) (245)))), ((int) (((byte) (245)))), ((int) (((byte) (245)))));
			m_gbPayrollMode.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			m_gbPayrollMode.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
			m_gbPayrollMode.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			m_gbPayrollMode.StyleDisabled.BorderWidth = 0;
			m_gbPayrollMode.StyleDisabled.Header.Angle = 90;
			m_gbPayrollMode.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int) (((byte) (180)))), ((int) (((byte) (180)))), ((int) (((byte) (180)))));
			m_gbPayrollMode.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			m_gbPayrollMode.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
			m_gbPayrollMode.StyleDisabled.ShowSeparator = false;
			m_gbPayrollMode.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int) (((byte) (120)))), ((int) (((byte) (120)))), ((int) (((byte) (120)))));
			m_gbPayrollMode.StyleNormal.Body.Angle = 90;
			m_gbPayrollMode.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			m_gbPayrollMode.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			m_gbPayrollMode.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
			m_gbPayrollMode.StyleNormal.BorderColor = System.Drawing.Color.Black;
			m_gbPayrollMode.StyleNormal.BorderWidth = 0;
			m_gbPayrollMode.StyleNormal.Header.Angle = 90;
			m_gbPayrollMode.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int) (((byte) (100)))), ((int) (((byte) (100)))), ((int) (((byte) (100)))));
			m_gbPayrollMode.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			m_gbPayrollMode.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
			m_gbPayrollMode.StyleNormal.ShowSeparator = false;
			m_gbPayrollMode.StyleNormal.TextColor = System.Drawing.Color.White;
			m_gbPayrollMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmPayroll
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(lvPayrollItems);
			this.Name = "frmPayroll";
			this.Controls.SetChildIndex(m_lvItems, 0);
			this.Controls.SetChildIndex(lvPayrollItems, 0);
			this.Controls.SetChildIndex(m_gbMain, 0);
			this.Controls.SetChildIndex(m_tbMain, 0);
			this.Controls.SetChildIndex(m_cmdAccept, 0);
			this.Controls.SetChildIndex(m_cmdCancel, 0);
			((System.ComponentModel.ISupportInitialize)(m_lvItems)).EndInit();
			m_gbMain.ResumeLayout(false);
			m_gbMain.PerformLayout();
			m_tbMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(lvPayrollItems)).EndInit();
			m_gbPayrollMode.ResumeLayout(false);
			m_gbPayrollMode.PerformLayout();
			ResumeLayout(false);
		}
	}
}
