using ZallaTec.Properties;
namespace ZallaTec
{
    partial class frmPrivilegesPassword
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrivilegesPassword));
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtConfirmPassword = new DrasaNix.LiteTextBox();
            this.txtPassword = new DrasaNix.LiteTextBox();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.gbChecks = new DrasaNix.LiteGroup();
            this.cmdCancel = new DrasaNix.LiteButton();
            this.cmdAccept = new DrasaNix.LiteButton();
            this.gbChecks.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPassword.Name = "lblPassword";
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.AcceptsReturn = false;
            this.txtConfirmPassword.AcceptsTab = false;
            resources.ApplyResources(this.txtConfirmPassword, "txtConfirmPassword");
            this.txtConfirmPassword.Corners.BottomLeft = 3;
            this.txtConfirmPassword.Corners.BottomRight = 3;
            this.txtConfirmPassword.Corners.TopLeft = 3;
            this.txtConfirmPassword.Corners.TopRight = 3;
            this.txtConfirmPassword.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.txtConfirmPassword.DbField = null;
            this.txtConfirmPassword.HideWhenDisabled = false;
            this.txtConfirmPassword.InvalidateStyles = false;
            this.txtConfirmPassword.IsDbNullable = false;
            this.txtConfirmPassword.MaxLength = 32767;
            this.txtConfirmPassword.MultiLine = false;
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.PasswordChar = '*';
            this.txtConfirmPassword.ReadOnly = false;
            this.txtConfirmPassword.ScapeChar = '\'';
            this.txtConfirmPassword.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtConfirmPassword.Separator = DrasaNix.DecimalCharacter.Point;
            this.txtConfirmPassword.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.txtConfirmPassword.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.txtConfirmPassword.StyleDisabled.BorderWidth = 2;
            this.txtConfirmPassword.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConfirmPassword.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.txtConfirmPassword.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.txtConfirmPassword.StyleError.BackColor = System.Drawing.Color.White;
            this.txtConfirmPassword.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtConfirmPassword.StyleError.BorderWidth = 2;
            this.txtConfirmPassword.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConfirmPassword.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.txtConfirmPassword.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtConfirmPassword.StyleFocused.BackColor = System.Drawing.Color.White;
            this.txtConfirmPassword.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.txtConfirmPassword.StyleFocused.BorderWidth = 2;
            this.txtConfirmPassword.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConfirmPassword.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.txtConfirmPassword.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.txtConfirmPassword.StyleNormal.BackColor = System.Drawing.Color.White;
            this.txtConfirmPassword.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.txtConfirmPassword.StyleNormal.BorderWidth = 2;
            this.txtConfirmPassword.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConfirmPassword.StyleNormal.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.txtConfirmPassword.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // txtPassword
            // 
            this.txtPassword.AcceptsReturn = false;
            this.txtPassword.AcceptsTab = false;
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.txtPassword.DbField = null;
            this.txtPassword.HideWhenDisabled = false;
            this.txtPassword.InvalidateStyles = false;
            this.txtPassword.IsDbNullable = false;
            this.txtPassword.MaxLength = 32767;
            this.txtPassword.MultiLine = false;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.ReadOnly = false;
            this.txtPassword.ScapeChar = '\'';
            this.txtPassword.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtPassword.Separator = DrasaNix.DecimalCharacter.Point;
            // 
            // lblConfirmPassword
            // 
            resources.ApplyResources(this.lblConfirmPassword, "lblConfirmPassword");
            this.lblConfirmPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblConfirmPassword.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            // 
            // gbChecks
            // 
            resources.ApplyResources(this.gbChecks, "gbChecks");
            this.gbChecks.BackColor = System.Drawing.Color.Transparent;
            this.gbChecks.BackgroundTexture = Resources.noise;
            this.gbChecks.Controls.Add(this.lblPassword);
            this.gbChecks.Controls.Add(this.lblConfirmPassword);
            this.gbChecks.Controls.Add(this.txtConfirmPassword);
            this.gbChecks.Controls.Add(this.txtPassword);
            this.gbChecks.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbChecks.HeaderSize = 20;
            this.gbChecks.Icon = null;
            this.gbChecks.InvalidateStyles = false;
            this.gbChecks.Name = "gbChecks";
            this.gbChecks.StyleDisabled.Body.Angle = 90;
            this.gbChecks.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbChecks.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbChecks.StyleDisabled.Body.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.gbChecks.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbChecks.StyleDisabled.BorderWidth = 0;
            this.gbChecks.StyleDisabled.Header.Angle = 90;
            this.gbChecks.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbChecks.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbChecks.StyleDisabled.Header.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.gbChecks.StyleDisabled.ShowSeparator = false;
            this.gbChecks.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbChecks.StyleNormal.Body.Angle = 90;
            this.gbChecks.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbChecks.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbChecks.StyleNormal.Body.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.gbChecks.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbChecks.StyleNormal.BorderWidth = 0;
            this.gbChecks.StyleNormal.Header.Angle = 90;
            this.gbChecks.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbChecks.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbChecks.StyleNormal.Header.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.gbChecks.StyleNormal.ShowSeparator = false;
            this.gbChecks.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbChecks.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundTexture")));
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdCancel.DropDownVisible = false;
            this.cmdCancel.Icon = Resources.cancel16;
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
            this.cmdAccept.Icon = Resources.acept16;
            this.cmdAccept.InvalidateStyles = false;
            this.cmdAccept.Name = "cmdAccept";
            this.cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
            // 
            // frmPrivilegesPassword
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdAccept);
            this.Controls.Add(this.gbChecks);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmPrivilegesPassword";
            this.gbChecks.ResumeLayout(false);
            this.gbChecks.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Label lblPassword;
        private DrasaNix.LiteTextBox txtConfirmPassword;
        private DrasaNix.LiteTextBox txtPassword;
        internal System.Windows.Forms.Label lblConfirmPassword;
        private DrasaNix.LiteGroup gbChecks;
        private DrasaNix.LiteButton cmdCancel;
        private DrasaNix.LiteButton cmdAccept;
    }
}
