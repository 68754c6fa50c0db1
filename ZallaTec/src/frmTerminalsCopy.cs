/*
 * A dialog that copies the time slots, groups and no-access days of one source terminal
 * (terminalId) onto other terminals the user picks. LoadData fills the source table with every
 * other terminal whose Tipo is not 2 and empties the destination table. The arrow buttons then
 * move rows between the two tables. Accept runs Copy over the destination rows and closes the
 * form. terminalId and terminalDescription must be set before LoadData, and every Open/GetInstance
 * call shares one static instance.
 */
using System;
using DrasaNix;

namespace ZallaTec
{
	public class frmTerminalsCopy : TelneBex.EnterpriseTemplate
	{
		#region Variables publicas

		/// <summary>
		/// Code of the source terminal. LoadData leaves it out of the list, and Copy uses it in the
		/// WHERE clause of each INSERT…SELECT.
		/// </summary>
		public string terminalId;
		public string terminalDescription;
		/// <summary>
		/// Chosen once, when the type is first used. If Use1812 changes while the program runs,
		/// this name does not change.
		/// </summary>
		private static string TerminalGroupsTable
			= CommonData.ConditionalBehaviours.DatabaseCommon.Use1812()
			? "TERMINALES_ACCESOS_GRUPOS"
			: "TERMINALES_GRUPOS";
		private static string TerminalSlotsTable
			= CommonData.ConditionalBehaviours.DatabaseCommon.Use1812()
			? "TERMINALES_ACCESOS_FRANJAS"
			: "TERMINALES_FRANJAS";

		#endregion

		#region Variables de ventana

		/// <summary>
		/// Shared by Open, Open(parent) and GetInstance. ClearInstance sets it back to null, so the
		/// next call builds a fresh form.
		/// </summary>
		private static frmTerminalsCopy m_instance = null;
		private System.ComponentModel.IContainer components;
		private DrasaNix.LiteGroup gbSource;
		private DrasaNix.LiteTable lvSource;
		private XPTable.Models.ColumnModel cmItems;
		private XPTable.Models.TextColumn chCod;
		private XPTable.Models.TextColumn chDescription;
		private DrasaNix.LiteGroup gbDestination;
		private DrasaNix.LiteTable lvDestination;
		private DrasaNix.LiteButton cmdAdd;
		private DrasaNix.LiteButton cmdAddAll;
		private DrasaNix.LiteButton cmdDeleteAll;
		private DrasaNix.LiteButton cmdDelete;
		private XPTable.Models.TableModel tmSource;
		private XPTable.Models.TableModel tmDestination;
		private DrasaNix.LiteButton cmdCancel;
		private DrasaNix.LiteButton cmdAccept;
		private DrasaNix.LiteGroup gbSourceDevice;
		private DrasaNix.LiteGroup gbCopyData;
		private System.Windows.Forms.CheckBox chkGroups;
		private System.Windows.Forms.CheckBox chkTimeSlots;
		private System.Windows.Forms.Label lblSource;
		private System.Windows.Forms.CheckBox chkNoAccessDays;

		#endregion

		public static void Open()
		{
			CreateInstance();

			m_instance.ShowDialog();
		}

		/// <summary>
		/// Opens the form as a non-modal MDI child. An instance that already exists is reused and
		/// activated, not recreated.
		/// </summary>
		public static void Open(System.Windows.Forms.Form parent)
		{
			CreateInstance();
			m_instance.WindowState = System.Windows.Forms.FormWindowState.Normal;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();
		}

		private static void CreateInstance()
		{
			if (m_instance == null)

				m_instance = new frmTerminalsCopy();
		}

		public static frmTerminalsCopy GetInstance()
		{
			CreateInstance();
			return m_instance;
		}

		protected override void ClearInstance()
		{
			m_instance = null;
		}

		public frmTerminalsCopy()

		{
			InitializeComponent();
		}

		public bool FindSelected(string value)
		{
			if (value == code)
				return true;
			else return false;
		}

		#region Metodos internos

