/*
 * Asks the user for a new company code in a modal dialog and returns it. Open builds the one
 * static instance, shows it, reads Code and then raises the closing that tears the instance down.
 * Accept rejects an empty code or one the manager already lists, then hides the form, which ends
 * ShowDialog. Cancel and the close box become a hide through the FormClosing handler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using LiteControls.Forms;
using bd = BD;
using NorreTra.Properties;
using DrasaNix;

namespace NorreTra.Form
{
    public class frmNewCompanyCode : FormattedFormTemplate
    {
        /// <summary>
        /// Set by CreateInstance and reset to null by ClearInstance.
        /// </summary>
        static frmNewCompanyCode m_instance;

        #region Variables asociadas a campos del formulario
        /// <summary>
        /// Starts as the code given to Open and is replaced only by an accepted entry, so a
        /// cancelled dialog returns the original value.
        /// </summary>
        string m_code;
        bd.DbManagerBase m_manager = null;
        #endregion

        private System.ComponentModel.IContainer components = null;
        private LiteButton m_cmdAccept;
        private LiteButton m_cmCancel;
        private LiteTextBox m_tbCode;
        private Label m_lblCode;

        /// <summary>
        /// Get Code new
        /// </summary>
        public string Code { get { return m_code; } }

        private frmNewCompanyCode(bd.DbManagerBase manager, string code)
        {
            m_code = code;
            m_manager = manager;
            InitializeComponent();
        }

        public static string Open(bd.DbManagerBase manager, string code)
        {
            string newCode = string.Empty;
            frmNewCompanyCode.CreateInstance(manager, code);
            m_instance.ShowDialog();
            newCode = m_instance.Code;
            // The dialog only hid itself: its closing, which gives back the windows ShowDialog
            // disabled, is raised here; the template's FormClosed handler runs ClearInstance.
            m_instance.OnFormClosed(new FormClosedEventArgs(CloseReason.None));
            return newCode;
        }
        /// <summary>
        /// When an instance already exists, manager and code are ignored and the existing form is
        /// reused.
        /// </summary>
        public static void CreateInstance(bd.DbManagerBase manager, string code)
        {
            if (m_instance == null)
            {
                m_instance = new frmNewCompanyCode(manager, code);
            }
        }
        protected override void ClearInstance()
        {
            m_instance.Dispose();
            m_instance = null;
        }
        #region Evento de ventana
        private void m_cmdAccept_Click(object sender, EventArgs e)
        {
            if (m_tbCode.Text.Length == 0)
            {
                MessageBox.Show("Please insert a valid Code.");
                return;
            }

            // The company list is loaded anew on each click and the typed code is checked against
            // it.
            if (m_manager.LoadCompanies((bd.IDB)null).Contains(m_tbCode.Text))
            {
                MessageBox.Show("Code exists in database, please, select another one.");
                return;
            }

            m_code = m_tbCode.Text;

            m_instance.Hide();
        }
        private void m_cmCancel_Click(object sender, EventArgs e)
        {
            m_instance.Close();
        }
        /// <summary>
        /// Cancelling the close keeps the form from being disposed, so Open can still read Code
        /// after ShowDialog returns.
        /// </summary>
        private void frmNewCompanyCode_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            m_instance.Hide();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewCompanyCode));
            this.m_cmdAccept = new LiteButton();
            this.m_cmCancel = new LiteButton();
            this.m_tbCode = new LiteTextBox();
            this.m_lblCode = new Label();
            this.SuspendLayout();
            //
            // m_cmdAccept
            //
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.BackgroundTexture = (Image)resources.GetObject("m_cmdAccept.BackgroundTexture");
            this.m_cmdAccept.Corners.BottomLeft = 3;
            this.m_cmdAccept.Corners.BottomRight = 3;
            this.m_cmdAccept.Corners.TopLeft = 3;
            this.m_cmdAccept.Corners.TopRight = 3;
            this.m_cmdAccept.Cursor = Cursors.Hand;
            this.m_cmdAccept.DialogResult = DialogResult.None;
            this.m_cmdAccept.DropDownLocation = new Point(0, 0);
            this.m_cmdAccept.DropDownVisible = false;
            this.m_cmdAccept.Icon = Resources.Accept16;
            this.m_cmdAccept.Name = "m_cmdAccept";
            this.m_cmdAccept.TextAlign = ContentAlignment.MiddleCenter;
            this.m_cmdAccept.Click += new EventHandler(this.m_cmdAccept_Click);
            //
            // m_cmCancel
            //
            resources.ApplyResources(this.m_cmCancel, "m_cmCancel");
            this.m_cmCancel.BackgroundTexture = (Image)resources.GetObject("m_cmCancel.BackgroundTexture");
            this.m_cmCancel.Cursor = Cursors.Hand;
            this.m_cmCancel.DialogResult = DialogResult.None;
            this.m_cmCancel.DropDownLocation = new Point(0, 0);
            this.m_cmCancel.DropDownVisible = false;
            this.m_cmCancel.Icon = Resources.cancel16;
            this.m_cmCancel.Name = "m_cmCancel";
            this.m_cmCancel.TextAlign = ContentAlignment.MiddleCenter;
            this.m_cmCancel.Click += new EventHandler(this.m_cmCancel_Click);
            //
            // m_tbCode
            //
            this.m_tbCode.AcceptsReturn = false;
            this.m_tbCode.AcceptsTab = false;
            resources.ApplyResources(this.m_tbCode, "m_tbCode");
            this.m_tbCode.DataType = TypeAllowed.Alphanumeric;
            this.m_tbCode.DbField = null;
            this.m_tbCode.HideWhenDisabled = false;
            this.m_tbCode.IsDbNullable = false;
            this.m_tbCode.MaxLength = 32767;
            this.m_tbCode.MultiLine = false;
            this.m_tbCode.Name = "m_tbCode";
            this.m_tbCode.PasswordChar = '\0';
            this.m_tbCode.ReadOnly = false;
            this.m_tbCode.ScapeChar = '\'';
            this.m_tbCode.ScrollBar = ScrollBars.None;
            this.m_tbCode.Separator = DecimalCharacter.Point;
            //
            // m_lblCode
            //
            resources.ApplyResources(this.m_lblCode, "m_lblCode");
            this.m_lblCode.BackColor = Color.Transparent;
            this.m_lblCode.Name = "m_lblCode";
            //
            // frmNewCompanyCode
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_lblCode);
            this.Controls.Add(this.m_tbCode);
            this.Controls.Add(this.m_cmCancel);
            this.Controls.Add(this.m_cmdAccept);
            this.Name = "frmNewCompanyCode";
            this.FormClosing += new FormClosingEventHandler(this.frmNewCompanyCode_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
