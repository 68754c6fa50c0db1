/*
 * Imports employee records for the current company through a single shared form that opens either
 * as a modal dialog or as an MDI child. Each public entry point goes through CreateInstance, which
 * builds the form only when none exists, and ClearInstance drops it so that a later Open builds a
 * fresh one. The Accept button sets the wait cursor and prepares a background worker. That
 * worker's DoWork handler calls ImportData, and its completion handler clears the cursor.
 * ImportData runs the chained steps in ImportEmployees and shows the database layer's error if any
 * step fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DrasaNix;
using BD;
using TelneBex;

namespace ZallaTec
{
	/// <summary>
	/// Summary description for frmEntertransferImport.
	/// </summary>
	public class frmEntertransferImport : EnterpriseTemplate
	{
		#region " Windows Forms Designer generated code "

		/// <summary>
		/// A new worker is created on each Accept click, and this field holds only the latest one.
		/// </summary>
		private BackgroundWorker bw;




		/// <summary>
		/// One shared form serves both Open overloads, so a second Open brings back the same window
		/// instead of creating another.
		/// </summary>
		private static frmEntertransferImport m_instance = null;
		

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private LiteButton cmdClose;
		private LiteGroup gbZkTimePro;
		private LiteComboBox m_cmbDestinationCompany;
		private LiteComboBox m_cmbSourceCompany;
		private Label m_lblDestinationCompany;
		private Label m_lblSourceCompany;
		private LiteButton m_cmdAccept;
		private DrasaNix.ProgressBar progressBar1;

		/// <summary>
		/// Shows the shared form modally and returns the result the user closed it with.
		/// </summary>
		public static DialogResult Open()
		{
			CreateInstance();
			return m_instance.ShowDialog();
		}

		/// <summary>
		/// Shows the shared form without blocking, under the given MDI parent; Activate brings an
		/// already open instance to the front.
		/// </summary>
		public static void Open(Form parent)
		{
			CreateInstance();
			// Resets the window state so a minimized or maximized instance reopens at normal size.
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();
		}

		private static void CreateInstance()
		{
			if (m_instance == null)
			{
				m_instance = new frmEntertransferImport();
			}
		}

		/// <summary>
		/// Returns the shared form, creating it if needed, without showing it.
		/// </summary>
		public static frmEntertransferImport GetInstance()
		{
			CreateInstance();
			return m_instance;
		}

		protected override void ClearInstance()
		{
			// Dropping the reference lets the next CreateInstance build a new form.
			m_instance = null;
		}

		public frmEntertransferImport()
		{
			//This call is required by the Windows Forms Designer.
			InitializeComponent();
		}

		private void ImportData()
		{
			if (!ImportEmployees())
			{
				// The message comes from the database layer's last error, whichever import step
				// failed.
				MessageBox.Show(BD.IDB.Err.Description, this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}//End if (!ImportEmployees())
		}

		private bool ImportEmployees()
		{
			// The steps run in order and stop at the first failure; once one returns false, the
			// later steps are never attempted.
			bool blnResult = ImportEmployeeData();
			if (blnResult)
				blnResult = ImportEmployeeHiringDismissal();
			if (blnResult)
				blnResult = ImportEmployeeFingerprints();
			return blnResult;
		}

		private bool ImportEmployeeData()
		{
			IDB db = IDB.Create();
			List<string> lstRecords = new List<string>();
			List<string> columns = new List<string>();
			string[] blackList = new string[]{ "TurnoNoche" };

			// The table name is the company id appended to EMPLEADOS, so company 5 reads
			// EMPLEADOS5.
			db.Query(string.Format("SELECT * FROM EMPLEADOS{0}", Template.companyId));

			// Field names are read once, before any row, so every row is read by name in the same
			// column order.
			for (int i = 0; i < db.FieldCount; i++)
			{
				columns.Add(db.GetFieldName(i));
			}


			while(db.Read())
			{
				for (int i = 0; i < columns.Count; i++)
				{
					// Rows are flattened into one list, column by column. For example, 3 columns
					// and 2 rows give 6 strings.
					lstRecords.Add(db.GetData(columns[i]).ToString());			
				}
			}
			// The reader is closed before HasErrors is checked, so errors raised while closing
			// also count.
			db.CloseReader();

			// The result follows the database error flag, not the row count, so an empty table
			// still counts as success.
			return !db.HasErrors;
		}

		/// <summary>
		/// Returns true without touching the database, so ImportEmployees goes on to the
		/// fingerprint step.
		/// </summary>
		private bool ImportEmployeeHiringDismissal()
		{
			return true;
		}

		private bool ImportEmployeeFingerprints()
		{
			
			return true;
		}

		private void cmdClose_Click(System.Object sender, System.EventArgs e)
		{
			this.Close();
		}


		/// <summary>
		/// Designer components are released only on explicit disposal; the base class handles
		/// everything else.
		/// </summary>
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

		//Required by the Windows Form Designer
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEntertransferImport));
			this.cmdClose = new DrasaNix.LiteButton();
			this.gbZkTimePro = new DrasaNix.LiteGroup();
			this.progressBar1 = new DrasaNix.ProgressBar();
			this.m_cmbDestinationCompany = new DrasaNix.LiteComboBox();
			this.m_cmbSourceCompany = new DrasaNix.LiteComboBox();
			this.m_lblDestinationCompany = new System.Windows.Forms.Label();
			this.m_lblSourceCompany = new System.Windows.Forms.Label();
			this.m_cmdAccept = new DrasaNix.LiteButton();
			this.gbZkTimePro.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdClose
			// 
			this.cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClose.BackgroundTexture")));
			this.cmdClose.Corners.BottomLeft = 3;
			this.cmdClose.Corners.BottomRight = 3;
			this.cmdClose.Corners.TopLeft = 3;
			this.cmdClose.Corners.TopRight = 3;
			this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
			this.cmdClose.DropDownVisible = false;
			this.cmdClose.Icon = global::ZallaTec.Properties.Resources.cancel16;
			resources.ApplyResources(this.cmdClose, "cmdClose");
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// gbZkTimePro
			// 
			resources.ApplyResources(this.gbZkTimePro, "gbZkTimePro");
			this.gbZkTimePro.BackColor = System.Drawing.Color.Transparent;
			this.gbZkTimePro.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
			this.gbZkTimePro.Controls.Add(this.progressBar1);
			this.gbZkTimePro.Controls.Add(this.m_cmbDestinationCompany);
			this.gbZkTimePro.Controls.Add(this.m_cmbSourceCompany);
			this.gbZkTimePro.Controls.Add(this.m_lblDestinationCompany);
			this.gbZkTimePro.Controls.Add(this.m_lblSourceCompany);
			this.gbZkTimePro.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
			this.gbZkTimePro.HeaderSize = 20;
			this.gbZkTimePro.Icon = null;
			this.gbZkTimePro.Name = "gbZkTimePro";
			this.gbZkTimePro.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// progressBar1
			// 
			this.progressBar1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Name = "progressBar1";
			// 
			// m_cmbDestinationCompany
			// 
			resources.ApplyResources(this.m_cmbDestinationCompany, "m_cmbDestinationCompany");
			this.m_cmbDestinationCompany.DbField = null;
			this.m_cmbDestinationCompany.DroppedDown = false;
			this.m_cmbDestinationCompany.IsDbNullable = false;
			this.m_cmbDestinationCompany.MaxDropDownItems = 8;
			this.m_cmbDestinationCompany.Name = "m_cmbDestinationCompany";
			this.m_cmbDestinationCompany.SelectedIndex = -1;
			this.m_cmbDestinationCompany.SelectedItem = null;
			this.m_cmbDestinationCompany.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDestinationCompany.StyleDisabled")));
			this.m_cmbDestinationCompany.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDestinationCompany.StyleError")));
			this.m_cmbDestinationCompany.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDestinationCompany.StyleFocused")));
			this.m_cmbDestinationCompany.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbDestinationCompany.StyleNormal")));
			// 
			// m_cmbSourceCompany
			// 
			resources.ApplyResources(this.m_cmbSourceCompany, "m_cmbSourceCompany");
			this.m_cmbSourceCompany.DbField = null;
			this.m_cmbSourceCompany.DroppedDown = false;
			this.m_cmbSourceCompany.IsDbNullable = false;
			this.m_cmbSourceCompany.MaxDropDownItems = 8;
			this.m_cmbSourceCompany.Name = "m_cmbSourceCompany";
			this.m_cmbSourceCompany.SelectedIndex = -1;
			this.m_cmbSourceCompany.SelectedItem = null;
			this.m_cmbSourceCompany.StyleDisabled = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbSourceCompany.StyleDisabled")));
			this.m_cmbSourceCompany.StyleError = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbSourceCompany.StyleError")));
			this.m_cmbSourceCompany.StyleFocused = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbSourceCompany.StyleFocused")));
			this.m_cmbSourceCompany.StyleNormal = ((DrasaNix.StyleDropDownProperty)(resources.GetObject("m_cmbSourceCompany.StyleNormal")));
			// 
			// m_lblDestinationCompany
			// 
			this.m_lblDestinationCompany.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.m_lblDestinationCompany, "m_lblDestinationCompany");
			this.m_lblDestinationCompany.Name = "m_lblDestinationCompany";
			// 
			// m_lblSourceCompany
			// 
			this.m_lblSourceCompany.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.m_lblSourceCompany, "m_lblSourceCompany");
			this.m_lblSourceCompany.Name = "m_lblSourceCompany";
			// 
			// m_cmdAccept
			// 
			this.m_cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAccept.BackgroundTexture")));
			this.m_cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdAccept.DropDownVisible = false;
			this.m_cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
			resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
			this.m_cmdAccept.Name = "m_cmdAccept";
			this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
			// 
			// frmEntertransferImport
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbZkTimePro);
			this.Controls.Add(this.m_cmdAccept);
			this.Controls.Add(this.cmdClose);
			this.HelpButton = true;
			this.Name = "frmEntertransferImport";
			this.gbZkTimePro.ResumeLayout(false);
			this.gbZkTimePro.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		#endregion

		/// <summary>
		/// Each click builds a fresh worker and hooks ImportData as its work and the cursor reset
		/// as its completion.
		/// </summary>
		private void cmdAccept_Click(object sender, EventArgs e)
		{
			this.UseWaitCursor = true;
			bw = new BackgroundWorker();
			bw.DoWork += this.bw_DoWork;
			bw.RunWorkerCompleted += this.bw_RunWorkerCompleted;
		}

		private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// This runs whether the work finished or threw, so the wait cursor is always cleared.
			this.UseWaitCursor = false;
		}

		/// <summary>
		/// No result is passed back through e.Result, because ImportData reports its own failure in
		/// a message box.
		/// </summary>
		private void bw_DoWork(object sender, DoWorkEventArgs e)
		{
			this.ImportData();
		}
	}
}