		/// <summary>
		/// Doubles single quotes so the value can sit inside a '…' SQL literal, for example A'B
		/// becomes A''B; null stays null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Clears both table models first, so a reload also undoes any selection already moved to
		/// the destination.
		/// </summary>
		public void LoadData()
		{
			BD.IDB Result = BD.IDB.Create("SELECT Codigo, Descripcion " +
				"FROM TERMINALES[c] WHERE Codigo<>'" + SqlText(terminalId) +
				"' AND Tipo<>2" +
				" ORDER BY Codigo");

			tmSource.Rows.Clear();
			tmDestination.Rows.Clear();

			while (Result.Read())
			{
				XPTable.Models.Row row
					= new XPTable.Models.Row(
						new string[]{
							Result.GetString("Codigo"),
							Result.GetString("Descripcion")});

				lvSource.TableModel.Rows.Add(row);
			}
			Result.CloseReader();

			lblSource.Text = terminalId + " - " + terminalDescription;
		}

		/// <summary>
		/// E holds the success of the last database call. Once it is false, the remaining sections
		/// are skipped, the loop ends and the error message is shown. For each destination and each
		/// checked section, the destination's rows are deleted before the source rows are inserted,
		/// so the copy replaces the old data rather than adding to it.
		/// </summary>
		private void Copy()
		{
			BD.IDB Result = BD.IDB.Create();

			bool E = true;
			string SQL;

			for (int i = 0; E && i < lvDestination.RowCount; i++)
			{
				string Dest = SqlText(tmDestination[i, 0].Text);
				string Source = SqlText(terminalId);
				if (chkTimeSlots.Checked)
				{
					if (E)
						E = BD.IDB.Delete(
							TerminalSlotsTable + "[c]", "IdTerminal='" + Dest + "'");
					// {0} is Template.companyId, appended to the table name. '{1}' puts the
					// destination code in place of IdTerminal in each copied row, and '{2}' picks
					// the source rows.
					SQL = string.Format(
						"INSERT INTO " + TerminalSlotsTable + "{0} SELECT Codigo, '{1}', Descripcion, Desde1, Hasta1, Sin1, Desde2, Hasta2, Sin2, Desde3, Hasta3, Sin3, Desde4, Hasta4, Sin4, Desde5, Hasta5, Sin5, Desde6, Hasta6, Sin6, Desde7, Hasta7, Sin7 FROM " + TerminalSlotsTable + "{0} WHERE IdTerminal='{2}'",
							Template.companyId, Dest, Source);
					if (E)
						E = BD.IDB.NonQuery(SQL);
				}
				Result.CloseReader();

				if (chkGroups.Checked && E)
				{
					E = BD.IDB.Delete(
						TerminalGroupsTable
						+ "[c]", "IdTerminal='" + Dest + "'");
					SQL = string.Format("INSERT INTO "
						+ TerminalGroupsTable
						+ "{0} " +
						"SELECT Codigo, '{1}', Descripcion, IdFranja1, IdFranja2, IdFranja3 " +
						"FROM " + TerminalGroupsTable +
						"{0} WHERE IdTerminal='{2}'", Template.companyId, Dest, Source);
					if (E)
						E = BD.IDB.NonQuery(SQL);
				}

				if (chkNoAccessDays.Checked && E)
				{
					E = BD.IDB.Delete(
						"TERMINALES_SIN_ACCESO[c]", "IdTerminal='" + Dest + "'");
					SQL = "INSERT INTO TERMINALES_SIN_ACCESO{0} SELECT '{1}', Desde, Hasta " +
						"FROM TERMINALES_SIN_ACCESO{0} WHERE IdTerminal='{2}'";
					SQL = string.Format(SQL, Template.companyId, Dest, Source);
					if (E)
						E = BD.IDB.NonQuery(SQL);
				}
			}


			if (E)
				System.Windows.Forms.MessageBox.Show(ZallaTec.Idioma.Miscelanea.Finished,
					string.Empty,
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Asterisk);
			else
				System.Windows.Forms.MessageBox.Show(BD.IDB.Err.Description, Text,
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);
		}

		#endregion

		#region Windows Controles de Eventos

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Clears the destination before adding every source row, so no row appears twice.
		/// </summary>
		private void cmdAddAll_Click(object sender, System.EventArgs e)
		{
			if (this.tmSource.Rows.Count > 0)
			{
				tmDestination.Rows.Clear();

				for (int i = 0; i < this.tmSource.Rows.Count; i++)
				{
					tmDestination.Rows.Add(this.tmSource.Rows[i]);
				}
				tmSource.Rows.Clear();
			}
		}

