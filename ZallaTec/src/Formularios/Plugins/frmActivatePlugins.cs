/*
 * Modal form for unlocking optional plugins by typing an activation code. A single instance is
 * created on demand, shown by Open and dropped by ClearInstance. On accept, the typed text is
 * hashed and compared against a fixed set of hashes, each tied to one plugin name. A match passes
 * the plain code to PluginManager and reports success or the error message. A code with no match
 * shows a wrong-code message, and the form stays open.
 */
using System;
using System.Windows.Forms;

using DrasaNix;
using NorreTra.Plugins;
using ZallaTec.Idioma;
using System.Drawing;
using System.ComponentModel;

namespace ZallaTec.Formularios.Plugins
{
    public class frmActivatePlugins : LiteControls.Forms.NakedInputForm
    {
        /// <summary>
        /// Unica instancia del form
        /// </summary>
        private static frmActivatePlugins m_instance = null;
        private System.ComponentModel.IContainer components;
        private LiteTextBox m_txtActivationCode;
        private System.Windows.Forms.Label m_lblActivationCode;
        private LiteTextBox m_txtSoftwareKey;
        private System.Windows.Forms.Label m_lblSoftwareKey;

        /// <returns>Singleton instance</returns>
        public static frmActivatePlugins GetInstance()
        {
            // Created lazily and then reused until ClearInstance clears the reference.
            if (m_instance == null)
            {
                m_instance = new frmActivatePlugins();
            }
            return m_instance;
        }

        public static void Open()
        {
            // ShowDialog blocks the caller until the form closes.
            GetInstance().ShowDialog();
        }

