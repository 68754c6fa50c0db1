/*
 * A Windows Forms viewer that shows a Stimulsoft report handed in by the caller and replaces the
 * viewer's own toolbar with a custom one for printing, search, font, page orientation, column
 * choice and export. One shared instance comes from GetInstance. The caller sets Report,
 * RedrawMethod and SetOrientationMethod, then calls RenderReport, which attaches the report to the
 * viewer and loads the UI language, before one of the Open overloads shows the form. Font and
 * column changes call back into the caller's redraw delegate to rebuild the report, and
 * orientation changes go through the orientation delegate; the viewer then re-renders. Column
 * choices are written into the shared log report settings form, not kept here.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Base.Localization;
using Stimulsoft.Report.Export;

using NorreTra.Reports;
using TelneBex;
using DrasaNix;
using BrabeTro;
using Utility.UserSettings;
using ZallaTec.Properties;

namespace ZallaTec
{
    public class frmLogReportView : TelneBex.EnterpriseTemplate
    {
        /// <summary>
        /// Set only through the Report property. RenderReport gives it to the viewer and reads its
        /// Tag, so it must be assigned before RenderReport runs.
        /// </summary>
        Stimulsoft.Report.StiReport m_curReport;
        /// <summary>
        /// Invoked without a null check by ChangeFont and frm_AcceptBtnClick, so it must be set
        /// before the font or column buttons are used.
        /// </summary>
        RedrawReport _redrawMethod;
        SetPageOrientation m_SetPageOrientation;
        /// <summary>
        /// Current toggle state of the orientation button. Enter seeds it from the compiled
        /// report's first page, and each click flips it.
        /// </summary>
        StiPageOrientation m_orientation;

        /// <summary>
        /// Stays null until the first OK in the font dialog. After that it holds the last chosen
        /// font.
        /// </summary>
        Font m_font;
        /// <summary>
        /// Backing field for GetInstance. ClearInstance resets it, so a closed form is replaced by
        /// a new one on the next GetInstance.
        /// </summary>
        static frmLogReportView m_instance;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Internal, so other classes in the assembly can reach the viewer directly.
        /// </summary>
        internal Stimulsoft.Report.Viewer.StiViewerControl m_stiViewerCtrl;
        private DrasaNix.LiteToolbar m_toolbar;
        private DrasaNix.Separator separator4;
        private DrasaNix.LiteButton m_cmdClose;
        private DrasaNix.Separator separator3;
        private DrasaNix.LiteButton m_cmdHtmlExp;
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

        /// <summary>
        /// The disabled style is set after InitializeComponent so the button exists. It governs how
        /// the orientation button looks once EnableOrientationBtn(false) greys it out.
        /// </summary>
        public frmLogReportView()
        {
            InitializeComponent();
            this.m_cmdOrientation.StyleDisabled.GradientInfo.Style = GradientStyle.Horizontal;
            this.m_cmdOrientation.StyleDisabled.GradientInfo.Color1 = Color.Transparent;
        }

        /// <summary>
        /// Single shared instance; it is created on first use and cleared by ClearInstance so the
        /// next call builds a fresh form.
        /// </summary>
        public static frmLogReportView GetInstance()
        {
            if (m_instance == null)
                m_instance = new frmLogReportView();
            return m_instance;
        }

        #region  Abrir formulario
        /// <summary>
        /// GetInstance must have been called first; otherwise m_instance is null.
        /// </summary>
        public static void Open()
        {
            // Modal: blocks until the form closes. The Open(Form) overload shows it as a
            // non-blocking MDI child instead.
            m_instance.ShowDialog();
        }

        /// <summary>
        /// Shows as a non-modal MDI child. The state is set to Normal before showing, and the Enter
        /// handler later maximizes the window.
        /// </summary>
        public static void Open(Form parent)
        {
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }
        #endregion

        #region EnterpriseTemplate
        /// <summary>
        /// Called by the template when the form goes away, so GetInstance does not hand back a
        /// disposed form.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;
        }
        #endregion

        private void ChangeFont()
        {
            // Pre-selects the current font; the dialog limits sizes to 8 through 10 points. On
            // Cancel nothing changes.
            m_fontDialog.Font = m_font;
            if (m_fontDialog.ShowDialog() == DialogResult.OK)
            {
                m_font = m_fontDialog.Font;
                // The redraw delegate runs before AssignFont, so the font is applied to the newly
                // built report and is then rendered. Running it afterwards would rebuild the
                // report and discard the font.
                RedrawMethod();
                AssignFont();
                this.m_stiViewerCtrl.Refresh();
                this.m_stiViewerCtrl.Report.Render();
            }
        }

        private void AssignFont()
        {
            // Works on the compiled report, so it only finds components after the report has been
            // compiled. Column text boxes are matched by the "m_txtCol" name prefix and get the
            // chosen font. Title labels are matched by "m_titleLbl" and get the same face in bold.
            // Other components are left alone.
            foreach (StiComponent component in this.m_stiViewerCtrl.Report.CompiledReport.GetComponents())
            {
                if (component is StiText)
                {
                    if (component.Name.StartsWith("m_txtCol"))
                    {
                        (component as StiText).Font = m_font;
                    }
                    else if (component.Name.StartsWith("m_titleLbl"))
                    {
                        (component as StiText).Font = new Font(m_font, FontStyle.Bold);
                    }
                }
            }

        }

        public void RenderReport(DataSet dataSet)
        {
            // GetTempFileName creates an empty file and returns its path. That file is then
            // overwritten with the chosen localization text.
            String loc = Path.GetTempFileName();
            // The viewer shows whatever m_curReport holds now. Replacing Report later has no
            // effect until RenderReport is called again.
            this.m_stiViewerCtrl.Report = m_curReport;

            // Tag must hold a boxed EnumReports; if it is null or another type, the "as" yields
            // null and the cast to EnumReports throws. The monthly report hides the column picker,
            // all others show it.
            if ((EnumReports)(m_curReport.Tag as EnumReports?) == EnumReports.EnjustifiedMonthlyReport)
            {
                this.m_cmdColumns.Visible = false;
            }
            else
            {
                this.m_cmdColumns.Visible = true;
            }
            if (Utility.UserSettings.UserSettings.Language == "es" ||
                 Utility.UserSettings.UserSettings.Language == "es-ES")
            {
                System.IO.File.WriteAllText(loc, ZallaTec.Properties.Resources.es);
            }
            else
            {
                System.IO.File.WriteAllText(loc, ZallaTec.Properties.Resources.en);
            }
            // StiLocalization.Load reads from a file path, so the chosen resource text is first
            // written to a temp file. Any language other than "es" or "es-ES" falls back to
            // English. RenderReport never reads dataSet, and the temp file stays on disk after
            // loading.
            StiLocalization.Load(loc);

        }

        /// <summary>
        /// szFilter is the save dialog's filter string, and szName is the suggested file name.
        /// Every button handler passes the form's caption as that name.
        /// </summary>
        private void ExportReport(StiExportFormat expFormat, String szFilter, String szName)
        {
            // Only Excel gets settings, with data-only export. Every other format passes null and
            // uses the library defaults.
            StiExcelExportSettings settings=null;
            if (expFormat == StiExportFormat.Excel)
            {
                settings = new StiExcelExportSettings();
                settings.ExportDataOnly = true;
            }
                

            m_saveFileDial.Filter = szFilter;
            m_saveFileDial.FileName = szName;
            // Any result other than Cancel writes the file. The stream is opened from the dialog
            // and closed once the export finishes.
            if (m_saveFileDial.ShowDialog() != DialogResult.Cancel)
            {
                // OpenFile opens the file the user picked for writing. If the file already exists,
                // its contents are replaced.
                Stream stream = m_saveFileDial.OpenFile();
                this.m_stiViewerCtrl.Report.ExportDocument(expFormat, stream, settings);
                stream.Close();
                stream.Dispose();
            }
        }


        #region Propiedades
        /// <summary>
        /// The delegate that rebuilds the report. It runs after a font change and after the column
        /// picker is accepted.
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
        /// Receives the new orientation each time the orientation button is clicked. The caller's
        /// delegate is what changes the report pages.
        /// </summary>
        public SetPageOrientation SetOrientationMethod
        {
            get
            {
                return m_SetPageOrientation;
            }
            set
            {
                this.m_SetPageOrientation = value;
            }
        }

        /// <summary>
        /// The report this viewer shows. Its Tag must box an EnumReports, because RenderReport and
        /// the column button cast it.
        /// </summary>
        public Stimulsoft.Report.StiReport Report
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

        /// <summary>
        /// Lets the caller grey out the orientation toggle, for reports where switching the layout
        /// is not wanted.
        /// </summary>
        internal void EnableOrientationBtn(bool bValue)
        {
            this.m_cmdOrientation.Enabled = bValue;
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Maximizes on focus. Open(Form) shows the form as Normal first, so the maximize happens
        /// here. This handler reads the viewer's compiled report, so RenderReport must have run and
        /// the report must be compiled before the form gains focus.
        /// </summary>
        private void frmLogReportView_Enter(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            // Reads page 0 of the compiled report so the orientation toggle starts from the
            // report's real layout instead of a stored default.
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

        /// <summary>
        /// Restores the window to Normal when focus leaves, undoing the maximize from Enter.
        /// </summary>
        private void frmLogReportView_Leave(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Returns the window to Normal before it closes, the same state Leave sets.
        /// </summary>
        private void frmLogReportView_FormClosing(object sender, FormClosingEventArgs e)
        {
            WindowState = FormWindowState.Normal;
        }


        /// <summary>
        /// Example: if m_orientation is Portrait, the click picks Landscape, shows the horizontal
        /// icon, stores Landscape, and passes it to the caller's delegate.
        /// </summary>
        private void m_cmdOrientation_Click(object sender, EventArgs e)
        {
            StiPageOrientation orientation;
            if (m_orientation == StiPageOrientation.Landscape)
            {
                orientation = StiPageOrientation.Portrait;
                this.m_cmdOrientation.Icon = ZallaTec.Properties.Resources.crp_vertical;
            }
            else
            {
                orientation = StiPageOrientation.Landscape;
                this.m_cmdOrientation.Icon = ZallaTec.Properties.Resources.crp_horizontal;
            }
            m_orientation = orientation;

            // The delegate supplied by the caller is what actually changes the page layout; this
            // form only tracks the toggle state and icon. It must be set before the button is
            // used, or the call throws.
            this.m_SetPageOrientation(orientation);
            // Re-renders so the viewer shows the layout the delegate just changed.
            this.m_stiViewerCtrl.Report.Render();
        }

        /// <summary>
        /// Excel export carries the data-only setting built in ExportReport. The filter text comes
        /// from the localized resource class.
        /// </summary>
        private void m_cmdExcelExp_Click(object sender, EventArgs e)
        {
            ExportReport(StiExportFormat.Excel, TelneBex.Idioma.Reporte.ExcelExport, this.Text);
        }

        /// <summary>
        /// Exports in the Word 2007 format, with default settings.
        /// </summary>
        private void m_cmdWordExp_Click(object sender, EventArgs e)
        {
            ExportReport(StiExportFormat.Word2007, TelneBex.Idioma.Reporte.WordExport, this.Text);
        }

        private void m_cmdPdfExp_Click(object sender, EventArgs e)
        {
            ExportReport(StiExportFormat.Pdf, TelneBex.Idioma.Reporte.PDFExport, this.Text);
        }

        private void m_cmdTxtExp_Click(object sender, EventArgs e)
        {
            ExportReport(StiExportFormat.Text, TelneBex.Idioma.Reporte.TxtExport, this.Text);
        }

        private void m_cmdHtmlExp_Click(object sender, EventArgs e)
        {
            ExportReport(StiExportFormat.Html, TelneBex.Idioma.Reporte.HtmlExport, this.Text);
        }

        /// <summary>
        /// Closing raises FormClosing, where the window state is reset to Normal.
        /// </summary>
        private void m_cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void m_cmdFont_Click(object sender, EventArgs e)
        {
            ChangeFont();
        }

        /// <summary>
        /// The viewer's built-in toolbar is hidden (ShowToolbar is false), so its find tool is
        /// invoked from this custom button.
        /// </summary>
        private void m_cmdSearch_Click(object sender, EventArgs e)
        {
            m_stiViewerCtrl.InvokeToolFind();
        }

        private void m_cmdPrint_Click(object sender, EventArgs e)
        {
            // Passing true shows the print dialog before printing.
            m_stiViewerCtrl.Report.Print(true);
        }

        private void m_cmdColumns_Click(object sender, EventArgs e)
        {
            frmReportColumnSelection frm = frmReportColumnSelection.GetInstance();
            // The tag cast has the same rule as in RenderReport. Column names and visibility flags
            // come from the log report settings form that opened this viewer, and their indexes
            // line up with the check columns.
            frm.CurrentReport = (EnumReports)(m_curReport.Tag as EnumReports?);
            Boolean[] viewCols = frmLogReportSettings.GetInstance().CurrentReport.ViewCols;
            String[] columnNames = frmLogReportSettings.GetInstance().CurrentReport.ColumnNames;
            frm.Columns = CheckColumn.CreateCheckColumns(columnNames, viewCols);
            // A new handler is attached on every click. If the selection form is a reused
            // instance, earlier handlers may fire again on Accept.
            frm.AcceptBtnClick += new AcceptBtnClickEventHandler(frm_AcceptBtnClick);
            frmReportColumnSelection.Open();
        }

        /// <summary>
        /// Example: with 3 columns and a ViewCols of length 5, indexes 0 to 2 take the new checked
        /// states and indexes 3 and 4 keep their old values.
        /// </summary>
        private void frm_AcceptBtnClick(CheckColumn[] columns)
        {
            // Copies the checked states back by index into ViewCols; columns must be no longer
            // than ViewCols. The redraw delegate then rebuilds the report with the new column set.
            for (int i = 0; i < columns.Length; i++)
            {
                frmLogReportSettings.GetInstance().CurrentReport.ViewCols[i] = columns[i].Checked;
            }
            _redrawMethod();
        }
        #endregion

        /// <summary>
        /// Disposes the designer container when the form is disposed, then lets the base class
        /// release the rest.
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
        /// Layout: the custom toolbar docks to the top and the viewer fills the rest, in continuous
        /// page mode with its own toolbar, thumbs and bookmarks hidden. Toolbar items dock Left in
        /// reverse order of adding, so separator1 and the print button (added last) sit leftmost
        /// and close sits near the right end, as the Location values show.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogReportView));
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
            this.m_stiViewerCtrl.Size = new System.Drawing.Size(1309, 673);
            this.m_stiViewerCtrl.Style = default(Stimulsoft.Report.StiGuiStandardStyle);
            this.m_stiViewerCtrl.TabIndex = 8;
            this.m_stiViewerCtrl.ThumbsPanelEnabled = false;
            // 
            // m_toolbar
            // 
            this.m_toolbar.BackgroundTexture = ZallaTec.Properties.Resources.noise;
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
            this.m_toolbar.Size = new System.Drawing.Size(1309, 48);
            this.m_toolbar.TabIndex = 7;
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
            this.m_cmdClose.Icon = ZallaTec.Properties.Resources.close24;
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
            this.m_cmdHtmlExp.Icon = ZallaTec.Properties.Resources.Html24;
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
            this.m_cmdTxtExp.Icon = ZallaTec.Properties.Resources.Txt24;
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
            this.m_cmdPdfExp.Icon = ZallaTec.Properties.Resources.Pdf24;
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
            this.m_cmdWordExp.Icon = ZallaTec.Properties.Resources.Doc24;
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
            this.m_cmdExcelExp.Icon = ZallaTec.Properties.Resources.Xlsx24;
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
            this.m_cmdColumns.BackgroundTexture = ZallaTec.Properties.Resources.noise;
            this.m_cmdColumns.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdColumns.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdColumns.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_cmdColumns.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdColumns.DropDownVisible = false;
            this.m_cmdColumns.Icon = ZallaTec.Properties.Resources.Columns24;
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
            this.m_cmdOrientation.Icon = ZallaTec.Properties.Resources.blank_file;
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
            this.m_cmdFont.Icon = ZallaTec.Properties.Resources.Font24;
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
            this.m_cmdSearch.Icon = ZallaTec.Properties.Resources.Binoculars24;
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
            this.m_cmdPrint.Icon = ZallaTec.Properties.Resources.Printer24;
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
            // frmLogReportView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1309, 721);
            this.Controls.Add(this.m_stiViewerCtrl);
            this.Controls.Add(this.m_toolbar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLogReportView";
            this.Text = "frmLogReportViewer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLogReportView_FormClosing);
            this.Enter += new System.EventHandler(this.frmLogReportView_Enter);
            this.Leave += new System.EventHandler(this.frmLogReportView_Leave);
            this.m_toolbar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
