/*
 * Shows the current company's terminals in a table with one tick each, lets the current user
 * choose which terminals to communicate with, and stores those choices in a settings file. Open
 * and GetInstance share one static form, built on first use, whose constructor creates the
 * controls and then calls LoadData. LoadData fills the rows and ticks each terminal whose stored
 * selection is Communicate. Accept calls Save, which writes every row's tick and then calls
 * WriteFile on the settings file before closing. Cancel closes without saving. ClearInstance
 * resets the shared form.
 */
namespace ZallaTec
{
	/// <summary>
	/// Summary description for frmTerminalsComunicate.
	/// </summary>
	public class frmTerminalsComunicate : TelneBex.EnterpriseTemplate
	{
		#region Members
		/// <summary>
		/// Shared by Open and GetInstance, which reuse this form until ClearInstance sets it back
		/// to null.
		/// </summary>
		private static frmTerminalsComunicate m_instance=null;
		private System.ComponentModel.IContainer components;
		private XPTable.Models.ColumnModel cmDevices;
		private XPTable.Models.TextColumn chDescription;
		private DrasaNix.LiteGroup group1;
		private DrasaNix.LiteGroup group3;
		private XPTable.Models.TableModel tmDevices;
		private DrasaNix.LiteButton cmdCancel;
		private DrasaNix.LiteButton cmdAccept;
		private XPTable.Models.CheckBoxColumn chCode;
		private DrasaNix.LiteTable lvDevices;
		#endregion

		#region Public Methods
		/// <summary>
		/// Shows the form modally, so the caller waits until it closes.
		/// </summary>
		public static void Open()
		{
			frmTerminalsComunicate.CreateInstance();
			m_instance.ShowDialog();
		}

		/// <summary>
		/// Shows the form as a modeless MDI child of parent. Setting WindowState to Normal restores
		/// a minimized instance, and Activate brings it to the front.
		/// </summary>
		public static void Open(System.Windows.Forms.Form parent)
		{
			frmTerminalsComunicate.CreateInstance();
			m_instance.WindowState = System.Windows.Forms.FormWindowState.Normal;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();
		}

		/// <summary>
		/// Builds the form only when none exists, so the constructor and its database load run once
		/// per instance.
		/// </summary>
		private static void CreateInstance()
		{
            if (m_instance == null)
			{
				m_instance = new frmTerminalsComunicate();
			}
		}
		/// <summary>
		/// Returns the shared form without showing it, creating it and loading its rows if needed.
		/// </summary>
		public static frmTerminalsComunicate GetInstance()
		{
			CreateInstance();
			return m_instance;
		}

        protected override void ClearInstance()
        {
            // Lets the next Open build a fresh form after this one is cleared.
            m_instance = null;
        }

		#endregion

		#region Constructor

		public frmTerminalsComunicate()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Rows load only when the form is built. A reused instance keeps the ticks it had when
			// it was created.
			LoadData();
 		}
		#endregion

		// Method for know the selected reader
		public bool FindSelected( string value )
		{
			// This is an ordinary string equality check. For example, after loading codes "01" and
			// "02", FindSelected("02") is true and FindSelected("01") is false.
			if (value == this.code )
				return true;
			return false;
		}

		#region Load Data
		private void LoadData()
		{
			// Each company has its own terminal table, named with the company id as a suffix.
			BD.IDB l_KeyReader = BD.IDB.Create(string.Format("SELECT Codigo, Descripcion FROM TERMINALES{0} ORDER BY Codigo", DrasaNix.Template.companyId));

			this.tmDevices.Rows.Clear();
			while (l_KeyReader.Read())
			{
				// After loading, code holds the last row's code.
				this.code = l_KeyReader.GetString("Codigo");
				// Cells follow the column order: code, then description. Column 0 is the check box
				// column, so the code appears as that cell's text beside the tick.
				XPTable.Models.Row l_Row = new XPTable.Models.Row(new string[]{l_KeyReader.GetString("Codigo"), l_KeyReader.GetString("Descripcion")});
				// A row is ticked only when the stored selection equals Communicate. Any other
				// value leaves it unticked.
				l_Row.Cells[0].Checked = (TelneBex.Communication.DevicesToCommunicate.GetTerminalToCommunicate(DrasaNix.Template.companyId, UserInfo.User, this.code) == TelneBex.Communication.DeviceSelection.Communicate);
				this.tmDevices.Rows.Add(l_Row);
			}
			l_KeyReader.CloseReader();
		}

		private void Save()
		{
			if (System.IO.File.Exists(TelneBex.Communication.DevicesToCommunicate.DeviceSettingsFile))
			{
				// The settings file is kept read-only and hidden, so clear those attributes before
				// writing to it.
				System.IO.File.SetAttributes(TelneBex.Communication.DevicesToCommunicate.DeviceSettingsFile, System.IO.FileAttributes.Normal);		
			}

			// lvDevices shows tmDevices, so the row counts match. Column 0 holds the terminal code
			// and the tick.
			for (int l_Index = 0; l_Index < this.lvDevices.RowCount; l_Index++)
			{
				// tmDevices[l_Index, 0] is the cell in row l_Index, column 0. Its Checked state
				// picks the value that is stored.
				TelneBex.Communication.DeviceSelection l_Record = (this.tmDevices[l_Index, 0].Checked ? TelneBex.Communication.DeviceSelection.Communicate : TelneBex.Communication.DeviceSelection.NotCommunicate);
				// Every row is written, ticked or not, so an unticked terminal overwrites any
				// earlier selection.
				TelneBex.Communication.DevicesToCommunicate.SetTerminalToCommunicate(DrasaNix.Template.companyId, UserInfo.User, this.tmDevices[l_Index, 0].Text, l_Record);
			}

			// Hide and lock the file again once every row is written. If a write throws, this line
			// is not reached and the attributes stay Normal.
			Utils.IniFiles.WriteFile(TelneBex.Communication.DevicesToCommunicate.DeviceSettingsFile);
			System.IO.File.SetAttributes(TelneBex.Communication.DevicesToCommunicate.DeviceSettingsFile, System.IO.FileAttributes.ReadOnly | System.IO.FileAttributes.Hidden);
		}
		#endregion