        protected override void ClearInstance()
        {
            // Clearing the reference makes the next GetInstance build a fresh form instead of
            // reusing a disposed one.
            m_instance = null;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public frmActivatePlugins()
        {
            InitializeComponent();
        }

        public override void AcceptMethod()
        {
            // Only the hash of the typed text is compared; the plain text is what is later handed
            // to PluginManager.
            string activationCode = Utils.Encryption.Hash(m_txtActivationCode.Text);
            // Each case matches exactly one fixed hash and activates the plugin name written in
            // that case; some names differ only by suffix, so pairing a hash with the wrong name
            // would enable the wrong plugin.
            switch (activationCode)
            {
                case "fdac5f787ee701d9a3336e0f3ce5a2c1":
                {
                    ActivatePlugin("BririvexHash", m_txtActivationCode.Text);
                    break;
                }
                case "17c17cef312c46b38be8b208c781982f":
                {
                        ActivatePlugin("BririvexHashLaw", m_txtActivationCode.Text);
                    break;
                }
                case "61359152171d1237d07796a93d1e8a5e":
                {
                    //Weekly Report es el Informe Semanal
                    ActivatePlugin("WeeklyReport", m_txtActivationCode.Text);
                    break;
                }
                case "0a2656469031c9f46263ca446f0cd531":
                {
                    ActivatePlugin("ObveRo", m_txtActivationCode.Text);
                    break;
                }
                case "31ce4b3a2842ad41473f6c88a6403d9f":
                {
                    ActivatePlugin("IxdeTra", m_txtActivationCode.Text);
                    break;
                }
                case "7b44b5663e2922f65eaa9ae1da4a44eb":
                {
                    //Modificacion del idioma de letón
                    ActivatePlugin("LatvianLanguage", m_txtActivationCode.Text);
                    // The main form is refreshed even if activation failed, because ActivatePlugin
                    // catches its own errors.
                    frmMain.GetInstance().Refresh();
                    break;
                }
                case "be32080a832d3f7609200d6803749043":
                {
                    ActivatePlugin("ADFS_MSAL", m_txtActivationCode.Text);
                    frmMain.GetInstance().Refresh();
                    break;
                }
                case "eb84ae95e1485ddfe0cc5acf9b7bc2f6":
                    {
                        ActivatePlugin("ObviLix", m_txtActivationCode.Text);
                        frmMain.GetInstance().Refresh();
                        break;
                    }
                // No hash matched, so nothing is activated and the user can retype the code.
                default:
                {
                    MessageBox.Show(MessageBoxText.ActivationWrongCode, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
            }
        }

        /// <summary>
        /// Cancela los datos del formulario y lo cierra.
        /// </summary>
        public override void CancelMethod()
        {
            this.Close();
        }

        /// <summary>
        /// Shows the success message only when PluginManager.ActivatePlugin returns without
        /// throwing; any exception is shown as its message and is not rethrown.
        /// </summary>
        private void ActivatePlugin(string activationKey, string activationCode)
        {
            try 
            { 
                PluginManager.ActivatePlugin(activationKey, activationCode);
                MessageBox.Show(MessageBoxText.ActivationSucceeded, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only during an explicit dispose, then lets the base
            // form finish.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActivatePlugins));
            this.m_txtActivationCode = new DrasaNix.LiteTextBox();
            this.m_lblActivationCode = new System.Windows.Forms.Label();
            this.m_txtSoftwareKey = new DrasaNix.LiteTextBox();
            this.m_lblSoftwareKey = new System.Windows.Forms.Label();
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
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // m_txtActivationCode
            // 
            this.m_txtActivationCode.AcceptsReturn = false;
            this.m_txtActivationCode.AcceptsTab = false;
            resources.ApplyResources(this.m_txtActivationCode, "m_txtActivationCode");
            this.m_txtActivationCode.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.m_txtActivationCode.DbField = null;
            this.m_txtActivationCode.HideWhenDisabled = false;
            this.m_txtActivationCode.InvalidateStyles = false;
            this.m_txtActivationCode.IsDbNullable = false;
            this.m_txtActivationCode.MaxLength = 32767;
            this.m_txtActivationCode.MultiLine = false;
            this.m_txtActivationCode.Name = "m_txtActivationCode";
            this.m_txtActivationCode.PasswordChar = '*';
            this.m_txtActivationCode.ReadOnly = false;
            this.m_txtActivationCode.ScapeChar = '\'';
            this.m_txtActivationCode.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtActivationCode.Separator = DrasaNix.DecimalCharacter.Point;
            this.m_txtActivationCode.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtActivationCode.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_txtActivationCode.StyleDisabled.BorderWidth = 2;
            this.m_txtActivationCode.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtActivationCode.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Diagonal;
            this.m_txtActivationCode.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_txtActivationCode.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtActivationCode.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), 0, 0);
            this.m_txtActivationCode.StyleError.BorderWidth = 2;
            this.m_txtActivationCode.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtActivationCode.StyleError.GradientStyle = DrasaNix.GradientStyle.Diagonal;
            this.m_txtActivationCode.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), 0, 0);
            this.m_txtActivationCode.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtActivationCode.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_txtActivationCode.StyleFocused.BorderWidth = 2;
            this.m_txtActivationCode.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtActivationCode.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Diagonal;
            this.m_txtActivationCode.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_txtActivationCode.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtActivationCode.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtActivationCode.StyleNormal.BorderWidth = 2;
            this.m_txtActivationCode.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtActivationCode.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Diagonal;
            this.m_txtActivationCode.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_lblActivationCode
            // 
            resources.ApplyResources(this.m_lblActivationCode, "m_lblActivationCode");
            this.m_lblActivationCode.BackColor = System.Drawing.Color.Transparent;
            this.m_lblActivationCode.Name = "m_lblActivationCode";
            // 
            // m_txtSoftwareKey
            // 
            this.m_txtSoftwareKey.AcceptsReturn = false;
            this.m_txtSoftwareKey.AcceptsTab = false;
            resources.ApplyResources(this.m_txtSoftwareKey, "m_txtSoftwareKey");
            this.m_txtSoftwareKey.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.m_txtSoftwareKey.DbField = null;
            this.m_txtSoftwareKey.HideWhenDisabled = false;
            this.m_txtSoftwareKey.InvalidateStyles = false;
            this.m_txtSoftwareKey.IsDbNullable = false;
            this.m_txtSoftwareKey.MaxLength = 32767;
            this.m_txtSoftwareKey.MultiLine = false;
            this.m_txtSoftwareKey.Name = "m_txtSoftwareKey";
            this.m_txtSoftwareKey.PasswordChar = '*';
            this.m_txtSoftwareKey.ReadOnly = false;
            this.m_txtSoftwareKey.ScapeChar = '\'';
            this.m_txtSoftwareKey.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtSoftwareKey.Separator = DrasaNix.DecimalCharacter.Point;
            // 
            // m_lblSoftwareKey
            // 
            resources.ApplyResources(this.m_lblSoftwareKey, "m_lblSoftwareKey");
            this.m_lblSoftwareKey.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSoftwareKey.Name = "m_lblSoftwareKey";
            // 
            // frmActivatePlugins
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lblActivationCode);
            this.Controls.Add(this.m_txtActivationCode);
            this.Controls.Add(this.m_lblSoftwareKey);
            this.Controls.Add(this.m_txtSoftwareKey);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmActivatePlugins";
            this.ShowIcon = false;
            this.Controls.SetChildIndex(this.m_txtSoftwareKey, 0);
            this.Controls.SetChildIndex(this.m_lblSoftwareKey, 0);
            this.Controls.SetChildIndex(this.m_txtActivationCode, 0);
            this.Controls.SetChildIndex(this.m_lblActivationCode, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
