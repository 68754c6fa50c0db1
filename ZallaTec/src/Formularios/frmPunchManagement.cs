/*
 * Lets the user view and edit one employee's clock punches over a date range in an XPTable grid,
 * and save the edits. Each day becomes one parent row. That row holds up to six punch cells plus a
 * workday cell, and further punches go into child rows whose Tag points back to the parent. The
 * day's punches live as a SortedList<string, EditingPunch> in the parent's date cell Data. Each
 * punch keeps its original XML there, so changes can be spotted by comparing against it. Add,
 * edit, delete and move actions change only these lists, m_modifiedDays and m_deletedPunches.
 * SavePunches (the Accept path) writes the changes: pending deletions first, then each modified
 * day, and then it reloads. Cancel and a change of employee simply reload from the database
 * through LoadPunches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;
using BD;
using BrabeTro;
using ZallaTec.Formularios;
using TelneBex.Punches;
using TelneBex.Payroll;
using TelneBex.Employees;
using DrasaNix;
using TelneBex;
using Database.Enterprise.Punches;
using Shared.Common;
using Database.Enterprise.Punches.Builder;
using NorreTra;
using NorreTra.Workday;
using CommonData.Punches;
using CommonData.Constants;
using ExtensionMethods;

namespace ZallaTec.Formularios
{
    public partial class frmPunchManagement : LiteControls.Forms.NakedInputForm
    {
        /// <summary>
        /// Set when LoadPunches is called again while a load is running. The day loop in
        /// LoadPunches tests this flag and stops early, and the next real load clears it again.
        /// </summary>
        private bool searchRequired;
        /// <summary>
        /// Shared by loading (employee cache, workday, terminal and event lookups, punch settings)
        /// and saving (SetWorkdayPunches, DecideVariant, ProcessPunches). It is created in the
        /// constructor and created again in LoadComplete.
        /// </summary>
        private PunchClosure m_punchClosure;
        /// <summary>
        /// True while LoadPunches is filling the grid; it makes nested calls return at once instead
        /// of clearing rows mid-load.
        /// </summary>
        private bool working;
        /// <summary>
        /// Matches the six punch columns 2 to 7 (three entry/exit pairs). For example, 14 punches
        /// give a parent row with 6, a child row with 6, and a second child row with 2 plus 4 empty
        /// padding cells.
        /// </summary>
        private const int PunchesPerRow = 6;
        /// <summary>
        /// These punch colours match the legend labels in the group box. The processed colour
        /// equals the ForeColor of m_lblProcessedPunches and the modified colour equals the
        /// ForeColor of m_lblModifiedPunches, so the printed header can reuse the label colours.
        /// </summary>
        private readonly Color StyleProcessedPunch = Color.FromArgb(83, 126, 230);
        /// <summary>
        /// Used only for the placeholder cell that ArrangeLastRow adds when a day has an odd number
        /// of punches.
        /// </summary>
        private readonly Color StyleOddPunch = Color.FromArgb(250, 73, 73);
        private readonly Color StyleModifiedPunch = Color.Chocolate;
        /// <summary>
        /// Applied to the non-punch cells (fix button, date and workday) so they stand out from the
        /// editable punch columns.
        /// </summary>
        private readonly Color StyleReadOnlyColumn = Color.FromArgb(253, 255, 237);
        private readonly Color StyleReadOnlyForeColor = Color.FromArgb(119, 119, 119);
        private readonly Color StyleUnprocessedPunch = Color.Black;
        /// <summary>
        /// The tooltip built in CellMouseEnter. Its Tag holds the hovered cell's rectangle, and
        /// MouseMove uses that rectangle to decide when to hide the tooltip.
        /// </summary>
        private ToolTip m_cellInfo = new ToolTip();
        /// <summary>
        /// The cell position the tooltip was last shown for. It keeps CellMouseEnter from
        /// rebuilding the same tooltip, and MouseMove resets it to Empty so the cell can show the
        /// tooltip again.
        /// </summary>
        private XPTable.Models.CellPos curRow;
        /// <summary>
        /// Single form instance handed out by GetInstance and reset by ClearInstance.
        /// </summary>
        private static frmPunchManagement m_instance;
        /// <summary>
        /// Se utiliza para registrar todas las marcas marcadas para ser borradas y seguir los cambios en la forma
        /// </summary>
        private List<EditingPunch> m_deletedPunches;
        /// <summary>
        /// Keep track of all the days that have changed
        /// </summary>
        private IDictionary<DateTime, XPTable.Models.Row> m_modifiedDays = new SortedDictionary<DateTime, XPTable.Models.Row>();
        #region Columnas vista de Marcajes
        /// <summary>
        /// Every row has cells at 0 to 7, and only parent rows also have the workday cell at 8. In
        /// a parent row the ValueDateColumn cell carries the day's punch list in Data, the day's
        /// DateTime in Tag and the employee id in SelectedKey. Child rows leave Data and Tag empty.
        /// </summary>
        private const int FixButtonColumn = 0;
        private const int ValueDateColumn = 1;
        private const int EntryColumn1 = 2;
        private const int ExitColumn1 = 3;
        private const int EntryColumn2 = 4;
        private const int ExitColumn2 = 5;
        private const int EntryColumn3 = 6;
        private const int ExitColumn3 = 7;
        private const int WorkdayIdColumn = 8;
        #endregion

        #region "Constructor"

        public frmPunchManagement()
        {
            // The designer controls must exist before the column and button settings below can be
            // changed.
            InitializeComponent();
            InitializePunchClosure();
            m_deletedPunches = new List<EditingPunch>();
            // The same root-or-ReadWrite test controls whether the workday combo can be edited,
            // whether Accept is enabled, and whether AcceptMethod saves anything.
            m_cmPunches.Columns[WorkdayIdColumn].Editable = UserInfo.Root || Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.ReadWrite;
            m_cmdAccept.Enabled = UserInfo.Root || Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.ReadWrite;
            ShowOrHideOptions();
        }

        private void InitializePunchClosure()
        {
            m_punchClosure = new PunchClosure(Template.companyId, frmMain.GetInstance().DbManager);
        }

        private void ShowOrHideOptions()
        {
            // The photo menu entry is shown only for one SoftwareType value. PunchHasPhoto later
            // decides per punch whether the entry is enabled.
            var isNewMode = Template.m_softwareType == SoftwareType.BioStar;
            m_mnuViewPhoto.Visible = isNewMode;
        }

        /// <summary>
        /// Shows the shared instance modally.
        /// </summary>
        public static void Open()
        {
            GetInstance().ShowDialog();
        }

        /// <summary>
        /// Shows the shared instance as an MDI child of parent, restoring it from minimized and
        /// bringing it to the front. Every call goes through GetInstance, so all calls act on the
        /// same form.
        /// </summary>
        public static void Open(Form parent)
        {
            GetInstance().WindowState = FormWindowState.Normal;
            GetInstance().MdiParent = parent;
            GetInstance().Show();
            GetInstance().Activate();
        }

        /// <summary>
        /// Creates the form lazily on first use. Later calls return the same object until
        /// ClearInstance sets it back to null.
        /// </summary>
        public static frmPunchManagement GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmPunchManagement();
            }

            return m_instance;
        }

        #endregion

        #region "Metodos"

        /// <summary>
        /// Drops the static reference so that the next GetInstance builds a fresh form.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;
        }

        /// <summary>
        /// Es llamado por el botón Aceptar, y en consecuencia guarda los cambios a las marcas
        /// </summary>
        public override void AcceptMethod()
        {
            // Users without write rights can press Accept without any effect, because SavePunches
            // is skipped.
            if (UserInfo.Root || Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.ReadWrite)
            {
                SavePunches();
            }
        }

        public override void CancelMethod()
        {
            // LoadPunches clears m_deletedPunches, m_modifiedDays and all rows, so every unsaved
            // change is thrown away and the grid shows the stored state again.
            LoadPunches();
        }
        #endregion

        /// <summary>
        /// Prints the grid as it currently looks, including unsaved edits and their colours,
        /// through a standard print dialog.
        /// </summary>
        private void PrintTable()
        {
            var pd = new PrintDialog();
            pd.Document = new System.Drawing.Printing.PrintDocument();
            if (pd.ShowDialog() == DialogResult.OK)
            {
                // printedLines carries the row position from one PrintPage call to the next, so it
                // must start at zero for each print job.
                printedLines = 0;
                pd.Document.PrintPage += document_PrintPage;
                pd.Document.Print();
            }
        }

        /// <summary>
        /// Index of the next table row to print. It is shared between document_PrintPage calls so
        /// that each page continues where the previous page stopped.
        /// </summary>
        private int printedLines;

        /// <summary>
        /// Called once per page. It draws the header, then rows from printedLines on until the
        /// vertical position passes the margin height or the rows run out.
        /// </summary>
        private void document_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float yAxis = 30;
            float leftMargin = e.MarginBounds.Left -70;


            // Starts 90 units above the top margin, so the title block begins above the margin
            // box.
            yAxis = e.MarginBounds.Top - 90;

            PrintingHeader(leftMargin, ref yAxis, e);

            while (yAxis < e.MarginBounds.Height && printedLines < m_tmPunches.Rows.Count)
            {
                // Lets the UI process messages between rows while a long table prints.
                Application.DoEvents();
                // Each row takes the table font height plus 6 units. The same 6 is added to the
                // cell rectangle height in PrintingLine.
                yAxis = yAxis + m_lvPunches.Font.GetHeight(e.Graphics)+6;
                // The grey separator is drawn above every printed row except the first row of the
                // whole table.
                if (printedLines > 0)
                {
                    e.Graphics.DrawLine(new Pen(Color.Gray), leftMargin, yAxis - 2,
                                    e.MarginBounds.Right, yAxis - 2);
                }
                PrintingLine(printedLines, leftMargin, yAxis, e);
                printedLines++;
            }
            // Requests another page while rows remain. The next call repeats the header and
            // continues at printedLines.
            e.HasMorePages = printedLines < m_tmPunches.Rows.Count;
        }
                     
        /// <summary>
        /// Draws row i cell by cell, left to right. Each cell uses its own font and fore colour, so
        /// processed, modified and odd-punch colours are printed too. LineLimit with character
        /// trimming keeps text inside the column-width rectangle.
        /// </summary>
        private void PrintingLine(int i, float leftMargin , float yAxis, System.Drawing.Printing.PrintPageEventArgs e)
        {
            var format = new StringFormat();
            format.FormatFlags = StringFormatFlags.LineLimit;
            format.Trimming = StringTrimming.Character;
            for (int j = 0; j < m_cmPunches.Columns.Count; j++)
            {
                if (m_tmPunches[i, j] != null)
                {
                    var font = m_tmPunches[i, j].Font;
                    var brush = new SolidBrush(m_tmPunches[i, j].ForeColor);
                    var rectangle = new RectangleF(leftMargin, yAxis + 2, m_lvPunches.ColumnModel.Columns[j].Width, font.GetHeight(e.Graphics) + 6);
                    e.Graphics.DrawString(m_tmPunches[i, j].Text, font, brush , rectangle, format);
                    leftMargin += m_cmPunches.Columns[j].Width;
                }
            }
        }
        private void PrintingHeader(float leftMargin,ref float yAxis, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The cast assumes the table uses a GradientHeaderRenderer. Any other renderer makes
            // it throw InvalidCastException.
            var headerRenderer = (XPTable.Renderers.GradientHeaderRenderer)m_lvPunches.HeaderRenderer;

            // The form title is printed in a 16-point bold version of the table's font family.
            var font = new Font(m_lvPunches.Font.FontFamily, 16, FontStyle.Bold,GraphicsUnit.Point);


            e.Graphics.DrawString(this.Text, font, System.Drawing.Brushes.Black, leftMargin, yAxis, new StringFormat());
            // Vertical layout of the header: 40 units after the title, 40 after the employee name,
            // and 30 after the legend line.
            yAxis = yAxis + 40;
            e.Graphics.DrawString(m_cmbEmployee.Text, m_lvPunches.Font, new SolidBrush(m_lblProcessedPunches.ForeColor), leftMargin, yAxis, new StringFormat());
            yAxis = yAxis + 40;
            e.Graphics.DrawString(m_lblProcessedPunches.Text, m_lvPunches.Font, new SolidBrush(m_lblProcessedPunches.ForeColor), leftMargin, yAxis, new StringFormat());            
            // The three legend labels sit on one line, at offsets 0, 150 and 345 from the left
            // margin.
            e.Graphics.DrawString(m_lblUnprocessedPunch.Text, m_lvPunches.Font, new SolidBrush(m_lblUnprocessedPunch.ForeColor), leftMargin + 150, yAxis, new StringFormat());
            e.Graphics.DrawString(m_lblModifiedPunches.Text, m_lvPunches.Font, new SolidBrush(m_lblModifiedPunches.ForeColor), leftMargin + 345, yAxis, new StringFormat());
            yAxis = yAxis + 30;

            // The column header bar is filled with the same start and end colours as the on-screen
            // header renderer.
            var headerRectangle = new RectangleF(leftMargin, yAxis, e.MarginBounds.Right-10, m_lvPunches.HeaderRectangle.Height);
            var brush = new LinearGradientBrush(headerRectangle, headerRenderer.StartColor, headerRenderer.EndColor, LinearGradientMode.Vertical);

            e.Graphics.FillRectangle(brush, headerRectangle);

            // leftMargin is passed by value, so moving it across the columns does not affect the
            // caller. yAxis is passed by ref and returns the position below the title block.
            for (int j = 0; j < m_cmPunches.Columns.Count; j++)
            {
                e.Graphics.DrawString(m_cmPunches.Columns[j].Text, m_lvPunches.Font, System.Drawing.Brushes.Black, leftMargin, yAxis+2, new StringFormat());
                leftMargin += m_cmPunches.Columns[j].Width;
            }
        }

        #region "Métodos Generales"
        /// <summary>
        /// Writes all pending changes. Each step runs only when the step before it succeeded.
        /// </summary>
        public void SavePunches()
        {
            var daysDeleted = new Dictionary<DateTime, string>();
            // The closure managers must be started before the deletion and processing calls below
            // use m_punchClosure.
            bool bRet = m_punchClosure.StartManagers(true);

            if (bRet)
            {
                // Pending deletions are written before the modified days are reprocessed, so
                // processing sees the day without the removed punches.
                bRet = DeletePendingPunches();
            }
            if (bRet)
            {
                bRet = SaveModifiedDays();
            }
            if (bRet)
            {
                // The reload clears the in-memory change tracking and shows the stored result. It
                // happens only when everything before it succeeded.
                bRet = LoadPunches();
            }
            if (!bRet)
            {
                // Any failure stops the sequence and shows the last database error. Steps that
                // already committed are not rolled back here.
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts a PayrollManager for the company, points it at the selected employee, and applies
        /// compensation over the From–To range.
        /// </summary>
        private bool ApplyPayrollCompensation()
        {
            bool bRet;
            PayrollManager payrollManager = new PayrollManager(Template.companyId);

            bRet = payrollManager.StartManager();

            if (bRet)
            {

                // GetEmployee's result is cast to ExtendedEmployee, so an employee of another type
                // throws InvalidCastException.
                var employee = (ExtendedEmployee)m_punchClosure.GetEmployee(m_cmbEmployee.SelectedKey);
                payrollManager.SetEmployee(employee);

                bRet = payrollManager.ApplyPayrollCompensation(m_cmbEmployee.SelectedKey, DateTimeRange.Create(m_cmbDateFrom.Value, m_cmbDateTo.Value));
            }
            return bRet;
        }

        /// <summary>
        /// Copies the old value date, date, time and event id from a punch's original XML into the
        /// petition. Each child element is matched against the database header names from
        /// LogHeaderManager.
        /// </summary>
        private void GenerateReportRows(string xml, ref TelneBex.Petitions.ModifyPunchPetition punchPetition)
        {
            var headerList = new List<string[]>();
            var scopes = new List<string>();

            XmlDocument xmlRow = new XmlDocument();
            // With no resolver, the parser does not fetch external resources while reading the
            // XML.
            xmlRow.XmlResolver = null;
            xmlRow.InnerXml = xml;
            //Get each field on the xml
            foreach (XmlNode xmlNode in xmlRow.DocumentElement.ChildNodes)
            {
                // Elements that match none of the four headers are ignored, and a header missing
                // from the XML leaves that petition field unchanged.
                if (xmlNode.Name.Equals(Database.Enterprise.Punches.LogHeaderManager.GetDatabaseHeader(TelneBex.ChangeLog.LogHeaders.OldValueDate)))
                {
                    punchPetition.OldValueDate = Utils.Conversor.StringToDate(xmlNode.InnerText);
                }
                else if (xmlNode.Name.Equals(Database.Enterprise.Punches.LogHeaderManager.GetDatabaseHeader(TelneBex.ChangeLog.LogHeaders.OldDate)))
                {
                    punchPetition.OldDate = Utils.Conversor.StringToDate(xmlNode.InnerText);
                }
                else if (xmlNode.Name.Equals(Database.Enterprise.Punches.LogHeaderManager.GetDatabaseHeader(TelneBex.ChangeLog.LogHeaders.OldTime)))
                {
                    punchPetition.OldTime = Utils.Conversor.StringFormatToTime(xmlNode.InnerText);
                }
                else if (xmlNode.Name.Equals(Database.Enterprise.Punches.LogHeaderManager.GetDatabaseHeader(TelneBex.ChangeLog.LogHeaders.OldEventId)))
                {
                    punchPetition.OldEventId = xmlNode.InnerText;
                }
            }
        }

        /// <summary>
        /// Turns each changed punch of each modified day into a ModifyPunchPetition. The key fields
        /// hold the punch's original date and time, and the new fields hold its current values.
        /// </summary>
        private bool CreatePetitions()
        {
            bool success = true;

            foreach (var punchesByDay in m_modifiedDays)
            {
                // The day's punch list is read from the parent row's date cell. Values come out in
                // key order.
                var dayPunches = ((SortedList<string, EditingPunch>)punchesByDay.Value.Cells[ValueDateColumn].Data).Select(x => x.Value).ToList();
                for (int i = 0; success && i < dayPunches.Count; i++)
                {
                    // A punch whose current XML (ToXml(false)) still equals its stored original
                    // XML gets no petition.
                    if (dayPunches[i].Punch.ToXml(false) != dayPunches[i].OriginalValueXml)
                    {
                        var petition = new TelneBex.Petitions.ModifyPunchPetition
                        {
                            KeyDate = dayPunches[i].Punch.OriginalDate,
                            KeyTime = dayPunches[i].Punch.OriginalTime,
                            KeyEmployeeId = dayPunches[i].Punch.EmployeeId,
                            NewDate = dayPunches[i].Punch.Date,
                            NewTime = dayPunches[i].Punch.Time,
                            NewEventId = dayPunches[i].Punch.EventId,
                            NewValueDate = dayPunches[i].Punch.ValueDate
                        };

                        // The old values are filled in from the original XML after the new values
                        // have been set.
                        GenerateReportRows(dayPunches[i].OriginalValueXml, ref petition);

                        // New punches take the value date of the day they were added to, which is
                        // the m_modifiedDays key, and are marked as New. All other changed punches
                        // become Update petitions.
                        if (dayPunches[i].Punch.IsNewPunch)
                        {
                            petition.NewValueDate = punchesByDay.Key;
                            petition.Action = TelneBex.Petitions.PetitionAction.New;
                        }
                        else
                        {
                            petition.Action = TelneBex.Petitions.PetitionAction.Update;
                        }

                        // The first failed save ends the inner loop. Because success also guards
                        // the inner loop, no further petitions are saved for later days either.
                        success = petition.SavePetition();
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Reprocesses every modified day in ascending date order, since m_modifiedDays is a
        /// SortedDictionary. For each day it then writes a change-log entry per punch. It stops at
        /// the first failure. Days already handled keep their committed change log.
        /// </summary>
        private bool SaveModifiedDays()
        {
            bool bRet = true;
            foreach (var punchesByDay in m_modifiedDays)
            {
                // The parent row's date cell Tag holds the day. It is the same date that is used
                // as the dictionary key.
                var valueDate = (DateTime)punchesByDay.Value.Cells[ValueDateColumn].Tag;
                var dayPunches = ((SortedList<string, EditingPunch>)punchesByDay.Value.Cells[ValueDateColumn].Data).ToList();

                //Check if we should reset "Virtual" punch flag (In case there's an odd number of checks or checks were modified)
                bool bIsOdd = dayPunches.Count(x => x.Value.Punch.Virtual) % 2 == 1;
                // Example: with three virtual punches the count is odd, so every punch of that day
                // has Virtual cleared. That includes real punches, which were already false. The
                // same happens if even one virtual punch was edited.
                bool bChanged = dayPunches.Any(x => x.Value.OriginalValueXml != x.Value.Punch.ToXml(false) && x.Value.Punch.Virtual);
                if (bIsOdd || bChanged)
                {
                    dayPunches.ForEach(x =>
                    {
                        x.Value.Punch.Virtual = false;
                    });
                }

                // Comes from the workday cell's SelectedKey: the key loaded from the closure, a
                // key set by the combo editor, or empty for unprocessed days.
                var workdayId = punchesByDay.Value.Cells[WorkdayIdColumn].SelectedKey;
                var punches = dayPunches.Select(x => x.Value.Punch).ToList();
                bRet = ProcessRowPunches(valueDate, workdayId, punches);
                if (bRet)
                {
                    // The log is written only after the day has been processed, using the same
                    // EditingPunch list with its original XML.
                    bRet = SavePunchChangeLog(((SortedList<string, EditingPunch>)punchesByDay.Value.Cells[ValueDateColumn].Data).Select(x => x.Value).ToList());
                }
                if (!bRet)
                {
                    break;
                }
            }

            return bRet;
        }

        /// <summary>
        /// Writes one EntryUpdated log entry, with original and current XML, for every punch of the
        /// day, including punches that did not change. All entries go into one transaction that
        /// commits or rolls back as a whole.
        /// </summary>
        private bool SavePunchChangeLog(List<EditingPunch> dayPunches)
        {
            bool bRet = true;
            var dbManager = IDB.Create();

            for (int i = 0; bRet && i < dayPunches.Count; i++)
            {
                bRet = LogManager.Save(m_cmbEmployee.SelectedKey, Template.companyId, DateTime.Now, LogMsg.EntryUpdated, dayPunches[i].OriginalValueXml, dayPunches[i].Punch.ToXml(false), string.Empty, dbManager);
            }
            if (bRet)
            {
                bRet = dbManager.CommitTransaction();
            }
            if (!bRet)
            {
                dbManager.RollbackTransaction();
            }
            return bRet;
        }

        private bool ProcessRowPunches(DateTime valueDate, string workdayId, List<SimplePunch> dayPunches)
        {
            bool bRet = true;
            // An empty key or the Unprocessed placeholder text both become null. For example, a
            // day loaded without closure data has SelectedKey "" and goes to the DecideVariant
            // branch.
            workdayId = string.IsNullOrEmpty(workdayId) || workdayId == Idioma.Miscelanea.Unprocessed ? null : workdayId;

            if (!string.IsNullOrEmpty(workdayId))
            {
                //update punches workday (In case it has been modified)                
                bRet = m_punchClosure.SetWorkdayPunches(m_cmbEmployee.SelectedKey, valueDate, dayPunches, workdayId);
                if (bRet)
                {
                    bRet = m_punchClosure.ProcessPunches(ClosureOverwrite.Udpate, m_cmbEmployee.SelectedKey, DateTimeRange.FromDay(valueDate), workdayId, true, dayPunches);
                }
            }
            else
            {
                // With no workday chosen, DecideVariant fills workdayId from the day's punches,
                // and that result is then used to process the day.
                bRet = m_punchClosure.DecideVariant(m_cmbEmployee.SelectedKey, valueDate, dayPunches, out workdayId);
                if (bRet)
                {
                    bRet = m_punchClosure.ProcessPunches(ClosureOverwrite.Udpate, m_cmbEmployee.SelectedKey, DateTimeRange.FromDay(valueDate), workdayId, true, dayPunches);
                }
            }
            return bRet;
        }

        /// <summary>
        /// Deletes every punch of every day currently shown in the grid, logging each deletion, in
        /// a single transaction. Days hidden by the filter checkboxes are not touched.
        /// </summary>
        private void DeleteAllPunches()
        {
            bool bRet = true;
            var dbManager = IDB.Create();
            for (int i = 0; bRet && i < m_tmPunches.Rows.Count; i++)
            {
                // Child rows have no Data in their date cell, so each day's punch list is visited
                // only once, through its parent row.
                if (m_tmPunches[i, ValueDateColumn].Data != null)
                {
                    var dayPunches = ((SortedList<string, EditingPunch>)m_tmPunches[i, ValueDateColumn].Data).ToList();
                    for (int j = 0; bRet && j < dayPunches.Count; j++)
                    {
                        var editingPunch = dayPunches[j].Value;
                        // The first failed delete or log write ends both loops, so the transaction
                        // is rolled back below.
                        bRet = editingPunch.Punch.DeletePunch(dbManager, Template.companyId);
                        if (bRet)
                        {
                            bRet = LogManager.Save(editingPunch.Punch.EmployeeId, Template.companyId, DateTime.Now, LogMsg.EntryDeleted, editingPunch.OriginalValueXml, editingPunch.Punch.ToXml(true), string.Empty);
                        }
                    }
                }
            }
            if (bRet)
            {
                bRet = dbManager.CommitTransaction();
            }
            if (bRet)
            {
                // The grid is reloaded only after a successful commit. On failure the transaction
                // is rolled back and the error is shown.
                LoadPunches();
            }
            if (!bRet)
            {
                dbManager.RollbackTransaction();
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the punches queued by DeletePunch. Users with Petition rights file delete
        /// petitions instead. Everyone else has the punch deleted and logged in one transaction.
        /// </summary>
        private bool DeletePendingPunches()
        {
            // Nothing queued means nothing to write, and SavePunches goes straight on to the
            // modified days.
            if (m_deletedPunches.Count == 0)
            {
                return true;
            }

            bool bRet = true;
            string newValueXml = m_deletedPunches[0].Punch.ToXml(true);
            var dbManager = IDB.Create();
            for (int i = 0; bRet && i < m_deletedPunches.Count; i++)
            {
                // Petition users never delete directly. Each punch becomes a Delete petition that
                // carries its original key and old values.
                if (Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Petition)
                {
                    var petition = new TelneBex.Petitions.ModifyPunchPetition
                    {
                        KeyDate = m_deletedPunches[i].Punch.OriginalDate,
                        KeyTime = m_deletedPunches[i].Punch.OriginalTime,
                        KeyEmployeeId = m_deletedPunches[i].Punch.EmployeeId
                    };

                    GenerateReportRows(m_deletedPunches[i].OriginalValueXml, ref petition);

                    petition.Action = TelneBex.Petitions.PetitionAction.Delete;

                    bRet = petition.SavePetition();
                }
                else
                {
                    // The delete and its log entry share dbManager, so the commit or rollback
                    // below covers both.
                    bRet = m_deletedPunches[i].Punch.DeletePunch(dbManager, Template.companyId);
                    if (bRet)
                    {
                        bRet = LogManager.Save(m_cmbEmployee.SelectedKey, Template.companyId, DateTime.Now, LogMsg.EntryDeleted, m_deletedPunches[i].OriginalValueXml, newValueXml, string.Empty, dbManager);
                    }
                }
            }
            if (bRet)
            {
                // Also runs for petition users, in which case nothing was queued on this
                // transaction.
                bRet = dbManager.CommitTransaction();
            }
            if (!bRet)
            {
                dbManager.RollbackTransaction();
            }
            return bRet;
        }
        #endregion

        #region "Métodos Página de Marcajes"
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal. For example,
        /// ab'c becomes ab''c. A null input comes back as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Genera la sentencia para obtener las marcas
        /// </summary>
        /// <returns></returns>
        public string SetConditions()
        {
            // Filters FICHAJES rows (alias f) on the inclusive From–To date range and the selected
            // employee.
            var conditions = new List<string>();
            conditions.Add(string.Format("f.Fecha >= '{0}' AND f.Fecha <= '{1}'", Utils.Conversor.DateToString(m_cmbDateFrom.Value), Utils.Conversor.DateToString(m_cmbDateTo.Value)));
            conditions.Add("f.IdEmpleado = '" + EscapeSql(m_cmbEmployee.SelectedKey) + "'");
            return string.Join(" AND ", conditions.ToArray());
        }

        /// <summary>
        /// Obtener de la tabla de Cierre todos aquellos días en los que tiene un Horario VALIDO (aquellos que no estan BORRADOS)
        /// </summary>
        /// <param name="closureWorkdays"></param>
        /// <returns></returns>
        private bool LoadClosureWorkdays(out Dictionary<DateTime, string> closureWorkdays)
        {
            // Reads the closure table for the selected employee and range, keeping only rows whose
            // TipoDia starts with H. It maps each date to its Incidencia value, which serves as
            // the workday id.
            var dbManager = IDB.Create();
            closureWorkdays = new Dictionary<DateTime, string>();
            var range = DateTimeRange.Create(m_cmbDateFrom.Value, m_cmbDateTo.Value);
            string query = "SELECT Fecha, Incidencia As IdHorario FROM CIERRE" + Template.companyId + " WHERE Fecha >= '" + Utils.Conversor.DateToString(range.StartDate) + "' AND Fecha <= '" + Utils.Conversor.DateToString(range.EndDate) + "' AND IdEmpleado = '" + EscapeSql(m_cmbEmployee.SelectedKey) + "' AND TipoDia LIKE 'H%'";
            dbManager.Query(query);
            while (dbManager.Read())
            {
                DateTime workday = Utils.Conversor.StringToDate(dbManager.GetString("Fecha"));
                string workdayId = dbManager.GetString("IdHorario");
                // Dictionary.Add throws if the closure table returns two rows for the same date.
                closureWorkdays.Add(workday, workdayId);
            }
            dbManager.CloseReader();

            // The result reflects database errors only. An empty dictionary is a valid result and
            // makes every day show as unprocessed.
            return !dbManager.HasErrors;

        }

        /// <summary>
        /// Builds the ordered set of days to show. Days with punches map to true. When "days
        /// without punches" is checked, the gaps between punched days map to false.
        /// </summary>
        private bool LoadPeopleAndDaysOfInterest(out SortedList<DateTime, bool> interestingStuff)
        {
            interestingStuff = new SortedList<DateTime, bool>();
            var dbManager = IDB.Create();
            var conditions = SetConditions();
            // DISTINCT plus ORDER BY returns the punch dates in ascending order. The gap filling
            // below depends on that order.
            string query = "SELECT DISTINCT f.Fecha, f.FechaValor, f.Cerrado FROM FICHAJES" + Template.companyId + " f WHERE " + conditions + " ORDER BY f.Fecha" + (IDB.CurrentServer == ServerType.PostgreSQL ? ", f.Hora" : string.Empty);
            dbManager.Query(query);

            DateTime? lastDate = null;
            while (dbManager.Read())
            {
                bool processed = dbManager.GetBool("Cerrado");
                var unprocessedDate = Utils.Conversor.StringToDate(dbManager.GetString("Fecha"));
                var processedDate = processed ? (DateTime?)Utils.Conversor.StringToDate(dbManager.GetString("FechaValor")) : null;

                // Processed punches belong to their value date and unprocessed ones to their raw
                // date. This matches the WHERE clause in GetDayPunchesQuery.
                var date = processed ? processedDate.Value : unprocessedDate;
                if (lastDate != null && m_chkDaysWithoutPunches.Checked)
                {
                    // Example: punches on D and D+3 leave lastDate at D+1, so D+1 and D+2 are
                    // added as false before D+3 is added as true. Days before the first punch or
                    // after the last one are never added here.
                    while (lastDate.Value < date)
                    {
                        if (!interestingStuff.ContainsKey(lastDate.Value))
                        {
                            interestingStuff.Add(lastDate.Value, false);
                        }
                        lastDate = lastDate.Value.AddDays(1);
                    }
                }

                lastDate = date.AddDays(1);
                // Several rows can map to the same day, for instance a processed and an
                // unprocessed punch. The day is added only once.
                if (!interestingStuff.ContainsKey(date))
                {
                    interestingStuff.Add(date, true);
                }
            }
            dbManager.CloseReader();
            return !dbManager.HasErrors;
        }

        private bool LoadPunches()
        {
            // A nested call returns success straight away. It only records that a new search is
            // wanted.
            if (working)
            {
                searchRequired = true;
                return true;
            }
            working = true;
            searchRequired = false;
            SortedList<DateTime, bool> interestingStuff;
            Dictionary<DateTime, string> closureWorkdays = null;
            bool bRet;

            // Clearing the tracking lists together with the rows keeps them from pointing at rows
            // that no longer exist.
            m_deletedPunches.Clear();
            m_modifiedDays.Clear();
            m_tmPunches.Rows.Clear();
            bRet = LoadPeopleAndDaysOfInterest(out interestingStuff);
            if (bRet)
            {
                bRet = LoadClosureWorkdays(out closureWorkdays);
            }
            var range = DateTimeRange.Create(m_cmbDateFrom.Value, m_cmbDateTo.Value);

            // Walks every date of the range in ascending order, so rows appear by date. A failed
            // day or a pending searchRequired ends the loop early.
            for (int i = 0; bRet && !searchRequired && i < range.DatesAsc.Count; i++)
            {
                DateTime curDate = range.DatesAsc[i];
                // Only days marked true have punches to load. Days marked false and days not in
                // the list both go to the else branch, and become empty rows only when "days
                // without punches" is checked.
                if (interestingStuff.ContainsKey(curDate) && interestingStuff[curDate])
                {
                    //It is processed (if there is row in FICHAJES)
                    string workdayId;
                    string workdayDescription;
                    curDate = GetWorkdayDescription(closureWorkdays, curDate, out workdayId, out workdayDescription);
                    bRet = LoadDayWithPunches(curDate, workdayId, workdayDescription);
                }
                else if (m_chkDaysWithoutPunches.Checked)
                {
                    bRet = LoadDayWithoutPunches(curDate, "", Idioma.Miscelanea.Unprocessed);
                }
            }
            // The flag is lowered only here, after the loop. A search requested during the loop is
            // not started by this method.
            working = false;
            return bRet;
        }

        /// <summary>
        /// Finds the closure workday for curDate and its description, or "Unknown workday" text
        /// when m_punchClosure cannot resolve the id. Days missing from the closure get an empty id
        /// and the Unprocessed text. The date comes back unchanged.
        /// </summary>
        private DateTime GetWorkdayDescription(Dictionary<DateTime, string> closureWorkdays, DateTime curDate, out string workdayId, out string workdayDescription)
        {
            if (closureWorkdays.ContainsKey(curDate))
            {
                workdayId = closureWorkdays[curDate];
                WorkdayData data;
                if (m_punchClosure.GetWorkday(workdayId, out data))
                {
                    workdayDescription = data.Description;
                }
                else
                {
                    workdayDescription = NorreTra.Idioma.GeneralTexts.UnknownWorkday;
                }
            }
            else
            {
                workdayId = string.Empty;
                workdayDescription = Idioma.Miscelanea.Unprocessed;
            }

            return curDate;
        }

        private string GetDayPunchesQuery(DateTime day)
        {
            var sDate = Utils.Conversor.DateToString(day);
            string more = "";
            // Two correlated subqueries add the mask and temperature parameters of each punch.
            // They match on employee and original date and time, and the builder can read them as
            // the Mascarilla and Temperatura columns.
            more += @", (SELECT Valor FROM FICHAJES_PARAMETROS" + Template.companyId + @" s WHERE s.Nombre='mascarafacial' AND s.IdEmpleado=f.IdEmpleado AND s.Fecha=f.FechaOriginal AND s.Hora=f.HoraOriginal) Mascarilla";
            more += @", (SELECT Valor FROM FICHAJES_PARAMETROS" + Template.companyId + @" s WHERE s.Nombre='temperatura' AND s.Idempleado=f.Idempleado AND s.Fecha=f.FechaOriginal AND s.Hora=f.HoraOriginal) Temperatura";
            // Processed punches are selected by value date and unprocessed ones by raw date, so a
            // punch moved to another day shows under that day once processed. Results are ordered
            // by date and time.
            return @"SELECT Fecha, Hora, HoraOriginal, FechaOriginal, FechaValor, IdIncidencia, IdTerminal, Cerrado, Estado, [Virtual], UTC" + more + @" FROM FICHAJES" + Template.companyId + @" f WHERE ((Cerrado = 1 AND FechaValor = '" + sDate + @"') OR (Cerrado = 0 AND Fecha = '" + sDate + @"')) AND IdEmpleado = '" + EscapeSql(m_cmbEmployee.SelectedKey) + @"' ORDER BY Fecha, Hora";
        }

        /// <summary>
        /// Runs the day query and turns the rows into SimplePunch objects through the builder. The
        /// builder gets the employee's night-shift flag and the closure's punch settings.
        /// </summary>
        private void GetPunchesWithBuilder(DateTime day, IDB dr, out List<SimplePunch> punches)
        {
            string query = GetDayPunchesQuery(day);
            dr.Query(query);
            // Reuses the closure's cached employee when its code matches the selected one.
            // Otherwise the employee is loaded through the closure's EmployeeManager.
            var employee = m_punchClosure.m_curEmployee != null && m_punchClosure.m_curEmployee.Code == m_cmbEmployee.SelectedKey ? m_punchClosure.m_curEmployee : null;
            if (employee == null) m_punchClosure.EmployeeManager.GetEmployee(m_cmbEmployee.SelectedKey, out employee);
            punches = Database.Enterprise.Punches.Builder.PunchBuilderManager.CreateSimplePunches(dr, employeeId: employee.Code, hasNightShift: employee.HasNightShift, punchSettings: m_punchClosure.GetPunchesSettings(), mustUseCurrentRow: true).Build();
            dr.CloseReader();
        }

        /// <summary>
        /// Carga en memoria los fichajes de la consulta.
        /// </summary>
        /// <param name="day">Consulta con los fichajes</param>
        /// <returns></returns>
        private bool LoadDayWithPunches(DateTime day, string workdayId, string workdayDescription)
        {
            // Loads one day's punches into a parent row plus child rows. The rows are added to the
            // grid only when the day passes the filter checkboxes.
            var dbManager = IDB.Create();
            var dayPunches = new SortedList<string, EditingPunch>();
            int totalPunches = 0;
            var rows = new List<XPTable.Models.Row>();

            XPTable.Models.Row parentRow;
            XPTable.Models.Row row;
            List<Database.Enterprise.Punches.SimplePunch> punches;

            GetPunchesWithBuilder(day, dbManager, out punches);
            PrepareDayFirstRow(day, dayPunches, out parentRow);
            row = parentRow;

            foreach (var punch in punches)
            {
                // Before the 7th, 13th and later punches, the current row is finished and a new
                // child row is started. A day with exactly 6 punches therefore stays in one row.
                if (totalPunches > 0 && totalPunches % PunchesPerRow == 0)
                {
                    rows.Add(row);
                    PrepareDayExtendedRow(day, parentRow, out row);
                    row.Tag = parentRow;
                }

                // The XML taken here is the baseline that later comparisons use to decide whether
                // a punch has been modified.
                var edPunch = new EditingPunch { Punch = punch, OriginalValueXml = punch.ToXml(false) };
                // SortedList.Add throws ArgumentException if two punches of the day produce the
                // same Key.
                dayPunches.Add(punch.Key, edPunch);

                row.Cells.Add(GetPunchCell(punch));
                totalPunches++;
            }

            // A day that fails the filters is dropped completely. Its rows are never added, so it
            // is missing from the grid.
            if (MustShowCell(dayPunches))
            {
                rows.Add(row);
                // Pads the last row to 8 cells, and adds a missing-exit placeholder first when the
                // punch count is odd.
                ArrangeLastRow(rows[rows.Count - 1], totalPunches);
                if (workdayId != string.Empty)
                {
                    // The visible text combines id and description. The bare id is kept in
                    // SelectedKey for saving.
                    parentRow.Cells.Add(new XPTable.Models.Cell(workdayId + " - " + workdayDescription));
                }
                else
                {
                    parentRow.Cells.Add(new XPTable.Models.Cell(workdayDescription));
                }
                parentRow.Cells[WorkdayIdColumn].BackColor = StyleReadOnlyColumn;
                parentRow.Cells[WorkdayIdColumn].ForeColor = StyleReadOnlyForeColor;
                // After padding, the parent row's last cell is the workday cell at index 8.
                parentRow.Cells[parentRow.Cells.Count - 1].SelectedKey = workdayId;
                // The parent row is at the front of rows, followed by its child rows, so they are
                // added to the grid in order.
                m_tmPunches.Rows.AddRange(rows.ToArray());

            }

            return !dbManager.HasErrors;
        }

        /// <summary>
        /// Same row layout as LoadDayWithPunches. The difference is that this method reads the
        /// query rows itself through CreatePunch, without the builder.
        /// </summary>
        private bool LoadDayWithPunchesOldWay(DateTime day, string workdayId, string workdayDescription)
        {
            var dbManager = IDB.Create();
            var dayPunches = new SortedList<string, EditingPunch>();
            int totalPunches = 0;
            var rows = new List<XPTable.Models.Row>();

            XPTable.Models.Row parentRow;
            XPTable.Models.Row row;
            PrepareDayFirstRow(day, dayPunches, out parentRow);
            row = parentRow;

            var query = GetDayPunchesQuery(day);


            dbManager.Query(query);

            while (dbManager.Read())
            {
                if (totalPunches > 0 && totalPunches % PunchesPerRow == 0)
                {
                    rows.Add(row);
                    PrepareDayExtendedRow(day, parentRow, out row);
                    row.Tag = parentRow;
                }

                var punch = CreatePunch(dbManager);
                dayPunches.Add(punch.Key, new EditingPunch { Punch = punch, OriginalValueXml = punch.ToXml(false) });

                row.Cells.Add(GetPunchCell(punch));
                totalPunches++;
            }
            dbManager.CloseReader();

            if (MustShowCell(dayPunches))
            {
                rows.Add(row);
                ArrangeLastRow(rows[rows.Count - 1], totalPunches);
                if (workdayId != string.Empty)
                {
                    parentRow.Cells.Add(new XPTable.Models.Cell(workdayId + " - " + workdayDescription));
                }
                else
                {
                    parentRow.Cells.Add(new XPTable.Models.Cell(workdayDescription));
                }
                parentRow.Cells[WorkdayIdColumn].BackColor = StyleReadOnlyColumn;
                parentRow.Cells[WorkdayIdColumn].ForeColor = StyleReadOnlyForeColor;
                parentRow.Cells[parentRow.Cells.Count - 1].SelectedKey = workdayId;
                m_tmPunches.Rows.AddRange(rows.ToArray());

            }

            return !dbManager.HasErrors;
        }

        /// <summary>
        /// Fills the last row of a day up to 8 cells. Examples: 3 punches give a missing-exit cell
        /// plus 2 empty cells. 7 punches give a missing-exit cell plus 4 empty cells. 6 punches add
        /// nothing. 0 punches add 6 empty cells.
        /// </summary>
        private void ArrangeLastRow(XPTable.Models.Row lastRow, int totalPunches)
        {
            if (totalPunches.IsOdd())
            {
                lastRow.Cells.Add(GetMissingExitCell());
                totalPunches++;
            }
            // The totalPunches == 0 check lets an empty day still get all six empty cells. Without
            // it, i would start at 0 and the loop would not run.
            for (int i = totalPunches % PunchesPerRow; (i != 0 || totalPunches == 0) && i < PunchesPerRow; i++)
            {
                lastRow.Cells.Add(new XPTable.Models.Cell(string.Empty));
            }
        }

        /// <summary>
        /// Placeholder shown where a day with an odd punch count lacks its final exit, in the
        /// odd-punch colour.
        /// </summary>
        private XPTable.Models.Cell GetMissingExitCell()
        {
            return new XPTable.Models.Cell(Idioma.Miscelanea.MissingExit)
            {
                ForeColor = StyleOddPunch,
            };
        }

        private XPTable.Models.Cell GetMissingEntryCell()
        {
            return new XPTable.Models.Cell(Idioma.Miscelanea.MissingExit)
            {
                ForeColor = StyleOddPunch,
            };
        }

        /// <summary>
        /// Builds a punch from the current reader row, keyed by its original date and time. An
        /// empty FechaValor becomes DateTime.MinValue.
        /// </summary>
        private SimplePunch CreatePunch(IDB dr)
        {
            return new SimplePunch(m_cmbEmployee.SelectedKey, dr.GetString("IdTerminal"), Utils.Conversor.StringToDateTime(dr.GetString("FechaOriginal"), dr.GetString("HoraOriginal")))
            {
                Date = Utils.Conversor.StringToDate(dr.GetString("Fecha")),
                Time = Utils.Conversor.StringToTime(dr.GetString("Hora")),
                Processed = dr.GetBool("Cerrado"),
                ValueDate = dr.GetString("FechaValor") != string.Empty ? Utils.Conversor.StringToDate(dr.GetString("FechaValor")) : DateTime.MinValue,
                EventId = dr.GetString("IdIncidencia"),
                Virtual = dr.GetBool("Virtual"),
            };
        }

        /// <summary>
        /// A day is shown when any checked filter matches it. These are: it has an unprocessed
        /// punch, it has an odd punch list, or it is an ordinary day (non-empty, even and fully
        /// processed). With every box unchecked, no day with punches is shown.
        /// </summary>
        private bool MustShowCell(SortedList<string, EditingPunch> punches)
        {
            bool bRet = false;
            if (m_chkUnprocessedPunches.Checked)
            {
                bRet = punches.Any(x => !x.Value.Punch.Processed);
            }
            if (m_chkOddPunches.Checked)
            {
                bRet |= punches.IsOdd();
            }
            if (m_chkOrdinaryDays.Checked)
            {
                // An empty list never counts as ordinary, because of the Count > 0 test.
                bRet |= (punches.Count > 0 && punches.IsEven(true) && punches.All(x => x.Value.Punch.Processed));
            }

            return bRet;
        }

        /// <summary>
        /// Builds the grid cell for a punch. The text is the time, plus the event id in brackets
        /// when the event id is not "0000". The colour shows whether the punch is processed.
        /// </summary>
        private XPTable.Models.Cell GetPunchCell(SimplePunch punch)
        {
            string text;
            if (punch.EventId == "0000")
            {
                text = string.Format("{0}", Utils.Conversor.TimeToString(punch.Time, true, ":"));
            }
            else
            {
                text = string.Format("{0}[{1}]", Utils.Conversor.TimeToString(punch.Time, true, ":"), punch.EventId);
            }

            XPTable.Models.Cell cell = new XPTable.Models.Cell(text, punch);
            if (punch.Processed)
            {
                cell.ForeColor = StyleProcessedPunch;
            }
            else
            {
                cell.ForeColor = StyleUnprocessedPunch;
            }
            // The cell holds a copy of the punch. SelectedPunch reads this copy only to find the
            // key, and edits are made on the EditingPunch in the day list.
            cell.Data = punch.Copy();
            return cell;
        }

        /// <summary>
        /// Creates a parent row with the fix-button cell and the formatted date. The date cell
        /// becomes the store for the day's punch list, date and employee id.
        /// </summary>
        private void PrepareDayFirstRow(DateTime day, SortedList<string, EditingPunch> dayPunches, out XPTable.Models.Row row)
        {
            row = new XPTable.Models.Row();
            row.Cells.Add(new XPTable.Models.Cell(String.Empty, Properties.Resources.fichaje_conf));
            row.Cells.Add(new XPTable.Models.Cell(Utils.Conversor.ToPrettyDateFormat(day)));

            row.Cells[FixButtonColumn].BackColor = StyleReadOnlyColumn;
            row.Cells[ValueDateColumn].BackColor = StyleReadOnlyColumn;
            row.Cells[ValueDateColumn].ForeColor = StyleReadOnlyForeColor;
            // The same list object is later filled with punches. Add, edit, delete and move all
            // change this list in place.
            row.Cells[ValueDateColumn].Data = dayPunches;
            row.Cells[ValueDateColumn].Tag = day;
            // The employee id kept here is read back by CellButtonClicked and BeginEditing.
            row.Cells[ValueDateColumn].SelectedKey = m_cmbEmployee.SelectedKey;

        }

        /// <summary>
        /// Creates a child row with blank fix and date cells. Its Tag points to the parent row,
        /// which is how GetParentRow, DeleteChildRows and GetNextParentRow tell child rows apart
        /// from parent rows.
        /// </summary>
        private void PrepareDayExtendedRow(DateTime day, XPTable.Models.Row parentRow, out XPTable.Models.Row row)
        {
            row = new XPTable.Models.Row();
            row.Cells.Add(new XPTable.Models.Cell(String.Empty, null));
            row.Cells.Add(new XPTable.Models.Cell(String.Empty));
            row.Cells[FixButtonColumn].BackColor = StyleReadOnlyColumn;
            row.Cells[ValueDateColumn].BackColor = StyleReadOnlyColumn;
            // The fix button is disabled on child rows, whose date cell has no Tag date for
            // CellButtonClicked to read.
            row.Cells[FixButtonColumn].Enabled = false;
            row.Tag = parentRow;
        }

        /// <summary>
        /// Carga en memoria los marcajes de la consulta
        /// </summary>
        /// <param name="day">Consulta con los marcajes del usuario</param>
        /// <returns></returns>
        private bool LoadDayWithoutPunches(DateTime day, string workdayId, string workdayDescription)
        {
            // Adds one row for a day without punches: six empty punch cells and a workday cell
            // with the given description and id.
            var dbManager = IDB.Create();
            var dayPunches = new SortedList<string, EditingPunch>();
            XPTable.Models.Row parentRow;
            PrepareDayFirstRow(day, dayPunches, out parentRow);
            for (int i = 0; i < PunchesPerRow; i++)
            {
                parentRow.Cells.Add(new XPTable.Models.Cell(string.Empty));
            }
            parentRow.Cells.Add(new XPTable.Models.Cell(workdayDescription));
            parentRow.Cells[parentRow.Cells.Count - 1].SelectedKey = workdayId;
            parentRow.Cells[WorkdayIdColumn].BackColor = StyleReadOnlyColumn;
            parentRow.Cells[WorkdayIdColumn].ForeColor = StyleReadOnlyForeColor;

            m_tmPunches.Rows.Add(parentRow);

            return !dbManager.HasErrors;
        }

        /// <summary>
        /// Limpia y carga los empleados que se mostraran en la lista de búsqueda
        /// </summary>
        /// <returns></returns>
        private bool LoadEmployees()
        {
            // Fills the employee combo's inner ComboBox through the shared combo helper.
            return LiteControls.Forms.FormattedFormTemplate.ComboManager.FillEmployeeCombo(m_cmbEmployee.ComboBox, true);
        }

        /// <summary>
        /// Fills the workday combo editor for an employee. First it finds the employee's assigned
        /// schedule. Then it lists that schedule (when its type is not Nocturno) together with its
        /// variant and rotating child schedules, each as code – description.
        /// </summary>
        private void LoadScheduleCell(string employeeId, ref XPTable.Editors.ComboBoxCellEditor ed)
        {
            var dbManager = IDB.Create();
            string query;

            query = string.Format("SELECT h.Codigo FROM HORARIOS{0} h INNER JOIN EMPLEADOS{0} e ON e.IdHorario = h.Codigo WHERE e.Codigo = '{1}'", Template.companyId, EscapeSql(employeeId));

            dbManager.Query(query);
            if (dbManager.Read())
            {
                // This second query replaces the first one only when the employee row was found.
                query = string.Format("SELECT h.Codigo, h.Descripcion FROM HORARIOS{0} h WHERE (h.Codigo = '{1}' AND  h.TipoHorario <> {2}) OR h.Codigo IN (SELECT IdHorario FROM HORARIO_VARIANTES{0} v WHERE v.IdHorarioPadre = '{1}') OR h.Codigo IN (SELECT IdHorario FROM HORARIO_ROTATIVOS{0} r WHERE r.IdHorarioPadre = '{1}')", Template.companyId, EscapeSql(dbManager.GetString("Codigo")), (int)WorkdayType.Nocturno);
            }
            dbManager.CloseReader();

            if (!dbManager.HasErrors)
            {
                // Old items are cleared before each fill, so the list always belongs to the row
                // being edited.
                ed.ClearItems();
                dbManager.Query(query);
                while (dbManager.Read())
                {
                    ed.AddItem(dbManager.GetString("Codigo"), dbManager.GetString("Codigo") + " - " + dbManager.GetString("Descripcion"));
                }
                dbManager.CloseReader();
            }

            if (dbManager.HasErrors)
            {
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates a blank manual punch and lets frmPunchesEdit fill it in for the selected day. If
        /// the user confirms, the punch is added to that day and the day is marked as modified.
        /// </summary>
        private void AddPunch()
        {
            // Same privilege test as the menu and double-click handlers, repeated here so that the
            // direct call is also guarded.
            if (!Privileges.ActivePrivileges.CanAddNewPunch && !UserInfo.Root)
            {
                return;
            }
            string employeeId = m_cmbEmployee.SelectedKey;
            Database.Enterprise.Punches.SimplePunch newPunch = Database.Enterprise.Punches.Builder.PunchBuilderManager.CreateSimplePunch(
                            employeeId, CommonData.Constants.Constants.DefaultValues.ManualCheck, (float)DateExtension.GetUtcOffSet(DateTime.MinValue).TotalHours,
                            DateTime.MinValue,
                            null,
                            null,
                            "0000",
                            null,
                            null,
                            true,
                            true).Build();

            // Selecting a child row still resolves to the parent row, which holds the day's date
            // and punch list.
            var row = GetParentRow(SelectedRow);

            // An empty cell position tells the edit form that no existing cell is being edited.
            frmPunchesEdit.GetInstance().SelectedCell = XPTable.Models.CellPos.Empty;
            // The edit form gets the day's date and its existing punches, and fills newPunch in
            // place.
            if (frmPunchesEdit.Open(m_cmbEmployee.SelectedKey, (DateTime)row.Cells[ValueDateColumn].Tag, newPunch, SelectedDayPunches) == DialogResult.OK)
            {
                EditingPunch edPunch = new EditingPunch { Punch = newPunch, OriginalValueXml = newPunch.ToXml(true) };
                SelectedDayPunches.Add(newPunch.Key, edPunch);
                RedrawValueDate(row, SelectedDayPunches);
                MarkRowAsModified(row);
            }
        }

        private void EditPunch(XPTable.Models.CellPos editingCell)
        {
            // The key is captured before editing, because the edit form changes the punch in place
            // and its Key may come out different.
            string oldKey = SelectedPunch.Key;
            XPTable.Models.Row baseRow = GetParentRow(SelectedRow);
            var toEdit = SelectedDayPunches[oldKey];
            SimplePunch punch = toEdit.Punch;
            frmPunchesEdit.GetInstance().SelectedCell = editingCell;
            if (frmPunchesEdit.Open(m_cmbEmployee.SelectedKey, (DateTime)baseRow.Cells[ValueDateColumn].Tag, punch, SelectedDayPunches) == DialogResult.OK)
            {
                var punches = SelectedDayPunches;
                // The entry is taken out and put back under the punch's current key, so the sorted
                // list stays ordered by the edited values.
                punches.Remove(oldKey);
                toEdit.Punch = punch;
                punches.Add(punch.Key, toEdit);
                RedrawValueDate(baseRow, SelectedDayPunches);
                // The row is marked only if some punch of the day differs from its original XML.
                // Editing a punch back to its old value leaves the day unmarked.
                if (punches.Any(x => x.Value.Punch.ToXml(false) != x.Value.OriginalValueXml))
                {
                    MarkRowAsModified(baseRow);
                }
            }
        }

        /// <summary>
        /// Moves the selected punch from the day's list to m_deletedPunches. Nothing is deleted
        /// from the database until SavePunches runs.
        /// </summary>
        private void DeletePunch()
        {
            if (SelectedRow != null && SelectedPunch != null)
            {
                m_deletedPunches.Add(SelectedDayPunches[SelectedPunch.Key]);
                SelectedDayPunches.Remove(SelectedPunch.Key);
                // Marking the day makes SaveModifiedDays reprocess the punches that are left.
                MarkRowAsModified(SelectedRow);
                RedrawValueDate(GetParentRow(SelectedRow), SelectedDayPunches);
            }
        }

        /// <summary>
        /// Configura el rango de fichajes
        /// </summary>
        private void SetEditLimits()
        {
            // By default a punch may lie between one second before the From date and the day after
            // the To date.
            frmPunchesEdit.GetInstance().PreviousPunch = m_cmbDateFrom.Value.AddSeconds(-1);
            frmPunchesEdit.GetInstance().NextPunch = m_cmbDateTo.Value.AddDays(1);
            if (SelectedRow != null)
            {
                // Narrows the lower limit to the last punch of the previous shown day and the
                // upper limit to the first punch of the next shown day, so edited punches cannot
                // cross into a neighbouring day's punches.
                var prevRow = GetPreviousParentRow(SelectedRow);
                if (prevRow != null && ((SortedList<string, EditingPunch>)prevRow.Cells[ValueDateColumn].Data).Count > 0)
                {
                    // Last() follows key order, so it is the highest key in the previous day.
                    frmPunchesEdit.GetInstance().PreviousPunch = ((SortedList<string, EditingPunch>)prevRow.Cells[ValueDateColumn].Data).Last().Value.Punch.DateTime;
                }
                var nextRow = GetNextParentRow(SelectedRow);
                if (nextRow != null)
                {
                    var punches = (SortedList<string, EditingPunch>)nextRow.Cells[ValueDateColumn].Data;
                    if (punches.Count > 0)
                    {
                        frmPunchesEdit.GetInstance().NextPunch = punches.First().Value.Punch.DateTime;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds a day's rows from its punch list. It removes the child rows and punch cells,
        /// lays the punches out again six per row, colours modified punches, pads the last row, and
        /// inserts the new child rows right after the parent.
        /// </summary>
        private void RedrawValueDate(XPTable.Models.Row parentRow, SortedList<string, EditingPunch> dayPunches)
        {
            int processedPunches = 0;
            var rows = new List<XPTable.Models.Row>();
            XPTable.Models.Row row;
            DateTime day = (DateTime)parentRow.Cells[ValueDateColumn].Tag;
            // The workday key and text are read before the cells are removed, so the rebuilt
            // workday cell keeps them.
            string workdayId = parentRow.Cells[WorkdayIdColumn].SelectedKey;
            string workdayDescription = parentRow.Cells[WorkdayIdColumn].Text;

            row = parentRow;

            //Delete all child rows
            DeleteChildRows(parentRow);

            //Delete all punches cells and the workday cell
            for (int i = WorkdayIdColumn; i >= EntryColumn1; i--)
            {
                // Removes indexes 8 down to 2 and keeps only the fix and date cells. Going
                // downward keeps the remaining indexes valid while removing.
                parentRow.Cells.RemoveAt(i);
            }
            

            foreach (var edPunch in dayPunches.Values)
            {
                if (processedPunches > 0 && processedPunches % PunchesPerRow == 0)
                {
                    rows.Add(row);
                    PrepareDayExtendedRow(day, parentRow, out row);
                    row.Tag = parentRow;
                }
                var punch = edPunch.Punch;
                var cell = GetPunchCell(punch);
                // A punch whose XML differs from its loaded original is shown in the modified
                // colour instead of the processed or unprocessed colour.
                if (edPunch.OriginalValueXml != punch.ToXml(false))
                {
                    cell.ForeColor = StyleModifiedPunch;
                }

                row.Cells.Add(cell);
                processedPunches++;
            }

            rows.Add(row);

            XPTable.Models.Row lastRow;
            // When the day fits in one row, the parent row itself gets the padding.
            if (rows.Count == 1)
            {
                lastRow = parentRow;
            }
            else
            {
                lastRow = rows[rows.Count - 1];
            }
            ArrangeLastRow(lastRow, processedPunches);

            // Added after padding, so the workday cell lands back at index 8.
            parentRow.Cells.Add(new XPTable.Models.Cell(workdayDescription));
            parentRow.Cells[WorkdayIdColumn].BackColor = StyleReadOnlyColumn;
            parentRow.Cells[WorkdayIdColumn].SelectedKey = workdayId;
            parentRow.Cells[WorkdayIdColumn].ForeColor = StyleReadOnlyForeColor;

            //Remove the parent row to not duplicate information
            rows.Remove(parentRow);
            // The parent row stays in the grid, and only the rebuilt child rows are inserted after
            // it.
            if (rows.Count > 0)
            {
                m_tmPunches.Rows.InsertRange(parentRow.Index + 1, rows.ToArray());
            }
        }

        /// <summary>
        /// Removes the rows right after parentRow whose Tag is parentRow. It stops at the first row
        /// that belongs elsewhere, which is the next day's parent row.
        /// </summary>
        private void DeleteChildRows(XPTable.Models.Row parentRow)
        {
            int currentChild = parentRow.Index + 1;
            while (currentChild < m_tmPunches.Rows.Count)
            {
                if ((XPTable.Models.Row)m_tmPunches.Rows[currentChild].Tag != parentRow)
                {
                    break;
                }
                m_tmPunches.Rows.RemoveAt(currentChild);
            }
        }

        /// <summary>
        /// Records the day of any row, child or parent, under its date. A second change to the same
        /// day keeps the first entry, which is the same parent row.
        /// </summary>
        private void MarkRowAsModified(XPTable.Models.Row row)
        {
            var parentRow = GetParentRow(row);
            var day = (DateTime)parentRow.Cells[ValueDateColumn].Tag;
            if (!m_modifiedDays.ContainsKey(day))
            {
                m_modifiedDays.Add(day, parentRow);
            }
        }

        /// <summary>
        /// Enables or disables "move punch to next day" depending on whether or not it's possible
        /// </summary>
        /// <param name="parentRow"></param>
        private void EnableDisableMoveToNext(XPTable.Models.Row parentRow)
        {
            // Moving to the next day is allowed only for writers, only when the next shown day is
            // the calendar day right after this one, and only for the day's last punch.
            if (UserInfo.Root || Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.ReadWrite)
            {
                var nextWorkday = GetNextParentRow(parentRow);
                if (nextWorkday == null)
                {
                    m_mnuNextDay.Enabled = false;
                }
                else
                {
                    var curWorkday = (DateTime)parentRow.Cells[ValueDateColumn].Tag;
                    // Example: if the next shown row is two days later, because the day between
                    // has no row, span.TotalDays is 2 and the item stays disabled.
                    var span = ((DateTime)nextWorkday.Cells[ValueDateColumn].Tag) - curWorkday;
                    var isLast = SelectedDayPunches.Count > 0 && SelectedPunch.DateTime == SelectedDayPunches.Last().Value.Punch.DateTime;
                    m_mnuNextDay.Enabled = span.TotalDays == 1 && isLast;
                }
            }
            else
            {
                m_mnuNextDay.Enabled = false;
            }
        }

        /// <summary>
        /// Enables or disables "move punch to previous day" depending on whether or not it's possible
        /// </summary>
        /// <param name="parentRow"></param>
        private void EnableDisableMoveToPrevious(XPTable.Models.Row parentRow)
        {
            if (UserInfo.Root || Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.ReadWrite)
            {
                // The first row of the grid has no previous day.
                if (parentRow.Index == 0)
                {
                    //It's the first day in the list
                    m_mnuPrevDay.Enabled = false;
                }
                else
                {
                    var curWorkday = (DateTime)parentRow.Cells[ValueDateColumn].Tag;
                    // For the previous direction the selected punch must be the day's first one,
                    // compared with the first entry of the sorted list.
                    var prevWorkday = (DateTime)GetPreviousParentRow(parentRow).Cells[ValueDateColumn].Tag;
                    var span = curWorkday - prevWorkday;
                    var isLast = SelectedDayPunches.Count > 0 && SelectedPunch.DateTime == SelectedDayPunches.First().Value.Punch.DateTime;
                    m_mnuPrevDay.Enabled = span.TotalDays == 1 && isLast;
                }
            }
            else
            {
                m_mnuPrevDay.Enabled = false;
            }
        }

        /// <summary>
        /// Rows without a Tag are parent rows. Child rows carry their parent row in Tag.
        /// </summary>
        private XPTable.Models.Row GetParentRow(XPTable.Models.Row row)
        {
            if (row.Tag == null)
            {
                return row;
            }

            return (XPTable.Models.Row)row.Tag;
        }

        /// <summary>
        /// The row just above a parent row may be a child row of the day before, so it is resolved
        /// to its own parent row.
        /// </summary>
        private XPTable.Models.Row GetPreviousParentRow(XPTable.Models.Row row)
        {
            var parentRow = GetParentRow(row);
            if (parentRow.Index == 0)
            {
                parentRow = null;
            }
            else
            {
                parentRow = GetParentRow(m_tmPunches.Rows[parentRow.Index - 1]);
            }

            return parentRow;
        }

        /// <summary>
        /// Scans downward past child rows to the next row without a Tag. Returns null when this is
        /// the last day.
        /// </summary>
        private XPTable.Models.Row GetNextParentRow(XPTable.Models.Row row)
        {
            for (int i = row.Index + 1; i < m_tmPunches.Rows.Count; i++)
            {
                if (m_tmPunches.Rows[i].Tag == null)
                {
                    return m_tmPunches.Rows[i];
                }
            }
            return null;
        }
        #endregion

        #region "Controles"

        /// <summary>
        /// Uses the first selected row and its first selected column. Empty when nothing is
        /// selected.
        /// </summary>
        private XPTable.Models.CellPos SelectedPosition
        {
            get { return m_lvPunches.SelectedItems.Length == 0 ? XPTable.Models.CellPos.Empty : new XPTable.Models.CellPos(m_lvPunches.SelectedItems[0].Index, m_lvPunches.SelectedItems[0].SelectedIndicies[0]); }
        }

        private XPTable.Models.Row SelectedRow
        {
            get { return m_lvPunches.SelectedItems.Length == 0 ? null : m_lvPunches.SelectedItems[0]; }
        }

        /// <summary>
        /// Always the parent row's list, whichever row of the day is selected.
        /// </summary>
        private SortedList<string, EditingPunch> SelectedDayPunches
        {
            get { return SelectedRow == null ? null : (SortedList<string, EditingPunch>)GetParentRow(SelectedRow).Cells[ValueDateColumn].Data; }
        }

        private SimplePunch SelectedPunch
        {
            // Null for any cell that holds no SimplePunch, such as an empty punch cell, the fix
            // button, the date cell or a padding cell.
            get { return m_tmPunches[SelectedPosition].Data as SimplePunch; }
        }

        #endregion

        #region Eventos Controles
        private void m_cmdRefresh_Click(object sender, EventArgs e)
        {
            UseWaitCursor = true;
            // Lets the wait cursor paint before the load blocks the UI thread.
            Application.DoEvents();
            if (!LoadPunches())
            {
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            UseWaitCursor = false;
        }

        private void m_cmdDelete_Click(object sender, EventArgs e)
        {
            // Asks for confirmation, because DeleteAllPunches commits right away and does not wait
            // for Accept.
            if (MessageBox.Show(ZallaTec.Idioma.MessageBoxText.DeleteAllChecks, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DeleteAllPunches();
            }
        }

        private void m_cmbEmployee_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the employee reloads at once. Unsaved edits for the previous employee are
            // discarded without a prompt.
            if (!LoadPunches())
            {
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void m_lvPunches_CellButtonClicked(object sender, XPTable.Events.CellButtonEventArgs e)
        {
            var missingExitList = new List<MissingExit>();
            MissingExit missingExit;
            // The button is enabled only on parent rows, so the date cell of the clicked row
            // carries the day in Tag and the employee in SelectedKey.
            missingExit.Date = (DateTime)m_tmPunches[e.Cell.Row.Index, ValueDateColumn].Tag;
            missingExit.EmployeeId = m_tmPunches[e.Cell.Row.Index, ValueDateColumn].SelectedKey;
            missingExitList.Add(missingExit);

            // The fix form reads the static MissingExits list, which is filled with a single day
            // before the form opens.
            ZallaTec.frmPunchesFix.MissingExits = new List<MissingExit>(missingExitList);
            ZallaTec.frmPunchesFix.Open();
        }

        private void m_lvPunches_BeginEditing(object sender, XPTable.Events.CellEditEventArgs e)
        {
            // The combo editor is used only by the workday column, so its items are refilled for
            // the row's employee each time editing starts.
            if (e.Editor is XPTable.Editors.ComboBoxCellEditor)
            {
                var cb = (XPTable.Editors.ComboBoxCellEditor)e.Editor;
                //Editar una columna de WORKDAY
                LoadScheduleCell(m_tmPunches[e.Row, ValueDateColumn].SelectedKey, ref cb);
            }
        }

        private void m_lvPunches_EditingStopped(object sender, XPTable.Events.CellEditEventArgs e)
        {
            if (e.Editor is XPTable.Editors.ComboBoxCellEditor)
            {
                //Editando la columna HORARIO
                var selectedHorario = ((XPTable.Editors.ComboBoxCellEditor)e.Editor).SelectedItem as string;
                // Any difference between the chosen item and the stored key marks the day, so
                // SaveModifiedDays reprocesses it with the workday stored in the cell.
                if (selectedHorario != e.Cell.SelectedKey)
                {
                    MarkRowAsModified(m_tmPunches.Rows[e.Row]);
                }
            }
        }

        /// <summary>
        /// Shows punch details (date, original time, terminal, processed state, event, plus
        /// temperature and mask when present) for 2800 ms below the hovered punch cell. It skips
        /// the cell the tooltip was last shown for.
        /// </summary>
        private void m_lvPunches_CellMouseEnter(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            if (curRow != e.CellPos)
            {
                var punch = e.Cell.Data as SimplePunch;
                if (punch == null)
                {
                    return;
                }
                StringBuilder msg = new StringBuilder();
                msg.AppendLine(string.Format("{0}: {1}", TelneBex.Idioma.Reporte.Date, punch.Date.ToShortDateString()));
                msg.AppendLine(string.Format("{0}: {1}", TelneBex.Idioma.Reporte.Time, punch.OriginalTime));
                // Manual punches carry a fixed device id instead of a real terminal, so no
                // terminal lookup is made for them.
                if (punch.DeviceId == CommonData.Constants.Constants.DefaultValues.ManualCheck)
                {
                    msg.AppendLine(string.Format("{0}: {1}", TelneBex.Idioma.Reporte.Terminal, NorreTra.Idioma.GeneralTexts.ManualPunch));
                }
                else
                {
                    msg.AppendLine(string.Format("{0}: {1} - {2}", TelneBex.Idioma.Reporte.Terminal, punch.DeviceId, m_punchClosure.GetTerminal(punch.DeviceId).Description));
                }
                msg.AppendLine(string.Format("{0}: {1}", TelneBex.Idioma.Reporte.Processed, punch.Processed ? ZallaTec.Idioma.Miscelanea.Yes : ZallaTec.Idioma.Miscelanea.No));
                msg.AppendLine(string.Format("{0}: {1} - {2}", TelneBex.Idioma.Reporte.Event, punch.EventId, m_punchClosure.GetEvent(punch.EventId).Description));
                if (((ISimplePunch)punch).Temperature != null)
                {
                    msg.AppendLine(string.Format("{0}: {1}", ZallaTec.Idioma.Miscelanea.Temperature, ((ISimplePunch)punch).Temperature));
                }
                if (((ISimplePunch)punch).Masked != null)
                {
                    msg.AppendLine(string.Format("{0}: {1}", ZallaTec.Idioma.Miscelanea.MaskFace, ((ISimplePunch)punch).Masked.Value ? ZallaTec.Idioma.Miscelanea.Yes : ZallaTec.Idioma.Miscelanea.No));
                }

                Point pos = e.CellRect.Location;
                pos.Y = pos.Y + e.CellRect.Height;
                m_cellInfo.Show(msg.ToString(), m_lvPunches, pos, 2800);
                curRow = e.CellPos;
                // The cell rectangle is stored so that MouseMove can hide the tooltip once the
                // pointer leaves the cell.
                m_cellInfo.Tag = e.CellRect;
            }
        }

        private void m_lvPunches_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_cellInfo.Tag == null)
            {
                return;
            }
            var rect = (Rectangle)m_cellInfo.Tag;
            // Widening the rectangle by one pixel on each side keeps the tooltip from hiding when
            // the pointer sits on the cell's edge.
            rect.Inflate(1, 0);
            if (!rect.Contains(e.Location))
            {
                curRow = XPTable.Models.CellPos.Empty;
                m_cellInfo.Hide(m_lvPunches);
            }
        }

        private void m_lvPunches_CellDoubleClick(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            // Only the six punch columns react. Double-clicks on the date, fix or workday cells
            // are ignored.
            if (SelectedRow == null || e.Cell.Index < EntryColumn1 || e.Cell.Index > ExitColumn3)
            {
                return;
            }
            // The edit limits are set from the current selection before AddPunch or EditPunch
            // opens the edit form.
            SetEditLimits();
            if (SelectedPunch == null)
            {
                // An empty cell adds a punch. A punch cell opens it for editing when the user may
                // change its time or its event.
                if (Privileges.ActivePrivileges.CanAddNewPunch ||
                    UserInfo.Root)
                {
                    AddPunch();
                }
            }
            else if (Privileges.ActivePrivileges.CanChangePunchDateTime ||
                    Privileges.ActivePrivileges.CanChangePunchEvent ||
                    UserInfo.Root)
            {
                EditPunch(e.CellPos);
            }
        }

        private void m_lvPunches_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete uses the same privilege as adding punches.
            if (e.KeyCode == Keys.Delete && (Privileges.ActivePrivileges.CanAddNewPunch || UserInfo.Root))
            {
                DeletePunch();
            }
        }

        #endregion

        private void frmPunchManagement_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form cannot be closed while the Cancel button is disabled.
            e.Cancel = !m_cmdCancel.Enabled;
        }

        private void frmPunchManagement_LoadComplete(object sender, EventArgs e)
        {
            bool bRet;
            // Both pickers start at today, so the first load shows a single day.
            var curDate = DateTime.Today;
            m_cmbDateFrom.Value = curDate;
            m_cmbDateTo.Value = curDate;
            // A fresh closure is created and its managers started before the employee list and
            // punches are loaded, because LoadPunches relies on its employee and workday lookups.
            m_punchClosure = new PunchClosure(Template.companyId, frmMain.GetInstance().DbManager);
            bRet = m_punchClosure.StartManagers(true);
            if (bRet)
            {
                bRet = LoadEmployees();
            }
            if (bRet)
            {
                bRet = LoadPunches();
            }
            if (!bRet)
            {
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void m_mnuContextPunch_Opening(object sender, CancelEventArgs e)
        {
            // No selection means no context menu at all.
            if (m_lvPunches.SelectedItems.Length == 0)
            {
                e.Cancel = true;
                return;
            }
            // On a non-punch cell, only Add and Export stay as they were.
            if (SelectedPunch == null)
            {
                m_mnuPrevDay.Enabled = false;
                m_mnuNextDay.Enabled = false;
                m_mnuDeletePunch.Enabled = false;
                m_mnuViewPhoto.Enabled = false;
            }
            else
            {
                if (Privileges.ActivePrivileges.CanAddNewPunch ||
                    UserInfo.Root)
                {
                    m_mnuAddPunch.Enabled = true;
                    m_mnuDeletePunch.Enabled = true;
                }
                else
                {
                    m_mnuAddPunch.Enabled = false;
                    m_mnuDeletePunch.Enabled = false;
                }
                // Previous and next are worked out from the selected day's parent row and the
                // selected punch's position in its list.
                EnableDisableMoveToPrevious(GetParentRow(SelectedRow));
                EnableDisableMoveToNext(GetParentRow(SelectedRow));
                m_mnuViewPhoto.Enabled = PunchHasPhoto(SelectedPunch);
            }
        }

        /// <summary>
        /// Counts photo rows stored for the punch's employee and original date and time. The
        /// unboxing to long requires the scalar to come back as a boxed Int64, and any other
        /// numeric type throws InvalidCastException.
        /// </summary>
        private bool PunchHasPhoto(SimplePunch selectedPunch)
        {
            var count = IDB.Scalar("SELECT COUNT(*) FROM FICHAJES_FOTOS" + Template.companyId + " WHERE IdEmpleado = '" + EscapeSql(selectedPunch.EmployeeId) + "' AND HoraOriginal = '" + selectedPunch.OriginalTime.ToDatabaseString(TimeStringFormat.HourSeparatedWithTwoPoints) + "' AND FechaOriginal = '" + selectedPunch.OriginalDate.ToDatabaseString() + "'");
            return (count != null && (long)count > 0);
        }

        private void m_mnuDeletePunch_Click(object sender, EventArgs e)
        {
            // Same queued delete as the Delete key, without that handler's privilege check. The
            // menu item is enabled only for users allowed to add punches.
            DeletePunch();
        }

        private void m_mnuAddPunch_Click(object sender, EventArgs e)
        {
            // The edit limits are set before the edit form opens, as in the double-click path.
            SetEditLimits();
            AddPunch();
        }

        /// <summary>
        /// Moves the selected punch to the previous shown day by changing its value date. Both days
        /// are then rebuilt and marked as modified, so saving reprocesses both.
        /// </summary>
        private void m_mnuPrevDay_Click(object sender, EventArgs e)
        {
            if (SelectedPunch == null)
            {
                return;
            }
            var curDay = GetParentRow(SelectedRow);
            if (curDay.Index == 0)
            {
                return;
            }
            var prevDay = GetPreviousParentRow(curDay);
            var punchToMove = SelectedDayPunches[SelectedPunch.Key];
            punchToMove.Punch.ValueDate = (DateTime)prevDay.Cells[ValueDateColumn].Tag;

            //Remove the Punch from the Old Day, Add it to the previous day, Redraw both days.
            SelectedDayPunches.Remove(SelectedPunch.Key);
            ((SortedList<string, EditingPunch>)prevDay.Cells[ValueDateColumn].Data).Add(SelectedPunch.Key, punchToMove);
            RedrawValueDate(prevDay, (SortedList<string, EditingPunch>)prevDay.Cells[ValueDateColumn].Data);
            RedrawValueDate(curDay, SelectedDayPunches);

            MarkRowAsModified(curDay);
            MarkRowAsModified(prevDay);
        }

        /// <summary>
        /// Moves the selected punch to the next shown day. It relies on the Opening handler, which
        /// enables this item only when GetNextParentRow finds a row.
        /// </summary>
        private void m_mnuNextDay_Click(object sender, EventArgs e)
        {
            if (SelectedPunch == null)
            {
                return;
            }
            var row = GetParentRow(SelectedRow);
            var nextDay = GetNextParentRow(row);

            var punchToMove = SelectedDayPunches[SelectedPunch.Key];
            punchToMove.Punch.ValueDate = (DateTime)nextDay.Cells[ValueDateColumn].Tag;

            //Remove the Punch from the Old Day, Add it to the next day, Redraw both days.
            SelectedDayPunches.Remove(SelectedPunch.Key);
            ((SortedList<string, EditingPunch>)nextDay.Cells[ValueDateColumn].Data).Add(SelectedPunch.Key, punchToMove);
            RedrawValueDate(nextDay, (SortedList<string, EditingPunch>)nextDay.Cells[ValueDateColumn].Data);
            RedrawValueDate(row, SelectedDayPunches);

            MarkRowAsModified(row);
            MarkRowAsModified(nextDay);
        }

        private void m_mnuViewPhoto_Click(object sender, EventArgs e)
        {
            // Opens the photo window for the punch's employee and original date and time, the same
            // key that PunchHasPhoto checked.
            frmPhoto.GetInstance(SelectedPunch.EmployeeId, SelectedPunch.OriginalDate.ToDatabaseString(), SelectedPunch.OriginalTime.ToDatabaseString(TimeStringFormat.HourSeparatedWithTwoPoints)).ShowDialog();
        }

        private void m_mnuExportToExcel_Click(object sender, EventArgs e)
        {
            // Exports the grid as currently displayed, including unsaved changes.
            m_lvPunches.ExportToExcel();
        }

        private void m_cmdPrint_Click(object sender, EventArgs e)
        {
            // Prints the grid from the print dialog's chosen printer.
            PrintTable();
        }
        
    }
}
