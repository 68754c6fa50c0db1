/*
 * Shows a caller-supplied Stimulsoft report in a single shared form, with a toolbar for print,
 * find, font, page orientation, column choice and exports. Callers get the form through
 * GetInstance, assign Report and the delegates, call RenderReport, then open it modally or as an
 * MDI child. Font, orientation and column changes call back into the caller's delegates and then
 * re-render the viewer's report. Entering the form reads the first compiled page's orientation
 * into m_orientation, which the orientation button then toggles. All exports share one routine
 * that asks for a file and either hands Excel to the caller's delegate or streams the document
 * through Stimulsoft.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrabeTro;
using Stimulsoft.Report;
using Stimulsoft.Report.Export;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Viewer;
using TelneBex;
using TelneBex.Idioma;
using NorreTra.Reports;
using Utility.UserSettings;

namespace ZallaTec
{
    public partial class frmPayrollReportViewer : EnterpriseTemplate
    {
        /// <summary>
        /// Report shown by the viewer; its Tag is cast to EnumReports when the columns button is
        /// clicked, so it has to hold that enum value.
        /// </summary>
        private StiReport m_curReport;

        /// <summary>
        /// Called with no null check after a font or column change, so it must be set before those
        /// buttons are used.
        /// </summary>
        private RedrawReport _redrawMethod;
        /// <summary>
        /// Invoked with no null check by the orientation button, before the report is re-rendered.
        /// </summary>
        private SetPageOrientation m_SetPageOrientation;
        /// <summary>
        /// Orientation the button currently shows; seeded on Enter from the first compiled page and
        /// flipped on each orientation click.
        /// </summary>
        private StiPageOrientation m_orientation;
        private string[] columns;
        /// <summary>
        /// Stays null until the user picks a font; ChangeFont passes it to the dialog as the
        /// starting font.
        /// </summary>
        private Font m_font;
        /// <summary>
        /// When set, replaces Stimulsoft's Excel export and receives the chosen file path.
        /// </summary>
        private ExportToExcelMethod _exportToExcel;

        //Singleton
        private static frmPayrollReportViewer m_instance;
        internal StiViewerControl m_stiViewerCtrl;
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
        private SaveFileDialog m_saveFileDial;
        private FontDialog m_fontDialog;
        private DrasaNix.Separator separator4;
        private DrasaNix.LiteButton m_cmdClose;
        private DrasaNix.Separator separator3;
        private DrasaNix.LiteButton m_cmdHtmlExp;
        private DrasaNix.LiteButton m_cmdRtf;

        public frmPayrollReportViewer()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Gives the disabled orientation button a flat, transparent look for when
            // EnableOrientationBtn(false) turns it off.
            this.m_cmdOrientation.StyleDisabled.GradientInfo.Style = DrasaNix.GradientStyle.None;
            this.m_cmdOrientation.StyleDisabled.GradientInfo.Color1 = System.Drawing.Color.Transparent;
        }        

        public static frmPayrollReportViewer GetInstance()
        {
            // Created lazily; after ClearInstance nulls the field, the next call builds a fresh
            // form.
            if (m_instance == null)
                m_instance = new frmPayrollReportViewer();
            return m_instance;
        }

        public static void Open()
        {            
            // Expects GetInstance to have created the instance first.
            m_instance.ShowDialog();
        }

        /// <summary>
        /// Opens the viewer as a child of the given parent form
        /// </summary>
        /// <param name="parent"></param>
        public static void Open(Form parent)
        {
            // Opens in Normal state; the Enter handler maximizes it once it gets focus.
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        public ExportToExcelMethod ExportToExcel
        {
            get { return _exportToExcel; }
            set { _exportToExcel = value; }
        }

        public RedrawReport RedrawMethod
        {
            get { return _redrawMethod; }
            set { _redrawMethod = value; }
        }

        public SetPageOrientation SetOrientationMethod
        {
            get { return m_SetPageOrientation; }
            set { m_SetPageOrientation = value; }
        }

        public StiReport Report
        {
            get { return m_curReport; }
            set { m_curReport = value; }
        }

        public string[] Columns
        {
            set
            {
                this.columns = value;
            }
            get
            { return columns; }            
        }

        public bool[] ViewColumnFlags
        {
            // Returns a new array of three true flags on every read, whatever the report.
            get { return new bool[] { true, true, true }; }
        }

        /// <summary>
        /// Puts the current report into the viewer and loads Stimulsoft's UI localization to match
        /// the user's language.
        /// </summary>
        public void RenderReport(DataSet dataSet)
        {
            string reportFileName = Path.GetTempFileName();
            m_stiViewerCtrl.Report = m_curReport;

            string lang = UserSettings.Language;
            // "es" or "es-ES" selects the Spanish text; any other value, including null, gets
            // English.
            if (lang == "es" || lang == "es-ES")
                File.WriteAllText(reportFileName, Properties.Resources.es);
            else
                File.WriteAllText(reportFileName, Properties.Resources.en);

            // Load takes a file path, so the resource text is first written to a temp file.
            Stimulsoft.Base.Localization.StiLocalization.Load(reportFileName);
        }

        internal void EnableOrientationBtn(bool bValue)
        {
            m_cmdOrientation.Enabled = bValue;
        }

        void ChangeFont()
        {
            m_fontDialog.Font = m_font;
            // The designer limits the dialog to sizes 8 to 10.
            if (m_fontDialog.ShowDialog() == DialogResult.OK)
            {
                m_font = m_fontDialog.Font;
                // AssignFont runs after the redraw, so the new font lands on whatever compiled
                // report the redraw leaves; Render then rebuilds the pages with it.
                this.RedrawMethod();
                AssignFont();
                m_stiViewerCtrl.Refresh();
                m_stiViewerCtrl.Report.Render();
            }
        }

        void AssignFont()
        {
            // Only StiText components change: names starting "m_txtCol" get the chosen font, names
            // starting "m_titleLbl" get a bold copy, all others keep theirs.
            foreach (StiComponent cmp in m_stiViewerCtrl.Report.CompiledReport.GetComponents())
            {
                if (cmp is StiText)
                {
                    if (cmp.Name.StartsWith("m_txtCol"))
                        (cmp as StiText).Font = m_font;
                    else if (cmp.Name.StartsWith("m_titleLbl"))
                        (cmp as StiText).Font = new Font(m_font, FontStyle.Bold);
                }
            }
        }

        /// <summary>
        /// Read only when building the Excel export settings.
        /// </summary>
        public bool ExportDataOnly { get; set;}

        void ExportReport(StiExportFormat expFormat, string filter, string name)
        {
            // Settings exist only for Excel2007; every other format passes null settings to
            // ExportDocument.
            StiExcelExportSettings stiSetting = null;
            if (expFormat == StiExportFormat.Excel2007)
            {
                stiSetting = new StiExcelExportSettings();
                stiSetting.ExportDataOnly = ExportDataOnly;
                stiSetting.UseOnePageHeaderAndFooter = false;
                stiSetting.ExportPageBreaks = false;
                stiSetting.ExportObjectFormatting = false;
            }

            m_saveFileDial.Filter = filter;
            m_saveFileDial.FileName = name;            
            // Any result except Cancel goes ahead with the export.
            if (m_saveFileDial.ShowDialog() != DialogResult.Cancel)
            {
                try
                {
                    // Excel with a delegate set skips Stimulsoft entirely, so the settings built
                    // above go unused in that case.
                    if (expFormat == StiExportFormat.Excel2007 && this._exportToExcel != null)
                        this._exportToExcel(m_saveFileDial.FileName);
                    else
                    {
                        Stream oStream = m_saveFileDial.OpenFile();
                        m_stiViewerCtrl.Report.ExportDocument(expFormat, oStream, stiSetting);
                        oStream.Close();
                        oStream.Dispose();
                    }                    
                }
                catch(Exception exc)
                {
                    // Errors are shown in a box titled with the form caption and not rethrown.
                    MessageBox.Show(exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        
        private void frmMasterReportView_Enter(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            // Needs a compiled report with at least one page; any orientation other than Landscape
            // is treated as Portrait.
            if (m_stiViewerCtrl.Report.CompiledReport.Pages[0].Orientation == StiPageOrientation.Landscape)
            {
                m_orientation = StiPageOrientation.Landscape;
                this.m_cmdOrientation.Icon = Properties.Resources.crp_horizontal;
            }
            else
            {
                m_orientation = StiPageOrientation.Portrait;
                this.m_cmdOrientation.Icon = Properties.Resources.crp_vertical;
            }            
        }

        private void frmMasterReportView_Leave(object sender, EventArgs e)
        {
            // Undoes the maximize done in the Enter handler.
            this.WindowState = FormWindowState.Normal;
        }

        private void frmMasterReportView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Leaves the form in Normal state when it closes.
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Example: with m_orientation Landscape, a click sets Portrait and the vertical icon,
        /// passes Portrait to the caller's delegate, then re-renders.
        /// </summary>
        private void m_cmdOrientation_Click(object sender, EventArgs e)
        {
            StiPageOrientation newOrientation;
            if (m_orientation == StiPageOrientation.Landscape)
            {
                newOrientation = StiPageOrientation.Portrait;
                this.m_cmdOrientation.Icon = Properties.Resources.crp_vertical;
            }
            else
            {
                newOrientation = StiPageOrientation.Landscape;
                this.m_cmdOrientation.Icon = Properties.Resources.crp_horizontal;
            }
            m_orientation = newOrientation;
            m_SetPageOrientation(newOrientation);
            m_stiViewerCtrl.Report.Render();
        }

        private void m_cmdExcelExp_Click(object sender, EventArgs e)
        {
            // Each export button passes the form caption as the default file name and a resource
            // filter string for its format.
            this.ExportReport(StiExportFormat.Excel2007, Reporte.ExcelExport, this.Text);
        }

        private void m_cmdWordExp_Click(object sender, EventArgs e)
        {
            this.ExportReport(StiExportFormat.Word2007, Reporte.WordExport, this.Text);
        }

        private void m_cmdPdfExp_Click(object sender, EventArgs e)
        {
            this.ExportReport(StiExportFormat.Pdf, Reporte.PDFExport, this.Text);
        }

        private void m_cmdTxtExp_Click(object sender, EventArgs e)
        {
            this.ExportReport(StiExportFormat.Text, Reporte.TxtExport, this.Text);
        }

        private void m_cmdRtf_Click(object sender, EventArgs e)
        {
            this.ExportReport(StiExportFormat.Rtf, Reporte.RtfExport, this.Text);
        }

        private void m_cmdHtmlExp_Click(object sender, EventArgs e)
        {
            this.ExportReport(StiExportFormat.Html, Reporte.HtmlExport, this.Text);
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
            // The viewer's own toolbar is hidden in the designer, so this button opens its find
            // tool directly.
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
            frm.CurrentReport = (EnumReports)m_curReport.Tag;
            // Flags and names come from the payroll settings form's current report, not from this
            // viewer.
            bool[] viewColFlags = frmTimePayrollSettings.GetInstance().CurrentReport.ViewCols;
            string[] baseCols = frmTimePayrollSettings.GetInstance().CurrentReport.ColumnNames;
            // Only MasterCards gets a filled column list and the accept handler; other reports
            // open the selection form without them.
            if (frm.CurrentReport == EnumReports.MasterCards)
            {
                frm.Columns = CheckColumn.CreateCheckColumns(baseCols, viewColFlags);
                frm.AcceptBtnClick += new AcceptBtnClickEventHandler(frm_AcceptBtnClick);
            }
            frmReportColumnSelection.Open();
        }

        private void frm_AcceptBtnClick(CheckColumn[] columns)
        {
            // Writes flags by position, so the columns must come in the same order as ViewCols;
            // more columns than flags would throw IndexOutOfRangeException.
            for (int i = 0; i < columns.Length; i++)
            {
                frmTimePayrollSettings.GetInstance().CurrentReport.ViewCols[i] = columns[i].Checked;
            }
            // Redraws so the report picks up the new visible columns.
            this.RedrawMethod();
        }

    }
}
