/*
 * Shows a Stimulsoft report in a WinForms window and fits its column layout to the data and the
 * user's choices. The caller sets the report through CurrentReport, whose Tag picks the per-report
 * layout rules, and also sets the data set, the title and the added column captions. ViewReport
 * then runs SetReport, which assigns the report and loads localization, registers the data and
 * compiles, fills header variables, and lays out the columns. RedrawReport places the numbered
 * title and text components from left to right, using m_addCols for captions and m_bViewCols for
 * visibility, and then picks portrait or landscape from the total width. Toolbar handlers export,
 * print, search, toggle orientation, change the column font and open the column selector, and an
 * accepted selection reruns the whole setup.
 */
using System;
using System.IO;
using System.Data;
using System.Web.UI;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using DrasaNix;
using BrabeTro;
using Stimulsoft.Base.Localization;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Design;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Export;
using Stimulsoft.Report.Viewer;
using NorreTra.Reports;
using Communication;
using BD;
using Utils;

namespace ZallaTec
{
    /// <summary>
    /// Holds one report at a time in m_curReport. Most layout code compares that report's Tag
    /// against fixed report names to decide column counts and special handling, so the Tag must be
    /// set before the report is assigned.
    /// </summary>
    public class frmGenericReportViewer : TelneBex.EnterpriseTemplate
    {
        #region member's region
        /// <summary>
        /// Set through RDataSet. Its HasRows decides in ViewReport whether the report is built at
        /// all, and ConnectDB registers its DataSet with the report.
        /// </summary>
        private ReportDataSet m_reportDataSet;
        /// <summary>
        /// Created in the constructor. ViewReport checks its HasErrors before building and closes
        /// its reader afterwards.
        /// </summary>
        private IDB m_dbRdr;
        /// <summary>
        /// Zoom percentage that HeaderText applies to the viewer after each setup.
        /// </summary>
        private const int m_nZoom = 80;
        /// <summary>
        /// Orientation last applied by SetOrientation. The orientation button reads it to choose
        /// the opposite one, and until SetOrientation first changes a page it holds the enum's
        /// default value.
        /// </summary>
        private StiPageOrientation m_orientation;
        private const int m_nBuffSize=1024;
        /// <summary>
        /// Column count that RedrawReport uses for the "EnumReports.Incidents" report.
        /// </summary>
        private const int m_nFingerPrints=10;
        /// <summary>
        /// The report being shown. It is set through CurrentReport and handed to the viewer control
        /// in AssignReport.
        /// </summary>
        private StiReport m_curReport;
        /// <summary>
        /// Title text that HeaderText puts in the "Title" report variable. The export handlers also
        /// use it to build the suggested file name.
        /// </summary>
        private string m_szTitle=string.Empty;
        private string m_szFrom=string.Empty;
        private string m_szTo=string.Empty;
        /// <summary>
        /// Eight slots for added column captions. Every slot starts with an empty name, which marks
        /// it as unused.
        /// </summary>
        private ReportColumnView[] m_addCols=new ReportColumnView[8];
        /// <summary>
        /// Visibility per column position, up to 18 columns. All columns start visible.
        /// </summary>
        private bool[] m_bViewCols=new bool[18];
        /// <summary>
        /// Font for column data texts. It starts as Arial 8, is replaced from the font dialog in
        /// ChangeFont, and AsignFont applies it.
        /// </summary>
        private Font m_font=new Font("Arial",8);
        private List<Terminal> m_terminals=new List<Terminal>();
        
        /// <summary>
        /// Builds the controls first, then creates the database reader and resets both column
        /// arrays, so every column starts visible and every added-column slot starts empty.
        /// </summary>
        public frmGenericReportViewer()
        {
            InitializeComponent();
            m_dbRdr=IDB.Create();             
            for(int i=0;i<m_bViewCols.Length;i++)
                m_bViewCols[i]=true;

            // Each slot gets its own object, so RedrawReport can read Name on any slot it reaches
            // without a null check.
            for (int i = 0; i < m_addCols.Length; i++)
                m_addCols[i] = new ReportColumnView(string.Empty, string.Empty, true);
        }

        #endregion member's region

        #region properties

        public string ToComboText
        {
            get{ return m_szTo;}
            set{ m_szTo=value;}
        }

        public string Titlee
        {
            get{ return m_szTitle;}
            set{ m_szTitle=value;}
        }

        public double ColMargin
        {
            get { return 0.125; }
        }

        public int MonthCount
        {
            get { return 12; }
        }

        public double CmInInch
        {
            get{return 2.54;}
        }

        /// <summary>
        /// Widest total column width that RedrawReport still treats as fitting a portrait page. It
        /// matches the 19 that SetOrientation gives components in portrait.
        /// </summary>
        public double DefaultPortraitWidth
        {
            get{return 19;}
        }

        /// <summary>
        /// Write-only. Besides storing the report, it decides whether the column-selection button
        /// can be used for it.
        /// </summary>
        public StiReport CurrentReport
        {
            set
            {
                m_curReport = value;
                // Tag is read as a string here, so the report's Tag must be set before assignment.
                // The two listed reports cannot have their columns chosen.
                if (((value.Tag as string).Equals("TodayCheks")))
                    m_cmdColumns.Enabled = false;
                else if (((value.Tag as string).Equals("GeneralLogWithChecksReport")))
                    m_cmdColumns.Enabled = false;
                else m_cmdColumns.Enabled = true;
            }
        }

        /// <summary>
        /// The getter returns the live array, so a caller that changes an entry changes what the
        /// next RedrawReport shows.
        /// </summary>
        public ReportColumnView[] Columns
        {
            get{return m_addCols;}
            set
            {
                // Values are copied into the existing eight slots. A longer array throws, and a
                // shorter one leaves the later slots unchanged.
                for (int i = 0; i < value.Length; i++)
                    m_addCols[i] = value[i];
            }
        }

        /// <summary>
        /// Returns each arithmetic operator with its zero-based position. For example, "a+b*c"
        /// gives ('+', 1) and ('*', 3). An empty name gives an empty array.
        /// </summary>
        private Pair[] FindOperators(string szName)
        {
            char[] chOps = new char[] { '+', '-', '*', '/' };
            int nPos = 0;
            List<Pair> lstPairs = new List<Pair>();
            foreach (char ch in szName.ToCharArray())
            {
                if (Array.IndexOf(chOps, ch) != -1)
                    lstPairs.Add(new Pair(ch, nPos));

                ++nPos;
            }
            return lstPairs.ToArray();
        }

