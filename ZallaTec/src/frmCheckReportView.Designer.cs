using DrasaNix;

namespace ZallaTec {
	partial class frmCheckReportView {
		private LiteToolbar m_toolbar;
		internal Stimulsoft.Report.Viewer.StiViewerControl m_stiViewerCtrl;
		private LiteButton m_cmdTxtExp;
		private LiteButton m_cmdPdfExp;
		private LiteButton m_cmdWordExp;
		private LiteButton m_cmdExcelExp;
		private Separator separator2;
		private LiteButton m_cmdColumns;
		private LiteButton m_cmdOrientation;
		private LiteButton m_cmdFont;
		private LiteButton m_cmdSearch;
		private LiteButton m_cmdPrint;
		private Separator separator1;
		private System.Windows.Forms.SaveFileDialog m_saveFileDial;
		private System.Windows.Forms.FontDialog m_fontDialog;
		private System.ComponentModel.IContainer components = null;
		private Separator separator4;
		private LiteButton m_cmdClose;
		private Separator separator3;
		private LiteButton m_cmdHtmlExp;
		private LiteButton m_cmdRtf;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCheckReportView));

			m_toolbar = new LiteToolbar();
			this.separator4 = new Separator();
			this.m_cmdClose = new LiteButton();
			this.separator3 = new Separator();
			this.m_cmdHtmlExp = new LiteButton();
			this.m_cmdTxtExp = new LiteButton();
			this.m_cmdPdfExp = new LiteButton();
			this.m_cmdWordExp = new LiteButton();
			this.m_cmdExcelExp = new LiteButton();
			this.separator2 = new Separator();
			this.m_cmdColumns = new LiteButton();
			this.m_cmdOrientation = new LiteButton();
			this.m_cmdFont = new LiteButton();
			this.m_cmdSearch = new LiteButton();
			this.m_cmdPrint = new LiteButton();
			this.separator1 = new Separator();
			this.m_stiViewerCtrl = new Stimulsoft.Report.Viewer.StiViewerControl();
			this.m_saveFileDial = new System.Windows.Forms.SaveFileDialog();
			this.m_fontDialog = new System.Windows.Forms.FontDialog();
			this.m_toolbar.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_toolbar  
			// 
			this.m_toolbar.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
			this.m_toolbar.Controls.Add(this.separator4);
			this.m_toolbar.Controls.Add(this.m_cmdClose);
			this.m_toolbar.Controls.Add(this.separator3);
			this.m_toolbar.Controls.Add(this.m_cmdHtmlExp);
			this.m_toolbar.Controls.Add(this.m_cmdTxtExp);
			this.m_toolbar.Controls.Add(this.m_cmdPdfExp);
			this.m_toolbar.Controls.Add(this.m_cmdWordExp);
			this.m_toolbar.Controls.Add(this.m_cmdExcelExp);
			this.m_toolbar.Controls.Add(this.separator2);
			this.m_toolbar.Controls.Add(this.m_cmdColumns);
			this.m_toolbar.Controls.Add(this.m_cmdOrientation);
			this.m_toolbar.Controls.Add(this.m_cmdFont);
			this.m_toolbar.Controls.Add(this.m_cmdSearch);
			this.m_toolbar.Controls.Add(this.m_cmdPrint);
			this.m_toolbar.Controls.Add(this.separator1);
			this.m_toolbar.Corners.BottomLeft = 1;
			this.m_toolbar.Corners.BottomRight = 1;
			this.m_toolbar.Corners.TopLeft = 1;
			this.m_toolbar.Corners.TopRight = 1;
			this.m_toolbar.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_toolbar.Location = new System.Drawing.Point(0, 0);
			this.m_toolbar.Name = "m_toolbar";
			this.m_toolbar.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
			this.m_toolbar.Size = new System.Drawing.Size(1157, 48);
			this.m_toolbar.StyleButtonFocused.BorderColor = System.Drawing.Color.WhiteSmoke;
			this.m_toolbar.StyleButtonFocused.BorderWidth = 0;
			this.m_toolbar.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_toolbar.StyleButtonFocused.GradientInfo.Angle = 90;
			this.m_toolbar.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
			this.m_toolbar.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
			this.m_toolbar.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.ForwardDiagonal;
			this.m_toolbar.StyleButtonFocused.TextColor = System.Drawing.Color.WhiteSmoke;
			this.m_toolbar.TabIndex = 3;
			this.m_toolbar.Text = "toolbar1";
			// 
			// separator4
			// 
			this.separator4.Dock = System.Windows.Forms.DockStyle.Left;
			this.separator4.Location = new System.Drawing.Point(516, 2);
			this.separator4.Name = "separator4";
			this.separator4.PointColor = System.Drawing.Color.Transparent;
			this.separator4.ShadowColor = System.Drawing.Color.White;
			this.separator4.Size = new System.Drawing.Size(9, 44);
			this.separator4.TabIndex = 23;
			this.separator4.Text = "separator4";
			this.separator4.TileCount = 5;
			// 
			// m_cmdClose
			// 
			this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
			this.m_cmdClose.Corners.BottomLeft = 3;
			this.m_cmdClose.Corners.BottomRight = 3;
			this.m_cmdClose.Corners.TopLeft = 3;
			this.m_cmdClose.Corners.TopRight = 3;
			this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdClose.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdClose.DropDownVisible = false;
			this.m_cmdClose.Icon = global::ZallaTec.Properties.Resources.close24;
			this.m_cmdClose.IconLocation = new System.Drawing.Point(10, 10);
			this.m_cmdClose.InvalidateStyles = false;
			this.m_cmdClose.Location = new System.Drawing.Point(472, 2);
			this.m_cmdClose.Name = "m_cmdClose";
			this.m_cmdClose.Size = new System.Drawing.Size(44, 44);
			this.m_cmdClose.TabIndex = 22;
			this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdClose.TextPadding = new System.Windows.Forms.Padding(1);
			this.m_cmdClose.ToolTipText = null;
			this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
			// 
			// separator3
			// 
			this.separator3.Dock = System.Windows.Forms.DockStyle.Left;
			this.separator3.Location = new System.Drawing.Point(463, 2);
			this.separator3.Name = "separator3";
			this.separator3.PointColor = System.Drawing.Color.Transparent;
			this.separator3.ShadowColor = System.Drawing.Color.White;
			this.separator3.Size = new System.Drawing.Size(9, 44);
			this.separator3.TabIndex = 21;
			this.separator3.Text = "separator3";
			this.separator3.TileCount = 5;
			// 
			// m_cmdHtmlExp
			// 
			this.m_cmdHtmlExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdHtmlExp.BackgroundTexture")));
			this.m_cmdHtmlExp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdHtmlExp.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdHtmlExp.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_cmdHtmlExp.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdHtmlExp.DropDownVisible = false;
			this.m_cmdHtmlExp.Icon = global::ZallaTec.Properties.Resources.Html24;
			this.m_cmdHtmlExp.IconLocation = new System.Drawing.Point(10, 10);
			this.m_cmdHtmlExp.InvalidateStyles = false;
			this.m_cmdHtmlExp.Location = new System.Drawing.Point(419, 2);
			this.m_cmdHtmlExp.Name = "m_cmdHtmlExp";
			this.m_cmdHtmlExp.Size = new System.Drawing.Size(44, 44);
			this.m_cmdHtmlExp.TabIndex = 20;
			this.m_cmdHtmlExp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdHtmlExp.TextPadding = new System.Windows.Forms.Padding(1);
			this.m_cmdHtmlExp.ToolTipText = null;
			this.m_cmdHtmlExp.Click += new System.EventHandler(this.m_cmdHtmlExp_Click);
			// 
			// m_cmdTxtExp
			// 
			this.m_cmdTxtExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdTxtExp.BackgroundTexture")));
			this.m_cmdTxtExp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdTxtExp.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdTxtExp.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_cmdTxtExp.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdTxtExp.DropDownVisible = false;
			this.m_cmdTxtExp.Icon = global::ZallaTec.Properties.Resources.Txt24;
			this.m_cmdTxtExp.IconLocation = new System.Drawing.Point(10, 10);
			this.m_cmdTxtExp.InvalidateStyles = false;
			this.m_cmdTxtExp.Location = new System.Drawing.Point(375, 2);
			this.m_cmdTxtExp.Name = "m_cmdTxtExp";
			this.m_cmdTxtExp.Size = new System.Drawing.Size(44, 44);
			this.m_cmdTxtExp.TabIndex = 19;
			this.m_cmdTxtExp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdTxtExp.TextPadding = new System.Windows.Forms.Padding(1);
			this.m_cmdTxtExp.ToolTipText = null;
			this.m_cmdTxtExp.Click += new System.EventHandler(this.m_cmdTxtExp_Click);
			// 
			// m_cmdPdfExp
			// 
			this.m_cmdPdfExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPdfExp.BackgroundTexture")));
			this.m_cmdPdfExp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdPdfExp.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdPdfExp.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_cmdPdfExp.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdPdfExp.DropDownVisible = false;
			this.m_cmdPdfExp.Icon = global::ZallaTec.Properties.Resources.Pdf24;
			this.m_cmdPdfExp.IconLocation = new System.Drawing.Point(10, 10);
			this.m_cmdPdfExp.InvalidateStyles = false;
			this.m_cmdPdfExp.Location = new System.Drawing.Point(331, 2);
			this.m_cmdPdfExp.Name = "m_cmdPdfExp";
			this.m_cmdPdfExp.Size = new System.Drawing.Size(44, 44);
			this.m_cmdPdfExp.TabIndex = 18;
			this.m_cmdPdfExp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdPdfExp.TextPadding = new System.Windows.Forms.Padding(1);
			this.m_cmdPdfExp.ToolTipText = null;
			this.m_cmdPdfExp.Click += new System.EventHandler(this.m_cmdPdfExp_Click);
			// 
			// m_cmdWordExp
			// 
			this.m_cmdWordExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdWordExp.BackgroundTexture")));
			this.m_cmdWordExp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdWordExp.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdWordExp.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_cmdWordExp.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdWordExp.DropDownVisible = false;
			this.m_cmdWordExp.Icon = global::ZallaTec.Properties.Resources.Doc24;
			this.m_cmdWordExp.IconLocation = new System.Drawing.Point(10, 10);
			this.m_cmdWordExp.InvalidateStyles = false;
			this.m_cmdWordExp.Location = new System.Drawing.Point(287, 2);
			this.m_cmdWordExp.Name = "m_cmdWordExp";
			this.m_cmdWordExp.Size = new System.Drawing.Size(44, 44);
			this.m_cmdWordExp.TabIndex = 17;
			this.m_cmdWordExp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdWordExp.TextPadding = new System.Windows.Forms.Padding(1);
			this.m_cmdWordExp.ToolTipText = null;
			this.m_cmdWordExp.Click += new System.EventHandler(this.m_cmdWordExp_Click);
			// 
			// m_cmdExcelExp
			// 
			this.m_cmdExcelExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdExcelExp.BackgroundTexture")));
			this.m_cmdExcelExp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdExcelExp.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdExcelExp.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_cmdExcelExp.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdExcelExp.DropDownVisible = false;
			this.m_cmdExcelExp.Icon = global::ZallaTec.Properties.Resources.Xlsx24;
			this.m_cmdExcelExp.IconLocation = new System.Drawing.Point(10, 10);
			this.m_cmdExcelExp.InvalidateStyles = false;
			this.m_cmdExcelExp.Location = new System.Drawing.Point(243, 2);
			this.m_cmdExcelExp.Name = "m_cmdExcelExp";
			this.m_cmdExcelExp.Size = new System.Drawing.Size(44, 44);
			this.m_cmdExcelExp.TabIndex = 16;
			this.m_cmdExcelExp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdExcelExp.TextPadding = new System.Windows.Forms.Padding(1);
			this.m_cmdExcelExp.ToolTipText = null;
			this.m_cmdExcelExp.Click += new System.EventHandler(this.m_cmdExcelExp_Click);
			// 
			// separator2
			// 
			this.separator2.Dock = System.Windows.Forms.DockStyle.Left;
			this.separator2.Location = new System.Drawing.Point(234, 2);
			this.separator2.Name = "separator2";
			this.separator2.PointColor = System.Drawing.Color.Transparent;
			this.separator2.ShadowColor = System.Drawing.Color.White;
			this.separator2.Size = new System.Drawing.Size(9, 44);
			this.separator2.TabIndex = 15;
			this.separator2.Text = "separator2";
			this.separator2.TileCount = 5;
			// 
			// m_cmdColumns
			// 
			this.m_cmdColumns.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdColumns.BackgroundTexture")));
			this.m_cmdColumns.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdColumns.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdColumns.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_cmdColumns.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdColumns.DropDownVisible = false;
			this.m_cmdColumns.Icon = global::ZallaTec.Properties.Resources.Columns24;
			this.m_cmdColumns.IconLocation = new System.Drawing.Point(10, 10);
			this.m_cmdColumns.InvalidateStyles = false;
			this.m_cmdColumns.Location = new System.Drawing.Point(190, 2);
			this.m_cmdColumns.Name = "m_cmdColumns";
			this.m_cmdColumns.Size = new System.Drawing.Size(44, 44);
			this.m_cmdColumns.TabIndex = 14;
			this.m_cmdColumns.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdColumns.TextPadding = new System.Windows.Forms.Padding(1);
			this.m_cmdColumns.ToolTipText = null;
			this.m_cmdColumns.Click += new System.EventHandler(this.m_cmdColumns_Click);
			// 
			// m_cmdOrientation
			// 
			this.m_cmdOrientation.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdOrientation.BackgroundTexture")));
			this.m_cmdOrientation.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdOrientation.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdOrientation.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_cmdOrientation.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdOrientation.DropDownVisible = false;
			this.m_cmdOrientation.Icon = global::ZallaTec.Properties.Resources.blank_file;
			this.m_cmdOrientation.IconLocation = new System.Drawing.Point(10, 10);
			this.m_cmdOrientation.InvalidateStyles = false;
			this.m_cmdOrientation.Location = new System.Drawing.Point(146, 2);
			this.m_cmdOrientation.Name = "m_cmdOrientation";
			this.m_cmdOrientation.Size = new System.Drawing.Size(44, 44);
			this.m_cmdOrientation.TabIndex = 13;
			this.m_cmdOrientation.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdOrientation.TextPadding = new System.Windows.Forms.Padding(1);
			this.m_cmdOrientation.ToolTipText = null;
			this.m_cmdOrientation.Click += new System.EventHandler(this.m_cmdOrientation_Click);
			// 
			// m_cmdFont
			// 
			this.m_cmdFont.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdFont.BackgroundTexture")));
			this.m_cmdFont.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdFont.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdFont.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_cmdFont.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdFont.DropDownVisible = false;
			this.m_cmdFont.Icon = global::ZallaTec.Properties.Resources.Font24;
			this.m_cmdFont.IconLocation = new System.Drawing.Point(10, 10);
			this.m_cmdFont.InvalidateStyles = false;
			this.m_cmdFont.Location = new System.Drawing.Point(102, 2);
			this.m_cmdFont.Name = "m_cmdFont";
			this.m_cmdFont.Size = new System.Drawing.Size(44, 44);
			this.m_cmdFont.TabIndex = 12;
			this.m_cmdFont.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdFont.TextPadding = new System.Windows.Forms.Padding(1);
			this.m_cmdFont.ToolTipText = null;
			this.m_cmdFont.Click += new System.EventHandler(this.m_cmdFont_Click);
			// 
			// m_cmdSearch
			// 
			this.m_cmdSearch.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdSearch.BackgroundTexture")));
			this.m_cmdSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdSearch.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdSearch.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_cmdSearch.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdSearch.DropDownVisible = false;
			this.m_cmdSearch.Icon = global::ZallaTec.Properties.Resources.Binoculars24;
			this.m_cmdSearch.IconLocation = new System.Drawing.Point(10, 10);
			this.m_cmdSearch.InvalidateStyles = false;
			this.m_cmdSearch.Location = new System.Drawing.Point(58, 2);
			this.m_cmdSearch.Name = "m_cmdSearch";
			this.m_cmdSearch.Size = new System.Drawing.Size(44, 44);
			this.m_cmdSearch.TabIndex = 2;
			this.m_cmdSearch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdSearch.TextPadding = new System.Windows.Forms.Padding(1);
			this.m_cmdSearch.ToolTipText = null;
			this.m_cmdSearch.Click += new System.EventHandler(this.m_cmdSearch_Click);
			// 
			// m_cmdPrint
			// 
			this.m_cmdPrint.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPrint.BackgroundTexture")));
			this.m_cmdPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdPrint.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdPrint.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_cmdPrint.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdPrint.DropDownVisible = false;
			this.m_cmdPrint.Icon = global::ZallaTec.Properties.Resources.Printer24;
			this.m_cmdPrint.IconLocation = new System.Drawing.Point(10, 10);
			this.m_cmdPrint.InvalidateStyles = false;
			this.m_cmdPrint.Location = new System.Drawing.Point(14, 2);
			this.m_cmdPrint.Name = "m_cmdPrint";
			this.m_cmdPrint.Size = new System.Drawing.Size(44, 44);
			this.m_cmdPrint.TabIndex = 1;
			this.m_cmdPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdPrint.TextPadding = new System.Windows.Forms.Padding(1);
			this.m_cmdPrint.ToolTipText = null;
			this.m_cmdPrint.Click += new System.EventHandler(this.m_cmdPrint_Click);
			// 
			// separator1
			// 
			this.separator1.Dock = System.Windows.Forms.DockStyle.Left;
			this.separator1.Location = new System.Drawing.Point(5, 2);
			this.separator1.Name = "separator1";
			this.separator1.PointColor = System.Drawing.Color.Transparent;
			this.separator1.ShadowColor = System.Drawing.Color.White;
			this.separator1.Size = new System.Drawing.Size(9, 44);
			this.separator1.TabIndex = 0;
			this.separator1.Text = "separator1";
			this.separator1.TileCount = 5;
			// 
			// m_stiViewerCtrl
			// 
			this.m_stiViewerCtrl.BackColor = System.Drawing.Color.Transparent;
			this.m_stiViewerCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_stiViewerCtrl.Location = new System.Drawing.Point(0, 48);
			this.m_stiViewerCtrl.Name = "m_stiViewerCtrl";
			this.m_stiViewerCtrl.PageViewMode = Stimulsoft.Report.Viewer.StiPageViewMode.Continuous;
			this.m_stiViewerCtrl.Report = null;
			this.m_stiViewerCtrl.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.m_stiViewerCtrl.ShowBookmarksPanel = false;
			this.m_stiViewerCtrl.ShowCloseButton = false;
			this.m_stiViewerCtrl.ShowOpen = false;
			this.m_stiViewerCtrl.ShowPageDelete = false;
			this.m_stiViewerCtrl.ShowPageDesign = false;
			this.m_stiViewerCtrl.ShowPageNew = false;
			this.m_stiViewerCtrl.ShowSendEMail = false;
			this.m_stiViewerCtrl.ShowThumbsPanel = false;
			this.m_stiViewerCtrl.ShowToolbar = false;
			this.m_stiViewerCtrl.ShowZoom = true;
			this.m_stiViewerCtrl.Size = new System.Drawing.Size(1157, 619);
			this.m_stiViewerCtrl.Style = Stimulsoft.Report.StiGuiStandardStyle.None;
			this.m_stiViewerCtrl.TabIndex = 4;
			this.m_stiViewerCtrl.ThumbsPanelEnabled = false;
			// 
			// m_saveFileDial
			// 
			this.m_saveFileDial.FileOk += new System.ComponentModel.CancelEventHandler(this.m_saveFileDial_FileOk);
			// 
			// m_fontDialog
			// 
			this.m_fontDialog.MaxSize = 10;
			this.m_fontDialog.MinSize = 8;
			// 
			// frmCheckReportView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1157, 667);
			this.Controls.Add(this.m_stiViewerCtrl);
			this.Controls.Add(this.m_toolbar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmCheckReportView";
			this.Text = "frmCheckReportView";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCheckReportView_FormClosing);
			this.Enter += new System.EventHandler(this.frmCheckReportView_Enter);
			this.Leave += new System.EventHandler(this.frmCheckReportView_Leave);
			this.m_toolbar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
