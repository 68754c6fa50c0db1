namespace DrasaNix
{
	partial class Mes
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				foreach (ZBDay day in SelectedDays)
				{
					day.Dispose();
				}
				foreach (ZBDay day in MonthDays)
				{
					day.Dispose();
				}
				foreach (System.Windows.Forms.Label weekDay in WeekDays)
				{
					weekDay.Dispose();
				}
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.lblHoy = new System.Windows.Forms.Label();
			this.picCursor = new System.Windows.Forms.PictureBox();
			this.lblTitleRight = new System.Windows.Forms.Label();
			this.lblTitleLeftB = new System.Windows.Forms.Label();
			this.lblTitleLeft = new System.Windows.Forms.Label();
			this.lblTitleRightB = new System.Windows.Forms.Label();
			this.lblMes = new System.Windows.Forms.Label();
			this.lblFondo = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picCursor)).BeginInit();
			this.SuspendLayout();
			// 
			// lblHoy
			// 
			this.lblHoy.BackColor = System.Drawing.Color.Red;
			this.lblHoy.Location = new System.Drawing.Point(248, 72);
			this.lblHoy.Name = "lblHoy";
			this.lblHoy.Size = new System.Drawing.Size(36, 36);
			this.lblHoy.TabIndex = 1;
			// 
			// picCursor
			// 
			this.picCursor.Image = global::DrasaNix.Properties.Resources.picCurso;
			this.picCursor.Location = new System.Drawing.Point(248, 0);
			this.picCursor.Name = "picCursor";
			this.picCursor.Size = new System.Drawing.Size(64, 64);
			this.picCursor.TabIndex = 3;
			this.picCursor.TabStop = false;
			// 
			// lblTitleRight
			// 
			this.lblTitleRight.BackColor = System.Drawing.Color.Transparent;
			this.lblTitleRight.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblTitleRight.Font = new System.Drawing.Font("Webdings", 11F);
			this.lblTitleRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTitleRight.Location = new System.Drawing.Point(217, 1);
			this.lblTitleRight.Name = "lblTitleRight";
			this.lblTitleRight.Size = new System.Drawing.Size(14, 14);
			this.lblTitleRight.TabIndex = 11;
			this.lblTitleRight.Text = "4";
			this.lblTitleRight.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblTitleRight.Click += new System.EventHandler(this.lblTitleRight_Click);
			// 
			// lblTitleLeftB
			// 
			this.lblTitleLeftB.BackColor = System.Drawing.Color.Turquoise;
			this.lblTitleLeftB.Font = new System.Drawing.Font("Webdings", 9F);
			this.lblTitleLeftB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTitleLeftB.Location = new System.Drawing.Point(0, 0);
			this.lblTitleLeftB.Name = "lblTitleLeftB";
			this.lblTitleLeftB.Size = new System.Drawing.Size(16, 16);
			this.lblTitleLeftB.TabIndex = 13;
			// 
			// lblTitleLeft
			// 
			this.lblTitleLeft.BackColor = System.Drawing.Color.Transparent;
			this.lblTitleLeft.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblTitleLeft.Font = new System.Drawing.Font("Webdings", 11F);
			this.lblTitleLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTitleLeft.Location = new System.Drawing.Point(1, 1);
			this.lblTitleLeft.Name = "lblTitleLeft";
			this.lblTitleLeft.Size = new System.Drawing.Size(14, 14);
			this.lblTitleLeft.TabIndex = 14;
			this.lblTitleLeft.Text = "3";
			this.lblTitleLeft.Click += new System.EventHandler(this.lblTitleLeft_Click);
			// 
			// lblTitleRightB
			// 
			this.lblTitleRightB.BackColor = System.Drawing.Color.Turquoise;
			this.lblTitleRightB.Font = new System.Drawing.Font("Webdings", 9F);
			this.lblTitleRightB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTitleRightB.Location = new System.Drawing.Point(216, 0);
			this.lblTitleRightB.Name = "lblTitleRightB";
			this.lblTitleRightB.Size = new System.Drawing.Size(16, 16);
			this.lblTitleRightB.TabIndex = 15;
			// 
			// lblMes
			// 
			this.lblMes.BackColor = System.Drawing.SystemColors.HotTrack;
			this.lblMes.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.lblMes.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.lblMes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMes.Location = new System.Drawing.Point(1, 1);
			this.lblMes.Name = "lblMes";
			this.lblMes.Size = new System.Drawing.Size(230, 14);
			this.lblMes.TabIndex = 16;
			this.lblMes.Text = "Label1";
			this.lblMes.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lblFondo
			// 
			this.lblFondo.BackColor = System.Drawing.SystemColors.ControlText;
			this.lblFondo.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.lblFondo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblFondo.Location = new System.Drawing.Point(0, 0);
			this.lblFondo.Name = "lblFondo";
			this.lblFondo.Size = new System.Drawing.Size(232, 228);
			this.lblFondo.TabIndex = 17;
			this.lblFondo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Mes
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Controls.Add(this.lblHoy);
			this.Controls.Add(this.lblTitleLeft);
			this.Controls.Add(this.lblTitleRight);
			this.Controls.Add(this.lblTitleLeftB);
			this.Controls.Add(this.picCursor);
			this.Controls.Add(this.lblTitleRightB);
			this.Controls.Add(this.lblMes);
			this.Controls.Add(this.lblFondo);
			this.Name = "Mes";
			this.Size = new System.Drawing.Size(360, 280);
			this.SizeChanged += new System.EventHandler(this.Mes_Resize);
			((System.ComponentModel.ISupportInitialize)(this.picCursor)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		internal System.Windows.Forms.Label lblHoy;
		internal System.Windows.Forms.PictureBox picCursor;
		internal System.Windows.Forms.Label lblTitleRight;
		internal System.Windows.Forms.Label lblTitleLeftB;
		internal System.Windows.Forms.Label lblTitleLeft;
		internal System.Windows.Forms.Label lblTitleRightB;
		internal System.Windows.Forms.Label lblMes;
		internal System.Windows.Forms.Label lblFondo;
	}
}
