/*
 * Shows a rendered Stimulsoft report in a single reusable window with its own toolbar for
 * printing, searching, exporting, changing font and orientation, and choosing columns. The owner
 * gets the window with GetInstance, assigns Report, RedrawMethod and SetOrientationMethod, and
 * calls RenderReport to hand the report to the viewer control and load its UI strings; it then
 * opens the window with Open. From then on every toolbar action works on the viewer's report. Font
 * and column changes call back into the owner through RedrawMethod to rebuild the report, and
 * orientation changes go through SetOrientationMethod. Column choices are written straight into
 * the current report of the frmTimePayrollSettings screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;

using TelneBex;
using NorreTra;
using NorreTra.Reports;


using Stimulsoft.Report;
using Stimulsoft.Report.Design;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Export;
using Stimulsoft.Base.Localization;
using Stimulsoft.Base;

namespace ZallaTec
{
    public class frmAntiPanicReportViewer : EnterpriseTemplate
    {
        #region Private Members

        /// <summary>
        /// The report that RenderReport hands to the viewer. Most handlers use the viewer's Report
        /// instead, which is this same object once RenderReport has run, while m_cmdColumns_Click
        /// reads this one's Tag.
        /// </summary>
        private StiReport m_curReport;
        private RedrawReport _redrawMethod;
        private SetPageOrientation m_SetPageOrientation;
        /// <summary>
        /// The orientation the toolbar button treats as current: read from the first compiled page
        /// on Enter and flipped on each click.
        /// </summary>
        private StiPageOrientation m_orientation;

        #endregion

        #region Public Members

        private string[] columns;

        /// <summary>
        /// The last font chosen in the font dialog; it stays null until the dialog first returns
        /// OK.
        /// </summary>
        private Font m_font;

        #endregion

        #region Constructor
        public frmAntiPanicReportViewer()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Removes the gradient from the disabled style so the orientation button looks flat
            // when EnableOrientationBtn turns it off.
            m_cmdOrientation.StyleDisabled.GradientInfo.Style = 0;
            m_cmdOrientation.StyleDisabled.GradientInfo.Color1 = Color.Transparent;
        }
        #endregion

        #region Private Static Methods

        /// <summary>
        /// Used to store an instance of the report viewer window.
        /// </summary>
        private static frmAntiPanicReportViewer m_instance;

        #endregion

        #region EnterpriseTemplate Public Overrides

        public static frmAntiPanicReportViewer GetInstance()
        {
            // Lazy singleton; ClearInstance resets it so the next call builds a new window.
            if (m_instance == null)
                m_instance = new frmAntiPanicReportViewer();
            return m_instance;
        }

        /// <summary>
        /// GetInstance must run first, because both Open overloads use m_instance without creating
        /// it.
        /// </summary>
        public static void Open()
        {
            // Shows the window modally; Open(parent) instead shows it as a non-modal MDI child.
            m_instance.ShowDialog();
        }

        public static void Open(Form parent)
        {
            // The window state is reset to Normal before showing, and Activate brings an instance
            // that is already visible to the front.
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        #endregion

        #region EnterpriseTemplate Overrides

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        #endregion

        #region Public Methods

        public void RenderReport(DataSet dataSet)
        {

            // Each call creates a new temp file that is never deleted, so temp files pile up over
            // repeated renders.
            string fileName = Path.GetTempFileName();

            // The Report property must be set before this call, or the viewer is given null.
            this.m_stiViewerCtrl.Report = this.m_curReport;

            string szCurCulture = Utility.UserSettings.UserSettings.Language;

            // Only the exact codes "es" and "es-ES" select the Spanish viewer strings; every other
            // language, including other Spanish regions, falls back to English.
            if (szCurCulture == "es" || szCurCulture == "es-ES")
                File.WriteAllText(fileName, Properties.Resources.es);
            else
                File.WriteAllText(fileName, Properties.Resources.en);

            // Loads the viewer's UI strings from the temp file just written; the dataSet argument
            // is not used here.
            StiLocalization.Load(fileName);

        }

        internal void EnableOrientationBtn(bool bValue)
        {
            m_cmdOrientation.Enabled = bValue;
        }

        #endregion

        #region PrivateMethods
        private void ChangeFont()
        {
            // Seeds the dialog with the last chosen font; on first use m_font is still null and
            // the dialog keeps its own default. The dialog limits sizes to 8-10 points.
            m_fontDialog.Font = m_font;

            if (m_fontDialog.ShowDialog() == DialogResult.OK)
            {
                // Stored before the redraw, so both AssignFont and the next opening of the dialog
                // use the new font.
                m_font = m_fontDialog.Font;

                // Rebuilds the report through the owner's callback first, so the font below lands
                // on the freshly built components instead of being overwritten by the rebuild.
                this.RedrawMethod();
                this.AssignFont();

                this.m_stiViewerCtrl.Refresh();
                // Render again after the fonts are applied so the new sizes reflow the pages.
                this.m_stiViewerCtrl.Report.Render();
            }
        }

        private void AssignFont()
        {
                // Walks the compiled report, so this works only after the report has been
                // compiled; the template itself is left untouched.
                foreach (StiComponent comp in this.m_stiViewerCtrl.Report.CompiledReport.GetComponents())
                {
                    // Components other than StiText are skipped.
                    if (comp is StiText)
                    {
                        // Column cells take the chosen font as is, while title labels get a bold
                        // copy; text components with any other name keep their design font.
                        if (comp.Name.StartsWith("m_txtCol"))
                            (comp as StiText).Font = m_font;
                        else if (comp.Name.StartsWith("m_titleLbl"))
                            (comp as StiText).Font = new Font(m_font, FontStyle.Bold);
                    }

                }
        }

        /// <summary>
        /// Shared by every export button; each passes the format, a localized file filter and the
        /// window title as the suggested file name.
        /// </summary>
        private void ExportReport(StiExportFormat expFormat, string szFilter, string szName)
        {
            // Settings apply only to Excel; every other format passes null so the library uses its
            // defaults.
            StiExcelExportSettings excelSettings = null;
            if (expFormat == StiExportFormat.Excel)
            {
                excelSettings = new StiExcelExportSettings();
                // Exports cell data without page layout, keeping a single header and footer and no
                // page breaks, which yields one continuous sheet.
                excelSettings.ExportDataOnly = true;
                excelSettings.UseOnePageHeaderAndFooter = true;
                excelSettings.ExportPageBreaks = false;
                excelSettings.ExportObjectFormatting = true;
            }

            // The filter and name are set afresh on each call because the same dialog serves every
            // format.
            m_saveFileDial.Filter = szFilter;
            m_saveFileDial.FileName = szName;

            // Any result other than Cancel proceeds to write the file.
            if (m_saveFileDial.ShowDialog() != DialogResult.Cancel)
            {
                try
                {
                    // OpenFile returns a writable stream for the file the user picked in the
                    // dialog.
                    Stream file = m_saveFileDial.OpenFile();
                    // If the export throws, the stream is left open, because Close and Dispose
                    // below are skipped and only the message is shown.
                    this.m_stiViewerCtrl.Report.ExportDocument(expFormat, file, excelSettings);
                    file.Close();
                    file.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region Public Members

        /// <summary>
        /// A callback supplied by the owner to rebuild the report. ChangeFont and
        /// frm_AcceptBtnClick invoke it directly, so it must be set before either can run.
        /// </summary>
        public RedrawReport RedrawMethod
        {
            get
            {
                return _redrawMethod;
            }
            set
            {
                _redrawMethod = value;
            }
        }

        /// <summary>
        /// Invoked by the orientation button with the new orientation; the viewer re-renders right
        /// after it returns.
        /// </summary>
        public SetPageOrientation SetOrientationMethod
        {
            get
            {
                return m_SetPageOrientation;
            }
            set
            {
                m_SetPageOrientation = value;
            }
        }

        /// <summary>
        /// Setting this alone does not change what the viewer shows, because RenderReport is the
        /// step that copies it to the viewer control.
        /// </summary>
        public StiReport Report
        {
            get
            {
                return m_curReport;
            }
            set
            {
                m_curReport = value;
            }
        }

        public string[] Columns
        {
            get
            {
                return columns;
            }
            set
            {
                columns = value;
            }
        }

        public bool[] ViewColumnFlags
        {
            get
            {
                // Always yields three true flags regardless of the report's actual column count or
                // the current column selection.
                return new bool[] { true, true, true };
            }
        }

        #endregion

        #region Events

        private void frmAntiPanicReportViewer_Enter(object sender, EventArgs e)
        {
            // The window is maximized while it has focus; Leave and FormClosing set it back to
            // Normal.
            this.WindowState = FormWindowState.Maximized;

            // Reads only the first compiled page, so the report must already be rendered and hold
            // at least one page before the form gets focus; otherwise this throws.
            if (this.m_stiViewerCtrl.Report.CompiledReport.Pages[0].Orientation == StiPageOrientation.Landscape)
            {
                m_orientation = StiPageOrientation.Landscape;
                this.m_cmdOrientation.Icon = ZallaTec.Properties.Resources.crp_horizontal;
            }
            else
            {
                m_orientation = StiPageOrientation.Portrait;
                this.m_cmdOrientation.Icon = ZallaTec.Properties.Resources.crp_vertical;
            }
        }

        private void frmAntiPanicReportViewer_Leave(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
        }

        private void frmAntiPanicReportViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
        }

        private void m_cmdOrientation_Click(object sender, EventArgs e)
        {
            StiPageOrientation newOrientation;

            // Example: when m_orientation is Landscape, a click switches to Portrait, shows the
            // vertical icon and passes Portrait to the callback.
            if (m_orientation == StiPageOrientation.Landscape)
            {
                newOrientation = StiPageOrientation.Portrait;
                this.m_cmdOrientation.Icon = ZallaTec.Properties.Resources.crp_vertical;
            }
            else
            {
                newOrientation = StiPageOrientation.Landscape;
                this.m_cmdOrientation.Icon = ZallaTec.Properties.Resources.crp_horizontal;
            }
            // The stored orientation flips before the callback runs, so the next click toggles
            // from the new value even if the callback throws.
            m_orientation = newOrientation;
            // The owner must assign SetOrientationMethod before this button is used; a null
            // delegate throws here.
            m_SetPageOrientation(newOrientation);

            // Re-render so the page setup changed by the callback appears in the viewer.
            this.m_stiViewerCtrl.Report.Render();
        }

        private void m_cmdExcelExp_Click(object sender, EventArgs e)
        {
            // Only Excel gets the extra settings in ExportReport. Word export below uses the
            // RtfWinWord format, and the Rtf button uses tabbed-text RTF.
            ExportReport(StiExportFormat.Excel, TelneBex.Idioma.Reporte.ExcelExport, this.Text);
        }

        private void m_cmdWordExp_Click(object sender, EventArgs e)
        {
            ExportReport(StiExportFormat.RtfWinWord, TelneBex.Idioma.Reporte.WordExport, this.Text);
        }

        private void m_cmdPdfExp_Click(object sender, EventArgs e)
        {
            ExportReport(StiExportFormat.Pdf, TelneBex.Idioma.Reporte.PDFExport, this.Text);
        }

        // Exports the report to text format
        private void m_cmdTxtExp_Click(object sender, EventArgs e)
        {
            ExportReport(StiExportFormat.Text, TelneBex.Idioma.Reporte.TxtExport, this.Text);
        }

        // Exports the report to rtf format
        private void m_cmdRtf_Click(object sender, EventArgs e)
        {
            ExportReport(StiExportFormat.RtfTabbedText, TelneBex.Idioma.Reporte.RtfExport, this.Text);
        }

        private void m_cmdHtmlExp_Click(object sender, EventArgs e)
        {
            ExportReport(StiExportFormat.Html, TelneBex.Idioma.Reporte.HtmlExport, this.Text);
        }

        private void m_cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void m_cmdFont_Click(object sender, EventArgs e)
        {
            ChangeFont();
        }

        private void m_cmdSearch_Click(object sender, EventArgs e)
        {
            // Opens the viewer control's built-in find tool, because the control's own toolbar is
            // hidden.
            m_stiViewerCtrl.InvokeToolFind();
        }

        private void m_cmdPrint_Click(object sender, EventArgs e)
        {
            // Passing true asks the library to show the print dialog before printing.
            this.m_stiViewerCtrl.Report.Print(true);
        }

        private void m_cmdColumns_Click(object sender, EventArgs e)
        {
            NorreTra.Reports.EnumReports col;
            frmReportColumnSelection frm = frmReportColumnSelection.GetInstance();

            // The report's Tag must hold an EnumReports value; any other Tag makes this cast
            // throw.
            col = (NorreTra.Reports.EnumReports)this.m_curReport.Tag;
            frm.CurrentReport = col;
            // The flags and names come from the current report of the frmTimePayrollSettings
            // screen rather than from this window, so that screen must already hold a report.
            bool[] cols = frmTimePayrollSettings.GetInstance().CurrentReport.ViewCols;
            string[] names = frmTimePayrollSettings.GetInstance().CurrentReport.ColumnNames;

            // Columns and the accept handler are wired only for the anti-panic report. The handler
            // is added on every click, so repeated clicks can fire it several times per accept.
            if (frm.CurrentReport == NorreTra.Reports.EnumReports.ANTIPANIC )
            {
                frm.Columns = BrabeTro.CheckColumn.CreateCheckColumns(names, cols);
                frm.AcceptBtnClick += new AcceptBtnClickEventHandler(frm_AcceptBtnClick);
            }

            // The selection form opens for any report tag, but only the anti-panic case fills in
            // its columns and handler.
            frmReportColumnSelection.Open();
        }

        private void frm_AcceptBtnClick(BrabeTro.CheckColumn[] columns)
        {
            // Writes selections by position into the shared settings, so the returned columns must
            // line up with ViewCols and be no longer than it.
            for (int i = 0; i < columns.Length; i++)
            {
                // Example: with 12 ViewCols and 12 returned columns, unchecking the sixth column
                // sets ViewCols[5] to false and leaves the others as returned.
                frmTimePayrollSettings.GetInstance().CurrentReport.ViewCols[i] = columns[i].Checked;
            }

            // Rebuilds the report so the new column visibility takes effect.
            this.RedrawMethod();
        }

        #endregion

        #region Designer Code

        protected override void Dispose(bool disposing)
        {
            // The usual designer disposal: the components container is released before the base
            // form is disposed.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The viewer control hides its own toolbar, thumbs, bookmarks and page editing buttons and
        /// shows pages continuously. The custom toolbar's buttons are wired to the click handlers
        /// above, and the form's Enter, Leave and FormClosing events are hooked here too.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAntiPanicReportViewer));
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
            this.m_stiViewerCtrl.Style = Stimulsoft.Report.StiGuiStandardStyle.Windows;
            this.m_stiViewerCtrl.ThumbsPanelEnabled = false;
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
            this.m_toolbar.Corners.BottomLeft = ((byte)(1));
            this.m_toolbar.Corners.BottomRight = ((byte)(1));
            this.m_toolbar.Corners.TopLeft = ((byte)(1));
            this.m_toolbar.Corners.TopRight = ((byte)(1));
            resources.ApplyResources(this.m_toolbar, "m_toolbar");
            this.m_toolbar.Name = "m_toolbar";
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
            this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
            this.m_cmdClose.Corners.BottomLeft = ((byte)(3));
            this.m_cmdClose.Corners.BottomRight = ((byte)(3));
            this.m_cmdClose.Corners.TopLeft = ((byte)(3));
            this.m_cmdClose.Corners.TopRight = ((byte)(3));
            this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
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
            this.m_cmdHtmlExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdHtmlExp.BackgroundTexture")));
            this.m_cmdHtmlExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdHtmlExp.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdHtmlExp, "m_cmdHtmlExp");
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
            this.m_cmdTxtExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdTxtExp.BackgroundTexture")));
            this.m_cmdTxtExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdTxtExp.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdTxtExp, "m_cmdTxtExp");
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
            this.m_cmdPdfExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPdfExp.BackgroundTexture")));
            this.m_cmdPdfExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPdfExp.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdPdfExp, "m_cmdPdfExp");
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
            this.m_cmdWordExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdWordExp.BackgroundTexture")));
            this.m_cmdWordExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdWordExp.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdWordExp, "m_cmdWordExp");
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
            this.m_cmdExcelExp.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdExcelExp.BackgroundTexture")));
            this.m_cmdExcelExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdExcelExp.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdExcelExp, "m_cmdExcelExp");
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
            this.m_cmdColumns.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdColumns.BackgroundTexture")));
            this.m_cmdColumns.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdColumns.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdColumns, "m_cmdColumns");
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
            this.m_cmdFont.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdFont.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdFont, "m_cmdFont");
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
            this.m_cmdSearch.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdSearch.BackgroundTexture")));
            this.m_cmdSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdSearch, "m_cmdSearch");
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
            this.m_cmdPrint.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPrint.BackgroundTexture")));
            this.m_cmdPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPrint.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdPrint, "m_cmdPrint");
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
            // m_fontDialog
            // 
            this.m_fontDialog.MaxSize = 10;
            this.m_fontDialog.MinSize = 8;
            // 
            // frmAntiPanicReportViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_stiViewerCtrl);
            this.Controls.Add(this.m_toolbar);
            this.Name = "frmAntiPanicReportViewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAntiPanicReportViewer_FormClosing);
            this.Enter += new System.EventHandler(this.frmAntiPanicReportViewer_Enter);
            this.Leave += new System.EventHandler(this.frmAntiPanicReportViewer_Leave);
            this.m_toolbar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Members

        /// <summary>
        /// Internal so that other classes in the assembly can reach the viewer control directly.
        /// </summary>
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
        private DrasaNix.Separator separator4;
        private DrasaNix.LiteButton m_cmdClose;
        private DrasaNix.Separator separator3;
        private DrasaNix.LiteButton m_cmdHtmlExp;
        private DrasaNix.LiteButton m_cmdRtf;
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
