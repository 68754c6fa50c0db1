/*
 * Hosts a Stimulsoft viewer for the report held by m_reportControl and replaces the viewer's own
 * toolbar with a LiteToolbar of print, search, font, orientation, column and export buttons. When
 * the DrasaNix LoadComplete event fires, RenderReport hands the report to the viewer and loads
 * viewer localization for the language given by Language. Every toolbar handler acts on
 * m_stiViewerCtrl.Report, so subclasses must set m_reportControl before load. The Enter, font and
 * orientation handlers read CompiledReport, so they need a compiled report with at least one page.
 */
namespace NorreTra.Form
{
    using LiteControls.Forms;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using DrasaNix;
    using Stimulsoft.Base.Localization;
    using Stimulsoft.Report;
    using Stimulsoft.Report.Components;
    using Stimulsoft.Report.Export;
    using Stimulsoft.Report.Viewer;

    public class ReportViewerBase : FormattedFormTemplate
    {
        /// <summary>
        /// Font shared by ChangeFont and AssignFont; it seeds the font dialog and is applied to the
        /// report's column and title texts.
        /// </summary>
        protected System.Drawing.Font m_font;
        private System.ComponentModel.IContainer components;
        private LiteToolbar m_toolbar;
        private Separator separator2;
        private Separator separator1;
        private SaveFileDialog m_saveFileDial;
        private FontDialog m_fontDialog;
        protected StiViewerControl m_stiViewerCtrl;
        protected TelneBex.ReportSelectionControl m_reportControl;
        protected LiteButton m_cmdTxtExp;
        protected LiteButton m_cmdPdfExp;
        protected LiteButton m_cmdWordExp;
        protected LiteButton m_cmdExcelExp;
        protected LiteButton m_cmdColumns;
        protected LiteButton m_cmdOrientation;
        protected LiteButton m_cmdFont;
        protected LiteButton m_cmdSearch;
        protected LiteButton m_cmdPrint;
        private Separator separator4;
        protected LiteButton m_cmdClose;
        private Separator separator3;
        protected LiteButton m_cmdHtmlExp;
        private LiteButton m_cmdRtf;

        public ReportViewerBase()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// RenderReport maps "es" and "es-ES" to Spanish and "pt" to Portuguese; "en" and any other
        /// value fall back to English.
        /// </summary>
        protected virtual string Language 
        { 
            get 
            { 
                return "en"; 
            } 
        }

        /// <summary>
        /// The dialog opens on m_font and only offers sizes 8 to 10 points, as set in
        /// InitializeComponent. Only OK stores the new font, reapplies it and renders again, so
        /// cancelling leaves the report unchanged.
        /// </summary>
        private void ChangeFont()
        {
            DialogResult ok = DialogResult.None;
            this.m_fontDialog.Font = this.m_font;
            ok = this.m_fontDialog.ShowDialog();
            if (ok == DialogResult.OK)
            {
                this.m_font = this.m_fontDialog.Font;
                this.AssignFont();
                this.m_stiViewerCtrl.Refresh();
                this.m_stiViewerCtrl.Report.Render(false);
            }
        }

        private void AssignFont()
        {
            // Only StiText components are touched. Names starting with "m_txtCol" get m_font,
            // names starting with "m_titleLbl" get a bold copy of it, and all other components
            // keep their fonts.
            StiComponentsCollection comps = this.m_stiViewerCtrl.Report.CompiledReport.GetComponents();
            foreach (StiComponent item in comps)
            {
                if (item is StiText)
                {
                    if (item.Name.StartsWith("m_txtCol"))
                        (item as StiText).Font = this.m_font;
                    else if (item.Name.StartsWith("m_titleLbl"))
                        (item as StiText).Font = new Font(this.m_font, FontStyle.Bold);
                }
            }
        }

        public void RenderReport()
        {
            // With no report control the method returns early, the viewer keeps whatever report it
            // had, and the localization stays as it was.
            if (this.m_reportControl == null)
                return;
            String temp_file = Path.GetTempFileName();            
            this.m_stiViewerCtrl.Report = this.m_reportControl.Report;            
            switch (Language)
            {
                case "es":
                case "es-ES":
                    File.WriteAllText(temp_file, NorreTra.Properties.Resources.es);
                    break;
                case "pt":
                    File.WriteAllText(temp_file, NorreTra.Properties.Resources.pt);
                    break;
                default:
                    File.WriteAllText(temp_file, NorreTra.Properties.Resources.en);
                    break;
            }
            // StiLocalization.Load takes a file path, so the embedded resource text is first
            // written to a temp file and then loaded from there.
            StiLocalization.Load(temp_file);
        }