		/// <summary>
		/// Saves before closing. If Save throws, Close is skipped and the form stays open.
		/// </summary>
		private void cmdAccept_Click(object sender, System.EventArgs e)
		{
			Save();
			this.Close();
		}

		/// <summary>
		/// Closes without saving, so changes to the ticks are not written.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Frees the designer components only on an explicit dispose. The base cleanup runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion

        #region Windows Form Designer generated code

        #region InitializeComponent
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTerminalsComunicate));
			this.group1 = new DrasaNix.LiteGroup();
			this.cmDevices = new XPTable.Models.ColumnModel();
			this.chCode = new XPTable.Models.CheckBoxColumn();
			this.chDescription = new XPTable.Models.TextColumn();
			this.tmDevices = new XPTable.Models.TableModel();
			this.group3 = new DrasaNix.LiteGroup();
			this.lvDevices = new DrasaNix.LiteTable();
			this.cmdCancel = new DrasaNix.LiteButton();
			this.cmdAccept = new DrasaNix.LiteButton();
			((System.ComponentModel.ISupportInitialize)(this.lvDevices)).BeginInit();
			this.SuspendLayout();
			// 
			// group1
			// 
			this.group1.BackColor = System.Drawing.Color.Transparent;
			this.group1.BackgroundTexture = null;
			this.group1.Corners.BottomLeft = 3;
			this.group1.Corners.BottomRight = 3;
			this.group1.Corners.TopLeft = 3;
			this.group1.Corners.TopRight = 3;
			resources.ApplyResources(this.group1, "group1");
			this.group1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.group1.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
			this.group1.HeaderSize = 16;
			this.group1.Icon = null;
			this.group1.Name = "group1";
			this.group1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmDevices
			// 
			this.cmDevices.Columns.AddRange(new XPTable.Models.Column[] {
							this.chCode,
							this.chDescription});
			this.cmDevices.HeaderHeight = 28;
			// 
			// chCode
			// 
			this.chCode.CanChangeVisibility = false;
			this.chCode.MaximumWidth = 60;
			this.chCode.MinimumWidth = 60;
			resources.ApplyResources(this.chCode, "chCode");
			this.chCode.Width = 60;
			// 
			// chDescription
			// 
			this.chDescription.CanChangeVisibility = false;
			this.chDescription.DataType = XPTable.Editors.Input.Alphanumeric;
			this.chDescription.Editable = false;
			this.chDescription.IsNullable = false;
			this.chDescription.MaximumWidth = 1024;
			this.chDescription.MaxLength = 255;
			this.chDescription.MinimumWidth = 165;
			this.chDescription.Separator = XPTable.Editors.Character.Point;
			this.chDescription.Sortable = false;
			resources.ApplyResources(this.chDescription, "chDescription");
			this.chDescription.Width = 283;
			// 
			// tmDevices
			// 
			this.tmDevices.RowHeight = 25;
			// 
			// group3
			// 
			this.group3.BackColor = System.Drawing.Color.Transparent;
			this.group3.BackgroundTexture = null;
			resources.ApplyResources(this.group3, "group3");
			this.group3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.group3.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
			this.group3.HeaderSize = 16;
			this.group3.Icon = null;
			this.group3.Name = "group3";
			this.group3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvDevices
			// 
			this.lvDevices.AlternatingRowColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.lvDevices, "lvDevices");
			this.lvDevices.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvDevices.ColumnModel = this.cmDevices;
			this.lvDevices.FullRowSelect = true;
			this.lvDevices.GridLines = XPTable.Models.GridLines.None;
			this.lvDevices.HScroll = false;
			this.lvDevices.Name = "lvDevices";
			this.lvDevices.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvDevices.SortedColumnBackColor = System.Drawing.Color.Transparent;
			this.lvDevices.TableModel = this.tmDevices;
			this.lvDevices.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.lvDevices.VScroll = true;
			// 
			// cmdCancel
			// 
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundTexture")));
			this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdCancel.DropDownVisible = false;
			this.cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
			this.cmdCancel.InvalidateStyles = false;
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdCancel.Click += new System.EventHandler(cmdCancel_Click);
			// 
			// cmdAccept
			// 
			resources.ApplyResources(this.cmdAccept, "cmdAccept");
			this.cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdAccept.BackgroundTexture")));
			this.cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdAccept.DropDownVisible = false;
			this.cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
			this.cmdAccept.InvalidateStyles = false;
			this.cmdAccept.Name = "cmdAccept";
			this.cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdAccept.Click += new System.EventHandler(cmdAccept_Click);
			// 
			// frmTerminalsComunicate
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.lvDevices);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdAccept);
			this.MaximizeBox = false;
			this.Name = "frmTerminalsComunicate";
			((System.ComponentModel.ISupportInitialize)(this.lvDevices)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
    }
}
