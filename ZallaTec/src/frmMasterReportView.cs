/*
 * Shows a report in a single shared viewer form, with its own toolbar for printing, searching,
 * changing the font, flipping page orientation, picking columns and exporting. Callers set Report
 * and the RedrawMethod, SetOrientationMethod and ExportToExcel delegates, call RenderReport to
 * bind the report and load the viewer's language, then show the form through GetInstance and Open.
 * Toolbar handlers act on m_stiViewerCtrl.Report and call back through the delegates to rebuild it
 * before rendering again. m_font and m_orientation keep the user's current choices between clicks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using BrabeTro;
using NorreTra.Reports;
using DrasaNix;
using Utility;
using TelneBex;

namespace ZallaTec
{
    public partial class frmMasterReportView : EnterpriseTemplate
    {
        /// <summary>
        /// Report set by the caller; its Tag is cast to EnumReports both in RenderReport and in the
        /// column picker, so it must hold an EnumReports value.
        /// </summary>
        Stimulsoft.Report.StiReport m_curReport;
        RedrawReport _redrawMethod;        
        SetPageOrientation m_SetPageOrientation;
        /// <summary>
        /// Current page orientation that the orientation button toggles; it is re-read from the
        /// first compiled page each time the form is entered.
        /// </summary>
        Stimulsoft.Report.Components.StiPageOrientation m_orientation;
        /// <summary>
        /// Null until the user confirms a font in ChangeFont; the font dialog then starts from this
        /// value.
        /// </summary>
        Font m_font;

        /// <summary>
        /// Metodo que exporta el reporte al formato de excel seleccionado en el control SaveFile.Filter
        /// </summary>
        public ExportToExcelMethod ExportToExcel { get; set; }

        /// <summary>
        /// Metodo que actualiza el render de del reporte
        /// </summary>
        public RedrawReport RedrawMethod { set { _redrawMethod = value; } get { return _redrawMethod; } }

        /// <summary>
        /// Called by the orientation button with no null check, so it must be assigned before that
        /// button can be clicked.
        /// </summary>
        public SetPageOrientation SetOrientationMethod { set { m_SetPageOrientation = value; } get { return m_SetPageOrientation; } }
                
        public Stimulsoft.Report.StiReport Report { get { return m_curReport; } set { m_curReport = value; } }

        /// <summary>
        /// Valor que indica si el boton de orientacion está o no condicionado
        /// </summary>
        internal void EnableOrientationBtn(bool bValue)
        {
            m_cmdOrientation.Enabled = bValue;
        }

        public frmMasterReportView()
        {
            InitializeComponent();
            // Without this the disabled orientation button would draw a gradient fill instead of a
            // transparent background.
            m_cmdOrientation.StyleDisabled.GradientInfo.Style = GradientStyle.None;
            m_cmdOrientation.StyleDisabled.GradientInfo.Color1 = System.Drawing.Color.Transparent;
        }

        #region Patrones de diseño
        /// <summary>
        /// Lazily creates the shared form and hands back that same form on every later call until
        /// ClearInstance resets it.
        /// </summary>
        public static frmMasterReportView GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmMasterReportView();
            }
            return m_instance;
        }

        /// <summary>
        /// Both Open overloads use m_instance directly, so GetInstance must run first; this one
        /// shows the form modally.
        /// </summary>
        public static void Open()
        {
            m_instance.ShowDialog();
        }

        public static void Open(Form parent)
        {
            // Normal state is set before attaching to the MDI parent; the Enter handler maximizes
            // it once it gets focus.
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();

            //The show doesn't show it
            m_instance.Activate();
        }

        /// <summary>
        /// Drops the shared reference so the next GetInstance builds a new form.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;
        }
        #endregion                

        private static frmMasterReportView m_instance;                

        /// <summary>
        /// Nothing changes if the dialog is cancelled; the font dialog is limited to sizes 8 to 10.
        /// </summary>
        private void ChangeFont()
        {
            m_fontDialog.Font = m_font;

            if (m_fontDialog.ShowDialog() == DialogResult.OK)
            {
                m_font = m_fontDialog.Font;
                // RedrawMethod runs first, and only then does AssignFont edit the compiled
                // report's components, so the new font is set on the components it leaves in place
                // before the final Render.
                RedrawMethod();
                AssignFont();                
                m_stiViewerCtrl.Refresh();                
                m_stiViewerCtrl.Report.Render();
            }
        }

        private void AssignFont()
        {
            // Only text components are touched: names starting m_txtCol get m_font, names starting
            // m_titleLbl get a bold copy (for example m_titleLbl2 becomes bold), and all others
            // keep their font.
            foreach (Stimulsoft.Report.Components.StiComponent comp in m_stiViewerCtrl.Report.CompiledReport.GetComponents())
            {
                if (comp is Stimulsoft.Report.Components.StiText)
                {
                    if (comp.Name.StartsWith("m_txtCol"))
                        (comp as Stimulsoft.Report.Components.StiText).Font = m_font;
                    else if (comp.Name.StartsWith("m_titleLbl"))
                        (comp as Stimulsoft.Report.Components.StiText).Font = new Font(m_font, FontStyle.Bold);
                }
            }
        }

        /// <summary>
        /// Binds m_curReport to the viewer, hides the column picker for the single-employee report,
        /// and writes the matching localization resource to a new temp file so the viewer can load
        /// it from disk.
        /// </summary>
        public void RenderReport(DataSet dataSet)
        {
            string file = Path.GetTempFileName();
            m_stiViewerCtrl.Report = m_curReport;

            if (((EnumReports)m_curReport.Tag) == EnumReports.CrSingleEmployee)
            {
                m_cmdColumns.Visible = false;
            }
            else
            {
                m_cmdColumns.Visible = true;
            }

            string lng = Utility.UserSettings.UserSettings.Language;

            // Only "es" and "es-ES" choose Spanish; any other value, including null, falls back to
            // English.
            if (lng == "es" || lng == "es-ES")
                File.WriteAllText(file, Properties.Resources.es);
            else
                File.WriteAllText(file, Properties.Resources.en);

            Stimulsoft.Base.Localization.StiLocalization.Load(file);
        } 

        /// <summary>
        /// Excel exports get settings with ExportDataOnly; every other format passes null settings
        /// to ExportDocument.
        /// </summary>
        private void ExportReport(Stimulsoft.Report.StiExportFormat expFormat, string szFilter, string szName)
        {
            Stimulsoft.Report.Export.StiExcelExportSettings settings = null;            

            if (expFormat == Stimulsoft.Report.StiExportFormat.Excel)
            {
                settings= new Stimulsoft.Report.Export.StiExcelExportSettings();
                settings.ExportDataOnly = true;
            }

            m_saveFileDial.Filter = szFilter;
            m_saveFileDial.FileName = szName;

            // Any dialog result other than Cancel goes on to export.
            if (m_saveFileDial.ShowDialog() != DialogResult.Cancel)
            {                
                // When ExportToExcel is set it alone writes the chosen path and the viewer's own
                // export is skipped.
                if ((expFormat == Stimulsoft.Report.StiExportFormat.Excel)
                    && (ExportToExcel != null))
                {
                    ExportToExcel(m_saveFileDial.FileName);
                    return;
                }

                // OpenFile opens the file picked in the dialog and the current viewer report is
                // written into that stream.
                Stream stream = m_saveFileDial.OpenFile();
                m_stiViewerCtrl.Report.ExportDocument(expFormat, stream, settings);
                stream.Close();
                stream.Dispose();
            }
        }

        #region Botonera y eventos del formulario

        /// <summary>
        /// Reads Pages[0] of the compiled report, so a report must already be bound and compiled
        /// before the form gets focus.
        /// </summary>
        private void frmMasterReportView_Enter(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;

            // identificacion del tipo de orientacion
            if (m_stiViewerCtrl.Report.CompiledReport.Pages[0].Orientation == Stimulsoft.Report.Components.StiPageOrientation.Landscape)
            {
                m_orientation = Stimulsoft.Report.Components.StiPageOrientation.Landscape;
                m_cmdOrientation.Icon = Properties.Resources.crp_horizontal;
            }
            else
            {
                m_orientation = Stimulsoft.Report.Components.StiPageOrientation.Portrait;
                m_cmdOrientation.Icon = Properties.Resources.crp_vertical;
            }
        }

        /// <summary>
        /// Restores Normal state when focus leaves or the form closes, undoing the maximize done on
        /// Enter.
        /// </summary>
        private void frmMasterReportView_Leave(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
        }

        private void frmMasterReportView_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
        }

        private void m_cmdOrientation_Click(object sender, EventArgs e)
        {
            Stimulsoft.Report.Components.StiPageOrientation value;

            // Landscape flips to Portrait; any other value flips to Landscape, and the icon
            // follows the new value.
            if (m_orientation == Stimulsoft.Report.Components.StiPageOrientation.Landscape)
            {
                value = Stimulsoft.Report.Components.StiPageOrientation.Portrait;
                m_cmdOrientation.Icon = Properties.Resources.crp_vertical;
            }
            else
            {
                value = Stimulsoft.Report.Components.StiPageOrientation.Landscape;
                m_cmdOrientation.Icon = Properties.Resources.crp_horizontal;
            }

            m_orientation = value;
            // The caller's delegate applies the orientation before the viewer renders again.
            m_SetPageOrientation(value);
            m_stiViewerCtrl.Report.Render();
        }

        private void m_cmdExcelExp_Click(object sender, EventArgs e)
        {
            // Each export passes a localized file filter and uses the form's caption as the
            // suggested file name.
            ExportReport(Stimulsoft.Report.StiExportFormat.Excel, TelneBex.Idioma.Reporte.ExcelExport, this.Text);
        }

        private void m_cmdWordExp_Click(object sender, EventArgs e)
        {
            ExportReport(Stimulsoft.Report.StiExportFormat.RtfWinWord, TelneBex.Idioma.Reporte.WordExport, this.Text);
        }

        private void m_cmdPdfExp_Click(object sender, EventArgs e)
        {
            ExportReport(Stimulsoft.Report.StiExportFormat.Pdf, TelneBex.Idioma.Reporte.PDFExport, this.Text);
        }

        private void m_cmdTxtExp_Click(object sender, EventArgs e)
        {
            ExportReport(Stimulsoft.Report.StiExportFormat.Text, TelneBex.Idioma.Reporte.TxtExport, this.Text);
        }

        private void m_cmdHtmlExp_Click(object sender, EventArgs e)
        {
            ExportReport(Stimulsoft.Report.StiExportFormat.Html, TelneBex.Idioma.Reporte.HtmlExport, this.Text);
        }

        private void m_cmdRtf_Click(object sender, EventArgs e)
        {
            ExportReport(Stimulsoft.Report.StiExportFormat.RtfTabbedText, TelneBex.Idioma.Reporte.RtfExport, this.Text);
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
            m_stiViewerCtrl.InvokeToolFind();
        }

        private void m_cmdPrint_Click(object sender, EventArgs e)
        {
            // Passing true asks the user for print options before printing.
            m_stiViewerCtrl.Report.Print(true);
        }

        private void m_cmdColumns_Click(object sender, EventArgs e)
        {
            frmReportColumnSelection frm = frmReportColumnSelection.GetInstance();
            frm.CurrentReport = ((EnumReports)m_curReport.Tag);
           
            // Current checked flags and names come from the settings form's report, so the dialog
            // starts from the user's last choice.
            bool[] columnsChecked = frmMasterReportSettings.GetInstance().CurrentReport.ViewCols;
            string[] columnNames = frmMasterReportSettings.GetInstance().CurrentReport.ColumnNames;
            frm.Columns = CheckColumn.CreateCheckColumns(columnNames, columnsChecked);
            frm.AcceptBtnClick += new AcceptBtnClickEventHandler(frm_AcceptBtnClick);           
            frmReportColumnSelection.Open();
        }

        private void frm_AcceptBtnClick(CheckColumn[] columns)
        {
            // Copies checked states back by index, so columns must be in the same order as
            // ViewCols and no longer than it.
            for (int i = 0; i < columns.Length; i++)
                frmMasterReportSettings.GetInstance().CurrentReport.ViewCols[i] = columns[i].Checked;

            // Rebuilds the report so the chosen columns show.
            _redrawMethod();
        }
        #endregion
    }
}