        /// <summary>
        /// Only Excel gets settings (data only, so the layout is dropped); every other format
        /// passes null settings. filter and name set the dialog's file types and suggested file
        /// name, and any result other than Cancel writes the export to the chosen file.
        /// </summary>
        private void ExportReport(StiExportFormat exportFormat, string filter, string name)
        {
            StiExportSettings settings = null;
            if (exportFormat == StiExportFormat.Excel)
            {
                settings = new StiExcelExportSettings();
                ((StiExcelExportSettings)settings).ExportDataOnly = true;
            }
            this.m_saveFileDial.Filter = filter;
            this.m_saveFileDial.FileName = name;
            if (this.m_saveFileDial.ShowDialog() != DialogResult.Cancel)
            {
                Stream currentStream = this.m_saveFileDial.OpenFile();
                this.m_stiViewerCtrl.Report.ExportDocument(exportFormat, currentStream, settings);
                currentStream.Close();
                currentStream.Dispose();
            }
        }

        /// <summary>
        /// Empty hook called by the columns button; a subclass overrides it to offer its own column
        /// choice.
        /// </summary>
        protected virtual void SelectCustomColumns()
        { 
        }

        /// <summary>
        /// Maximizes the form on focus and sets the orientation icon to match the first compiled
        /// page. Leave and FormClosing put the window back to Normal.
        /// </summary>
        private void ReportViewerBase_Enter(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            if (this.m_stiViewerCtrl.Report.CompiledReport.Pages[0].Orientation == StiPageOrientation.Landscape)
                this.m_cmdOrientation.Icon = NorreTra.Properties.Resources.crp_horizontal;
            else 
                this.m_cmdOrientation.Icon = NorreTra.Properties.Resources.crp_vertical;
        }

        private void ReportViewerBase_Leave(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
        }

        private void ReportViewerBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
        }

        private void ReportViewerBase_LoadComplete(object sender, EventArgs e)
        {
            this.RenderReport();
        }

        /// <summary>
        /// Flips the orientation of the first compiled page and swaps the icon, then passes the
        /// change to the report control. The button stays enabled only while PageWidth is at most
        /// 19, so a width of 19 keeps it usable but 27.9 disables it. The report is then rendered
        /// again.
        /// </summary>
        private void m_cmdOrientation_Click(object sender, EventArgs e)
        {
            StiPageOrientation orientation;
            if (this.m_stiViewerCtrl.Report.CompiledReport.Pages[0].Orientation == StiPageOrientation.Landscape)
            {
                orientation = StiPageOrientation.Portrait;
                this.m_cmdOrientation.Icon = NorreTra.Properties.Resources.crp_vertical;
            }
            else
            {
                orientation = StiPageOrientation.Landscape;
                this.m_cmdOrientation.Icon = NorreTra.Properties.Resources.crp_horizontal;
            }
            
            this.m_reportControl.SetOrientation(orientation);

            m_cmdOrientation.Enabled = this.m_reportControl.PageWidth <=  19;

            this.m_stiViewerCtrl.Report.Render();
        }

        /// <summary>
        /// Each export button passes a localized file filter and uses the form caption as the
        /// suggested file name.
        /// </summary>
        private void m_cmdExcelExp_Click(object sender, EventArgs e)
        {
            this.ExportReport(StiExportFormat.Excel, 
                  NorreTra.Idioma.ReportTexts.ExcelExport, this.Text);
        }

        private void m_cmdWordExp_Click(object sender, EventArgs e)
        {
            this.ExportReport(StiExportFormat.RtfWinWord,
                  NorreTra.Idioma.ReportTexts.WordExport, this.Text);
        }

        private void m_cmdPdfExp_Click(object sender, EventArgs e)
        {
            this.ExportReport(StiExportFormat.Pdf,
                  NorreTra.Idioma.ReportTexts.PDFExport, this.Text);
        }

        private void m_cmdTxtExp_Click(object sender, EventArgs e)
        {
            this.ExportReport(StiExportFormat.Text,
                  NorreTra.Idioma.ReportTexts.TxtExport, this.Text);
        }

        private void m_cmdRtf_Click(object sender, EventArgs e)
        {
            this.ExportReport(StiExportFormat.RtfTabbedText,
                  NorreTra.Idioma.ReportTexts.RtfExport, this.Text);
        }

        private void m_cmdHtmlExp_Click(object sender, EventArgs e)
        {
            this.ExportReport(StiExportFormat.Html,
                  NorreTra.Idioma.ReportTexts.HtmlExport, this.Text);
        }

        private void m_cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void m_cmdFont_Click(object sender, EventArgs e)
        {
            this.ChangeFont();
        }

