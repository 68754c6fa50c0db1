/*
 * Lets the user turn linking on or off and edit an address, both kept in AtalayaSettings. A single
 * form is shared through GetInstance and shown modally by Open. Each showing reloads the stored
 * values. AcceptMethod writes them back and confirms with a message, while CancelMethod reloads
 * them so edits are dropped. IsValid checks the address only when linking is ticked, and
 * ClearInstance resets the shared reference so a later call builds a new form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NorreTra.Idioma;
using TelneBex.Atalaya;

namespace ZallaTec.Formularios
{
    /// <summary>
    /// The accept and cancel buttons, m_cmdAccept and m_cmdCancel, are inherited from
    /// NakedInputForm; InitializeComponent here only sets their resources and corners.
    /// </summary>
    public class frmActivateAtalaya : LiteControls.Forms.NakedInputForm
    {
        private IContainer components;

        private DrasaNix.LiteGroup liteGroup1;
        /// <summary>
        /// Null before first use and after ClearInstance; every other caller of GetInstance gets
        /// this same object.
        /// </summary>
        private static frmActivateAtalaya m_instance;
        private DrasaNix.LiteCheckBox m_chkLinkedToAtalaya;
        private DrasaNix.LiteTextBox m_txtAtalayaURL;
        private Label label1;

        /// <summary>
        /// Returns one shared form, created on first use and kept until ClearInstance runs.
        /// </summary>
        public static frmActivateAtalaya GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmActivateAtalaya();
            }

            return m_instance;
        }

        public static void Open()
        {
            // Modal: blocks the caller until the dialog closes.
            GetInstance().ShowDialog();
        }
        
        #region Public methods

        /// <summary>
        /// Only builds and styles the controls; the stored values are loaded later, in the Shown
        /// handler, not here.
        /// </summary>
        public frmActivateAtalaya()
        {
            InitializeComponent();
        }

        private void SaveSettings()
        {
            IsValid();
        }

        public bool IsValid()
        {
            // True whenever linking is off, so the address is checked only when the box is ticked;
            // with it ticked, the result is whatever CheckErrors returns.
            return (m_chkLinkedToAtalaya.Checked == false || m_txtAtalayaURL.CheckErrors());
        }

        protected override void ClearInstance()
        {
            // Drops the shared reference so the next GetInstance builds a fresh form.
            m_instance = null;
        }

        #endregion

        #region Base class overloads

        public override void AcceptMethod()
        {
            // Both values are stored as shown, before the confirmation message appears.
            AtalayaSettings.LinkedToAtalaya = m_chkLinkedToAtalaya.Checked;
            AtalayaSettings.URL = m_txtAtalayaURL.Text;

            MessageBox.Show(LiteControls.Idioma.GeneralTexts.ConfigurationSaved,
                this.Text,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        public override void CancelMethod()
        {
            // Restores the stored values so edits made before cancelling do not remain in the
            // reused form.
            LoadSettings();
        }

        private void LoadSettings()
        {
            m_txtAtalayaURL.Text = AtalayaSettings.URL;
            m_chkLinkedToAtalaya.Checked = AtalayaSettings.LinkedToAtalaya;
        }

        private void frmActivateAtalaya_Shown(object sender, EventArgs e)
        {
            // Runs on every Shown, not just once in the constructor, because the same instance is
            // reused; each opening drops edits left from a previous showing.
            LoadSettings();
        }

        #endregion

        #region Windows Form Designer generated code
        #pragma warning disable IDE1006
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActivateAtalaya));
            this.liteGroup1 = new DrasaNix.LiteGroup();
            this.m_chkLinkedToAtalaya = new DrasaNix.LiteCheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_txtAtalayaURL = new DrasaNix.LiteTextBox();
            this.liteGroup1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // liteGroup1
            // 
            resources.ApplyResources(this.liteGroup1, "liteGroup1");
            this.liteGroup1.BackColor = System.Drawing.Color.Transparent;
            this.liteGroup1.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.liteGroup1.Controls.Add(this.m_chkLinkedToAtalaya);
            this.liteGroup1.Controls.Add(this.label1);
            this.liteGroup1.Controls.Add(this.m_txtAtalayaURL);
            this.liteGroup1.HeaderPosition = DrasaNix.Enums.HeaderPosition.Middle;
            this.liteGroup1.HeaderSize = 20;
            this.liteGroup1.Icon = null;
            this.liteGroup1.InvalidateStyles = false;
            this.liteGroup1.Name = "liteGroup1";
            this.liteGroup1.StyleDisabled.Body.Angle = 90;
            this.liteGroup1.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.liteGroup1.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical_Center;
            this.liteGroup1.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.liteGroup1.StyleDisabled.BorderWidth = 0;
            this.liteGroup1.StyleDisabled.Header.Angle = 90;
            this.liteGroup1.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.liteGroup1.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical_Center;
            this.liteGroup1.StyleDisabled.ShowSeparator = false;
            this.liteGroup1.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.liteGroup1.StyleNormal.Body.Angle = 90;
            this.liteGroup1.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical_Center;
            this.liteGroup1.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.liteGroup1.StyleNormal.BorderWidth = 0;
            this.liteGroup1.StyleNormal.Header.Angle = 90;
            this.liteGroup1.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.liteGroup1.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup1.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical_Center;
            this.liteGroup1.StyleNormal.ShowSeparator = false;
            this.liteGroup1.StyleNormal.TextColor = System.Drawing.Color.White;
            this.liteGroup1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_chkLinkedToAtalaya
            // 
            resources.ApplyResources(this.m_chkLinkedToAtalaya, "m_chkLinkedToAtalaya");
            this.m_chkLinkedToAtalaya.DbField = null;
            this.m_chkLinkedToAtalaya.Error = false;
            this.m_chkLinkedToAtalaya.Name = "m_chkLinkedToAtalaya";
            this.m_chkLinkedToAtalaya.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_txtAtalayaURL
            // 
            this.m_txtAtalayaURL.AcceptsReturn = false;
            this.m_txtAtalayaURL.AcceptsTab = false;
            this.m_txtAtalayaURL.DataType = DrasaNix.TypeAllowed.Num_Text;
            this.m_txtAtalayaURL.DbField = null;
            this.m_txtAtalayaURL.HideWhenDisabled = false;
            this.m_txtAtalayaURL.InvalidateStyles = false;
            this.m_txtAtalayaURL.IsDbNullable = false;
            resources.ApplyResources(this.m_txtAtalayaURL, "m_txtAtalayaURL");
            this.m_txtAtalayaURL.MaxLength = 32767;
            this.m_txtAtalayaURL.MultiLine = false;
            this.m_txtAtalayaURL.Name = "m_txtAtalayaURL";
            this.m_txtAtalayaURL.PasswordChar = '\0';
            this.m_txtAtalayaURL.ReadOnly = false;
            this.m_txtAtalayaURL.ScapeChar = '\'';
            this.m_txtAtalayaURL.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtAtalayaURL.Separator = DrasaNix.DecimalCharacter.Dot;
            this.m_txtAtalayaURL.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtAtalayaURL.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtAtalayaURL.StyleDisabled.BorderWidth = 2;
            this.m_txtAtalayaURL.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtAtalayaURL.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical_Center;
            this.m_txtAtalayaURL.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtAtalayaURL.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtAtalayaURL.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtAtalayaURL.StyleError.BorderWidth = 2;
            this.m_txtAtalayaURL.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtAtalayaURL.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical_Center;
            this.m_txtAtalayaURL.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtAtalayaURL.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtAtalayaURL.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_txtAtalayaURL.StyleFocused.BorderWidth = 2;
            this.m_txtAtalayaURL.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtAtalayaURL.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical_Center;
            this.m_txtAtalayaURL.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_txtAtalayaURL.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtAtalayaURL.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtAtalayaURL.StyleNormal.BorderWidth = 2;
            this.m_txtAtalayaURL.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtAtalayaURL.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical_Center;
            this.m_txtAtalayaURL.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // frmActivateAtalaya
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.liteGroup1);
            this.Name = "frmActivateAtalaya";
            this.Shown += new System.EventHandler(this.frmActivateAtalaya_Shown);
            this.Controls.SetChildIndex(this.liteGroup1, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.liteGroup1.ResumeLayout(false);
            this.liteGroup1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent never assigns components, so it is still null here and the
                // null-conditional call does nothing.
                components?.Dispose();
            }
            // Runs whether or not disposing is true, so the base form releases its own resources
            // in both cases.
            base.Dispose(disposing);
        }
        #pragma warning restore IDE1006

        #endregion
    }
}