        /// <summary>
        /// The setter replaces the array rather than copying values into it. RedrawReport indexes
        /// it up to the report's column count, at most 15, so a replacement must be at least that
        /// long.
        /// </summary>
        public bool[] ViewColumnFlags
        {
            get { return m_bViewCols; }
            set{ m_bViewCols=value;}
        }

        public string FromComboText
        {
            get{ return m_szFrom;}
            set{ m_szFrom=value;}
        }

        /// <summary>
        /// Write-only. It must be set before ViewReport, which reads HasRows from it.
        /// </summary>
        public ReportDataSet RDataSet
        {
            set{ m_reportDataSet = value; }
        }
        #endregion properties

        #region public methods
        public void Open()
        {
            ShowDialog();
        }

        /// <summary>
        /// Shows the viewer as a non-modal MDI child, while Open() with no arguments shows it as a
        /// modal dialog.
        /// </summary>
        public void Open(System.Windows.Forms.Form parent)
        {
            WindowState = FormWindowState.Normal;
            MdiParent = parent;
            this.Show();
            this.Activate();
        }

        /// <summary>
        /// Closing a payroll report restores the payroll settings window to normal size.
        /// </summary>
        protected override void ClearInstance() {
            // Other report names, and a Tag that is null or not a string, match no case and leave
            // the payroll settings window as it is.
            switch (m_curReport.Tag as string) {
                case "PayrollReport":
                case "EventPayrollReport":
                    frmTimePayrollSettings.GetInstance().WindowState = FormWindowState.Normal;
                    break;
            }
        }

        /// <summary>
        /// Entry point that builds and shows the report once CurrentReport, RDataSet and the title
        /// are set. True means the report was set up; false means the data set had no rows.
        /// </summary>
        public bool ViewReport()
        {
            bool bRes = true;
            // On a database error the message is shown and the method returns early, so the reader
            // is not closed on this path.
            if (m_dbRdr.HasErrors)
            {
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return bRes;
            }

            // With no rows the report is not set up and false is returned. The reader is closed in
            // both cases.
            if (m_reportDataSet.HasRows)
                SetReport(bRes);
            else
                bRes = false;

            m_dbRdr.CloseReader();
            return bRes;
        }
        #endregion public methods