        private void m_cmdSearch_Click(object sender, EventArgs e)
        {
            this.m_stiViewerCtrl.InvokeToolFind();
        }

        private void m_cmdPrint_Click(object sender, EventArgs e)
        {
            this.m_stiViewerCtrl.Report.Print(true);
        }

        private void m_cmdColumns_Click(object sender, EventArgs e)
        {
            SelectCustomColumns();
        }        

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hides the viewer's own toolbar, open, design and e-mail tools. The toolbar items dock
        /// Left and are added in reverse of their visual order, so separator1 and Print sit at x 5
        /// and 14 and separator4 at x 516. The toolbar is added before the viewer so that the
        /// Fill-docked viewer takes the space under the Top-docked toolbar.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportViewerBase));
            this.m_stiViewerCtrl = new StiViewerControl();
            this.m_toolbar = new LiteToolbar();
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
            this.m_saveFileDial = new SaveFileDialog();
            this.m_fontDialog = new FontDialog();
            this.m_toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_stiViewerCtrl
            // 
            this.m_stiViewerCtrl.BackColor = System.Drawing.Color.Transparent;
            this.m_stiViewerCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_stiViewerCtrl.Location = new System.Drawing.Point(0, 0);
            this.m_stiViewerCtrl.Name = "m_stiViewerCtrl";
            this.m_stiViewerCtrl.PageViewMode = StiPageViewMode.WholePage;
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
            this.m_stiViewerCtrl.Size = new System.Drawing.Size(1377, 608);
            this.m_stiViewerCtrl.Style = StiGuiStandardStyle.System;
            this.m_stiViewerCtrl.TabIndex = 7;
            this.m_stiViewerCtrl.ThumbsPanelEnabled = false;
            // 
            // m_toolbar
            // 
            this.m_toolbar.BackgroundTexture = TelneBex.Properties.Resources.noise;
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
            this.m_toolbar.Size = new System.Drawing.Size(1377, 48);
            this.m_toolbar.StyleButtonFocused.BorderColor = System.Drawing.Color.Black;
            this.m_toolbar.StyleButtonFocused.BorderWidth = 0;
            this.m_toolbar.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_toolbar.StyleButtonFocused.GradientInfo.Angle = 90;
            this.m_toolbar.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.m_toolbar.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_toolbar.StyleButtonFocused.GradientInfo.Style = GradientStyle.TopLeftToBottom;
            this.m_toolbar.StyleButtonFocused.TextColor = System.Drawing.Color.Black;
            this.m_toolbar.TabIndex = 8;
            this.m_toolbar.Text = "toolbar1";
            // 
            // separator4
            // 
            this.separator4.Dock = System.Windows.Forms.DockStyle.Left;
            this.separator4.Location = new System.Drawing.Point(516, 2);
            this.separator4.Name = "separator4";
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
            this.m_cmdClose.Icon = TelneBex.Properties.Resources.Close24;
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
            this.m_cmdHtmlExp.Icon = TelneBex.Properties.Resources.Html24;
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
            this.m_cmdTxtExp.Icon = TelneBex.Properties.Resources.Txt24;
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
            this.m_cmdPdfExp.Icon = TelneBex.Properties.Resources.Pdf24;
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
            this.m_cmdWordExp.Icon = TelneBex.Properties.Resources.Doc24;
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
            this.m_cmdExcelExp.Icon = TelneBex.Properties.Resources.Xlsx24;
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
            this.m_cmdColumns.Icon = TelneBex.Properties.Resources.Columns24;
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
            this.m_cmdOrientation.Icon = TelneBex.Properties.Resources.Portrait24;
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
            this.m_cmdFont.Icon = TelneBex.Properties.Resources.Font24;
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
            this.m_cmdSearch.Icon = TelneBex.Properties.Resources.Binoculars24;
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
            this.m_cmdPrint.Icon = TelneBex.Properties.Resources.Printer24;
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
            this.separator1.Size = new System.Drawing.Size(9, 44);
            this.separator1.TabIndex = 0;
            this.separator1.Text = "separator1";
            this.separator1.TileCount = 5;
            // 
            // m_fontDialog
            // 
            this.m_fontDialog.MaxSize = 10;
            this.m_fontDialog.MinSize = 8;
            // 
            // ReportViewerBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1377, 608);
            this.Controls.Add(this.m_toolbar);
            this.Controls.Add(this.m_stiViewerCtrl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReportViewerBase";
            this.Text = "ReportViewerBase";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.ReportViewerBase_LoadComplete);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportViewerBase_FormClosing);
            this.Enter += new System.EventHandler(this.ReportViewerBase_Enter);
            this.Leave += new System.EventHandler(this.ReportViewerBase_Leave);
            this.m_toolbar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
