using System;
using System.Windows.Forms;

namespace ZallaTec
{
    partial class frmStart
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStart));
            this.cmdAccept = new DrasaNix.LiteButton();
            this.lblDescription = new System.Windows.Forms.Label();
            this.m_txtPassword = new DrasaNix.LiteTextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.m_txtUser = new DrasaNix.LiteTextBox();
            this.cmdClose = new DrasaNix.LiteButton();
            this.m_cmbCompany = new DrasaNix.LiteComboBox();
            this.m_lblCompany = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmdAccept
            // 
            resources.ApplyResources(this.cmdAccept, "cmdAccept");
            this.cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdAccept.BackgroundTexture")));
            this.cmdAccept.Corners.BottomLeft = 3;
            this.cmdAccept.Corners.BottomRight = 3;
            this.cmdAccept.Corners.TopLeft = 3;
            this.cmdAccept.Corners.TopRight = 3;
            this.cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdAccept.DropDownVisible = false;
            this.cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
            this.cmdAccept.InvalidateStyles = false;
            this.cmdAccept.Name = "cmdAccept";
            this.cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoEllipsis = true;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Name = "lblDescription";
            // 
            // m_txtPassword
            // 
            this.m_txtPassword.AcceptsReturn = false;
            this.m_txtPassword.AcceptsTab = false;
            resources.ApplyResources(this.m_txtPassword, "m_txtPassword");
            this.m_txtPassword.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.m_txtPassword.DbField = null;
            this.m_txtPassword.HideWhenDisabled = false;
            this.m_txtPassword.InvalidateStyles = false;
            this.m_txtPassword.IsDbNullable = false;
            this.m_txtPassword.MaxLength = 32767;
            this.m_txtPassword.MultiLine = false;
            this.m_txtPassword.Name = "m_txtPassword";
            this.m_txtPassword.PasswordChar = '*';
            this.m_txtPassword.ReadOnly = false;
            this.m_txtPassword.ScapeChar = '\'';
            this.m_txtPassword.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtPassword.Separator = DrasaNix.DecimalCharacter.Dot;
            this.m_txtPassword.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtPassword.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_txtPassword.StyleDisabled.BorderWidth = ((short)(2));
            this.m_txtPassword.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtPassword.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtPassword.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_txtPassword.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtPassword.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtPassword.StyleError.BorderWidth = ((short)(2));
            this.m_txtPassword.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtPassword.StyleError.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtPassword.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtPassword.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtPassword.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_txtPassword.StyleFocused.BorderWidth = ((short)(2));
            this.m_txtPassword.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtPassword.StyleFocused.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtPassword.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_txtPassword.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtPassword.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtPassword.StyleNormal.BorderWidth = ((short)(2));
            this.m_txtPassword.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtPassword.StyleNormal.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtPassword.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // lblCode
            // 
            resources.ApplyResources(this.lblCode, "lblCode");
            this.lblCode.BackColor = System.Drawing.Color.Transparent;
            this.lblCode.Name = "lblCode";
            // 
            // m_txtUser
            // 
            this.m_txtUser.AcceptsReturn = false;
            this.m_txtUser.AcceptsTab = false;
            resources.ApplyResources(this.m_txtUser, "m_txtUser");
            this.m_txtUser.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.m_txtUser.DbField = null;
            this.m_txtUser.HideWhenDisabled = false;
            this.m_txtUser.InvalidateStyles = false;
            this.m_txtUser.IsDbNullable = false;
            this.m_txtUser.MaxLength = 32767;
            this.m_txtUser.MultiLine = false;
            this.m_txtUser.Name = "m_txtUser";
            this.m_txtUser.PasswordChar = '\0';
            this.m_txtUser.ReadOnly = false;
            this.m_txtUser.ScapeChar = '\'';
            this.m_txtUser.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtUser.Separator = DrasaNix.DecimalCharacter.Dot;
			this.m_txtUser.TextChanged += new System.EventHandler(this.txtUser_TextChanged);
			// 
			// cmdClose
			// 
			resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClose.BackgroundTexture")));
            this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdClose.DropDownVisible = false;
            this.cmdClose.Icon = global::ZallaTec.Properties.Resources.close16;
            this.cmdClose.InvalidateStyles = false;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // m_cmbCompany
            // 
            resources.ApplyResources(this.m_cmbCompany, "m_cmbCompany");
            this.m_cmbCompany.DbField = null;
            this.m_cmbCompany.DroppedDown = false;
            this.m_cmbCompany.InvalidateStyles = false;
            this.m_cmbCompany.IsDbNullable = false;
            this.m_cmbCompany.MaxDropDownItems = 8;
            this.m_cmbCompany.Name = "m_cmbCompany";
            this.m_cmbCompany.SelectedIndex = -1;
            this.m_cmbCompany.SelectedItem = null;
            this.m_cmbCompany.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbCompany.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbCompany.StyleDisabled.BorderWidth = ((short)(2));
            this.m_cmbCompany.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbCompany.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_cmbCompany.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbCompany.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbCompany.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbCompany.StyleError.BorderWidth = ((short)(2));
            this.m_cmbCompany.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbCompany.StyleError.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_cmbCompany.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbCompany.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbCompany.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_cmbCompany.StyleFocused.BorderWidth = ((short)(2));
            this.m_cmbCompany.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbCompany.StyleFocused.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_cmbCompany.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_cmbCompany.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbCompany.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbCompany.StyleNormal.BorderWidth = ((short)(2));
            this.m_cmbCompany.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbCompany.StyleNormal.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_cmbCompany.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_lblCompany
            // 
            this.m_lblCompany.AutoEllipsis = true;
            resources.ApplyResources(this.m_lblCompany, "m_lblCompany");
            this.m_lblCompany.BackColor = System.Drawing.Color.Transparent;
            this.m_lblCompany.Name = "m_lblCompany";
            // 
            // frmStart
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.m_txtPassword);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.m_txtUser);
            this.Controls.Add(this.cmdAccept);
            this.Controls.Add(this.m_cmbCompany);
            this.Controls.Add(this.m_lblCompany);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmStart";
            this.Shown += new System.EventHandler(this.frmStart_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DrasaNix.LiteButton cmdAccept;
        private System.Windows.Forms.Label lblDescription;
        private DrasaNix.LiteTextBox m_txtPassword;
        private System.Windows.Forms.Label lblCode;
        private DrasaNix.LiteTextBox m_txtUser;
        private DrasaNix.LiteButton cmdClose;
        private DrasaNix.LiteComboBox m_cmbCompany;
        private System.Windows.Forms.Label m_lblCompany;

    }
}