        /// <summary>
        /// Repositions the columns of the compiled report, applies visibility, chooses the
        /// orientation from the resulting width and renders. Every lookup goes through
        /// CompiledReport, so ConnectDB must have compiled the report first.
        /// </summary>
        internal void RedrawReport()
        {
            // nReports is the number of numbered column pairs ("m_titleLbl1", "m_txtCol1" and so
            // on) the loop walks. For example, "EnumReports.Employees" walks 11 columns, of which
            // 3 are fixed and up to 8 take captions from m_addCols. A Tag matching no case leaves
            // 0, so the loop does not run.
            int nReports = 0;
            switch (m_curReport.Tag as string)
            {
                case "EnumReports.Employees":
                    nReports = 11; break;
                case "EnumReports.StandardHours":
                    nReports = 15; break;
                case "EnumReports.Schedules":
                    nReports = 11; break;
                case "EnumReports.Calendrs":
                    nReports = 11; break;
                case "EnumReports.Incidents":
                    nReports = m_nFingerPrints; break;
                case "EnumReports.IncidenciasFechas":
                    nReports = 7; break;
                case "EnumReports.Costs":
                    nReports = 5; break;
                case "EnumReports.TerminalsDifferences":
                    nReports = 9; break;
                case "TodayCheks":
                    nReports = 11; break;
                case "GeneralLogWithChecksReport":
                    nReports = 6; break;
                case "AccrualsReport":
                    nReports = 5; break;
                case "PayrollReport":
                    nReports = 6; break;
                case "EventPayrollReport":
                    nReports = 12; break;
            }
            // dXPos starts at the left edge of the first title and grows by the width of each
            // visible column, so after the loop it is the right edge of the last visible column.
            // For example, a left edge of 0.5 and five visible columns of 2.0 give 10.5.
            double dXPos = -1;
            // Starting from the first title's left edge in the compiled template keeps the
            // template's left margin.
            dXPos = m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_titleLbl1").Left;
            StiText lbl = null, txt = null;
            // Reports not listed in GetDefaultColsCount get 0, so every column may take an added
            // caption.
            int nDefaultColsCount = GetDefaultColsCount(m_curReport.Tag as string);
            // Example of how j moves for Employees: slots 0 and 1 are named and slot 2 is empty.
            // Columns 4 and 5 (i of 3 and 4) take the slot 0 and slot 1 captions. Column 6 finds
            // slot 2 empty, so j stays at 2, and every later column tests that same empty slot and
            // keeps its template caption.
            for (int i = 0, j = 0; i < nReports; i++)
            {
                lbl = m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_titleLbl" + (i + 1).ToString()) as StiText;
                // Each column has a title label and a data text named by its 1-based position, for
                // example "m_titleLbl3" and "m_txtCol3". Both are placed at the running position
                // before its width is added.
                txt = m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString()) as StiText;
                lbl.Left = dXPos;
                txt.Left = dXPos;
                // Columns past the report's fixed ones take their captions from m_addCols in
                // order. j moves on only for those columns and only when the slot has a name,
                // whether the column is shown or hidden.
                if (i > nDefaultColsCount - 1 && m_addCols[j].Name.Length > 0)
                {
                    // EventPayrollReport captions are used whole, while other reports drop the
                    // first two characters of the slot name, so "c_Hours" shows as "Hours". Names
                    // for those other reports therefore need at least two characters.
                    if (m_bViewCols[i])
                    {
                        // Tag is compared with object Equals here, so only a string with exactly
                        // this value matches.
                        if ((m_curReport.Tag).Equals("EventPayrollReport"))
                        {
                            // Only in EventPayrollReport do columns 5 to 12 (i from 4 to 11) carry
                            // four sub-texts with the suffixes a to d. These must follow the main
                            // text's width, position and enabled state.
                            if (i > 3 && i < 12)
                            {
                                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "a").Width = txt.Width;
                                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "a").Left = txt.Left;
                                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "a").Enabled = lbl.Enabled;
                                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "b").Width = txt.Width;
                                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "b").Left = txt.Left;
                                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "b").Enabled = lbl.Enabled;
                                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "c").Width = txt.Width;
                                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "c").Left = txt.Left;
                                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "c").Enabled = lbl.Enabled;
                                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "d").Width = txt.Width;
                                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "d").Left = txt.Left;
                                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "d").Enabled = lbl.Enabled;
                            }
                            double dRight = 0;
                            // The totals texts and panels move so that their right edge meets the
                            // left edge of m_txtCol5. For example, m_txtCol5 at 8.0 and
                            // txtTotalWeekly 3.0 wide put all eight at 5.0.
                            dRight = m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol5").Left - m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("txtTotalWeekly").Width;
                            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("txtTotalWeekly").Left = dRight;
                            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("txtTotalMonthly").Left = dRight;
                            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("txtSelectionTotal").Left = dRight;
                            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("txtValuation").Left = dRight;
                            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("pnlWeekly").Left = dRight;
                            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("pnlMonthly").Left = dRight;
                            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("pnlSelectionTotal").Left = dRight;
                            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("pnlValuation").Left = dRight;
                            (lbl as StiSimpleText).TextValue = m_addCols[j].Name;
                        }
                        else (lbl as StiSimpleText).TextValue = m_addCols[j].Name.Substring(2);
                        // CalculateColumnWidth returns 2.0 for any text, so each added visible
                        // column is 2.0 wide.
                        lbl.Width = CalculateColumnWidth(lbl);
                        // The data text takes its title's width, so values stay aligned under
                        // their caption.
                        txt.Width = lbl.Width;
                    }
                    else if ((m_curReport.Tag).Equals("EventPayrollReport"))
                        if (i > 3 && i < 12)
                        {
                            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "a").Enabled = false;
                            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "b").Enabled = false;
                            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "c").Enabled = false;
                            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "d").Enabled = false;
                        }
                    // j is incremented here, inside the added-column branch, so hidden added
                    // columns still use up their m_addCols slot.
                    j++;
                }
                // Every column, fixed or added, takes its visibility from the flag at its own
                // position i, not from j.
                txt.Enabled = m_bViewCols[i];
                lbl.Enabled = m_bViewCols[i];
                if ((m_curReport.Tag).Equals("EventPayrollReport"))
                    if (i > 3 && i < 12)
                        SwitchColumns(i);
                // A hidden column adds no width, so the next visible column starts where the
                // hidden one would have. For example, with 2.0-wide columns and column 2 hidden,
                // column 3 starts 2.0 after column 1's left edge.
                if (m_bViewCols[i])
                    dXPos += lbl.Width;
            }
            // A total width of 19 or less fits a portrait page and the user may still toggle
            // orientation. Anything wider is forced to landscape with the toggle disabled. For
            // example, 10.5 gives portrait and 24.0 gives landscape.
            if (dXPos <= DefaultPortraitWidth && dXPos >= 0)
            {
                m_cmdOrientation.Enabled = true;
                SetOrientation(StiPageOrientation.Portrait);
            }
            else
            {
                m_cmdOrientation.Enabled = false;
                SetOrientation(StiPageOrientation.Landscape);
            }
            // Render again so the moved and hidden components appear in the viewer.
            m_stiViewerCtrl.Report.Render(false);
        }

        /// <summary>
        /// Sets the four sub-texts a to d of column i+1 to that column's visibility flag. For i = 4
        /// these are "m_txtCol5a" to "m_txtCol5d". RedrawReport calls it for i from 4 to 11 of
        /// EventPayrollReport, after the main text's Enabled is set.
        /// </summary>
        private void SwitchColumns(int i) {
            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "c").Enabled = m_bViewCols[i];
            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "b").Enabled = m_bViewCols[i];
            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "a").Enabled = m_bViewCols[i];
            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1).ToString() + "d").Enabled = m_bViewCols[i];
        }

        /// <summary>
        /// Runs the full build of the viewer's report. ViewReport calls it once, and
        /// frm_AcceptBtnClick calls it again after a column selection.
        /// </summary>
        private void SetReport(bool bRes)
        {
            if (bRes)
            {
                // The order matters. The report must be assigned before data is registered and
                // compiled, and the compiled report must exist before its components are renamed,
                // labelled or moved.
                AssignReport();
                ConnectDB();
                HeaderText();
                RedrawReport();
            }
            else
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Number of leading columns that are fixed in the template and never take captions from
        /// m_addCols. For StandardHours and TerminalsDifferences it equals the whole column count
        /// used in RedrawReport, so those reports use no added captions.
        /// </summary>
        private int GetDefaultColsCount(string szType)
        {
            int iCounter = 0;
            switch (szType)
            {
                case "EnumReports.Employees":
                    iCounter = 3; break;
                case "EnumReports.Schedules":
                    iCounter = 3; break;
                case "EnumReports.StandardHours":
                    iCounter = 15; break;
                case "EnumReports.TerminalsDifferences":
                    iCounter = 9; break;
                case "EventPayrollReport":
                    iCounter = 4; break;
            }
            return iCounter;
        }

        private void BtnOrientationSetEnabledAsync(bool bEnabled)
        {
            m_cmdOrientation.Enabled = bEnabled;
        }

        private double CalculateColumnWidth(StiText stiTxt)
        {
            double dRes = 2.0;
            
            return dRes;
        }

        /// <summary>
        /// Called from RedrawReport with the orientation that the column width calls for, and from
        /// the orientation button. For EventPayrollReport the totals panels are resized on every
        /// call, while the page, components, header and footer change only when the first page's
        /// orientation differs.
        /// </summary>
        private void SetOrientation(StiPageOrientation newOrientation)
        {
            bool bEqual = false;
            if(m_curReport.Tag as string == "EventPayrollReport"){
                double dWidthCols=0, oTotHorLabel=0, dRightBound=0;
                // The right bound is 19.0 for portrait and 27.7 for landscape. The totals panels
                // stretch from txtSelectionTotal's left edge to that bound. For example, a left
                // edge of 12.0 gives 7.0 in portrait and 15.7 in landscape.
                dRightBound=newOrientation==StiPageOrientation.Portrait?19.0:27.7;
                oTotHorLabel=m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("txtSelectionTotal").Left;
                dWidthCols=dRightBound - oTotHorLabel;
                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("pnlWeekly").Width = dWidthCols;
                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("pnlMonthly").Width = dWidthCols;
                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("pnlSelectionTotal").Width = dWidthCols;
                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("pnlValuation").Width = dWidthCols;
            }
            // Components are resized, and m_orientation is updated, only when the first page's
            // orientation actually changes. A repeated call with the same value leaves the layout
            // as it is.
            if (m_stiViewerCtrl.Report.CompiledReport.Pages[0].Orientation == newOrientation)
                bEqual = true;

            if (!bEqual)
            {
                switch (newOrientation)
                {
                    case StiPageOrientation.Portrait:
                        // Portrait sets the column title panel, when present, and every first-page
                        // component to 19 wide, the same as DefaultPortraitWidth. The footer's
                        // 16.0 position is replaced when SetFooter places it from the page width.
                        m_stiViewerCtrl.Report.CompiledReport.Pages[0].Orientation = StiPageOrientation.Portrait;
                        if (m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_colTitlePanel") != null)
                            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_colTitlePanel").Width = 19;

                        m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_footContent").Left = 16.0;
                        m_cmdOrientation.Icon = global::ZallaTec.Properties.Resources.crp_vertical;
                        foreach(StiComponent item in m_stiViewerCtrl.Report.CompiledReport.Pages[0].Components)
                            item.Width = 19;
                        break;
                    case StiPageOrientation.Landscape:
                        // Landscape stretches every first-page component to the page's own width
                        // instead of a fixed number.
                        m_stiViewerCtrl.Report.CompiledReport.Pages[0].Orientation = StiPageOrientation.Landscape;
                        m_cmdOrientation.Icon = global::ZallaTec.Properties.Resources.crp_horizontal;
                        foreach(StiComponent item in m_stiViewerCtrl.Report.CompiledReport.Pages[0].Components)
                            item.Width = m_stiViewerCtrl.Report.CompiledReport.Pages[0].Width;
                        break;
                }
                // The header and footer are placed from the new page width, so they must run after
                // the orientation is set.
                SetHeader();
                SetFooter();
                m_orientation = newOrientation;
            }
        }

        /// <summary>
        /// Fits the header to the first page's current width. The title gets the width less 0.4, so
        /// a 27.7 page gives a 27.3 title, and the column title panel, when present, gets the full
        /// width.
        /// </summary>
        private void SetHeader()
        {
            StiPage stiPage = m_stiViewerCtrl.Report.CompiledReport.Pages[0];
            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_repTitle").Width = stiPage.Width - 0.4;
            if (m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_colTitlePanel") != null)
                m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_colTitlePanel").Width = stiPage.Width;
            // The date label and its value are right-aligned together, leaving 1.0 before the page
            // edge. For example, a width of 27.7, a label of 2.0 and a value of 3.0 put the label
            // at 21.7 and the value at 23.7.
            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_lblDate").Left = stiPage.Width - m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_lblDate").Width - m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_dateTxt").Width - 1.0;
            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_dateTxt").Left = m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_lblDate").Left + m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_lblDate").Width;
            // The time label and value use the same placement as the date, measured from their own
            // widths.
            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_lblTime").Left = stiPage.Width - m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_lblTime").Width - m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_timeTxt").Width - 1.0;
            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_timeTxt").Left = m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_lblTime").Left + m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_lblTime").Width;
        }

        private void SetFooter()
        {
            StiPage stiPage = m_stiViewerCtrl.Report.CompiledReport.Pages[0];
            // The footer content always starts 7.0 before the first page's right edge, for example
            // at 20.7 on a 27.7 page.
            m_stiViewerCtrl.Report.CompiledReport.GetComponentByName("m_footContent").Left = stiPage.Width - 7.0;
        }

        /// <summary>
        /// Fills named report variables with localized captions and the title, then adds values for
        /// the reports that need more. Other reports get only the common captions.
        /// </summary>
        private void HeaderText()
        {
            m_stiViewerCtrl.Report["PrintDate"] = TelneBex.Idioma.Reporte.PrintDate;
            m_stiViewerCtrl.Report["PrintTime"] = TelneBex.Idioma.Reporte.PrintTime;
            m_stiViewerCtrl.Report["Title"] = m_szTitle;
            m_stiViewerCtrl.Report["lblFrom"] = TelneBex.Idioma.Reporte.From;
            m_stiViewerCtrl.Report["lblTo"] = TelneBex.Idioma.Reporte.To;
            m_stiViewerCtrl.Report["Page"] = TelneBex.Idioma.Reporte.Pag;
            m_stiViewerCtrl.Report["Of"] = TelneBex.Idioma.Reporte.Of;
            switch (m_curReport.Tag as string)
            {
                case "TodayCheks":
                    // Department, center and sort order come from the open instance of
                    // frmPunchesTodayReport, so that form's current selections appear in this
                    // report's header.
                    m_stiViewerCtrl.Report["valDepartment"] = frmPunchesTodayReport.GetInstance().m_cmbDepartment.Text;
                    m_stiViewerCtrl.Report["valCenter"] = frmPunchesTodayReport.GetInstance().m_cmbCenter.Text;
                    m_stiViewerCtrl.Report["CodeTitle"] = TelneBex.Idioma.Reporte.Code;
                    m_stiViewerCtrl.Report["NameTitle"] = TelneBex.Idioma.Reporte.Name;
                    m_stiViewerCtrl.Report["FirstSesTitle"] = TelneBex.Idioma.Reporte.FirstSession;
                    m_stiViewerCtrl.Report["SecondSesTitle"] = TelneBex.Idioma.Reporte.SecondSession;
                    m_stiViewerCtrl.Report["LateTitle"] = TelneBex.Idioma.Reporte.Lateness;
                    m_stiViewerCtrl.Report["AbsenceTitle"] = TelneBex.Idioma.Reporte.Absentee;
                    m_stiViewerCtrl.Report["IncidentTitle"] = TelneBex.Idioma.Reporte.WorkdayOrIncident;
                    m_stiViewerCtrl.Report["StatusTitle"] = TelneBex.Idioma.Reporte.Status;
                    m_stiViewerCtrl.Report["order"] = frmPunchesTodayReport.GetInstance().SortTag;
                    m_stiViewerCtrl.Report["LastPunchTitle"] = TelneBex.Idioma.Reporte.LastPunch;
                    break;
                case "EventPayrollReport":
                    SetEventPayrollReportLabels();
                    break;
                case "LogReport":
                    SetLogReportLabels();
                    break;

                default: break;
            }
            // These run on every setup, so accepting a new column selection also resets the view
            // to continuous mode and the zoom to 80.
            m_stiViewerCtrl.PageViewMode = StiPageViewMode.Continuous;
            m_stiViewerCtrl.SetZoom(m_nZoom);
        }

        /// <summary>
        /// Captions for the log report's columns. The date and time caption joins the localized
        /// date, "and" and time, with the last two parts lowercased, so "Date", "And" and "Time"
        /// give "Date and time".
        /// </summary>
        private void SetLogReportLabels()
        {
            m_stiViewerCtrl.Report["lblUserId"] = TelneBex.Idioma.Reporte.Employee;
            m_stiViewerCtrl.Report["lblDateTime"] = TelneBex.Idioma.Reporte.Date + " " + ZallaTec.Idioma.Miscelanea.And.ToLower() + " " + TelneBex.Idioma.Reporte.Time.ToLower();
            m_stiViewerCtrl.Report["lblMsgType"] = TelneBex.Idioma.Reporte.MsgType;
            m_stiViewerCtrl.Report["lblUser"] = TelneBex.Idioma.Reporte.Users;
            m_stiViewerCtrl.Report["lblOldValue"] = TelneBex.Idioma.Reporte.PrevVal;
            m_stiViewerCtrl.Report["lblNewValue"] = TelneBex.Idioma.Reporte.NewVal;
            m_stiViewerCtrl.Report["lblNotes"] = TelneBex.Idioma.Reporte.Notes;
            m_stiViewerCtrl.Report["lblAll"] = TelneBex.Idioma.Reporte.All;
        }

        private void SetEventPayrollReportLabels()
        {

        }

        private bool CurRepIsTerminal()
        {
            // The check is case-insensitive, so "Term" and "TERM" both match.
            return (m_curReport.Tag as string).ToUpper().StartsWith("TERM");
        }

        private void SetCompanyLabel()
        {
            m_stiViewerCtrl.Report["lblCompany"] = TelneBex.Idioma.Reporte.Company;
            m_stiViewerCtrl.Report["valCompany"] = DrasaNix.Template.companyId + " - " + DrasaNix.Template.companyDescription;
        }
        
        private void ConnectDB()
        {
            // Data is registered under the name "LISTADOS", which the report definitions use for
            // their data source. Compile builds the CompiledReport that the layout code reads.
            m_stiViewerCtrl.Report.RegData("LISTADOS", m_reportDataSet.DataSet);
            m_stiViewerCtrl.Report.Compile();
        }

        private void AssignReport()
        {
            // The localization file is written to the temp folder and then loaded. A language
            // setting of "es" picks Spanish, and every other value picks English.
            string szFullPath = Path.GetTempPath() + "\\language.xml";
            m_stiViewerCtrl.Report = m_curReport;
            if (Utility.UserSettings.UserSettings.Language == "es")
                File.WriteAllText(szFullPath, global::ZallaTec.Properties.Resources.es);
            else File.WriteAllText(szFullPath, global::ZallaTec.Properties.Resources.en);
            // File.WriteAllText replaces the file each time, so every setup reloads whichever
            // language is currently selected.
            StiLocalization.Load(szFullPath);
        }

        /// <summary>
        /// Shows the save dialog with the given filter and suggested name, then writes the viewer's
        /// report in the given format to the chosen file through a stream from the dialog.
        /// </summary>
        private void ExportReport(StiExportFormat expFormat, string szFilter, string szName)
        {
            StiExcelExportSettings expSettings = null;
            // Only Excel export gets settings, which limit the output to data. All other formats
            // pass null settings.
            if (expFormat == StiExportFormat.Excel)
            {
                expSettings = new StiExcelExportSettings();
                expSettings.ExportDataOnly = true;
            }
            m_saveFileDial.Filter = szFilter;
            m_saveFileDial.FileName = szName;
            // Cancelling the dialog skips the export, and no file is opened.
            if (m_saveFileDial.ShowDialog() != DialogResult.Cancel)
            {
                Stream stream = m_saveFileDial.OpenFile();
                m_stiViewerCtrl.Report.ExportDocument(expFormat, stream, expSettings);
                stream.Close();
                stream.Dispose();
            }
        }

        private void ChangeFont()
        {
            // The dialog starts from the current font. The designer limits its size to between 8
            // and 10.
            m_fontDialog.Font = m_font;
            if (m_fontDialog.ShowDialog() == DialogResult.OK)
            {
                m_font=m_fontDialog.Font;
                // The font is applied before the redraw, so the layout runs with the new texts.
                AsignFont();
                RedrawReport();
                m_stiViewerCtrl.Refresh();
                m_stiViewerCtrl.Report.Render();
            }
        }

        /// <summary>
        /// Only components whose names start with "m_txtCol" or "m_titleLbl" change, so headers,
        /// totals and panels keep their template fonts. A new bold Font is built from m_font on
        /// each call.
        /// </summary>
        private void AsignFont()
        {
            // Column data texts get the chosen font, and column titles get a bold version of it.
            foreach (StiComponent item in m_stiViewerCtrl.Report.CompiledReport.GetComponents())
                if (item is StiText)
                    if ((item as StiText).Name.StartsWith("m_txtCol"))
                        (item as StiText).Font=m_font;
                    else if ((item as StiText).Name.StartsWith("m_titleLbl"))
                        (item as StiText).Font=new Font(m_font,FontStyle.Bold);
        }

        #region controls' events
        private void FrmViewReportEnc_Enter(object sender, EventArgs e)
        {
            // The window is maximized when it gains focus and restored to normal when it loses it.
            WindowState=FormWindowState.Maximized;
        }

        private void FrmViewReportEnc_Leave(object sender, EventArgs e)
        {
            WindowState=FormWindowState.Normal;
        }

        /// <summary>
        /// Toggles the report's orientation.
        /// </summary>
        /// <param name="sender">The object sender.</param>
        /// <param name="e">The event parameter.</param>
        private void m_cmdOrientation_Click(object sender, EventArgs e)
        {
            // Anything other than landscape, including the default value, switches to landscape.
            if (m_orientation == StiPageOrientation.Landscape)
                SetOrientation(StiPageOrientation.Portrait);
            else SetOrientation(StiPageOrientation.Landscape);
            m_stiViewerCtrl.Report.Render();
        }

        private void m_cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Text, HTML, Word and Excel exports suggest the title with spaces trimmed from both ends,
        /// so "  Payroll " becomes "Payroll".
        /// </summary>
        private void m_cmdTxtExp_Click(object sender, EventArgs e)
        {
            char[] tocheck = { ' ' };
            ExportReport(StiExportFormat.Text, TelneBex.Idioma.Reporte.TxtExport, m_szTitle.Trim(tocheck));
        }

        private void m_cmdPdfExp_Click(object sender, EventArgs e)
        {
            // PDF file names drop every space and slash. The other exports only trim spaces from
            // the ends of the title.
            string szName = m_szTitle.Replace(" ", "");
            szName = szName.Replace("/", "");
            ExportReport(StiExportFormat.Pdf, TelneBex.Idioma.Reporte.PDFExport, szName);
        }

        private void m_cmdHtmlExp_Click(object sender, EventArgs e)
        {
            char[] tocheck = { ' ' };
            ExportReport(StiExportFormat.Html, TelneBex.Idioma.Reporte.HtmlExport, m_szTitle.Trim(tocheck));
        }

        private void m_cmdWordExp_Click(object sender, EventArgs e)
        {
            char[] tocheck = { ' ' };
            ExportReport(StiExportFormat.Word2007, TelneBex.Idioma.Reporte.WordExport, m_szTitle.Trim(tocheck));
        }

        private void m_cmdExcelExp_Click(object sender, EventArgs e)
        {
            char[] tocheck = { ' ' };
            ExportReport(StiExportFormat.Excel, TelneBex.Idioma.Reporte.ExcelExport, m_szTitle.Trim(tocheck));
        }

        /// <summary>
        /// Sets up the shared column selector for the current report and then opens it. When the
        /// Tag is a string other than the log viewer's type name, the selector keeps whatever
        /// report and columns it already had.
        /// </summary>
        private void m_cmdColumns_Click(object sender, EventArgs e)
        {
            frmReportColumnSelection frm = frmReportColumnSelection.GetInstance();
            // A Tag that is not a string is treated as an EnumReports value.
            if (!(m_curReport.Tag is string))
                frm.CurrentReport = (EnumReports)m_curReport.Tag;
            else if ((m_curReport.Tag as string) == frmLogViewer.GetInstance().TypeName)
            {
                frm.CurrentReport = EnumReports.HumanResourcesReport;
                // The shared flag array is passed to the column selector, so any change it makes
                // applies to this viewer.
                bool[] bFlags = m_bViewCols;
                // These four captions are built the same way as the first four log-report captions
                // in SetLogReportLabels, so the selector lists the same names the report shows.
                string[] szNames = new string[4]{TelneBex.Idioma.Reporte.Employee,
                                            TelneBex.Idioma.Reporte.Date + " " + ZallaTec.Idioma.Miscelanea.And.ToLower() + " " + TelneBex.Idioma.Reporte.Time.ToLower(),
                                            TelneBex.Idioma.Reporte.MsgType,
                                            TelneBex.Idioma.Reporte.Users};
                frm.Columns = CheckColumn.CreateCheckColumns(szNames, bFlags);
            }
            frmReportColumnSelection.Open();
        }

        /// <summary>
        /// Receives the selector's columns. Flags at positions past the end of the returned array
        /// keep their earlier values.
        /// </summary>
        private void frm_AcceptBtnClick(CheckColumn[] columns)
        {
            // Flags are copied by position, so the selector must not return more than 18 columns.
            for (int i = 0; i < columns.Length; i++)
                m_bViewCols[i] = columns[i].Checked;
            // The whole setup runs again, including the language file, compile and layout, so that
            // the new visibility is applied.
            SetReport(true);
        }

        /// <summary>
        /// Sends the report to the printer.
        /// </summary>
        /// <param name="sender">The object sender.</param>
        /// <param name="e">The event parameter.</param>
        private void m_cmdPrint_Click(object sender, EventArgs e)
        {            
            m_stiViewerCtrl.Report.Print(true);
        }

        private void m_cmdSearch_Click(object sender, EventArgs e)
        {
            m_stiViewerCtrl.InvokeToolFind();
        }

        private void m_cmdClose_Layout(object sender, LayoutEventArgs e)
        {
            // A new ToolTip is created on every layout pass of the button.
            ToolTip ttp = new ToolTip();
            ttp.SetToolTip(sender as System.Windows.Forms.Control, ZallaTec.Idioma.ToolTips.Close);
        }

        private void m_cmdHtmlExp_Layout(object sender, LayoutEventArgs e)
        {
            ToolTip ttp = new ToolTip();
            ttp.SetToolTip(sender as System.Windows.Forms.Control, ZallaTec.Idioma.ToolTips.HtmlExport);
        }

        private void m_cmdPrint_Layout(object sender, LayoutEventArgs e)
        {
            ToolTip ttp = new ToolTip();
            ttp.SetToolTip(sender as System.Windows.Forms.Control, ZallaTec.Idioma.ToolTips.PrintReport);
        }

        private void m_cmdColumns_Layout(object sender, LayoutEventArgs e)
        {
            ToolTip ttp = new ToolTip();
            ttp.SetToolTip(sender as System.Windows.Forms.Control, ZallaTec.Idioma.ToolTips.ShowHideCols);
        }

        private void m_cmdTxtExp_Layout(object sender, LayoutEventArgs e)
        {
            ToolTip ttp = new ToolTip();
            ttp.SetToolTip(sender as System.Windows.Forms.Control, ZallaTec.Idioma.ToolTips.TextExport);
        }

        private void m_cmdPdfExp_Layout(object sender, LayoutEventArgs e)
        {
            ToolTip ttp = new ToolTip();
            ttp.SetToolTip(sender as System.Windows.Forms.Control, ZallaTec.Idioma.ToolTips.PdfExport);
        }

        private void m_cmdWordExp_Layout(object sender, LayoutEventArgs e)
        {
            ToolTip ttp = new ToolTip();
            ttp.SetToolTip(sender as System.Windows.Forms.Control, ZallaTec.Idioma.ToolTips.MSWordExport);
        }

        private void m_cmdExcelExp_Layout(object sender, LayoutEventArgs e)
        {
            ToolTip ttp = new ToolTip();
            ttp.SetToolTip(sender as System.Windows.Forms.Control, ZallaTec.Idioma.ToolTips.ExcelExport);
        }

        private void m_cmdOrientation_Layout(object sender, LayoutEventArgs e)
        {
            ToolTip ttp = new ToolTip();
            ttp.SetToolTip(sender as System.Windows.Forms.Control, ZallaTec.Idioma.ToolTips.ChangeOrientation);
        }

        private void m_cmdSearch_Layout(object sender, LayoutEventArgs e)
        {
            ToolTip ttp = new ToolTip();
            ttp.SetToolTip(sender as System.Windows.Forms.Control, ZallaTec.Idioma.ToolTips.Search);
        }

        private void m_cmdFont_Layout(object sender, LayoutEventArgs e)
        {
            ToolTip ttp = new ToolTip();
            ttp.SetToolTip(sender as System.Windows.Forms.Control, ZallaTec.Idioma.ToolTips.ChangeFont);
        }

        private void m_cmdFont_Click(object sender, EventArgs e)
        {
            ChangeFont();
        }
        #endregion controls' events

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">A flag.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZallaTec.frmGenericReportViewer));
            this.m_toolbar = new DrasaNix.LiteToolbar();
            this.m_cmdFont = new DrasaNix.LiteButton();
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
            this.m_cmdSearch = new DrasaNix.LiteButton();
            this.m_cmdPrint = new DrasaNix.LiteButton();
            this.separator1 = new DrasaNix.Separator();
            this.m_stiViewerCtrl = new Stimulsoft.Report.Viewer.StiViewerControl();
            this.stiReportDataSource2 = new Stimulsoft.Report.Design.StiReportDataSource("FrmViewReport", this);
            this.stiReportDataSource1 = new Stimulsoft.Report.Design.StiReportDataSource("FrmViewReport", this);
            this.m_saveFileDial = new System.Windows.Forms.SaveFileDialog();
            this.m_fontDialog = new System.Windows.Forms.FontDialog();
            this.m_toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_toolbar
            // 
            this.m_toolbar.BackgroundTexture = null;
            this.m_toolbar.Controls.Add(this.m_cmdFont);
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
            this.m_toolbar.Controls.Add(this.m_cmdSearch);
            this.m_toolbar.Controls.Add(this.m_cmdPrint);
            this.m_toolbar.Controls.Add(this.separator1);
            this.m_toolbar.Corners.BottomLeft = 1;
            this.m_toolbar.Corners.BottomRight = 1;
            this.m_toolbar.Corners.TopLeft = 1;
            this.m_toolbar.Corners.TopRight = 1;
            resources.ApplyResources(this.m_toolbar, "m_toolbar");
            this.m_toolbar.Name = "m_toolbar";
            this.m_toolbar.StyleButtonFocused.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.m_toolbar.StyleButtonFocused.BorderWidth = 0;
            this.m_toolbar.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_toolbar.StyleButtonFocused.GradientInfo.Angle = 90;
            this.m_toolbar.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.m_toolbar.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_toolbar.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.BottomTop;
            this.m_toolbar.StyleButtonFocused.TextColor = System.Drawing.Color.WhiteSmoke;
            // 
            // m_cmdFont
            // 
            this.m_cmdFont.BackgroundTexture = null;
            this.m_cmdFont.Corners.BottomLeft = 3;
            this.m_cmdFont.Corners.BottomRight = 3;
            this.m_cmdFont.Corners.TopLeft = 3;
            this.m_cmdFont.Corners.TopRight = 3;
            this.m_cmdFont.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdFont.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdFont.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdFont.DropDownVisible = false;
            this.m_cmdFont.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdFont.Icon")));
            resources.ApplyResources(this.m_cmdFont, "m_cmdFont");
            this.m_cmdFont.InvalidateStyles = false;
            this.m_cmdFont.Name = "m_cmdFont";
            this.m_cmdFont.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdFont.Click += new System.EventHandler(this.m_cmdFont_Click);
            this.m_cmdFont.Layout += new System.Windows.Forms.LayoutEventHandler(this.m_cmdFont_Layout);
            // 
            // separator4
            // 
            resources.ApplyResources(this.separator4, "separator4");
            this.separator4.Name = "separator4";
            this.separator4.PointColor = System.Drawing.Color.Transparent;
            this.separator4.ShadowColor = System.Drawing.Color.White;
            this.separator4.TileCount = 6;
            // 
            // m_cmdClose
            // 
            this.m_cmdClose.BackgroundTexture = null;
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
            this.m_cmdClose.Layout += new System.Windows.Forms.LayoutEventHandler(this.m_cmdClose_Layout);
            // 
            // separator3
            // 
            resources.ApplyResources(this.separator3, "separator3");
            this.separator3.Name = "separator3";
            this.separator3.PointColor = System.Drawing.Color.Transparent;
            this.separator3.ShadowColor = System.Drawing.Color.White;
            this.separator3.TileCount = 6;
            // 
            // m_cmdHtmlExp
            // 
            this.m_cmdHtmlExp.BackgroundTexture = null;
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
            this.m_cmdHtmlExp.Layout += new System.Windows.Forms.LayoutEventHandler(this.m_cmdHtmlExp_Layout);
            // 
            // m_cmdTxtExp
            // 
            this.m_cmdTxtExp.BackgroundTexture = null;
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
            this.m_cmdTxtExp.Layout += new System.Windows.Forms.LayoutEventHandler(this.m_cmdTxtExp_Layout);
            // 
            // m_cmdPdfExp
            // 
            this.m_cmdPdfExp.BackgroundTexture = null;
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
            this.m_cmdPdfExp.Layout += new System.Windows.Forms.LayoutEventHandler(this.m_cmdPdfExp_Layout);
            // 
            // m_cmdWordExp
            // 
            this.m_cmdWordExp.BackgroundTexture = null;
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
            this.m_cmdWordExp.Layout += new System.Windows.Forms.LayoutEventHandler(this.m_cmdWordExp_Layout);
            // 
            // m_cmdExcelExp
            // 
            this.m_cmdExcelExp.BackgroundTexture = null;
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
            this.m_cmdExcelExp.Layout += new System.Windows.Forms.LayoutEventHandler(this.m_cmdExcelExp_Layout);
            // 
            // separator2
            // 
            resources.ApplyResources(this.separator2, "separator2");
            this.separator2.Name = "separator2";
            this.separator2.PointColor = System.Drawing.Color.Transparent;
            this.separator2.ShadowColor = System.Drawing.Color.White;
            this.separator2.TileCount = 6;
            // 
            // m_cmdColumns
            // 
            this.m_cmdColumns.BackgroundTexture = null;
            this.m_cmdColumns.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdColumns.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdColumns, "m_cmdColumns");
            this.m_cmdColumns.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdColumns.DropDownVisible = false;
            this.m_cmdColumns.Icon = global::ZallaTec.Properties.Resources.blank_file;
            this.m_cmdColumns.InvalidateStyles = false;
            this.m_cmdColumns.Name = "m_cmdColumns";
            this.m_cmdColumns.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdColumns.Click += new System.EventHandler(this.m_cmdColumns_Click);
            this.m_cmdColumns.Layout += new System.Windows.Forms.LayoutEventHandler(this.m_cmdColumns_Layout);
            // 
            // m_cmdOrientation
            // 
            this.m_cmdOrientation.BackgroundTexture = null;
            this.m_cmdOrientation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdOrientation.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.m_cmdOrientation, "m_cmdOrientation");
            this.m_cmdOrientation.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdOrientation.DropDownVisible = false;
            this.m_cmdOrientation.Icon = global::ZallaTec.Properties.Resources.Font24;
            this.m_cmdOrientation.InvalidateStyles = false;
            this.m_cmdOrientation.Name = "m_cmdOrientation";
            this.m_cmdOrientation.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdOrientation.Click += new System.EventHandler(this.m_cmdOrientation_Click);
            this.m_cmdOrientation.Layout += new System.Windows.Forms.LayoutEventHandler(this.m_cmdOrientation_Layout);
            // 
            // m_cmdSearch
            // 
            this.m_cmdSearch.BackgroundTexture = null;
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
            this.m_cmdSearch.Layout += new System.Windows.Forms.LayoutEventHandler(this.m_cmdSearch_Layout);
            // 
            // m_cmdPrint
            // 
            this.m_cmdPrint.BackgroundTexture = null;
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
            this.m_cmdPrint.Layout += new System.Windows.Forms.LayoutEventHandler(this.m_cmdPrint_Layout);
            // 
            // separator1
            // 
            resources.ApplyResources(this.separator1, "separator1");
            this.separator1.Name = "separator1";
            this.separator1.PointColor = System.Drawing.Color.Transparent;
            this.separator1.ShadowColor = System.Drawing.Color.White;
            this.separator1.TileCount = 6;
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
            this.m_stiViewerCtrl.Style = Stimulsoft.Report.StiGuiStandardStyle.System;
            this.m_stiViewerCtrl.ThumbsPanelEnabled = false;
            // 
            // stiReportDataSource2
            // 
            this.stiReportDataSource2.Item = this;
            this.stiReportDataSource2.Name = "FrmViewReport";
            // 
            // stiReportDataSource1
            // 
            this.stiReportDataSource1.Item = this;
            this.stiReportDataSource1.Name = "FrmViewReport";
            // 
            // m_fontDialog
            // 
            this.m_fontDialog.MaxSize = 10;
            this.m_fontDialog.MinSize = 8;
            // 
            // frmGenericReportViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_stiViewerCtrl);
            this.Controls.Add(this.m_toolbar);
            this.Name = "frmGenericReportViewer";
            this.Enter += new System.EventHandler(this.FrmViewReportEnc_Enter);
            this.Leave += new System.EventHandler(this.FrmViewReportEnc_Leave);
            this.m_toolbar.ResumeLayout(false);
            this.ResumeLayout(false);

        }		

        private System.ComponentModel.IContainer components;
        private DrasaNix.LiteToolbar m_toolbar;
        private DrasaNix.LiteButton m_cmdPrint;
        private DrasaNix.Separator separator1;
        private DrasaNix.LiteButton m_cmdSearch;
        private DrasaNix.LiteButton m_cmdOrientation;
        private DrasaNix.Separator separator2;
        private DrasaNix.Separator separator4;
        private DrasaNix.LiteButton m_cmdClose;
        private DrasaNix.Separator separator3;
        private DrasaNix.LiteButton m_cmdHtmlExp;
        private DrasaNix.LiteButton m_cmdTxtExp;
        private DrasaNix.LiteButton m_cmdPdfExp;
        private DrasaNix.LiteButton m_cmdWordExp;
        private DrasaNix.LiteButton m_cmdExcelExp;
        /// <summary>
        /// All layout, export, print and search code reaches the report through this control's
        /// Report and its CompiledReport.
        /// </summary>
        internal Stimulsoft.Report.Viewer.StiViewerControl m_stiViewerCtrl;
        private Stimulsoft.Report.Design.StiReportDataSource stiReportDataSource1;
        private Stimulsoft.Report.Design.StiReportDataSource stiReportDataSource2;
        /// <summary>
        /// Shared by every export. ExportReport sets its filter and suggested name again before
        /// each use.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog m_saveFileDial;
        private DrasaNix.LiteButton m_cmdFont;
        private System.Windows.Forms.FontDialog m_fontDialog;
        /// <summary>
        /// The CurrentReport setter enables or disables it depending on the report's Tag.
        /// </summary>
        internal DrasaNix.LiteButton m_cmdColumns;
        #endregion
    }
}
