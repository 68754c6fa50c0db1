namespace ZallaTec
{
    partial class frmMasterReportView
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal Stimulsoft.Report.Viewer.StiViewerControl m_stiViewerCtrl;
        private DrasaNix.LiteToolbar m_toolbar;
        private DrasaNix.LiteButton m_cmdTxtExp;
        private DrasaNix.LiteButton m_cmdPdfExp;
        private DrasaNix.LiteButton m_cmdWordExp;
        private DrasaNix.LiteButton m_cmdExcelExp;
        private DrasaNix.Separator separator2;
        private DrasaNix.LiteButton m_cmdColumns;
        private DrasaNix.LiteButton m_cmdOrientation;
        private DrasaNix.LiteButton m_cmdFont;
        private DrasaNix.LiteButton m_cmdSearch;
        private DrasaNix.LiteButton m_cmdPrint;
        private DrasaNix.Separator separator1;
        private System.Windows.Forms.SaveFileDialog m_saveFileDial;
        private System.Windows.Forms.FontDialog m_fontDialog;
        private DrasaNix.LiteButton m_cmdRtf;
        private DrasaNix.Separator separator4;
        private DrasaNix.LiteButton m_cmdClose;
        private DrasaNix.Separator separator3;
        private DrasaNix.LiteButton m_cmdHtmlExp;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMasterReportView));
            this.m_stiViewerCtrl = new Stimulsoft.Report.Viewer.StiViewerControl();
            this.m_toolbar = new DrasaNix.LiteToolbar();
            this.separator4 = new DrasaNix.Separator();
            this.m_cmdClose = new DrasaNix.LiteButton();
            this.separator3 = new DrasaNix.Separator();
            this.m_cmdHtmlExp = new DrasaNix.LiteButton();
            this.m_cmdTxtExp = new DrasaNix.LiteButton();
            this.m_cmdPdfExp = new DrasaNix.LiteButton();
            this.m_cmdWordExp = new DrasaNix.LiteButton();
            this.m_cmdExcelExp = new DrasaNix.LiteButton();
            this.separator2 = new DrasaNix.Separator();
            this.m_cmdColumns = new DrasaNix.LiteButton();
            this.m_cmdOrientation = new DrasaNix.LiteButton();
            this.m_cmdFont = new DrasaNix.LiteButton();
            this.m_cmdSearch = new DrasaNix.LiteButton();
            this.m_cmdPrint = new DrasaNix.LiteButton();
            this.separator1 = new DrasaNix.Separator();
            this.m_saveFileDial = new System.Windows.Forms.SaveFileDialog();
            this.m_fontDialog = new System.Windows.Forms.FontDialog();
            this.m_toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_stiViewerCtrl
            // 
            resources.ApplyResources(this.m_stiViewerCtrl, "m_stiViewerCtrl");
            this.m_stiViewerCtrl.BackColor = System.Drawing.Color.Transparent;
            this.m_stiViewerCtrl.Name = "m_stiViewerCtrl";
            this.m_stiViewerCtrl.PageViewMode = Stimulsoft.Report.Viewer.StiPageViewMode.Continuous;
            this.m_stiViewerCtrl.Report = null;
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
            this.m_stiViewerCtrl.Style = Stimulsoft.Report.StiGuiStandardStyle.Office2007;
            this.m_stiViewerCtrl.ThumbsPanelEnabled = false;
            // 
            // m_toolbar
            // 
            resources.ApplyResources(this.m_toolbar, "m_toolbar");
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
            this.m_toolbar.Name = "m_toolbar";
            // 
            // 
            // 
            this.m_toolbar.StyleButtonFocused.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.m_toolbar.StyleButtonFocused.BorderWidth = 0;
            this.m_toolbar.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_toolbar.StyleButtonFocused.GradientInfo.Angle = 90;
            this.m_toolbar.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.m_toolbar.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_toolbar.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.Diamond;
            this.m_toolbar.StyleButtonFocused.TextColor = System.Drawing.Color.WhiteSmoke;
            // 
            // separator4
            // 
            resources.ApplyResources(this.separator4, "separator4");
            this.separator4.Name = "separator4";
            this.separator4.PointColor = System.Drawing.Color.Transparent;
            this.separator4.ShadowColor = System.Drawing.Color.White;
            this.separator4.TileCount = 5;
            // 
            // m_cmdClose
            // 
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
            this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
            this.m_cmdClose.Corners.BottomLeft = 3;
            this.m_cmdClose.Corners.BottomRight = 3;
            this.m_cmdClose.Corners.TopLeft = 3;
            this.m_cmdClose.Corners.TopRight = 3;
            this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdClose.DropDownVisible = false;
            this.m_cmdClose.Icon = global::ZallaTec.Properties.Resources.close24;
            this.m_cmdClose.InvalidateStyles = false;
            this.m_cmdClose.Name = "m_cmdClose";
            this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
            // 
            // separator3
            // 
            resources.ApplyResources(this.separator3, "separator3");
            this.separator3.Name = "separator3";
            this.separator3.PointColor = System.Drawing.Color.Transparent;
            this.separator3.ShadowColor = System.Drawing.Color.White;
            this.separator3.TileCount = 5;
            // 
            // m_cmdHtmlExp
            // 
            resources.ApplyResources(this.m_cmdHtmlExp, "m_cmdHtmlExp");
            this.m_cmdHtmlExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdHtmlExp.BackgroundTexture")));
            this.m_cmdHtmlExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdHtmlExp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdHtmlExp.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdHtmlExp.DropDownVisible = false;
            this.m_cmdHtmlExp.Icon = global::ZallaTec.Properties.Resources.Html24;
            this.m_cmdHtmlExp.InvalidateStyles = false;
            this.m_cmdHtmlExp.Name = "m_cmdHtmlExp";
            this.m_cmdHtmlExp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdHtmlExp.Click += new System.EventHandler(this.m_cmdHtmlExp_Click);
            // 
            // m_cmdTxtExp
            // 
            resources.ApplyResources(this.m_cmdTxtExp, "m_cmdTxtExp");
            this.m_cmdTxtExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdTxtExp.BackgroundTexture")));
            this.m_cmdTxtExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdTxtExp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdTxtExp.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdTxtExp.DropDownVisible = false;
            this.m_cmdTxtExp.Icon = global::ZallaTec.Properties.Resources.Txt24;
            this.m_cmdTxtExp.InvalidateStyles = false;
            this.m_cmdTxtExp.Name = "m_cmdTxtExp";
            this.m_cmdTxtExp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdTxtExp.Click += new System.EventHandler(this.m_cmdTxtExp_Click);
            // 
            // m_cmdPdfExp
            // 
            resources.ApplyResources(this.m_cmdPdfExp, "m_cmdPdfExp");
            this.m_cmdPdfExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPdfExp.BackgroundTexture")));
            this.m_cmdPdfExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPdfExp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPdfExp.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPdfExp.DropDownVisible = false;
            this.m_cmdPdfExp.Icon = global::ZallaTec.Properties.Resources.Pdf24;
            this.m_cmdPdfExp.InvalidateStyles = false;
            this.m_cmdPdfExp.Name = "m_cmdPdfExp";
            this.m_cmdPdfExp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdPdfExp.Click += new System.EventHandler(this.m_cmdPdfExp_Click);
            // 
            // m_cmdWordExp
            // 
            resources.ApplyResources(this.m_cmdWordExp, "m_cmdWordExp");
            this.m_cmdWordExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdWordExp.BackgroundTexture")));
            this.m_cmdWordExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdWordExp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdWordExp.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdWordExp.DropDownVisible = false;
            this.m_cmdWordExp.Icon = global::ZallaTec.Properties.Resources.Doc24;
            this.m_cmdWordExp.InvalidateStyles = false;
            this.m_cmdWordExp.Name = "m_cmdWordExp";
            this.m_cmdWordExp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdWordExp.Click += new System.EventHandler(this.m_cmdWordExp_Click);
            // 
            // m_cmdExcelExp
            // 
            resources.ApplyResources(this.m_cmdExcelExp, "m_cmdExcelExp");
            this.m_cmdExcelExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdExcelExp.BackgroundTexture")));
            this.m_cmdExcelExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdExcelExp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdExcelExp.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdExcelExp.DropDownVisible = false;
            this.m_cmdExcelExp.Icon = global::ZallaTec.Properties.Resources.Xlsx24;
            this.m_cmdExcelExp.InvalidateStyles = false;
            this.m_cmdExcelExp.Name = "m_cmdExcelExp";
            this.m_cmdExcelExp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdExcelExp.Click += new System.EventHandler(this.m_cmdExcelExp_Click);
            // 
            // separator2
            // 
            resources.ApplyResources(this.separator2, "separator2");
            this.separator2.Name = "separator2";
            this.separator2.PointColor = System.Drawing.Color.Transparent;
            this.separator2.ShadowColor = System.Drawing.Color.White;
            this.separator2.TileCount = 5;
            // 
            // m_cmdColumns
            // 
            resources.ApplyResources(this.m_cmdColumns, "m_cmdColumns");
            this.m_cmdColumns.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdColumns.BackgroundTexture")));
            this.m_cmdColumns.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdColumns.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdColumns.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdColumns.DropDownVisible = false;
            this.m_cmdColumns.Icon = global::ZallaTec.Properties.Resources.Columns24;
            this.m_cmdColumns.InvalidateStyles = false;
            this.m_cmdColumns.Name = "m_cmdColumns";
            this.m_cmdColumns.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdColumns.Click += new System.EventHandler(this.m_cmdColumns_Click);
            // 
            // m_cmdOrientation
            // 
            resources.ApplyResources(this.m_cmdOrientation, "m_cmdOrientation");
            this.m_cmdOrientation.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdOrientation.BackgroundTexture")));
            this.m_cmdOrientation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdOrientation.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdOrientation.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdOrientation.DropDownVisible = false;
            this.m_cmdOrientation.Icon = global::ZallaTec.Properties.Resources.blank_file;
            this.m_cmdOrientation.InvalidateStyles = false;
            this.m_cmdOrientation.Name = "m_cmdOrientation";
            this.m_cmdOrientation.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdOrientation.Click += new System.EventHandler(this.m_cmdOrientation_Click);
            // 
            // m_cmdFont
            // 
            resources.ApplyResources(this.m_cmdFont, "m_cmdFont");
            this.m_cmdFont.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdFont.BackgroundTexture")));
            this.m_cmdFont.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdFont.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdFont.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdFont.DropDownVisible = false;
            this.m_cmdFont.Icon = global::ZallaTec.Properties.Resources.Font24;
            this.m_cmdFont.InvalidateStyles = false;
            this.m_cmdFont.Name = "m_cmdFont";
            this.m_cmdFont.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdFont.Click += new System.EventHandler(this.m_cmdFont_Click);
            // 
            // m_cmdSearch
            // 
            resources.ApplyResources(this.m_cmdSearch, "m_cmdSearch");
            this.m_cmdSearch.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdSearch.BackgroundTexture")));
            this.m_cmdSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdSearch.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdSearch.DropDownVisible = false;
            this.m_cmdSearch.Icon = global::ZallaTec.Properties.Resources.Binoculars24;
            this.m_cmdSearch.InvalidateStyles = false;
            this.m_cmdSearch.Name = "m_cmdSearch";
            this.m_cmdSearch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdSearch.Click += new System.EventHandler(this.m_cmdSearch_Click);
            // 
            // m_cmdPrint
            // 
            resources.ApplyResources(this.m_cmdPrint, "m_cmdPrint");
            this.m_cmdPrint.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPrint.BackgroundTexture")));
            this.m_cmdPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPrint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPrint.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPrint.DropDownVisible = false;
            this.m_cmdPrint.Icon = global::ZallaTec.Properties.Resources.Printer24;
            this.m_cmdPrint.InvalidateStyles = false;
            this.m_cmdPrint.Name = "m_cmdPrint";
            this.m_cmdPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdPrint.Click += new System.EventHandler(this.m_cmdPrint_Click);
            // 
            // separator1
            // 
            resources.ApplyResources(this.separator1, "separator1");
            this.separator1.Name = "separator1";
            this.separator1.PointColor = System.Drawing.Color.Transparent;
            this.separator1.ShadowColor = System.Drawing.Color.White;
            this.separator1.TileCount = 5;
            // 
            // m_saveFileDial
            // 
            resources.ApplyResources(this.m_saveFileDial, "m_saveFileDial");
            // 
            // m_fontDialog
            // 
            this.m_fontDialog.MaxSize = 10;
            this.m_fontDialog.MinSize = 8;
            // 
            // frmMasterReportView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_stiViewerCtrl);
            this.Controls.Add(this.m_toolbar);
            this.Name = "frmMasterReportView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMasterReportView_FormClosing);
            this.Enter += new System.EventHandler(this.frmMasterReportView_Enter);
            this.Leave += new System.EventHandler(this.frmMasterReportView_Leave);
            this.m_toolbar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
