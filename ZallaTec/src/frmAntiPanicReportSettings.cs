/*
 * Provides one reusable window for the anti-panic report settings. It hosts a single CtrlAntiPanic
 * control and fills its department, center and terminal lists once loading completes. Accept and
 * cancel are passed on to that control. GetInstance creates the form on first use and keeps it in
 * a static field until ClearInstance resets it, so both Open overloads reuse the same window.
 */
using System;
using System.Windows.Forms;

using static BD.IDB;


using NorreTra.Databases;

namespace ZallaTec
{
	public class frmAntiPanicReportSettings:LiteControls.Forms.NakedInputForm
	{

		/// <summary>
		/// Null until first use and again after ClearInstance, so the next GetInstance call builds
		/// a new form.
		/// </summary>
		private static frmAntiPanicReportSettings m_instance=null;

		private NorreTra.Reports.IReportSelectionControl m_currentReport=null;
		private System.Globalization.CultureInfo m_bwCultureinfo;			
		private bool m_reportOk = false;

		private System.ComponentModel.IContainer components = null;

		private DrasaNix.ProgressBar m_progressBar;
		private XPTable.Models.TextColumn textColumn1;
		private ZallaTec.Formularios.CtrlAntiPanic m_ctrlAutomaticReport;

		private frmAntiPanicReportSettings()
		{
			this.InitializeComponent();
			this.m_bwCultureinfo = System.Threading.Thread.CurrentThread.CurrentUICulture;

			// Must follow InitializeComponent, which creates the control; it also sets
			// m_currentReport, which ClearScreen relies on being non-null.
			this.SetControlToView( this.m_ctrlAutomaticReport );
			}

		public static void Open()
		{
			GetInstance().ShowDialog();
			}

		/// <summary>
		/// Shows the shared instance as a non-modal MDI child of parent, restored to normal size
		/// and brought to the front.
		/// </summary>
		public static void Open( Form parent )
		{
			GetInstance().WindowState = FormWindowState.Normal;
			GetInstance().MdiParent = parent;
			GetInstance().Show();
			GetInstance().Activate();
			}

		public static frmAntiPanicReportSettings GetInstance()
		{
			if( m_instance == null )
				{m_instance = new frmAntiPanicReportSettings();}
			return m_instance;
			}

		protected override void ClearInstance()
		{ m_instance = null; }

		public NorreTra.Reports.IReportSelectionControl CurrentReport
		{
			get{return this.m_currentReport;}
			}

		private bool LoadCombos()
		{
			bool ret=true;

			// Each load runs only if the earlier ones succeeded, so a failed department load skips
			// centers and terminals and returns false.
			if( ret ) ret = this.LoadDepartmentCombos();
			if( ret ) ret = this.LoadCenterCombos();
			if( ret ) ret = this.LoadTerminalCombos();

			return ret;
			}

		private bool LoadDepartmentCombos()
				{
                  DrasaNix.ImageComboItem[] comboItems = null;
                  bool ret = ComboManager.GetComboItems(out comboItems, ComboItems.Departments);

                  // The list is handed over even when GetComboItems reports failure.
                  this.m_ctrlAutomaticReport.SetDepartmentItems(comboItems);
                  return ret;
				}

		private bool LoadCenterCombos()
				{
                  DrasaNix.ImageComboItem[] comboItems;
                  bool ret = ComboManager.GetComboItems( out comboItems, ComboItems.Centers );

                  this.m_ctrlAutomaticReport.SetCenterItems( comboItems );
                  return ret;
				}

		private bool LoadTerminalCombos()
				{
                  DrasaNix.ImageComboItem[] comboItems = null;
                  bool ret = ComboManager.GetComboItems(out comboItems, ComboItems.Terminales);

                  this.m_ctrlAutomaticReport.SetTerminalItems(comboItems);
                  return ret;
				}

		private void ClearScreen()
		{
			this.m_currentReport.ClearScreen();
			}

		private void SetControlToView( NorreTra.Reports.IReportSelectionControl control )
		{
			// Both the old and the new control are cast to UserControl, so any control passed in
			// must derive from it.
			if( m_currentReport != null )
				{ ((UserControl)m_currentReport).Visible = false; }
			m_currentReport = control;
			((UserControl)m_currentReport).Visible = true;
			}

		private void frmAntiPanicReportSettings_LoadComplete(object sender, System.EventArgs e)
		{
			// On failure the Err description is shown, and the screen is still cleared afterwards.
			if( !this.LoadCombos() )
				{MessageBox.Show( Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );}

			this.ClearScreen();
			}

		public override void AcceptMethod()
		{
			this.m_ctrlAutomaticReport.ShowAntipanicReport();
			}

		public override void CancelMethod()
		{ 	this.ClearScreen();
			}

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmAntiPanicReportSettings ) );
			this.textColumn1 = new XPTable.Models.TextColumn();
			this.m_progressBar = new DrasaNix.ProgressBar();
			this.m_ctrlAutomaticReport = new ZallaTec.Formularios.CtrlAntiPanic();
			this.SuspendLayout();
			//
			// m_cmdCancel
			//
			this.m_cmdCancel.Corners.BottomLeft = 3;
			this.m_cmdCancel.Corners.BottomRight = 3;
			this.m_cmdCancel.Corners.TopLeft = 3;
			this.m_cmdCancel.Corners.TopRight = 3;
			resources.ApplyResources( this.m_cmdCancel, "m_cmdCancel" );
			//
			// m_cmdAccept
			//
			resources.ApplyResources( this.m_cmdAccept, "m_cmdAccept" );
			//
			// textColumn1
			//
			this.textColumn1.CanChangeVisibility = false;
			this.textColumn1.DataType = XPTable.Editors.Input.Character;
			this.textColumn1.Editable = false;
			this.textColumn1.IsNullable = false;
			this.textColumn1.MaximumWidth = 1024;
			this.textColumn1.MaxLength = 255;
			this.textColumn1.MinimumWidth = 16;
			this.textColumn1.Separator = (XPTable.Editors.Character)'.';
			resources.ApplyResources( this.textColumn1, "textColumn1" );
			this.textColumn1.Width = 367;
			//
			// m_progressBar
			//
			this.m_progressBar.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources( this.m_progressBar, "m_progressBar" );
			this.m_progressBar.Name = "m_progressBar";            
			//
			// m_ctrlAutomaticReport
			//
			resources.ApplyResources( this.m_ctrlAutomaticReport, "m_ctrlAutomaticReport" );
			this.m_ctrlAutomaticReport.Name = "m_ctrlAutomaticReport";

			//
			// frmAntiPanicReportSettings
			//
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

			this.Controls.Add( this.m_ctrlAutomaticReport );
            this.Controls.Add( this.m_progressBar );
			this.Name = "frmAntiPanicReportSettings";
			this.LoadComplete += new DrasaNix.OnLoadComplete( this.frmAntiPanicReportSettings_LoadComplete );
			this.Controls.SetChildIndex( this.m_progressBar, 0 );
			this.Controls.SetChildIndex( this.m_ctrlAutomaticReport, 0 );
			this.Controls.SetChildIndex( this.m_cmdAccept, 0 );
			this.Controls.SetChildIndex( this.m_cmdCancel, 0 );
			this.ResumeLayout( false );
		}
		#endregion
	}
	}