		/// <summary>
		/// All selected rows are added to the destination first and removed from the source in a
		/// second loop. After that the source selection is cleared.
		/// </summary>
		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < lvSource.SelectedItems.Length; i++)
			{
				tmDestination.Rows.Add(lvSource.SelectedItems[i]);
			}

			for (int i = 0; i < lvSource.SelectedItems.Length; i++)
			{
				tmSource.Rows.Remove(lvSource.SelectedItems[i]);
			}
			tmSource.Selections.Clear();
		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < lvDestination.SelectedItems.Length; i++)
			{
				tmSource.Rows.Add(lvDestination.SelectedItems[i]);
			}

			for (int i = 0; i < lvDestination.SelectedItems.Length; i++)
			{
				tmDestination.Rows.Remove(lvDestination.SelectedItems[i]);
			}
		}

		/// <summary>
		/// Does not move rows back. It re-queries the database, which restores the source table in
		/// Codigo order and empties the destination.
		/// </summary>
		private void cmdDeleteAll_Click(object sender, System.EventArgs e)
		{
			LoadData();
		}

		/// <summary>
		/// Copy shows its modal message before Close runs, and the form closes whether or not the
		/// copy succeeded.
		/// </summary>
		private void cmdAccept_Click(object sender, System.EventArgs e)
		{
			Copy();
			Close();
		}
		#endregion

		#region Eliminar

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// All three copy check boxes start checked. Both tables share column model cmItems, so
		/// they show the same code and description columns.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTerminalsCopy));
			this.gbSource = new DrasaNix.LiteGroup();
			this.lvSource = new DrasaNix.LiteTable();
			this.cmItems = new XPTable.Models.ColumnModel();
			this.chCod = new XPTable.Models.TextColumn();
			this.chDescription = new XPTable.Models.TextColumn();
			this.tmSource = new XPTable.Models.TableModel();
			this.gbDestination = new DrasaNix.LiteGroup();
			this.lvDestination = new DrasaNix.LiteTable();
			this.tmDestination = new XPTable.Models.TableModel();
			this.cmdDeleteAll = new DrasaNix.LiteButton();
			this.cmdDelete = new DrasaNix.LiteButton();
			this.cmdAddAll = new DrasaNix.LiteButton();
			this.cmdAdd = new DrasaNix.LiteButton();
			this.cmdCancel = new DrasaNix.LiteButton();
			this.cmdAccept = new DrasaNix.LiteButton();
			this.gbSourceDevice = new DrasaNix.LiteGroup();
			this.lblSource = new System.Windows.Forms.Label();
			this.gbCopyData = new DrasaNix.LiteGroup();
			this.chkNoAccessDays = new System.Windows.Forms.CheckBox();
			this.chkGroups = new System.Windows.Forms.CheckBox();
			this.chkTimeSlots = new System.Windows.Forms.CheckBox();
			this.gbSource.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lvSource)).BeginInit();
			this.gbDestination.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lvDestination)).BeginInit();
			this.gbSourceDevice.SuspendLayout();
			this.gbCopyData.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbSource
			// 
			resources.ApplyResources(this.gbSource, "gbSource");
			this.gbSource.BackColor = System.Drawing.Color.Transparent;
			this.gbSource.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbSource.BackgroundTexture")));
			this.gbSource.Controls.Add(this.lvSource);
			this.gbSource.Corners.BottomLeft = 3;
			this.gbSource.Corners.BottomRight = 3;
			this.gbSource.Corners.TopLeft = 3;
			this.gbSource.Corners.TopRight = 3;
			this.gbSource.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gbSource.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
			this.gbSource.HeaderSize = 20;
			this.gbSource.Icon = null;
			this.gbSource.InvalidateStyles = false;
			this.gbSource.Name = "gbSource";
			gbSource.StyleDisabled.Body.Angle = 90;
			gbSource.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
			gbSource.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			gbSource.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
			gbSource.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			gbSource.StyleDisabled.BorderWidth = 0;
			gbSource.StyleDisabled.Header.Angle = 90;
			gbSource.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
			gbSource.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			gbSource.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
			gbSource.StyleDisabled.ShowSeparator = false;
			gbSource.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			gbSource.StyleNormal.Body.Angle = 90;
			gbSource.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			gbSource.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			gbSource.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
			gbSource.StyleNormal.BorderColor = System.Drawing.Color.Black;
			gbSource.StyleNormal.BorderWidth = 0;
			gbSource.StyleNormal.Header.Angle = 90;
			gbSource.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
			gbSource.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			gbSource.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
			gbSource.StyleNormal.ShowSeparator = false;
			gbSource.StyleNormal.TextColor = System.Drawing.Color.White;
			this.gbSource.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvSource
			// 
			resources.ApplyResources(this.lvSource, "lvSource");
			this.lvSource.AlternatingRowColor = System.Drawing.Color.LightGray;
			this.lvSource.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvSource.ColumnModel = this.cmItems;
			this.lvSource.FullRowSelect = true;
			this.lvSource.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvSource.HScroll = false;
			this.lvSource.Name = "lvSource";
			this.lvSource.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvSource.SortedColumnBackColor = System.Drawing.Color.Transparent;
			this.lvSource.TableModel = this.tmSource;
			this.lvSource.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvSource.VScroll = true;
			// 
			// cmItems
			// 
			this.cmItems.Columns.AddRange(new XPTable.Models.Column[] {
																		  this.chCod,
																		  this.chDescription});
			this.cmItems.HeaderHeight = 28;
			// 
			// chCod
			// 
			this.chCod.CanChangeVisibility = false;
			this.chCod.DataType = XPTable.Editors.Input.STRING;
			this.chCod.Editable = false;
			this.chCod.IsNullable = false;
			this.chCod.MaximumWidth = 1024;
			this.chCod.MaxLength = 255;
			this.chCod.MinimumWidth = 16;
			this.chCod.Separator = XPTable.Editors.Character.Dot;
			this.chCod.Sortable = false;
			resources.ApplyResources(this.chCod, "chCod");
			// 
			// chDescription
			// 
			this.chDescription.CanChangeVisibility = false;
			this.chDescription.DataType = XPTable.Editors.Input.STRING;
			this.chDescription.Editable = false;
			this.chDescription.IsNullable = false;
			this.chDescription.MaximumWidth = 1024;
			this.chDescription.MaxLength = 255;
			this.chDescription.MinimumWidth = 16;
			this.chDescription.Separator = XPTable.Editors.Character.Dot;
			this.chDescription.Sortable = false;
			resources.ApplyResources(this.chDescription, "chDescription");
			// 
			// tmSource
			// 
			this.tmSource.RowHeight = 25;
			// 
			// gbDestination
			// 
			resources.ApplyResources(this.gbDestination, "gbDestination");
			this.gbDestination.BackColor = System.Drawing.Color.Transparent;
			this.gbDestination.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbDestination.BackgroundTexture")));
			this.gbDestination.Controls.Add(this.lvDestination);
			this.gbDestination.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gbDestination.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
			this.gbDestination.HeaderSize = 20;
			this.gbDestination.Icon = null;
			this.gbDestination.InvalidateStyles = false;
			this.gbDestination.Name = "gbDestination";
			gbDestination.StyleDisabled.Body.Angle = 90;
			gbDestination.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
			gbDestination.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			gbDestination.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
			gbDestination.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			gbDestination.StyleDisabled.BorderWidth = 0;
			gbDestination.StyleDisabled.Header.Angle = 90;
			gbDestination.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
			gbDestination.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			gbDestination.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
			gbDestination.StyleDisabled.ShowSeparator = false;
			gbDestination.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			gbDestination.StyleNormal.Body.Angle = 90;
			gbDestination.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			gbDestination.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			gbDestination.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
			gbDestination.StyleNormal.BorderColor = System.Drawing.Color.Black;
			gbDestination.StyleNormal.BorderWidth = 0;
			gbDestination.StyleNormal.Header.Angle = 90;
			gbDestination.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
			gbDestination.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			gbDestination.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
			gbDestination.StyleNormal.ShowSeparator = false;
			gbDestination.StyleNormal.TextColor = System.Drawing.Color.White;
			this.gbDestination.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvDestination
			// 
			resources.ApplyResources(this.lvDestination, "lvDestination");
			this.lvDestination.AlternatingRowColor = System.Drawing.Color.LightGray;
			this.lvDestination.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvDestination.ColumnModel = this.cmItems;
			this.lvDestination.FullRowSelect = true;
			this.lvDestination.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvDestination.HScroll = false;
			this.lvDestination.Name = "lvDestination";
			this.lvDestination.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvDestination.SortedColumnBackColor = System.Drawing.Color.Transparent;
			this.lvDestination.TableModel = this.tmDestination;
			this.lvDestination.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvDestination.VScroll = true;
			// 
			// tmDestination
			// 
			this.tmDestination.RowHeight = 25;
			// 
			// cmdDeleteAll
			// 
			resources.ApplyResources(this.cmdDeleteAll, "cmdDeleteAll");
			this.cmdDeleteAll.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdDeleteAll.BackgroundTexture")));
			this.cmdDeleteAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdDeleteAll.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdDeleteAll.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdDeleteAll.DropDownVisible = false;
			this.cmdDeleteAll.Icon = ZallaTec.Properties.Resources.leftAll16;
			this.cmdDeleteAll.InvalidateStyles = false;
			this.cmdDeleteAll.Name = "cmdDeleteAll";
			this.cmdDeleteAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdDeleteAll.Click += new System.EventHandler(this.cmdDeleteAll_Click);
			// 
			// cmdDelete
			// 
			resources.ApplyResources(this.cmdDelete, "cmdDelete");
			this.cmdDelete.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdDelete.BackgroundTexture")));
			this.cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdDelete.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdDelete.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdDelete.DropDownVisible = false;
			this.cmdDelete.Icon = ZallaTec.Properties.Resources.left16;
			this.cmdDelete.InvalidateStyles = false;
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// cmdAddAll
			// 
			resources.ApplyResources(this.cmdAddAll, "cmdAddAll");
			this.cmdAddAll.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdAddAll.BackgroundTexture")));
			this.cmdAddAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdAddAll.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdAddAll.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdAddAll.DropDownVisible = false;
			this.cmdAddAll.Icon = ZallaTec.Properties.Resources.RightAll16;
			this.cmdAddAll.InvalidateStyles = false;
			this.cmdAddAll.Name = "cmdAddAll";
			this.cmdAddAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdAddAll.Click += new System.EventHandler(this.cmdAddAll_Click);
			// 
			// cmdAdd
			// 
			resources.ApplyResources(this.cmdAdd, "cmdAdd");
			this.cmdAdd.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdAdd.BackgroundTexture")));
			this.cmdAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdAdd.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdAdd.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdAdd.DropDownVisible = false;
			this.cmdAdd.Icon = ZallaTec.Properties.Resources.Right16;
			this.cmdAdd.InvalidateStyles = false;
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdCancel
			// 
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundTexture")));
			this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdCancel.DropDownVisible = false;
			this.cmdCancel.Icon = ZallaTec.Properties.Resources.cancel16;
			this.cmdCancel.InvalidateStyles = false;
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdAccept
			// 
			resources.ApplyResources(this.cmdAccept, "cmdAccept");
			this.cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdAccept.BackgroundTexture")));
			this.cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdAccept.DropDownVisible = false;
			this.cmdAccept.Icon = ZallaTec.Properties.Resources.acept16;
			this.cmdAccept.InvalidateStyles = false;
			this.cmdAccept.Name = "cmdAccept";
			this.cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
			// 
			// gbSourceDevice
			// 
			resources.ApplyResources(this.gbSourceDevice, "gbSourceDevice");
			this.gbSourceDevice.BackColor = System.Drawing.Color.Transparent;
			this.gbSourceDevice.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbSourceDevice.BackgroundTexture")));
			this.gbSourceDevice.Controls.Add(this.lblSource);
			this.gbSourceDevice.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gbSourceDevice.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
			this.gbSourceDevice.HeaderSize = 20;
			this.gbSourceDevice.Icon = null;
			this.gbSourceDevice.InvalidateStyles = false;
			this.gbSourceDevice.Name = "gbSourceDevice";
			gbSourceDevice.StyleDisabled.Body.Angle = 90;
			gbSourceDevice.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
			gbSourceDevice.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			gbSourceDevice.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
			gbSourceDevice.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			gbSourceDevice.StyleDisabled.BorderWidth = 0;
			gbSourceDevice.StyleDisabled.Header.Angle = 90;
			gbSourceDevice.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
			gbSourceDevice.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			gbSourceDevice.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
			gbSourceDevice.StyleDisabled.ShowSeparator = false;
			gbSourceDevice.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			gbSourceDevice.StyleNormal.Body.Angle = 90;
			gbSourceDevice.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			gbSourceDevice.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			gbSourceDevice.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
			gbSourceDevice.StyleNormal.BorderColor = System.Drawing.Color.Black;
			gbSourceDevice.StyleNormal.BorderWidth = 0;
			gbSourceDevice.StyleNormal.Header.Angle = 90;
			gbSourceDevice.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
			gbSourceDevice.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			gbSourceDevice.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
			gbSourceDevice.StyleNormal.ShowSeparator = false;
			gbSourceDevice.StyleNormal.TextColor = System.Drawing.Color.White;
			this.gbSourceDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSource
			// 
			resources.ApplyResources(this.lblSource, "lblSource");
			this.lblSource.Name = "lblSource";
			// 
			// gbCopyData
			// 
			resources.ApplyResources(this.gbCopyData, "gbCopyData");
			this.gbCopyData.BackColor = System.Drawing.Color.Transparent;
			this.gbCopyData.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbCopyData.BackgroundTexture")));
			this.gbCopyData.Controls.Add(this.chkNoAccessDays);
			this.gbCopyData.Controls.Add(this.chkGroups);
			this.gbCopyData.Controls.Add(this.chkTimeSlots);
			this.gbCopyData.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gbCopyData.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
			this.gbCopyData.HeaderSize = 20;
			this.gbCopyData.Icon = null;
			this.gbCopyData.InvalidateStyles = false;
			this.gbCopyData.Name = "gbCopyData";
			gbCopyData.StyleDisabled.Body.Angle = 90;
			gbCopyData.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
			gbCopyData.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			gbCopyData.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
			gbCopyData.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			gbCopyData.StyleDisabled.BorderWidth = 0;
			gbCopyData.StyleDisabled.Header.Angle = 90;
			gbCopyData.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
			gbCopyData.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			gbCopyData.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
			gbCopyData.StyleDisabled.ShowSeparator = false;
			gbCopyData.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
			gbCopyData.StyleNormal.Body.Angle = 90;
			gbCopyData.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			gbCopyData.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			gbCopyData.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
			gbCopyData.StyleNormal.BorderColor = System.Drawing.Color.Black;
			gbCopyData.StyleNormal.BorderWidth = 0;
			gbCopyData.StyleNormal.Header.Angle = 90;
			gbCopyData.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
			gbCopyData.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			gbCopyData.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
			gbCopyData.StyleNormal.ShowSeparator = false;
			gbCopyData.StyleNormal.TextColor = System.Drawing.Color.White;
			this.gbCopyData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkNoAccessDays
			// 
			resources.ApplyResources(this.chkNoAccessDays, "chkNoAccessDays");
			this.chkNoAccessDays.Checked = true;
			this.chkNoAccessDays.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNoAccessDays.Name = "chkNoAccessDays";
			this.chkNoAccessDays.UseVisualStyleBackColor = true;
			// 
			// chkGroups
			// 
			resources.ApplyResources(this.chkGroups, "chkGroups");
			this.chkGroups.Checked = true;
			this.chkGroups.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkGroups.Name = "chkGroups";
			this.chkGroups.UseVisualStyleBackColor = true;
			// 
			// chkTimeSlots
			// 
			resources.ApplyResources(this.chkTimeSlots, "chkTimeSlots");
			this.chkTimeSlots.Checked = true;
			this.chkTimeSlots.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkTimeSlots.Name = "chkTimeSlots";
			this.chkTimeSlots.UseVisualStyleBackColor = true;
			// 
			// frmTerminalsCopy
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.cmdDeleteAll);
			this.Controls.Add(this.gbCopyData);
			this.Controls.Add(this.cmdDelete);
			this.Controls.Add(this.gbSourceDevice);
			this.Controls.Add(this.cmdAddAll);
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdAccept);
			this.Controls.Add(this.gbSource);
			this.Controls.Add(this.gbDestination);
			this.MaximizeBox = false;
			this.Name = "frmTerminalsCopy";
			this.gbSource.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lvSource)).EndInit();
			this.gbDestination.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lvDestination)).EndInit();
			this.gbSourceDevice.ResumeLayout(false);
			this.gbSourceDevice.PerformLayout();
			this.gbCopyData.ResumeLayout(false);
			this.gbCopyData.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
