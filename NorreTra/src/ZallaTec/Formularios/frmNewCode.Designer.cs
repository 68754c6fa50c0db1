using LiteControls;

namespace ZallaTec.Formularios
{
    partial class frmNewCode
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewCode));
            this.m_lblNewCode = new System.Windows.Forms.Label();
            this.m_tbNewCode = new DrasaNix.LiteTextBox();
            this.liteButton1 = new DrasaNix.LiteButton();
            this.liteButton2 = new DrasaNix.LiteButton();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lblNewCode
            // 
            resources.ApplyResources(this.m_lblNewCode, "m_lblNewCode");
            this.m_lblNewCode.BackColor = System.Drawing.Color.Transparent;
            this.m_lblNewCode.Name = "m_lblNewCode";
            // 
            // m_tbNewCode
            // 
            this.m_tbNewCode.AcceptsReturn = false;
            this.m_tbNewCode.AcceptsTab = false;
            resources.ApplyResources(this.m_tbNewCode, "m_tbNewCode");
            this.m_tbNewCode.Corners.BottomLeft = ((byte)(3));
            this.m_tbNewCode.Corners.BottomRight = ((byte)(3));
            this.m_tbNewCode.Corners.TopLeft = ((byte)(3));
            this.m_tbNewCode.Corners.TopRight = ((byte)(3));
            this.m_tbNewCode.DataType = DrasaNix.TypeAllowed.Numerics;
            this.m_tbNewCode.DbField = null;
            this.m_tbNewCode.HideWhenDisabled = false;
            this.m_tbNewCode.IsDbNullable = false;
            this.m_tbNewCode.MaxLength = 32767;
            this.m_tbNewCode.MultiLine = false;
            this.m_tbNewCode.Name = "m_tbNewCode";
            this.m_tbNewCode.PasswordChar = '\0';
            this.m_tbNewCode.ReadOnly = false;
            this.m_tbNewCode.ScapeChar = '\'';
            this.m_tbNewCode.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbNewCode.Separator = DrasaNix.DecimalCharacter.Point;
            // 
            // liteButton1
            // 
            resources.ApplyResources(this.liteButton1, "liteButton1");
            this.liteButton1.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("liteButton1.BackgroundTexture")));
            this.liteButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.liteButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.liteButton1.DropDownLocation = new System.Drawing.Point(0, 0);
            this.liteButton1.DropDownVisible = false;
            this.liteButton1.Icon = global::NorreTra.Properties.Resources.Accept16;
            this.liteButton1.Name = "liteButton1";
            this.liteButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.liteButton1.Click += new System.EventHandler(this.liteButton1_Click);
            // 
            // liteButton2
            // 
            resources.ApplyResources(this.liteButton2, "liteButton2");
            this.liteButton2.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("liteButton2.BackgroundTexture")));
            this.liteButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.liteButton2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.liteButton2.DropDownLocation = new System.Drawing.Point(0, 0);
            this.liteButton2.DropDownVisible = false;
            this.liteButton2.Icon = global::NorreTra.Properties.Resources.cancel16;
            this.liteButton2.Name = "liteButton2";
            this.liteButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.liteButton2.Click += new System.EventHandler(this.liteButton2_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // frmNewCode
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.liteButton2);
            this.Controls.Add(this.liteButton1);
            this.Controls.Add(this.m_tbNewCode);
            this.Controls.Add(this.m_lblNewCode);
            this.Name = "frmNewCode";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmNewCode_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblNewCode;
        private DrasaNix.LiteTextBox m_tbNewCode;
        private DrasaNix.LiteButton liteButton1;
        private DrasaNix.LiteButton liteButton2;
        private System.Windows.Forms.Label label1;
    }
}
