namespace ZallaTec
{
    partial class frmPayrollReportViewer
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPayrollReportViewer));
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
            this.m_stiViewerCtrl.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.m_stiViewerCtrl, "m_stiViewerCtrl");
            this.m_stiViewerCtrl.Name = "m_stiViewerCtrl";
            this.m_stiViewerCtrl.PageViewMode = Stimulsoft.Report.Viewer.StiPageViewMode.MultiplePages;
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
            this.m_stiViewerCtrl.Style = Stimulsoft.Report.StiGuiStandardStyle.None;
            this.m_stiViewerCtrl.ThumbsPanelEnabled = false;
            // 
            // m_toolbar
            // 
            this.m_toolbar.BackgroundTexture = Properties.Resources.noise;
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
            resources.ApplyResources(this.m_toolbar, "m_toolbar");
            this.m_toolbar.Name = "m_toolbar";
            // 
            // separator4
            // 
            resources.ApplyResources(this.separator4, "separator4");
            this.separator4.Name = "separator4";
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
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
            this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdClose.DropDownVisible = false;
            this.m_cmdClose.Icon = Properties.Resources.close24;
            this.m_cmdClose.InvalidateStyles = false;
            this.m_cmdClose.Name = "m_cmdClose";
            this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
            // 
            // separator3
            // 
            resources.ApplyResources(this.separator3, "separator3");
            this.separator3.Name = "separator3";
            this.separator3.TileCount = 5;
            // 
            // m_cmdHtmlExp
            // 
            this.m_cmdHtmlExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdHtmlExp.BackgroundTexture")));
            this.m_cmdHtmlExp.Corners.BottomLeft = 3;
            this.m_cmdHtmlExp.Corners.BottomRight = 3;
            this.m_cmdHtmlExp.Corners.TopLeft = 3;
            this.m_cmdHtmlExp.Corners.TopRight = 3;
            this.m_cmdHtmlExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdHtmlExp.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdHtmlExp, "m_cmdHtmlExp");
            this.m_cmdHtmlExp.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdHtmlExp.DropDownVisible = false;
            this.m_cmdHtmlExp.Icon = Properties.Resources.Html24;
            this.m_cmdHtmlExp.InvalidateStyles = false;
            this.m_cmdHtmlExp.Name = "m_cmdHtmlExp";
            this.m_cmdHtmlExp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdHtmlExp.Click += new System.EventHandler(this.m_cmdHtmlExp_Click);
            // 
            // m_cmdTxtExp
            // 
            this.m_cmdTxtExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdTxtExp.BackgroundTexture")));
            this.m_cmdTxtExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdTxtExp.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdTxtExp, "m_cmdTxtExp");
            this.m_cmdTxtExp.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdTxtExp.DropDownVisible = false;
            this.m_cmdTxtExp.Icon = Properties.Resources.Txt24;
            this.m_cmdTxtExp.InvalidateStyles = false;
            this.m_cmdTxtExp.Name = "m_cmdTxtExp";
            this.m_cmdTxtExp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdTxtExp.Click += new System.EventHandler(this.m_cmdTxtExp_Click);
            // 
            // m_cmdPdfExp
            // 
            this.m_cmdPdfExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPdfExp.BackgroundTexture")));
            this.m_cmdPdfExp.Corners.BottomLeft = 3;
            this.m_cmdPdfExp.Corners.BottomRight = 3;
            this.m_cmdPdfExp.Corners.TopLeft = 3;
            this.m_cmdPdfExp.Corners.TopRight = 3;
            this.m_cmdPdfExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPdfExp.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdPdfExp, "m_cmdPdfExp");
            this.m_cmdPdfExp.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPdfExp.DropDownVisible = false;
            this.m_cmdPdfExp.Icon = Properties.Resources.Pdf24;
            this.m_cmdPdfExp.InvalidateStyles = false;
            this.m_cmdPdfExp.Name = "m_cmdPdfExp";
            this.m_cmdPdfExp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdPdfExp.Click += new System.EventHandler(this.m_cmdPdfExp_Click);
            // 
            // m_cmdWordExp
            // 
            this.m_cmdWordExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdWordExp.BackgroundTexture")));
            this.m_cmdWordExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdWordExp.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdWordExp, "m_cmdWordExp");
            this.m_cmdWordExp.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdWordExp.DropDownVisible = false;
            this.m_cmdWordExp.Icon = Properties.Resources.Doc24;
            this.m_cmdWordExp.InvalidateStyles = false;
            this.m_cmdWordExp.Name = "m_cmdWordExp";
            this.m_cmdWordExp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdWordExp.Click += new System.EventHandler(this.m_cmdWordExp_Click);
            // 
            // m_cmdExcelExp
            // 
            this.m_cmdExcelExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdExcelExp.BackgroundTexture")));
            this.m_cmdExcelExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdExcelExp.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdExcelExp, "m_cmdExcelExp");
            this.m_cmdExcelExp.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdExcelExp.DropDownVisible = false;
            this.m_cmdExcelExp.Icon = Properties.Resources.Xlsx24;
            this.m_cmdExcelExp.InvalidateStyles = false;
            this.m_cmdExcelExp.Name = "m_cmdExcelExp";
            this.m_cmdExcelExp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdExcelExp.Click += new System.EventHandler(this.m_cmdExcelExp_Click);
            // 
            // separator2
            // 
            resources.ApplyResources(this.separator2, "separator2");
            this.separator2.Name = "separator2";
            this.separator2.TileCount = 5;
            // 
            // m_cmdColumns
            // 
            this.m_cmdColumns.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdColumns.BackgroundTexture")));
            this.m_cmdColumns.Corners.BottomLeft = 3;
            this.m_cmdColumns.Corners.BottomRight = 3;
            this.m_cmdColumns.Corners.TopLeft = 3;
            this.m_cmdColumns.Corners.TopRight = 3;
            this.m_cmdColumns.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdColumns.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdColumns, "m_cmdColumns");
            this.m_cmdColumns.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdColumns.DropDownVisible = false;
            this.m_cmdColumns.Icon = Properties.Resources.Columns24;
            this.m_cmdColumns.InvalidateStyles = false;
            this.m_cmdColumns.Name = "m_cmdColumns";
            this.m_cmdColumns.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdColumns.Click += new System.EventHandler(this.m_cmdColumns_Click);
            // 
            // m_cmdOrientation
            // 
            this.m_cmdOrientation.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdOrientation.BackgroundTexture")));
            this.m_cmdOrientation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdOrientation.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdOrientation, "m_cmdOrientation");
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
            this.m_cmdFont.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdFont.BackgroundTexture")));
            this.m_cmdFont.Corners.BottomLeft = 3;
            this.m_cmdFont.Corners.BottomRight = 3;
            this.m_cmdFont.Corners.TopLeft = 3;
            this.m_cmdFont.Corners.TopRight = 3;
            this.m_cmdFont.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdFont.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdFont, "m_cmdFont");
            this.m_cmdFont.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdFont.DropDownVisible = false;
            this.m_cmdFont.Icon = Properties.Resources.Font24;
            this.m_cmdFont.InvalidateStyles = false;
            this.m_cmdFont.Name = "m_cmdFont";
            this.m_cmdFont.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdFont.Click += new System.EventHandler(this.m_cmdFont_Click);
            // 
            // m_cmdSearch
            // 
            this.m_cmdSearch.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdSearch.BackgroundTexture")));
            this.m_cmdSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdSearch, "m_cmdSearch");
            this.m_cmdSearch.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdSearch.DropDownVisible = false;
            this.m_cmdSearch.Icon = Properties.Resources.Binoculars24;
            this.m_cmdSearch.InvalidateStyles = false;
            this.m_cmdSearch.Name = "m_cmdSearch";
            this.m_cmdSearch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdSearch.Click += new System.EventHandler(this.m_cmdSearch_Click);
            // 
            // m_cmdPrint
            // 
            this.m_cmdPrint.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPrint.BackgroundTexture")));
            this.m_cmdPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPrint.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdPrint, "m_cmdPrint");
            this.m_cmdPrint.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPrint.DropDownVisible = false;
            this.m_cmdPrint.Icon = Properties.Resources.Printer24;
            this.m_cmdPrint.InvalidateStyles = false;
            this.m_cmdPrint.Name = "m_cmdPrint";
            this.m_cmdPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdPrint.Click += new System.EventHandler(this.m_cmdPrint_Click);
            // 
            // separator1
            // 
            resources.ApplyResources(this.separator1, "separator1");
            this.separator1.Name = "separator1";
            this.separator1.TileCount = 5;
            // 
            // m_fontDialog
            // 
            this.m_fontDialog.MaxSize = 10;
            this.m_fontDialog.MinSize = 8;
            // 
            // frmPayrollReportViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_stiViewerCtrl);
            this.Controls.Add(this.m_toolbar);
            this.Name = "frmPayrollReportViewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMasterReportView_FormClosing);
            this.Enter += new System.EventHandler(this.frmMasterReportView_Enter);
            this.Leave += new System.EventHandler(this.frmMasterReportView_Leave);
            this.m_toolbar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
