/*
 * A window for choosing which users can see each report formula. LoadComplete calls LoadUsers,
 * which fills the user combo and the checkbox table from one query. It then sets the combo index,
 * and that triggers LoadFormulas for the chosen user. Selecting a formula clears the ticks and
 * calls LoadFormulaVisibility, which ticks its stored users through SelectUser. Accept runs
 * SaveFormulaVisibility, which rewrites that formula's visibility rows in one transaction. The
 * user rows in m_tmUsers carry each user id as the cell key, and load, select and save all read
 * that key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DrasaNix;
using DrasaNix.Enums;
using Utils;
using XPTable.Models;
using LiteControls.Forms;

namespace ZallaTec.Formularios.Reports
{
	public class frmFormulaVisibility : NakedInputForm
	{
		/// <summary>
		/// Holds the single open window; GetInstance sets it and ClearInstance resets it to null.
		/// </summary>
		private static frmFormulaVisibility m_instance = null;

		private System.ComponentModel.IContainer components = null;

		private DrasaNix.LiteGroup m_gbReportSelection;
		private DrasaNix.LiteComboBox m_cmbReportSelection;
		private System.Windows.Forms.Label m_lblReportUser;
		private DrasaNix.LiteCheckBox m_chkSelectAll;
		/// <summary>
		/// Shows m_tmUsers: one checkbox cell per user, keyed by user id, in the table's only
		/// column.
		/// </summary>
		private DrasaNix.LiteTable m_lvUsers;
		private DrasaNix.LiteTable m_lvFormulas;
		private XPTable.Models.ColumnModel m_cmFormulas;
		private XPTable.Models.TableModel m_tmFormulas;
		private XPTable.Models.TableModel m_tmUsers;
		private XPTable.Models.TextColumn txtColumn1;
		private XPTable.Models.TextColumn txtColumn2;
		private XPTable.Models.CheckBoxColumn checkBoxColumn1;
		private XPTable.Models.ColumnModel m_cmUsers;
		private XPTable.Models.CheckBoxColumn checkBoxColumn2;

		/// <summary>
		/// One shared window: the same instance is returned until ClearInstance resets it.
		/// </summary>
		public static frmFormulaVisibility GetInstance()
		{
			if (m_instance == null)
			{
				m_instance = new frmFormulaVisibility();
			}
			return m_instance;
		}

		/// <summary>
		/// GetInstance runs first, so m_instance is non-null on the next lines. Resetting
		/// WindowState brings back an existing window that was minimized.
		/// </summary>
		public static void Open(Form parent)
		{
			GetInstance().MdiParent = parent;
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.Show();
		}

		/// <summary>
		/// Lets the next GetInstance build a new window once this one is gone.
		/// </summary>
		protected override void ClearInstance()
		{
			m_instance = null;
		}

		/// <summary>
		/// Private, so the only way to get a window is through GetInstance.
		/// </summary>
		private frmFormulaVisibility()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Returns false when the query reported errors. The combo and user table get the same
		/// names and keys in the same order, with the combo led by the AnyUser entry.
		/// </summary>
		private bool LoadUsers()
		{
			BD.IDB sql = BD.IDB.Create();

			this.m_cmbReportSelection.Clear();
			this.m_cmbReportSelection.AddItem(NorreTra.Idioma.ReportTexts.AnyUser);

			// Lists the users of the current company plus every user flagged root.
			sql.Query(string.Format("SELECT id, name FROM users WHERE companyId = '{0}' OR root = 1", Template.companyId));

			while (sql.Read())
			{
				XPTable.Models.Row row = new XPTable.Models.Row();
				string name;
				string key = sql.GetLong("id").ToString();

				try
				{
					name = Encryption.Decrypt(sql.GetData("name").ToString());
				}
				catch (Exception)
				{
					// A name that fails to decrypt falls back to the user id, so the row and combo
					// entry still get a label.
					name = sql.GetLong("id").ToString();
				}
				// The user id travels as the cell key; SelectUser and the save both match on this
				// key, not on the shown name.
				row.Cells.Add(new XPTable.Models.Cell(name, key));

				this.m_cmbReportSelection.AddItem(name, key);

				this.m_tmUsers.Rows.Add(row);
			}
			sql.CloseReader();

			// Setting the index raises SelectedIndexChanged, which loads the formula list for the
			// first entry.
			this.m_cmbReportSelection.SelectedIndex = 0;

			return !sql.HasErrors;
		}

		/// <summary>
		/// Appends one row per formula to m_tmFormulas, so callers clear the table first. The table
		/// name is suffixed with the company id, e.g. companyId 7 reads LISTADOS_FOR7, and rows
		/// whose Tipo is 'Logic' are left out.
		/// </summary>
		private bool LoadFormulas()
		{
			BD.IDB sql;
			string strSQL;

			// The first combo entry carries no key of its own, so this branch lists formulas of
			// every user.
			if (this.m_cmbReportSelection.SelectedKey == NorreTra.Idioma.ReportTexts.AnyUser)
			{
				strSQL = string.Format("SELECT * FROM LISTADOS_FOR{0} WHERE Tipo<>'Logic'", Template.companyId);
			}
			else
			{
				strSQL = string.Format("SELECT * FROM LISTADOS_FOR{0} WHERE Idusuario = {1} AND Tipo<>'Logic'", Template.companyId, this.m_cmbReportSelection.SelectedKey);
			}

			sql = BD.IDB.Create(strSQL);

			while (sql.Read())
			{
				// The first cell carries the formula Id as its key; LoadFormulaVisibility and
				// SaveFormulaVisibility read it back from the selected row.
				this.m_tmFormulas.Rows.Add(new XPTable.Models.Row(new XPTable.Models.Cell[] {
					new XPTable.Models.Cell(sql.GetString("Nombre"), sql.GetString("Id")),
					new XPTable.Models.Cell(sql.GetString("Valor"))
				}));
			}
			sql.CloseReader();
			if (sql.HasErrors)
			{
				MessageBox.Show(BD.IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}

			return !sql.HasErrors;
		}

		/// <summary>
		/// Does nothing with no formula selected. It only adds ticks, so it relies on the caller
		/// having cleared them. A stored user id that is not in the user list ticks nothing.
		/// </summary>
		private void LoadFormulaVisibility()
		{
			if (this.m_lvFormulas.SelectedItems.Length != 0)
			{
				string strKey = this.m_lvFormulas.SelectedItems[0].Cells[0].SelectedKey;
				// Doubling single quotes keeps a key containing a quote inside the SQL string
				// literal.
				string safeKey = strKey == null ? null : strKey.Replace("'", "''");
				BD.IDB sql = BD.IDB.Create(string.Format("SELECT * FROM FORMULAS_VISIBILIDAD{0} WHERE IdConfiguracion = '{1}'", Template.companyId, safeKey));

				while (sql.Read())
				{
					this.SelectUser(sql.GetLong("IdUsuario").ToString());
				}
				sql.CloseReader();
				if (sql.HasErrors)
				{
					MessageBox.Show(BD.IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		/// <summary>
		/// Replaces all visibility rows of the selected formula with the currently ticked users. It
		/// returns at once when no formula is selected.
		/// </summary>
		private void SaveFormulaVisibility()
		{
			BD.IDB sql;
			String strFormulaId;
			bool isTransactionCreated;

			if (this.m_lvFormulas.SelectedItems.Length == 0)
			{
				return;
			}

			sql = BD.IDB.Create();

			strFormulaId = this.m_lvFormulas.SelectedItems[0].Cells[0].SelectedKey;
			string quotedFormulaId = strFormulaId == null ? null : strFormulaId.Replace("'", "''");
			// The delete and the inserts below share one transaction, so the formula's old
			// visibility rows are only replaced on commit; a failure at any step falls through to
			// the rollback at the end.
			isTransactionCreated = sql.TransactionDelete("FORMULAS_VISIBILIDAD" + Template.companyId, "IdConfiguracion = '" + quotedFormulaId + "'");
			// If the delete fails, no inserts are tried and control goes straight to the rollback.
			if (isTransactionCreated)
			{
				string[] fields = {
				"IdConfiguracion",
				"IdUsuario"
				};

				// The second slot is overwritten with each ticked user's key before every save, so
				// one array serves all inserts.
				string[] values = {
					strFormulaId,
					string.Empty
				};

				// The loop stops at the first failed insert, leaving isTransactionCreated false so
				// the commit is skipped.
				for (int k = 0; isTransactionCreated && k < this.m_tmUsers.Rows.Count; k++)
				{
					// Only enabled, ticked rows are saved; with none ticked the formula ends with
					// no visibility rows at all.
					if (this.m_tmUsers.Rows[k].Enabled && this.m_tmUsers[k, 0].Checked)
					{
						// The user row's key is the user id that LoadUsers stored.
						values[1] = this.m_tmUsers[k, 0].SelectedKey;
						isTransactionCreated = sql.TransactionSave("FORMULAS_VISIBILIDAD" + Template.companyId, fields, values, false);
					}
				}
			}

            // A commit is attempted only when the delete and every insert succeeded; a failed
            // commit also ends in the rollback branch.
            if (isTransactionCreated)
            {
                isTransactionCreated = sql.CommitTransaction();
            }

            if (isTransactionCreated)
            {
                MessageBox.Show(ZallaTec.Idioma.MessageBoxText.ProcessOK, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // The error text comes from BD.IDB.Err and is shown before the rollback runs.
                MessageBox.Show(
                    BD.IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                sql.RollbackTransaction();
            }
        }

		private void ClearFormulas()
		{
			this.m_tmFormulas.Rows.Clear();
		}

		/// <summary>
		/// Unticks the single checkbox cell of each user row; the select-all box is not changed
		/// here.
		/// </summary>
		private void ClearUserChecks()
		{
			for (int i = 0; i < this.m_tmUsers.Rows.Count; i++)
			{
				this.m_tmUsers.Rows[i].Cells[0].Checked = false;
			}
		}

		/// <summary>
		/// Matches keys as strings. Both sides come from GetLong(...).ToString(), so id 42 is "42"
		/// in the table and in the lookup. An id that matches no row leaves every row unchanged.
		/// </summary>
		private void SelectUser(string userId)
		{
			bool found = false;
			int pos = 0;

			// The AnyUser text is never a user key, so it is skipped rather than searched for.
			if (this.m_tmUsers.Rows.Count > 0 && userId != NorreTra.Idioma.ReportTexts.AnyUser)
			{
				while (!found && pos < this.m_tmUsers.Rows.Count)
				{
					// Stops at the first matching row; a user id is expected to appear only once
					// in the list.
					if (this.m_tmUsers.Rows[pos].Cells[0].SelectedKey == userId)
					{
						found = true;
						this.m_tmUsers.Rows[pos].Cells[0].Checked = true;
					}
					pos++;
				}
			}
		}

		#region Events


		/// <summary>
		/// Loading users also loads the formulas, through the combo index change that LoadUsers
		/// triggers.
		/// </summary>
		private void frmFormulaVisibility_LoadComplete(object sender, EventArgs e)
		{
			this.LoadUsers();
		}

		private void m_cmbReportSelection_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Formulas and checks are cleared first because LoadFormulas only appends rows.
			this.ClearFormulas();
			this.ClearUserChecks();
			this.LoadFormulas();
		}

		private void m_cmdAccept_Click(object sender, EventArgs e)
		{
			this.SaveFormulaVisibility();
		}

		/// <summary>
		/// The user list and select-all box are usable only while a formula is selected, because
		/// ticks are read and saved per formula.
		/// </summary>
		private void m_lvFormulas_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			if (this.m_lvFormulas.SelectedItems.Length != 0)
			{
				// Checks are cleared before loading so ticks from the previously selected formula
				// don't carry over.
				this.ClearUserChecks();
				this.LoadFormulaVisibility();
				this.m_chkSelectAll.Enabled = true;
				this.m_lvUsers.Enabled = true;
			}
			else
			{
				this.m_chkSelectAll.Enabled = false;
				this.m_lvUsers.Enabled = false;
			}
		}

		private void m_cmdCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void m_chkSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			// Unticking the box leaves the user checks as they are; only ticking changes them.
			if (this.m_chkSelectAll.Checked)
			{
				foreach (Row row in this.m_tmUsers.Rows)
				{
					row.Cells[0].Checked = true;
				}
			}
		}

		/// <summary>
		/// With three users and the second one unticked, the loop stops at index 1 and the box is
		/// cleared. If the changed cell itself is now unticked, the loop never runs and the box
		/// goes false.
		/// </summary>
		private void m_lvUsers_CellCheckChanged(object sender, XPTable.Events.CellCheckBoxEventArgs e)
		{
			bool anyChecked;
			int i = 0;

			anyChecked = e.Cell.Checked;
			// The box ends up ticked only when every user row is ticked; one unticked row clears
			// it.
			while (anyChecked && i < this.m_tmUsers.Rows.Count)
			{
				anyChecked = this.m_tmUsers.Rows[i].Cells[0].Checked;
				i++;
			}

			this.m_chkSelectAll.Checked = anyChecked;
		}

		#endregion

		/// <summary>
		/// Disposes the designer's component container before handing off to the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFormulaVisibility));
			this.m_gbReportSelection = new DrasaNix.LiteGroup();
			this.m_lvFormulas = new DrasaNix.LiteTable();
			this.m_cmFormulas = new XPTable.Models.ColumnModel();
			this.txtColumn1 = new XPTable.Models.TextColumn();
			this.txtColumn2 = new XPTable.Models.TextColumn();
			this.m_tmFormulas = new XPTable.Models.TableModel();
			this.m_cmbReportSelection = new DrasaNix.LiteComboBox();
			this.m_lblReportUser = new System.Windows.Forms.Label();
			this.m_chkSelectAll = new DrasaNix.LiteCheckBox();
			this.m_lvUsers = new DrasaNix.LiteTable();
			this.m_cmUsers = new XPTable.Models.ColumnModel();
			this.checkBoxColumn2 = new XPTable.Models.CheckBoxColumn();
			this.m_tmUsers = new XPTable.Models.TableModel();
			this.checkBoxColumn1 = new XPTable.Models.CheckBoxColumn();
			this.m_gbReportSelection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lvFormulas)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_lvUsers)).BeginInit();
			this.SuspendLayout();
			// 
			// m_cmdCancel
			// 
			resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
			this.m_cmdCancel.Corners.BottomLeft = 3;
			this.m_cmdCancel.Corners.BottomRight = 3;
			this.m_cmdCancel.Corners.TopLeft = 3;
			this.m_cmdCancel.Corners.TopRight = 3;
			this.m_cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
			this.m_cmdCancel.Click += new System.EventHandler(this.m_cmdCancel_Click);
			// 
			// m_cmdAccept
			// 
			resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
			this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
			// 
			// m_gbReportSelection
			// 
			resources.ApplyResources(this.m_gbReportSelection, "m_gbReportSelection");
			this.m_gbReportSelection.BackColor = System.Drawing.Color.Transparent;
			this.m_gbReportSelection.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
			this.m_gbReportSelection.Controls.Add(this.m_lvFormulas);
			this.m_gbReportSelection.Controls.Add(this.m_cmbReportSelection);
			this.m_gbReportSelection.Controls.Add(this.m_lblReportUser);
			this.m_gbReportSelection.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
			this.m_gbReportSelection.HeaderSize = 20;
			this.m_gbReportSelection.Icon = null;
			this.m_gbReportSelection.InvalidateStyles = false;
			this.m_gbReportSelection.Name = "m_gbReportSelection";
			this.m_gbReportSelection.StyleDisabled.Body.Angle = 90;
			this.m_gbReportSelection.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.m_gbReportSelection.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_gbReportSelection.StyleDisabled.Body.Style = DrasaNix.GradientStyle.ForwardDiagonal;
			this.m_gbReportSelection.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_gbReportSelection.StyleDisabled.BorderWidth = 0;
			this.m_gbReportSelection.StyleDisabled.Header.Angle = 90;
			this.m_gbReportSelection.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_gbReportSelection.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_gbReportSelection.StyleDisabled.Header.Style = DrasaNix.GradientStyle.ForwardDiagonal;
			this.m_gbReportSelection.StyleDisabled.ShowSeparator = false;
			this.m_gbReportSelection.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_gbReportSelection.StyleNormal.Body.Angle = 90;
			this.m_gbReportSelection.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_gbReportSelection.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_gbReportSelection.StyleNormal.Body.Style = DrasaNix.GradientStyle.ForwardDiagonal;
			this.m_gbReportSelection.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_gbReportSelection.StyleNormal.BorderWidth = 0;
			this.m_gbReportSelection.StyleNormal.Header.Angle = 90;
			this.m_gbReportSelection.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.m_gbReportSelection.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_gbReportSelection.StyleNormal.Header.Style = DrasaNix.GradientStyle.ForwardDiagonal;
			this.m_gbReportSelection.StyleNormal.ShowSeparator = false;
			this.m_gbReportSelection.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_gbReportSelection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lvFormulas
			// 
			resources.ApplyResources(this.m_lvFormulas, "m_lvFormulas");
			this.m_lvFormulas.AlternatingRowColor = System.Drawing.Color.LightGray;
			this.m_lvFormulas.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_lvFormulas.ColumnModel = this.m_cmFormulas;
			this.m_lvFormulas.FullRowSelect = true;
			this.m_lvFormulas.HScroll = false;
			this.m_lvFormulas.Name = "m_lvFormulas";
			this.m_lvFormulas.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvFormulas.TableModel = this.m_tmFormulas;
			this.m_lvFormulas.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvFormulas.VScroll = true;
			this.m_lvFormulas.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_lvFormulas_SelectionChanged);
			// 
			// m_cmFormulas
			// 
			this.m_cmFormulas.Columns.AddRange(new XPTable.Models.Column[] {
            this.txtColumn1,
            this.txtColumn2});
			this.m_cmFormulas.HeaderHeight = 28;
			// 
			// txtColumn1
			// 
			this.txtColumn1.CanChangeVisibility = false;
			this.txtColumn1.DataType = XPTable.Editors.Input.ASCII;
			this.txtColumn1.IsNullable = false;
			this.txtColumn1.MaximumWidth = 1024;
			this.txtColumn1.MaxLength = 255;
			this.txtColumn1.MinimumWidth = 16;
			this.txtColumn1.Separator = ((XPTable.Editors.Character)(44));
			resources.ApplyResources(this.txtColumn1, "txtColumn1");
			// 
			// txtColumn2
			// 
			this.txtColumn2.CanChangeVisibility = false;
			this.txtColumn2.DataType = XPTable.Editors.Input.ASCII;
			this.txtColumn2.IsNullable = false;
			this.txtColumn2.MaximumWidth = 1024;
			this.txtColumn2.MaxLength = 255;
			this.txtColumn2.MinimumWidth = 16;
			this.txtColumn2.Separator = ((XPTable.Editors.Character)(44));
			resources.ApplyResources(this.txtColumn2, "txtColumn2");
			// 
			// m_tmFormulas
			// 
			this.m_tmFormulas.RowHeight = 25;
			// 
			// m_cmbReportSelection
			// 
			resources.ApplyResources(this.m_cmbReportSelection, "m_cmbReportSelection");
			this.m_cmbReportSelection.DbField = null;
			this.m_cmbReportSelection.DroppedDown = false;
			this.m_cmbReportSelection.InvalidateStyles = false;
			this.m_cmbReportSelection.IsDbNullable = false;
			this.m_cmbReportSelection.MaxDropDownItems = 8;
			this.m_cmbReportSelection.Name = "m_cmbReportSelection";
			this.m_cmbReportSelection.SelectedIndex = -1;
			this.m_cmbReportSelection.SelectedItem = null;
			this.m_cmbReportSelection.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.m_cmbReportSelection.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_cmbReportSelection.StyleDisabled.BorderWidth = 2;
			this.m_cmbReportSelection.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbReportSelection.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
			this.m_cmbReportSelection.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_cmbReportSelection.StyleError.BackColor = System.Drawing.Color.White;
			this.m_cmbReportSelection.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cmbReportSelection.StyleError.BorderWidth = 2;
			this.m_cmbReportSelection.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbReportSelection.StyleError.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
			this.m_cmbReportSelection.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cmbReportSelection.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_cmbReportSelection.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_cmbReportSelection.StyleFocused.BorderWidth = 2;
			this.m_cmbReportSelection.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbReportSelection.StyleFocused.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
			this.m_cmbReportSelection.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
			this.m_cmbReportSelection.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_cmbReportSelection.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_cmbReportSelection.StyleNormal.BorderWidth = 2;
			this.m_cmbReportSelection.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbReportSelection.StyleNormal.GradientStyle = DrasaNix.GradientStyle.ForwardDiagonal;
			this.m_cmbReportSelection.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_cmbReportSelection.SelectedIndexChanged += new System.EventHandler(this.m_cmbReportSelection_SelectedIndexChanged);
			// 
			// m_lblReportUser
			// 
			resources.ApplyResources(this.m_lblReportUser, "m_lblReportUser");
			this.m_lblReportUser.Name = "m_lblReportUser";
			// 
			// m_chkSelectAll
			// 
			resources.ApplyResources(this.m_chkSelectAll, "m_chkSelectAll");
			this.m_chkSelectAll.BackColor = System.Drawing.Color.Transparent;
			this.m_chkSelectAll.DbField = null;
			this.m_chkSelectAll.Error = false;
			this.m_chkSelectAll.Name = "m_chkSelectAll";
			this.m_chkSelectAll.UseVisualStyleBackColor = false;
			this.m_chkSelectAll.CheckedChanged += new System.EventHandler(this.m_chkSelectAll_CheckedChanged);
			// 
			// m_lvUsers
			// 
			resources.ApplyResources(this.m_lvUsers, "m_lvUsers");
			this.m_lvUsers.AlternatingRowColor = System.Drawing.Color.LightGray;
			this.m_lvUsers.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_lvUsers.ColumnModel = this.m_cmUsers;
			this.m_lvUsers.FullRowSelect = true;
			this.m_lvUsers.HScroll = false;
			this.m_lvUsers.Name = "m_lvUsers";
			this.m_lvUsers.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvUsers.TableModel = this.m_tmUsers;
			this.m_lvUsers.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvUsers.VScroll = true;
			this.m_lvUsers.CellCheckChanged += new XPTable.Events.CellCheckBoxEventHandler(this.m_lvUsers_CellCheckChanged);
			// 
			// m_cmUsers
			// 
			this.m_cmUsers.Columns.AddRange(new XPTable.Models.Column[] {
            this.checkBoxColumn2});
			this.m_cmUsers.HeaderHeight = 28;
			// 
			// checkBoxColumn2
			// 
			this.checkBoxColumn2.CanChangeVisibility = false;
			this.checkBoxColumn2.MaximumWidth = 1024;
			this.checkBoxColumn2.MinimumWidth = 16;
			resources.ApplyResources(this.checkBoxColumn2, "checkBoxColumn2");
			// 
			// m_tmUsers
			// 
			this.m_tmUsers.RowHeight = 25;
			// 
			// checkBoxColumn1
			// 
			this.checkBoxColumn1.CanChangeVisibility = false;
			this.checkBoxColumn1.MaximumWidth = 1024;
			this.checkBoxColumn1.MinimumWidth = 16;
			resources.ApplyResources(this.checkBoxColumn1, "checkBoxColumn1");
			// 
			// frmFormulaVisibility
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_gbReportSelection);
			this.Controls.Add(this.m_chkSelectAll);
			this.Controls.Add(this.m_lvUsers);
			this.Name = "frmFormulaVisibility";
			this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmFormulaVisibility_LoadComplete);
			this.Controls.SetChildIndex(this.m_cmdAccept, 0);
			this.Controls.SetChildIndex(this.m_cmdCancel, 0);
			this.Controls.SetChildIndex(this.m_lvUsers, 0);
			this.Controls.SetChildIndex(this.m_chkSelectAll, 0);
			this.Controls.SetChildIndex(this.m_gbReportSelection, 0);
			this.m_gbReportSelection.ResumeLayout(false);
			this.m_gbReportSelection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lvFormulas)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_lvUsers)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
