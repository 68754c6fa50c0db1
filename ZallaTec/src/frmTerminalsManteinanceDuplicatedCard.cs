/*
 * Lists card numbers that more than one employee holds and lets the operator give each employee of
 * a clicked conflict a different card. Open(List) stores and sorts the conflicts, groups them into
 * a tree and shows the form modally. Clicking a child node copies its conflict into conflictToLoad
 * and the four text boxes. Start runs IsValid and then Save, which writes both cards to the
 * employee table. A static instance is shared by every Open call, and Save relies on
 * conflictToLoad, which only a node click sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BD;
using DrasaNix;
using DrasaNix.Enums;
using ZallaTec.Properties;
using NorreTra;

namespace ZallaTec
{
	public class frmTerminalsManteinanceDuplicatedCard : TelneBex.EnterpriseTemplate
	{
		/// <summary>
		/// Returns the shared instance, building it first if none exists or ClearInstance has reset
		/// it; it neither loads conflicts nor shows the form.
		/// </summary>
		public static frmTerminalsManteinanceDuplicatedCard GetInstance()
		{
			frmTerminalsManteinanceDuplicatedCard.CreateInstance();
			return frmTerminalsManteinanceDuplicatedCard.m_instance;
		}

		/// <summary>
		/// Opens as a modal dialog with the given conflicts loaded into the tree.
		/// </summary>
		public static void Open(List<RepeatedCardConflict> repeatedCards)
		{
			frmTerminalsManteinanceDuplicatedCard.CreateInstance();
			frmTerminalsManteinanceDuplicatedCard.m_instance._repeatedCards = repeatedCards;
			frmTerminalsManteinanceDuplicatedCard.m_instance.LoadRepeatedCards();
			frmTerminalsManteinanceDuplicatedCard.m_instance.ShowDialog();
		}

		/// <summary>
		/// Opens as a non-modal MDI child and loads no conflicts.
		/// </summary>
		public static void Open(Form parent)
		{
			frmTerminalsManteinanceDuplicatedCard.CreateInstance();
			frmTerminalsManteinanceDuplicatedCard.m_instance.WindowState = FormWindowState.Normal;
			frmTerminalsManteinanceDuplicatedCard.m_instance.MdiParent = parent;
			frmTerminalsManteinanceDuplicatedCard.m_instance.Show();
			frmTerminalsManteinanceDuplicatedCard.m_instance.Activate();
		}

		/// <summary>
		/// Keeps a single instance; ClearInstance resets it so the next call builds a new form.
		/// </summary>
		private static void CreateInstance()
		{
			if (frmTerminalsManteinanceDuplicatedCard.m_instance == null)
			{
				frmTerminalsManteinanceDuplicatedCard.m_instance = new frmTerminalsManteinanceDuplicatedCard();
			}
		}

		/// <summary>
		/// Drops the static reference so the next CreateInstance builds a fresh form instead of
		/// reusing this one.
		/// </summary>
		protected override void ClearInstance()
		{
			frmTerminalsManteinanceDuplicatedCard.m_instance = null;
		}

		public frmTerminalsManteinanceDuplicatedCard()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Builds one parent node per card number with one child per conflict on that card; an
		/// empty list adds no nodes.
		/// </summary>
		private void LoadRepeatedCards()
		{
			// treeNode is the card group being filled and text is the card number it belongs to; a
			// group joins the tree only once it is complete.
			TreeNode treeNode = null;
			string text = string.Empty;
			// Grouping below only works on this sort, since a new card node starts whenever the
			// card number differs from the previous item; unsorted input would split one card into
			// several nodes.
			this._repeatedCards.Sort(new Comparison<RepeatedCardConflict>(this.SortByCar));
			for (int i = 0; i < this._repeatedCards.Count; i++)
			{
				// Example: sorted cards 100 (A,B), 100 (C,D), 200 (E,F). Item 1 opens "Card: 100",
				// item 2 matches and only adds a child, and item 3 adds the 100 group to the tree
				// and opens 200.
				if (text != this._repeatedCards[i].CardNumber)
				{
					if (treeNode != null)
					{
						this.lvDuplicatedCards.Nodes.Add(treeNode);
					}
					treeNode = new TreeNode();
					treeNode.Text = string.Format("{0}: {1}", TelneBex.Idioma.Reporte.Card, this._repeatedCards[i].CardNumber);
					text = this._repeatedCards[i].CardNumber;
				}
				treeNode.Nodes.Add(string.Format(Idioma.Miscelanea.RepeatedCardOldUserNewUser, this._repeatedCards[i].NewUser, this._repeatedCards[i].CardNumber, this._repeatedCards[i].OldUser));
				// The conflict is stored on the child node so the click handler can read it back.
				treeNode.Nodes[treeNode.Nodes.Count - 1].Tag = this._repeatedCards[i];
			}
			// The last group is only added here, because the loop adds a group only when the next
			// card begins.
			if (treeNode != null)
			{
				this.lvDuplicatedCards.Nodes.Add(treeNode);
			}
		}

		/// <summary>
		/// string.Compare orders by text, not numeric value, so "100" sorts before "20"; equal card
		/// numbers return 0 and keep no fixed order between them.
		/// </summary>
		private int SortByCar(RepeatedCardConflict item1, RepeatedCardConflict item2)
		{
			return string.Compare(item1.CardNumber, item2.CardNumber);
		}

		/// <summary>
		/// Doubles single quotes so the value stays inside a quoted SQL literal; null passes
		/// through as null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			// Example: O'Brien becomes O''Brien.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Sets an error on each failing box and returns false. Equal cards skip the database
		/// entirely; otherwise both lookups run even if the first fails, so every conflict is
		/// reported at once.
		/// </summary>
		private bool IsValid()
		{
			bool result = true;
			if (this.m_txtNewEmployeeCard.Text == this.m_txtOldEmployeeCard.Text)
			{
				this.m_txtOldEmployeeCard.SetError(Idioma.MessageBoxText.UniqueEmployeeCard);
				this.m_txtNewEmployeeCard.SetError(Idioma.MessageBoxText.UniqueEmployeeCard);
				result = false;
			}
			else
			{
				IDB idb = IDB.Create();
				// The old employee's own row is excluded so the card they already hold does not
				// count as in use.
				idb.Query(string.Format("SELECT Codigo, Nombre, Apellidos FROM EMPLEADOS{0} WHERE Tarjeta = '{1}' AND Codigo <> '{2}'", Template.companyId, EscapeSql(this.m_txtOldEmployeeCard.Text), EscapeSql(this.m_txtOldUser.Text)));
				if (idb.Read())
				{
					this.m_txtOldEmployeeCard.SetError(string.Format(Idioma.Miscelanea.CardAlreadyInUse, this.m_txtOldEmployeeCard.Text, idb.GetString("Codigo")));
					result = false;
				}
				idb.CloseReader();
				// Both employees of the conflict are excluded, since either may hold the new card
				// at this point.
				idb.Query(string.Format("SELECT Codigo, Nombre, Apellidos FROM EMPLEADOS{0} WHERE Tarjeta = '{1}' AND Codigo <> '{2}' AND Codigo <> '{3}'", new object[]
				{
					Template.companyId,
					EscapeSql(this.m_txtNewEmployeeCard.Text),
					EscapeSql(this.m_txtNewUser.Text),
					EscapeSql(this.m_txtOldUser.Text)
				}));
				if (idb.Read())
				{
					// The employee's display name goes into the new-card error message along with
					// their code.
					string value = global::NorreTra.IEmployeeManager.ParseEmployeeName(idb.GetString("Nombre"), idb.GetString("Apellidos"));
					this.m_txtNewEmployeeCard.SetError(string.Format(Idioma.Miscelanea.CardAlreadyInUse, this.m_txtNewEmployeeCard.Text, idb.GetString("Codigo"), value));
					result = false;
				}
				idb.CloseReader();
			}
			return result;
		}

		/// <summary>
		/// fields and values are parallel arrays, one column and one value, reused for both updates
		/// with only the value swapped.
		/// </summary>
		private void Save()
		{
			string[] fields = new string[]
			{
				"Tarjeta"
			};
			string[] values = new string[]
			{
				this.m_txtOldEmployeeCard.Text
			};
			StringBuilder stringBuilder = new StringBuilder();
			// The old employee is updated first, and the new employee only if that save succeeded.
			bool saved = IDB.Save("EMPLEADOS[c]", fields, values, "Codigo = '" + EscapeSql(this.m_txtOldUser.Text) + "'", false);
			if (saved)
			{
				values = new string[]
				{
					this.m_txtNewEmployeeCard.Text
				};
				saved = IDB.Save("EMPLEADOS[c]", fields, values, "Codigo = '" + EscapeSql(this.m_txtNewUser.Text) + "'", false);
			}
			// The message lists only the employees whose card now differs from the shared card of
			// the conflict.
			if (this.m_txtNewEmployeeCard.Text != this.conflictToLoad.CardNumber)
			{
				stringBuilder.Append(string.Format(Idioma.MessageBoxText.CardSuccesfullyChanged, string.Format(Idioma.MessageBoxText.EmployeeNowHasCard, this.m_txtNewUser.Text, this.m_txtNewEmployeeCard.Text)));
			}
			if (this.m_txtOldEmployeeCard.Text != this.conflictToLoad.CardNumber)
			{
				stringBuilder.AppendLine(string.Format(Idioma.MessageBoxText.EmployeeNowHasCard, this.m_txtOldUser.Text, this.m_txtOldEmployeeCard.Text));
			}
			if (saved)
			{
				for (int i = 0; i < this.lvDuplicatedCards.Nodes.Count; i++)
				{
					MessageBox.Show(stringBuilder.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				return;
			}
			// Reached only when one of the two saves returned false; the text shown comes from
			// IDB.Err.
			MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Fired for any node click; the conflict is copied into state that Save reads later.
		/// </summary>
		private void lvDuplicatedCards_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// Card header nodes carry no Tag, so only child nodes load a conflict.
			if (e.Node.Parent == null)
			{
				return;
			}
			this.conflictToLoad = (RepeatedCardConflict)e.Node.Tag;
			this.m_txtNewUser.Text = this.conflictToLoad.NewUser;
			this.m_txtOldUser.Text = this.conflictToLoad.OldUser;
			// Both boxes start with the shared card, so the operator must change at least one
			// before IsValid accepts them as distinct.
			this.m_txtNewEmployeeCard.Text = this.conflictToLoad.CardNumber;
			this.m_txtOldEmployeeCard.Text = this.conflictToLoad.CardNumber;
		}

		/// <summary>
		/// Save runs only when IsValid reports no error on either card box.
		/// </summary>
		private void cmdStart_Click(object sender, EventArgs e)
		{
			if (this.IsValid())
			{
				this.Save();
			}
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void frmTerminalsManteinanceDuplicatedCard_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only asks while the tree still has nodes; answering Yes cancels the close.
			if (this.lvDuplicatedCards.Nodes.Count > 0 && MessageBox.Show(Idioma.MessageBoxText.UnsavedChanges, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// components is never assigned in InitializeComponent, so the null check skips it and only
		/// the base dispose runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout from resources. The card boxes accept integers only and the user boxes
		/// are read-only, so users change only through a node click. Start, Close, the tree click
		/// and FormClosing are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmTerminalsManteinanceDuplicatedCard));
			this.cmdClose = new LiteButton();
			this.cmdStart = new LiteButton();
			this.lvDuplicatedCards = new TreeView();
			this.group1 = new LiteGroup();
			this.label3 = new Label();
			this.m_txtNewEmployeeCard = new LiteTextBox();
			this.label1 = new Label();
			this.m_txtOldEmployeeCard = new LiteTextBox();
			this.m_cmdDiscardEmpInDB = new LiteButton();
			this.m_cmdDiscardEmpInDevice = new LiteButton();
			this.m_lblNewUser = new Label();
			this.m_lblOldUser = new Label();
			this.m_txtNewUser = new LiteTextBox();
			this.m_txtOldUser = new LiteTextBox();
			this.group1.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.cmdClose, "cmdClose");
			this.cmdClose.BackgroundTexture = (Image)componentResourceManager.GetObject("cmdClose.BackgroundTexture");
			this.cmdClose.Corners.BottomLeft = 3;
			this.cmdClose.Corners.BottomRight = 3;
			this.cmdClose.Corners.TopLeft = 3;
			this.cmdClose.Corners.TopRight = 3;
			this.cmdClose.Cursor = Cursors.Hand;
			this.cmdClose.DialogResult = DialogResult.None;
			this.cmdClose.DropDownLocation = new Point(0, 0);
			this.cmdClose.DropDownVisible = false;
			this.cmdClose.Icon = Resources.cancel16;
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.TextAlign = ContentAlignment.MiddleCenter;
			this.cmdClose.Click += this.cmdClose_Click;
			componentResourceManager.ApplyResources(this.cmdStart, "cmdStart");
			this.cmdStart.BackgroundTexture = (Image)componentResourceManager.GetObject("cmdStart.BackgroundTexture");
			this.cmdStart.Cursor = Cursors.Hand;
			this.cmdStart.DialogResult = DialogResult.None;
			this.cmdStart.DropDownLocation = new Point(0, 0);
			this.cmdStart.DropDownVisible = false;
			this.cmdStart.Icon = Resources.acept16;
			this.cmdStart.Name = "cmdStart";
			this.cmdStart.TextAlign = ContentAlignment.MiddleCenter;
			this.cmdStart.Click += this.cmdStart_Click;
			componentResourceManager.ApplyResources(this.lvDuplicatedCards, "lvDuplicatedCards");
			this.lvDuplicatedCards.Name = "lvDuplicatedCards";
			this.lvDuplicatedCards.NodeMouseClick += this.lvDuplicatedCards_NodeMouseClick;
			componentResourceManager.ApplyResources(this.group1, "group1");
			this.group1.BackColor = Color.Transparent;
			this.group1.BackgroundTexture = Resources.noise;
			this.group1.Controls.Add(this.label3);
			this.group1.Controls.Add(this.m_txtNewEmployeeCard);
			this.group1.Controls.Add(this.label1);
			this.group1.Controls.Add(this.m_txtOldEmployeeCard);
			this.group1.Controls.Add(this.m_cmdDiscardEmpInDB);
			this.group1.Controls.Add(this.m_cmdDiscardEmpInDevice);
			this.group1.Controls.Add(this.m_lblNewUser);
			this.group1.Controls.Add(this.m_lblOldUser);
			this.group1.Controls.Add(this.m_txtNewUser);
			this.group1.Controls.Add(this.m_txtOldUser);
			this.group1.HeaderPosition = HeaderPosition.Top;
			this.group1.HeaderSize = 20;
			this.group1.Icon = null;
			this.group1.Name = "group1";
			this.group1.TextAlign = ContentAlignment.MiddleCenter;
			componentResourceManager.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.m_txtNewEmployeeCard.AcceptsReturn = false;
			this.m_txtNewEmployeeCard.AcceptsTab = false;
			componentResourceManager.ApplyResources(this.m_txtNewEmployeeCard, "m_txtNewEmployeeCard");
			this.m_txtNewEmployeeCard.DataType = TypeAllowed.IntegerOnly;
			this.m_txtNewEmployeeCard.DbField = null;
			this.m_txtNewEmployeeCard.HideWhenDisabled = false;
			this.m_txtNewEmployeeCard.IsDbNullable = false;
			this.m_txtNewEmployeeCard.MaxLength = 32767;
			this.m_txtNewEmployeeCard.MultiLine = false;
			this.m_txtNewEmployeeCard.Name = "m_txtNewEmployeeCard";
			this.m_txtNewEmployeeCard.PasswordChar = '\0';
			this.m_txtNewEmployeeCard.ReadOnly = false;
			this.m_txtNewEmployeeCard.ScapeChar = '\'';
			this.m_txtNewEmployeeCard.ScrollBar = ScrollBars.None;
			this.m_txtNewEmployeeCard.Separator = DecimalCharacter.Point;
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.m_txtOldEmployeeCard.AcceptsReturn = false;
			this.m_txtOldEmployeeCard.AcceptsTab = false;
			componentResourceManager.ApplyResources(this.m_txtOldEmployeeCard, "m_txtOldEmployeeCard");
			this.m_txtOldEmployeeCard.DataType = TypeAllowed.IntegerOnly;
			this.m_txtOldEmployeeCard.DbField = null;
			this.m_txtOldEmployeeCard.HideWhenDisabled = false;
			this.m_txtOldEmployeeCard.IsDbNullable = false;
			this.m_txtOldEmployeeCard.MaxLength = 32767;
			this.m_txtOldEmployeeCard.MultiLine = false;
			this.m_txtOldEmployeeCard.Name = "m_txtOldEmployeeCard";
			this.m_txtOldEmployeeCard.PasswordChar = '\0';
			this.m_txtOldEmployeeCard.ReadOnly = false;
			this.m_txtOldEmployeeCard.ScapeChar = '\'';
			this.m_txtOldEmployeeCard.ScrollBar = ScrollBars.None;
			this.m_txtOldEmployeeCard.Separator = DecimalCharacter.Point;
			componentResourceManager.ApplyResources(this.m_cmdDiscardEmpInDB, "m_cmdDiscardEmpInDB");
			this.m_cmdDiscardEmpInDB.BackgroundTexture = (Image)componentResourceManager.GetObject("m_cmdDiscardEmpInDB.BackgroundTexture");
			this.m_cmdDiscardEmpInDB.Cursor = Cursors.Hand;
			this.m_cmdDiscardEmpInDB.DialogResult = DialogResult.None;
			this.m_cmdDiscardEmpInDB.DropDownLocation = new Point(0, 0);
			this.m_cmdDiscardEmpInDB.DropDownVisible = false;
			this.m_cmdDiscardEmpInDB.Icon = Resources.cancel16;
			this.m_cmdDiscardEmpInDB.Name = "m_cmdDiscardEmpInDB";
			this.m_cmdDiscardEmpInDB.TextAlign = ContentAlignment.MiddleCenter;
			componentResourceManager.ApplyResources(this.m_cmdDiscardEmpInDevice, "m_cmdDiscardEmpInDevice");
			this.m_cmdDiscardEmpInDevice.BackgroundTexture = (Image)componentResourceManager.GetObject("m_cmdDiscardEmpInDevice.BackgroundTexture");
			this.m_cmdDiscardEmpInDevice.Cursor = Cursors.Hand;
			this.m_cmdDiscardEmpInDevice.DialogResult = DialogResult.None;
			this.m_cmdDiscardEmpInDevice.DropDownLocation = new Point(0, 0);
			this.m_cmdDiscardEmpInDevice.DropDownVisible = false;
			this.m_cmdDiscardEmpInDevice.Icon = Resources.cancel16;
			this.m_cmdDiscardEmpInDevice.Name = "m_cmdDiscardEmpInDevice";
			this.m_cmdDiscardEmpInDevice.TextAlign = ContentAlignment.MiddleCenter;
			componentResourceManager.ApplyResources(this.m_lblNewUser, "m_lblNewUser");
			this.m_lblNewUser.Name = "m_lblNewUser";
			componentResourceManager.ApplyResources(this.m_lblOldUser, "m_lblOldUser");
			this.m_lblOldUser.Name = "m_lblOldUser";
			this.m_txtNewUser.AcceptsReturn = false;
			this.m_txtNewUser.AcceptsTab = false;
			componentResourceManager.ApplyResources(this.m_txtNewUser, "m_txtNewUser");
			this.m_txtNewUser.DataType = TypeAllowed.IntegerOnly;
			this.m_txtNewUser.DbField = null;
			this.m_txtNewUser.HideWhenDisabled = false;
			this.m_txtNewUser.IsDbNullable = false;
			this.m_txtNewUser.MaxLength = 32767;
			this.m_txtNewUser.MultiLine = false;
			this.m_txtNewUser.Name = "m_txtNewUser";
			this.m_txtNewUser.PasswordChar = '\0';
			this.m_txtNewUser.ReadOnly = true;
			this.m_txtNewUser.ScapeChar = '\'';
			this.m_txtNewUser.ScrollBar = ScrollBars.None;
			this.m_txtNewUser.Separator = DecimalCharacter.Point;
			this.m_txtNewUser.Tag = "";
			this.m_txtOldUser.AcceptsReturn = false;
			this.m_txtOldUser.AcceptsTab = false;
			componentResourceManager.ApplyResources(this.m_txtOldUser, "m_txtOldUser");
			this.m_txtOldUser.DataType = TypeAllowed.IntegerOnly;
			this.m_txtOldUser.DbField = null;
			this.m_txtOldUser.HideWhenDisabled = false;
			this.m_txtOldUser.IsDbNullable = false;
			this.m_txtOldUser.MaxLength = 32767;
			this.m_txtOldUser.MultiLine = false;
			this.m_txtOldUser.Name = "m_txtOldUser";
			this.m_txtOldUser.PasswordChar = '\0';
			this.m_txtOldUser.ReadOnly = true;
			this.m_txtOldUser.ScapeChar = '\'';
			this.m_txtOldUser.ScrollBar = ScrollBars.None;
			this.m_txtOldUser.Separator = DecimalCharacter.Point;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.group1);
			base.Controls.Add(this.lvDuplicatedCards);
			base.Controls.Add(this.cmdClose);
			base.Controls.Add(this.cmdStart);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "frmTerminalsManteinanceDuplicatedCard";
			base.FormClosing += this.frmTerminalsManteinanceDuplicatedCard_FormClosing;
			this.group1.ResumeLayout(false);
			this.group1.PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Set by Open(List) and sorted in place by LoadRepeatedCards, so the caller's list is
		/// reordered too.
		/// </summary>
		private List<RepeatedCardConflict> _repeatedCards;

		/// <summary>
		/// Set by the tree click handler; Save writes to its two employees and compares both new
		/// cards against its CardNumber to build the message.
		/// </summary>
		private RepeatedCardConflict conflictToLoad;

		/// <summary>
		/// Shared by GetInstance and both Open overloads; null until the first call and again after
		/// ClearInstance.
		/// </summary>
		private static frmTerminalsManteinanceDuplicatedCard m_instance;

		private IContainer components;

		private LiteButton cmdClose;

		private LiteButton cmdStart;

		/// <summary>
		/// Top-level nodes are card groups with no Tag; each child holds one RepeatedCardConflict
		/// in its Tag.
		/// </summary>
		private TreeView lvDuplicatedCards;

		private LiteGroup group1;

		private LiteTextBox m_txtOldUser;

		private LiteTextBox m_txtNewUser;

		private Label m_lblNewUser;

		private Label m_lblOldUser;

		private Label label1;

		/// <summary>
		/// Card to assign to the old user's row; starts as the shared card after a click.
		/// </summary>
		private LiteTextBox m_txtOldEmployeeCard;

		private Label label3;

		/// <summary>
		/// Card to assign to the new user's row; IsValid requires it to differ from the old-card
		/// box.
		/// </summary>
		private LiteTextBox m_txtNewEmployeeCard;

		private LiteButton m_cmdDiscardEmpInDevice;

		private LiteButton m_cmdDiscardEmpInDB;
	}
}
