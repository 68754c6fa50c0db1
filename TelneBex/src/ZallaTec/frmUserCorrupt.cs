/*
 * Modal dialog that lets the user correct a user name: the typed name is trimmed, encrypted and
 * written as Name of the users row whose Id is idUserToFix. One cached instance serves every Open,
 * and the static userToFix carries the name in and out. ClearInstance drops the cached form so the
 * next Open builds a new one.
 */
using System;
using System.Windows.Forms;
using TelneBex;

namespace ZallaTec
{
    public class frmUserCorrupt : EnterpriseTemplate
    {
        #region General Code

        /// <summary>
        /// Null until the first Open or GetInstance, then reused.
        /// </summary>
        private static frmUserCorrupt Instance = null;
        /// <summary>
        /// Static, so it must be set before Accept is clicked.
        /// </summary>
        public static string idUserToFix = string.Empty;
        /// <summary>
        /// Name shown when the form opens. After Accept it holds the encrypted name, and after
        /// Close it is empty.
        /// </summary>
        public static string userToFix = string.Empty;
        #region Properties
        public static DialogResult Open()
        {
            CreateInstance();
            return Instance.ShowDialog();
        }

        /// <summary>
        /// userToFix is set before CreateInstance so that a new form picks it up in its
        /// constructor; it is written to the box again for a reused form.
        /// </summary>
        public static DialogResult Open(Form parent, string user)
        {
            userToFix = user;
            CreateInstance();
            Instance.txtUser.Text = userToFix;
            Instance.WindowState = FormWindowState.Normal;
            return Instance.ShowDialog(parent);
        }

        static void CreateInstance()
        {
            if (Instance == null)
                Instance = new frmUserCorrupt();
        }

        public static frmUserCorrupt GetInstance()
        {
            CreateInstance();
            return Instance;
        }

        /// <summary>
        /// Lets the next Open build a fresh form.
        /// </summary>
        protected override void ClearInstance()
        {
            Instance = null;
        }

        #endregion
        #region Constructor
        public frmUserCorrupt()
        {
            InitializeComponent();
            // The box is filled from userToFix when the instance is built; Open with a user name
            // refreshes it.
            txtUser.Text = userToFix;
        }
        #endregion
        #endregion

        private System.ComponentModel.IContainer components;
        private DrasaNix.LiteButton cmdAccept;
        private DrasaNix.LiteButton cmdClose;
        private System.Windows.Forms.Label lblUser;
        private DrasaNix.LiteTextBox txtUser;

        #region Eventos
        private void cmdAccept_Click(object sender, EventArgs e)
        {
            // Only non-blank, trimmed text is encrypted and replaces the pending value.
            if (String.IsNullOrEmpty(txtUser.Text.Trim()))
                return;
            // userToFix is replaced before the update runs, so it holds the encrypted name even
            // when the update fails.
            userToFix = Utils.Encryption.Encrypt(txtUser.Text.Trim());
            // Both values are embedded in the SQL text with single quotes doubled. If the box was
            // blank, nothing is written.
            if (BD.IDB.NonQuery("UPDATE users SET Name = '" + EscapeSql(userToFix) + "' WHERE Id = '" + EscapeSql(idUserToFix) + "'"))
            {
                // OK is set before Close so that ShowDialog returns OK to the caller of Open. On
                // failure, the dialog stays open and shows the database error.
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                MessageBox.Show(BD.IDB.Err.Description, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private static string EscapeSql(string value)
        {
            // Null passes through unchanged; each quote is doubled, so O'Neil becomes O''Neil.
            return value == null ? value : value.Replace("'", "''");
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            // Cancel empties userToFix, so after a cancel callers read an empty name.
            userToFix = string.Empty;
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the label, the name box (limited to 80 characters) and the two buttons.
        /// Positions, texts and images come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUserCorrupt));
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new DrasaNix.LiteTextBox();
            this.cmdClose = new DrasaNix.LiteButton();
            this.cmdAccept = new DrasaNix.LiteButton();
            this.SuspendLayout();
            // 
            // lblUser
            // 
            resources.ApplyResources(this.lblUser, "lblUser");
            this.lblUser.BackColor = System.Drawing.Color.Transparent;
            this.lblUser.Name = "lblUser";
            // 
            // txtUser
            // 
            this.txtUser.AcceptsReturn = false;
            this.txtUser.AcceptsTab = false;
            resources.ApplyResources(this.txtUser, "txtUser");
            this.txtUser.Corners.BottomLeft = 3;
            this.txtUser.Corners.BottomRight = 3;
            this.txtUser.Corners.TopLeft = 3;
            this.txtUser.Corners.TopRight = 3;
            this.txtUser.DataType = DrasaNix.TypeAllowed.Alfanumeric;
            this.txtUser.DbField = null;
            this.txtUser.HideWhenDisabled = false;
            this.txtUser.IsDbNullable = false;
            this.txtUser.MaxLength = 80;
            this.txtUser.MultiLine = false;
            this.txtUser.Name = "txtUser";
            this.txtUser.PasswordChar = '\0';
            this.txtUser.ReadOnly = false;
            this.txtUser.ScapeChar = '\'';
            this.txtUser.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtUser.Separator = DrasaNix.DecimalCharacter.Point;
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClose.BackgroundTexture")));
            this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdClose.DropDownVisible = false;
            this.cmdClose.Icon = global::TelneBex.Properties.Resources.Close16;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdAccept
            // 
            resources.ApplyResources(this.cmdAccept, "cmdAccept");
            this.cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdAccept.BackgroundTexture")));
            this.cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdAccept.DropDownVisible = false;
            this.cmdAccept.Icon = global::TelneBex.Properties.Resources.mark;
            this.cmdAccept.Name = "cmdAccept";
            this.cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
            // 
            // frmUserCorrupt
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdAccept);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmUserCorrupt";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
