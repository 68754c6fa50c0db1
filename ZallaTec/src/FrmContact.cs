/*
 * Shows a contact window whose address, phone, fax and up to three e-mail addresses come from the
 * Contact section of Data.ini in the application folder, arranged in three grouped panels. The
 * static Open overloads and GetInstance all work on one lazily created instance held in
 * m_instance, and ClearInstance resets that instance. The Load handler fills the labels from the
 * ini file. Each e-mail link label passes its text to Functions.OpenEmail, and the cancel button
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Utils;

namespace ZallaTec
{
    public class frmContact : TelneBex.EnterpriseTemplate
    {
        /// <summary>
        /// Shared form used by both Open overloads and GetInstance. It is null until first use and
        /// again after ClearInstance.
        /// </summary>
        private static frmContact m_instance;
        private IContainer components;
        private PictureBox pictureBox1;
        private DrasaNix.LiteGroup grDireccion;
        private DrasaNix.LiteGroup grTelefono;
        private DrasaNix.LiteGroup grMail;
        private Label lblAddress2;
        private Label lblAddress1;
        private Label lblFax;
        private Label lblPhone;
        private LinkLabel lblMail1;
        private Label lblTituloMail2;
        private Label lblTituloMail3;
        private Label lblTituloMail1;
        private LinkLabel lblMail3;
        private LinkLabel lblMail2;
        private DrasaNix.LiteButton cmdCancel;

        /// <summary>
        /// Shows the shared instance modally, so the caller is blocked until the form closes.
        /// </summary>
        public static void Open()
        {
            CreateInstance();
            m_instance.ShowDialog();
        }

        /// <summary>
        /// Unlike the parameterless Open, this shows the form modelessly as an MDI child of parent,
        /// restored to normal size.
        /// </summary>
        public static void Open(Form parent)
        {
            CreateInstance();
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        static void CreateInstance()
        {
            // The instance is created lazily and reused, so every Open and GetInstance call refers
            // to the same form until ClearInstance drops it.
            if (m_instance == null) { m_instance = new frmContact(); }
        }

        /// <summary>
        /// Returns the shared form without showing it, creating it first if there is none.
        /// </summary>
        public static frmContact GetInstance()
        {
            CreateInstance();
            return m_instance;
        }

        /// <summary>
        /// Dropping the static reference makes the next Open build a new form instead of reusing
        /// this one.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;
        }

        public frmContact()
        {
            InitializeComponent();
        }

        private void frmContact_Load(object sender, EventArgs e)
        {
            // The path is built by plain concatenation, so Data.ini is found only if AppPath
            // already ends in a directory separator.
            string fitxari = IniFiles.AppPath + "Data.ini";
            // For each key, the last ReadKey argument is the value used when the key is absent.
            // That is why the two address lines carry built-in fallbacks here.
            lblAddress1.Text = IniFiles.ReadKey(fitxari, "Contact", "Address1", "Example Street 1, Example City, Spain");
            lblAddress2.Text = IniFiles.ReadKey(fitxari, "Contact", "Address2", "00000 Example Town, Spain");
            string tmpTelefono = IniFiles.ReadKey(fitxari, "Contact", "Telephone", string.Empty);
            lblPhone.Visible = !string.IsNullOrEmpty(tmpTelefono);
            // The number is appended to the label's existing text, so that caption stays as a
            // prefix. Visibility depends only on whether the number is empty.
            lblPhone.Text += " " + tmpTelefono;
            string tmpFax = IniFiles.ReadKey(fitxari, "Contact", "Fax", "");
            // Fax has an empty default, so this label is made visible only when a fax number is
            // configured.
            if (tmpFax != string.Empty)
            {
                lblFax.Visible = true;
                lblFax.Text += " " + tmpFax;
            }
            // tmp is reused for all three mail rows. A row's title and link labels are shown and
            // filled only when its value is non-empty; otherwise they keep the visibility set in
            // the designer.
            string tmp = IniFiles.ReadKey(fitxari, "Contact", "EMail1", string.Empty);
            if (tmp != string.Empty)
            {
                lblTituloMail1.Visible = true;
                lblMail1.Visible = true;
                lblMail1.Text = tmp;
            }
            // Only this address has a non-empty default, so the second mail row shows even without
            // an EMail2 entry. The first and third rows appear only when configured.
            tmp = IniFiles.ReadKey(fitxari, "Contact", "EMail2", "sales@vendor.example");
            if (tmp != string.Empty)
            {
                lblTituloMail2.Visible = true;
                lblMail2.Visible = true;
                lblMail2.Text = tmp;
            }
            tmp = IniFiles.ReadKey(fitxari, "Contact", "EMail3", string.Empty);
            if (tmp != string.Empty)
            {
                lblTituloMail3.Visible = true;
                lblMail3.Visible = true;
                lblMail3.Text = tmp;
            }
        }

        /// <summary>
        /// Closes the form whichever Open overload showed it. cmdCancel has DialogResult None, so
        /// the button itself sets no dialog result.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each link handler sends the label's current text, either the address read from Data.ini
        /// or the designer text, to Functions.OpenEmail.
        /// </summary>
        private void lblMail1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Functions.OpenEmail(lblMail1.Text);
        }

        private void lblMail2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Functions.OpenEmail(lblMail2.Text);
        }

        private void lblMail3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Functions.OpenEmail(lblMail3.Text);
        }

        protected override void Dispose(bool disposing)
        {
            // components is checked for null before it is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies localized resources and gives the three groups the same
        /// styling. It also wires the Load, Click and LinkClicked handlers. SuspendLayout and the
        /// matching ResumeLayout calls hold back layout until every property has been set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmContact));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.grDireccion = new DrasaNix.LiteGroup();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.grTelefono = new DrasaNix.LiteGroup();
            this.lblFax = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.grMail = new DrasaNix.LiteGroup();
            this.lblMail3 = new System.Windows.Forms.LinkLabel();
            this.lblTituloMail2 = new System.Windows.Forms.Label();
            this.lblMail1 = new System.Windows.Forms.LinkLabel();
            this.lblTituloMail3 = new System.Windows.Forms.Label();
            this.lblTituloMail1 = new System.Windows.Forms.Label();
            this.lblMail2 = new System.Windows.Forms.LinkLabel();
            this.cmdCancel = new DrasaNix.LiteButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.grDireccion.SuspendLayout();
            this.grTelefono.SuspendLayout();
            this.grMail.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::ZallaTec.Properties.Resources.contact_us_banner;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // grDireccion
            // 
            resources.ApplyResources(this.grDireccion, "grDireccion");
            this.grDireccion.BackColor = System.Drawing.Color.Transparent;
            this.grDireccion.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("grDireccion.BackgroundTexture")));
            this.grDireccion.Controls.Add(this.lblAddress2);
            this.grDireccion.Controls.Add(this.lblAddress1);
            this.grDireccion.Corners.BottomLeft = 3;
            this.grDireccion.Corners.BottomRight = 3;
            this.grDireccion.Corners.TopLeft = 3;
            this.grDireccion.Corners.TopRight = 3;
            this.grDireccion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grDireccion.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.grDireccion.HeaderSize = 20;
            this.grDireccion.Icon = null;
            this.grDireccion.InvalidateStyles = false;
            this.grDireccion.Name = "grDireccion";
            this.grDireccion.StyleDisabled.Body.Angle = 90;
            this.grDireccion.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.grDireccion.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.grDireccion.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Diagonal_NE;
            this.grDireccion.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.grDireccion.StyleDisabled.BorderWidth = 0;
            this.grDireccion.StyleDisabled.Header.Angle = 90;
            this.grDireccion.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.grDireccion.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.grDireccion.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Diagonal_NE;
            this.grDireccion.StyleDisabled.ShowSeparator = false;
            this.grDireccion.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.grDireccion.StyleNormal.Body.Angle = 90;
            this.grDireccion.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.grDireccion.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.grDireccion.StyleNormal.Body.Style = DrasaNix.GradientStyle.Diagonal_NE;
            this.grDireccion.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.grDireccion.StyleNormal.BorderWidth = 0;
            this.grDireccion.StyleNormal.Header.Angle = 90;
            this.grDireccion.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.grDireccion.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.grDireccion.StyleNormal.Header.Style = DrasaNix.GradientStyle.Diagonal_NE;
            this.grDireccion.StyleNormal.ShowSeparator = false;
            this.grDireccion.StyleNormal.TextColor = System.Drawing.Color.White;
            this.grDireccion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAddress2
            // 
            resources.ApplyResources(this.lblAddress2, "lblAddress2");
            this.lblAddress2.BackColor = System.Drawing.Color.Transparent;
            this.lblAddress2.Name = "lblAddress2";
            // 
            // lblAddress1
            // 
            resources.ApplyResources(this.lblAddress1, "lblAddress1");
            this.lblAddress1.BackColor = System.Drawing.Color.Transparent;
            this.lblAddress1.Name = "lblAddress1";
            // 
            // grTelefono
            // 
            resources.ApplyResources(this.grTelefono, "grTelefono");
            this.grTelefono.BackColor = System.Drawing.Color.Transparent;
            this.grTelefono.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("grTelefono.BackgroundTexture")));
            this.grTelefono.Controls.Add(this.lblFax);
            this.grTelefono.Controls.Add(this.lblPhone);
            this.grTelefono.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grTelefono.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.grTelefono.HeaderSize = 20;
            this.grTelefono.Icon = null;
            this.grTelefono.InvalidateStyles = false;
            this.grTelefono.Name = "grTelefono";
            this.grTelefono.StyleDisabled.Body.Angle = 90;
            this.grTelefono.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.grTelefono.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.grTelefono.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Diagonal_NE;
            this.grTelefono.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.grTelefono.StyleDisabled.BorderWidth = 0;
            this.grTelefono.StyleDisabled.Header.Angle = 90;
            this.grTelefono.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.grTelefono.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.grTelefono.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Diagonal_NE;
            this.grTelefono.StyleDisabled.ShowSeparator = false;
            this.grTelefono.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.grTelefono.StyleNormal.Body.Angle = 90;
            this.grTelefono.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.grTelefono.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.grTelefono.StyleNormal.Body.Style = DrasaNix.GradientStyle.Diagonal_NE;
            this.grTelefono.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.grTelefono.StyleNormal.BorderWidth = 0;
            this.grTelefono.StyleNormal.Header.Angle = 90;
            this.grTelefono.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.grTelefono.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.grTelefono.StyleNormal.Header.Style = DrasaNix.GradientStyle.Diagonal_NE;
            this.grTelefono.StyleNormal.ShowSeparator = false;
            this.grTelefono.StyleNormal.TextColor = System.Drawing.Color.White;
            this.grTelefono.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFax
            // 
            resources.ApplyResources(this.lblFax, "lblFax");
            this.lblFax.BackColor = System.Drawing.Color.Transparent;
            this.lblFax.Name = "lblFax";
            // 
            // lblPhone
            // 
            resources.ApplyResources(this.lblPhone, "lblPhone");
            this.lblPhone.BackColor = System.Drawing.Color.Transparent;
            this.lblPhone.Name = "lblPhone";
            // 
            // grMail
            // 
            resources.ApplyResources(this.grMail, "grMail");
            this.grMail.BackColor = System.Drawing.Color.Transparent;
            this.grMail.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("grMail.BackgroundTexture")));
            this.grMail.Controls.Add(this.lblMail3);
            this.grMail.Controls.Add(this.lblTituloMail2);
            this.grMail.Controls.Add(this.lblMail1);
            this.grMail.Controls.Add(this.lblTituloMail3);
            this.grMail.Controls.Add(this.lblTituloMail1);
            this.grMail.Controls.Add(this.lblMail2);
            this.grMail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grMail.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.grMail.HeaderSize = 20;
            this.grMail.Icon = null;
            this.grMail.InvalidateStyles = false;
            this.grMail.Name = "grMail";
            this.grMail.StyleDisabled.Body.Angle = 90;
            this.grMail.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.grMail.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.grMail.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Diagonal_NE;
            this.grMail.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.grMail.StyleDisabled.BorderWidth = 0;
            this.grMail.StyleDisabled.Header.Angle = 90;
            this.grMail.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.grMail.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.grMail.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Diagonal_NE;
            this.grMail.StyleDisabled.ShowSeparator = false;
            this.grMail.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.grMail.StyleNormal.Body.Angle = 90;
            this.grMail.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.grMail.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.grMail.StyleNormal.Body.Style = DrasaNix.GradientStyle.Diagonal_NE;
            this.grMail.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.grMail.StyleNormal.BorderWidth = 0;
            this.grMail.StyleNormal.Header.Angle = 90;
            this.grMail.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.grMail.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.grMail.StyleNormal.Header.Style = DrasaNix.GradientStyle.Diagonal_NE;
            this.grMail.StyleNormal.ShowSeparator = false;
            this.grMail.StyleNormal.TextColor = System.Drawing.Color.White;
            this.grMail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMail3
            // 
            resources.ApplyResources(this.lblMail3, "lblMail3");
            this.lblMail3.Name = "lblMail3";
            this.lblMail3.TabStop = true;
            this.lblMail3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMail3_LinkClicked);
            // 
            // lblTituloMail2
            // 
            resources.ApplyResources(this.lblTituloMail2, "lblTituloMail2");
            this.lblTituloMail2.BackColor = System.Drawing.Color.Transparent;
            this.lblTituloMail2.Name = "lblTituloMail2";
            // 
            // lblMail1
            // 
            resources.ApplyResources(this.lblMail1, "lblMail1");
            this.lblMail1.Name = "lblMail1";
            this.lblMail1.TabStop = true;
            this.lblMail1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMail1_LinkClicked);
            // 
            // lblTituloMail3
            // 
            resources.ApplyResources(this.lblTituloMail3, "lblTituloMail3");
            this.lblTituloMail3.BackColor = System.Drawing.Color.Transparent;
            this.lblTituloMail3.Name = "lblTituloMail3";
            // 
            // lblTituloMail1
            // 
            resources.ApplyResources(this.lblTituloMail1, "lblTituloMail1");
            this.lblTituloMail1.BackColor = System.Drawing.Color.Transparent;
            this.lblTituloMail1.Name = "lblTituloMail1";
            // 
            // lblMail2
            // 
            resources.ApplyResources(this.lblMail2, "lblMail2");
            this.lblMail2.Name = "lblMail2";
            this.lblMail2.TabStop = true;
            this.lblMail2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMail2_LinkClicked);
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
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmContact
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.grMail);
            this.Controls.Add(this.grTelefono);
            this.Controls.Add(this.grDireccion);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmContact";
            this.Load += new System.EventHandler(this.frmContact_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.grDireccion.ResumeLayout(false);
            this.grDireccion.PerformLayout();
            this.grTelefono.ResumeLayout(false);
            this.grTelefono.PerformLayout();
            this.grMail.ResumeLayout(false);
            this.grMail.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
