/*
 * Imports punches from a file through a CopFileReader, shows them in a grid filtered by an
 * employee range and a date range, and saves them on a background worker. cmdLoadFile_Click builds
 * a file-backed reader and fills the header combo. Choosing a header or pressing refresh fills
 * data, and LoadData rebuilds the grid through IsValid. cmdAccept_Click hides the form and starts
 * m_bw, whose DoWork runs SavePunches. SavePunches reads the grid cells back, stores each row
 * through the reader's manager, commits, then reprocesses the employees in the filtered range.
 * Messages and progress go to the main form through ShowNewMessage and JobProgressChanged, and the
 * completion handler checks for missing exits and disposes the hidden form.
 */
#region "Usings"

using BD;
using LiteControls.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using CommonData;
using NorreTra.Communication;
using NorreTra.Punches;
using TelneBex.Punches;
using TelneBex;
using Utils;
using TelneBex.Forms;
using static ZallaTec.Privileges;
using Punch = Utils.CopFileReader.Punch;


#endregion

namespace ZallaTec
{
    /// <summary>
    /// Import screen kept as a single instance through m_instance. Open, GetInstance and
    /// ClearInstance manage that instance, and the background save completion disposes it.
    /// </summary>
    public class frmPunchesCop : EnterpriseTemplate
    {
        #region "Private  members"

        /// <summary>
        /// Its Manager does the saving, commit, rollback, reprocessing and missing-exit checks. The
        /// field is replaced on each successful file pick, so SavePunches and the completion
        /// handler use the manager of the latest reader.
        /// </summary>
        private CopFileReader copFile;
        /// <summary>
        /// Holds the punches from the last GetAll or GetRange call. Both callers of LoadData set it
        /// just before calling, and LoadData reads it without a null check.
        /// </summary>
        private List<Punch> data;
        /// <summary>
        /// Created once in the constructor, with both handlers wired there, and lives as long as
        /// the form.
        /// </summary>
        private BackgroundWorker m_bw;
        /// <summary>
        /// The shared form. It is null before the first CreateInstance, after ClearInstance, and
        /// after the completion handler clears it.
        /// </summary>
        private static frmPunchesCop m_instance;
        private System.ComponentModel.IContainer components;

        #endregion

        #region "Constructors and class singleton"

        public static void Open()
        {
            // An existing instance is reused, so a second Open shows the same form with its loaded
            // file and filters intact.
            CreateInstance();
            // Open() shows the shared instance modally. Open(parent) shows the same instance as an
            // MDI child instead.
            m_instance.ShowDialog();
        }

        public static void Open(Form parent)
        {
            CreateInstance();
            // Normal is set before the MDI parent is attached, so a reused instance left minimized
            // or maximized comes back at normal size.
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        /// <summary>
        /// Every entry point goes through here, so a form is built only when no reference is held.
        /// </summary>
        private static void CreateInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmPunchesCop();
            }
        }

        /// <summary>
        /// Returns the shared form without showing it, building it first if none exists.
        /// </summary>
        public static frmPunchesCop GetInstance()
        {
            CreateInstance();
            return m_instance;
        }

        /// <summary>
        /// Clearing the reference lets the next Open or GetInstance build a fresh form rather than
        /// reuse a disposed one.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;
        }

        public frmPunchesCop()
        {
            this.InitializeComponent();

            // The first reader is created without a file. cmdLoadFile_Click replaces it with a
            // file-backed reader, so the grid stays empty until a file is loaded.
            this.copFile = CopFileReader.CreateReader(DrasaNix.Template.companyId, CopReader.Import, new PunchManager(DrasaNix.Template.companyId, frmMain.GetInstance().DbManager));

            // The default filter runs from the first day of the current month to today, both at
            // midnight.
            this.cmbDateFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // Same value as DateTime.Today. Together with the line above, it overwrites the fixed
            // date that InitializeComponent gives both pickers.
            this.cmbDateTo.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);

            // The open dialog starts in a subfolder of the user's application data folder named
            // after Application.ProductName.
            this.ofImportar.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + Application.ProductName;

            // Employees are loaded only if the manager started. Either failure is reported through
            // the shared IDB.Err description.
            bool returnValue = this.copFile.StartManager(false);
            if (returnValue)
            {
                returnValue = this.LoadEmployees();
            }
            if (!returnValue)
            {
                MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Saving runs on this worker so the window can be hidden while punches are stored and
            // reprocessed.
            this.m_bw = new BackgroundWorker();
            // SavePunches runs off the UI thread. Anything it touches on the form must go through
            // Invoke, as it does for the message box and the row clearing.
            this.m_bw.DoWork += this.m_bw_DoWork;
            // BackgroundWorker raises this on the thread that called RunWorkerAsync, here the UI
            // thread from cmdAccept_Click, so the handler can dispose the form directly.
            this.m_bw.RunWorkerCompleted += this.m_bw_RunWorkerCompleted;

            // Messages and progress are forwarded to the main form, which owns the status display.
            this.ShowNewMessage += frmMain.GetInstance()._ShowNewMessage;
            this.JobProgressChanged += frmMain.GetInstance()._ProgressChanged;
        }


        #endregion

        #region "Private  methods"

        /// <summary>
        /// Raises the new message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="ords">Orders.</param>
        private void RaiseNewMessage(string message, Orders ords)
        {
            this.RaiseNewMessage(message, ords, false);
        }

        /// <summary>
        /// Raises the new message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="ords">Orders.</param>
        /// <param name="showPopup">If true show popup.</param>
        private void RaiseNewMessage(string message, Orders ords, bool showPopup)
        {
            // Passes no popup buttons and no yes or no callbacks.
            this.RaiseNewMessage(message, ords, showPopup, NorreTra.PopUpMessage.PopupButtons.None, null, null);
        }

        /// <summary>
        /// Raises the new message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="order">The order.</param>
        /// <param name="showPopup">If true show popup.</param>
        /// <param name="popupButtons">Popup buttons.</param>
        /// <param name="yesButton">The yes button.</param>
        /// <param name="noButton">The no button.</param>
        private void RaiseNewMessage(string message, Orders order, bool showPopup, NorreTra.PopUpMessage.PopupButtons popupButtons, NorreTra.PopUpMessage.ButtonClickDelegate yesButton, NorreTra.PopUpMessage.ButtonClickDelegate noButton)
        {
            // No subscribers means the message is dropped silently.
            if (this.ShowNewMessage != null)
            {
                // The yes and no callbacks travel with the message to the subscriber. This is how
                // the completion handler attaches frmPunchesFix.Open to its popup.
                Communication.NewMessageEventArgs e = new Communication.NewMessageEventArgs(message, order, showPopup, popupButtons, yesButton, noButton);
                // The event is invoked directly. When this runs inside SavePunches, subscribers
                // run on the worker thread.
                this.ShowNewMessage(this,  e);
            }
        }

        /// <summary>
        /// Raises the progress changed.
        /// </summary>
        /// <param name="isFinished">Is Finished.</param>
        /// <param name="position">The position.</param>
        private void RaiseProgressChanged(bool isFinished, int position)
        {
            // A maxValue of -1 reports a position without changing the range set by an earlier
            // call.
            this.RaiseProgressChanged(isFinished, position, -1);
        }

        /// <summary>
        /// Events the fired to indicate progress change
        /// </summary>
        /// <param name="isFinished">is the progress completed</param>
        /// <param name="position">the position of the progress indicator</param>
        /// <param name="maxValue">the maximum value</param>
        private void RaiseProgressChanged(bool isFinished, int position, int maxValue)
        {
            //JobProgressChanged the event have subsribers?
            if (this.JobProgressChanged != null)
            {
                // Carries the finished flag, the position and the range. A range of -1 is the
                // convention used by the two-argument overload.
                Communication.ProgressChangedArgs e = new Communication.ProgressChangedArgs(isFinished, position, maxValue);
                // Invoked directly, so during SavePunches the main form's handler runs on the
                // worker thread.
                this.JobProgressChanged(this, e);
            }
        }


        /// <summary>
        /// Loads the employees.
        /// </summary>
        /// <returns>true if the operation is success; false, otherwise.</returns>
        private bool LoadEmployees()
        {
            // Both employee combos get the same list. Index 0 is a sentinel: "All" in the From
            // combo and "None" in the To combo. IsValid and SavePunches rely on these positions
            // and keys.
            IDB iDB = FormattedFormTemplate.ComboManager.GetEmployeeReader();
            // Clearing both combos first keeps the sentinel at index 0, which every index check in
            // this form relies on.
            this.cmbEmployeeFrom.Clear();
            this.cmbEmployeeTo.Clear();

            this.cmbEmployeeFrom.AddItem(Idioma.Miscelanea.All, "All");
            this.cmbEmployeeTo.AddItem(Idioma.Miscelanea.None, "None");
            string data;

            while (iDB.Read())
            {
                // The item text is the code, a hyphen and the formatted name. The key is the bare
                // code, which IsValid and SavePunches compare with punch codes. For code "0012"
                // the key is "0012" and the text begins "0012 - ".
                data = iDB.GetString("Codigo") + " - " + NorreTra.IEmployeeManager.ParseEmployeeName(iDB.GetString("Nombre"), iDB.GetString("Apellidos"));
                this.cmbEmployeeFrom.AddItem(data, iDB.GetString("Codigo"));
                this.cmbEmployeeTo.AddItem(data, iDB.GetString("Codigo"));
            }
            // The employee reader is closed once all rows are read, before the selection is set.
            iDB.CloseReader();
            // A user limited to their own records has From fixed to their code and both combos
            // disabled. To is set to "None", which narrows the range to that one employee.
            if (FormattedFormTemplate.ComboManager.CanOnlySeeMyself)
            {
                this.cmbEmployeeFrom.SelectItem(ActivePrivileges.EmployeeCode);
                this.cmbEmployeeTo.SelectedIndex = 0;
                this.cmbEmployeeFrom.Enabled = false;
                this.cmbEmployeeTo.Enabled = false;
            }
            else
            {
                this.cmbEmployeeFrom.SelectedIndex = 0;
                this.cmbEmployeeTo.SelectedIndex = 0;
            }

            // The result is the reader's error flag only. The combos keep whatever rows were read
            // either way.
            return !iDB.HasErrors;
        }

        /// <summary>
        /// Rebuilds the grid from data, keeping only punches that pass the current employee and
        /// date filter.
        /// </summary>
        private void LoadData()
        {
            // Every call rebuilds the whole grid from data, so rows from a previous filter or
            // header are not kept.
            this.tmChecks.Rows.Clear();
            for (int i = 0; i < this.data.Count; i++)
            {
                // Only punches that pass the current filter reach the grid. SavePunches saves grid
                // rows, so the filter at the last load decides what is stored.
                if (this.IsValid(this.data[i].Code, this.data[i].Date))
                {
                    // The value order must match the column order in cmChecks. SavePunches reads
                    // cells back by these same indexes.
                    string[] valores = new string[] {
                    this.data[i].Code,
                    this.data[i].Name,
                    this.data[i].Date,
                    this.data[i].Time,
                    this.data[i].Incident.Code,
                    this.data[i].TerminalId,
                    this.data[i].Temperature,
                    this.data[i].IsMasked,
                    this.data[i].Code + Conversor.FromDateFormat(this.data[i].Date) + Conversor.FromTimeFormat(this.data[i].Time)
                    };
                    // The ninth value joins code, date and time into one string. The ascending
                    // sort below orders rows by that string as plain text.
                    this.tmChecks.Rows.Add(new XPTable.Models.Row(valores));
                }
            }
            // Column 8 is chColumnaOrden, the hidden sort key built above.
            this.lvChecks.Sort(8, SortOrder.Ascending);
        }



        private string HeaderFormat(string value)
        {
            string fecha = value.Substring(0, 8);
            string hora = value.Substring(8);
            if (!CalendarFunctions.IsValidDate(fecha))
            {
                fecha = fecha.Substring(4, 4) + fecha.Substring(2, 2) + fecha.Substring(0, 2);
            }
            return Conversor.ToDateFormat(fecha) + " " + Conversor.ToTimeFormat(hora, false);
        }

        /// <summary>
        /// A punch with no employee code is always rejected. Date bounds are inclusive at both
        /// ends.
        /// </summary>
        private bool IsValid(string Code, string Date)
        {
            if (String.IsNullOrEmpty(Code))
            {
                return false;
            }
            // The parsed date is compared directly with the pickers' Value in each branch below.
            DateTime Fecha = Conversor.StringToDate(Date, false);
            // From at index 0 ("All") accepts every employee and checks only the dates.
            if (this.cmbEmployeeFrom.SelectedIndex == 0)
            {
                if (Fecha >= this.cmbDateFrom.Value && Fecha <= this.cmbDateTo.Value)
                {
                    return true;
                }
            }
            else if (this.cmbEmployeeTo.SelectedIndex == 0)
            {
                // With a specific From and To left at "None", only the exact From code passes.
                // From "0012" accepts "0012" and rejects "0013".
                if (this.cmbEmployeeFrom.SelectedKey == Code && Fecha <= this.cmbDateTo.Value && Fecha >= this.cmbDateFrom.Value)
                {
                    return true;
                }
            }
            else if (string.Compare(Code, this.cmbEmployeeFrom.SelectedKey) >= 0 && string.Compare(Code, this.cmbEmployeeTo.SelectedKey) <= 0 && Fecha <= this.cmbDateTo.Value && Fecha >= this.cmbDateFrom.Value)
            {
                // Range case: both bounds are inclusive and compared as strings, not numbers. With
                // From "10" and To "20", code "100" passes because it sorts between them.
                return true;
            }
            // Also reached when From is "All" but the date lies outside the range, since the
            // branches are exclusive.
            return false;
        }

        /// <summary>
        /// This runs on the worker thread. Phase one stores each grid row, and phase two
        /// reprocesses the affected employees over the selected dates.
        /// </summary>
        private void SavePunches()
        {
            // The first message has its popup flag set, so the subscriber gets it as a popup.
            this.RaiseNewMessage(Idioma.MessageBoxText.SavingChecksFromCop, Orders.PushData_BioTime9, true);

            // Starting at AllOk lets the loop run. With an empty grid nothing is saved, the commit
            // is still attempted, and count stays 0.
            CommonData.Enterprise.SavePunchResult returnVal = CommonData.Enterprise.SavePunchResult.AllOk;
            int count = 0;
            // The progress range is sized for both phases. The second phase resets it to the
            // employee count.
            this.RaiseProgressChanged(false, 0, this.lvChecks.RowCount * 2);
            // The loop stops only on UnknownError. Any other result other than AllOk is skipped
            // and later reported as ignored.
            for (int i = 0; i < this.tmChecks.Rows.Count && returnVal != CommonData.Enterprise.SavePunchResult.UnknownError; i++)
            {
                string code = this.tmChecks.Rows[i].Cells[0].Text;
                // Date and time go back through FromDateFormat and FromTimeFormat, the same
                // conversions LoadData used for the sort key.
                string date = Conversor.FromDateFormat(this.tmChecks.Rows[i].Cells[2].Text);
                string time = Conversor.FromTimeFormat(this.tmChecks.Rows[i].Cells[3].Text);
                // Incident codes are left-padded with zeros to the configured event id length. For
                // example, "7" with length 3 becomes "007".
                string incident = this.tmChecks.Rows[i].Cells[4].Text.PadLeft(CommonData.CodeLenghts.CodeLengths.EventId, '0');
                string terminalId = this.tmChecks.Rows[i].Cells[5].Text;
                string temperatura = this.tmChecks.Rows[i].Cells[7].Text;
                string mascara = this.tmChecks.Rows[i].Cells[6].Text;
                // returnVal keeps only the latest row's result. The loop condition and the commit
                // check below read that value, and count tracks the AllOk rows.
                returnVal = this.copFile.Manager.SaveSimplePunchPush(true, code, date, time, incident, terminalId, null, 0, 0,temperatura,mascara);
                if (returnVal == CommonData.Enterprise.SavePunchResult.AllOk)
                {
                    count++;
                }
                // The first phase fills the first half of the range. After 120 of 120 rows it
                // reads 120 of 240.
                this.RaiseProgressChanged(false, i + 1);
            }
            // If the commit fails, the transaction is rolled back and the failure is reported
            // at the end instead of the saved and ignored counts.
            if (returnVal != CommonData.Enterprise.SavePunchResult.UnknownError && !this.copFile.Manager.CommitTransacion())
            {
                this.copFile.Manager.RollbackTransacion();
                returnVal = CommonData.Enterprise.SavePunchResult.UnknownError;
            }
            // On UnknownError nothing is committed, no employees are reprocessed, and the rows
            // stay in the grid. The error is reported at the end instead.
            if (returnVal != CommonData.Enterprise.SavePunchResult.UnknownError)
            {

                // count is formatted into the localized ChecksSaved text.
                string message = string.Format(Idioma.MessageBoxText.ChecksSaved, count.ToString());

                // The ignored count is rows minus saved. For example, 120 rows with 115 saved
                // reports 5 ignored.
                if (count != this.tmChecks.Rows.Count)
                {
                    // The ignored line is appended after a carriage return in the same popup
                    // message.
                    message += "\r" + string.Format(Idioma.MessageBoxText.ChecksIgnored, this.tmChecks.Rows.Count - count);
                }
                this.RaiseNewMessage(message, Orders.PushData_BioTime9, true);


               

                bool returnValue = true;
                // The employee list is rebuilt from the From combo without the "All" sentinel,
                // then narrowed with the same rules IsValid uses. This way reprocessing covers the
                // range that was filtered, not only employees present in the file.
                List<string> employees = this.cmbEmployeeFrom.Items.Cast<DrasaNix.ImageComboItem>().Where((DrasaNix.ImageComboItem employee) => employee.Key != "All").Select((DrasaNix.ImageComboItem employee) => employee.Key).ToList();
                if (this.cmbEmployeeFrom.SelectedIndex != 0)
                {
                    if (this.cmbEmployeeTo.SelectedIndex == 0)
                    {
                        // Matches IsValid's single-employee case: only the From key remains. For a
                        // user limited to their own records this leaves just their code.
                        employees.RemoveAll((string x) => x != this.cmbEmployeeFrom.SelectedKey);
                    }
                    else
                    {
                        // Matches IsValid's range case, with the same string.Compare bounds,
                        // inclusive at both ends.
                        employees.RemoveAll((string x) => string.Compare(x, this.cmbEmployeeFrom.SelectedKey) < 0 || string.Compare(x, this.cmbEmployeeTo.SelectedKey) > 0);
                    }
                }


                // Progress now counts employees. With 10 employees it reads 3 of 10 after the
                // third.
                this.RaiseProgressChanged(false, 0, employees.Count);
                // Reprocessing stops at the first employee that fails. That employee is reported,
                // and the rest are not processed.
                for (int i = 0; returnValue && i < employees.Count; i++)
                {
                    string employee = employees[i];
                    // Per-employee messages are sent without a popup, so only failures and the
                    // summary pop up.
                    this.RaiseNewMessage(string.Format(Idioma.Miscelanea.ProcessingChecks, employee), Orders.PushData_BioTime9, false);


                    string failureKey = Idioma.Miscelanea.ProcessingChecksFailure;



                    // Each employee is reprocessed over the full picker range, whatever dates the
                    // file's punches carried.
                    returnValue = this.copFile.Manager.ProcessPunches(this.cmbDateFrom.Value, this.cmbDateTo.Value, employee);


                    if (!returnValue)
                    {
                        this.RaiseNewMessage(failureKey + " " + employee, Orders.PushData_BioTime9, true);
                        // Invoke is synchronous, so the worker waits here until the user closes
                        // the box.
                        this.Invoke((Action)(() => MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error)));
                    }


                    // Also runs for the failing employee before the loop condition ends the loop.
                    this.RaiseProgressChanged(false, i + 1);
                }
            }

            // Clearing the rows on success makes the progress reset in the completion handler use
            // a row count of zero. The grid belongs to the UI thread, so the clearing is passed to
            // it with Invoke, like the message box above.
            if (returnVal != CommonData.Enterprise.SavePunchResult.UnknownError)
            {
                this.Invoke((Action)(() => this.tmChecks.Rows.Clear()));
            }
            else
            {
                // On failure the current IDB.Err description is sent as a popup message.
                this.RaiseNewMessage(IDB.Err.Description, Orders.PushData_BioTime9, true);
            }
            // Reports finished with position 0. The completion handler reports finished again with
            // a range built from the row count.
            this.RaiseProgressChanged(true, 0);
        }

        private bool BelongsToGroup(Punch value)
        {
            if (value.Group == this.cmbCopHeaders.SelectedIndex)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region "Event handlers"

        private void m_bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // An exception thrown here does not reach the UI thread directly. BackgroundWorker
            // hands it to RunWorkerCompleted in e.Error.
            this.SavePunches();
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the bw control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs" /> instance containing the event data.</param>
        private void m_bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The window was hidden by cmdAccept_Click, so it is normally not visible here. It is
            // checked for missing exits and disposed only in that case.
            this.RaiseProgressChanged(true, this.lvChecks.RowCount * 2);
            if (!m_instance.Visible)
            {
                try
                {
                    // Missing exits are offered through a popup whose OK button opens
                    // frmPunchesFix with the list set just before.
                    if (this.copFile.Manager.GetMissingPunches() && this.copFile.Manager.HasMissingExits)
                    {
                        // Set before the popup is raised, so frmPunchesFix.Open finds the list
                        // when the user presses OK.
                        frmPunchesFix.MissingExits = this.copFile.Manager.MissingExits;
                        this.RaiseNewMessage(Idioma.MessageBoxText.MissingChecks, Orders.None, true, NorreTra.PopUpMessage.PopupButtons.OK, new NorreTra.PopUpMessage.ButtonClickDelegate(frmPunchesFix.Open), null);
                    }

                    // The singleton is cleared before disposing, so a later Open creates a new
                    // form.
                    m_instance = null;
                    this.Dispose();
                }
                catch (Exception ex)
                {
                    // Errors from the missing-exit check, the popup or disposal are shown to the
                    // user here instead of leaving the handler.
                    MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void cmdLoadFile_Click(object sender, EventArgs e)
        {
            if (this.ofImportar.ShowDialog() == DialogResult.OK)
            {
                string fileName = this.ofImportar.FileName;
                // Only an existing file replaces the reader. Otherwise the previous reader and the
                // header list are kept.
                if (File.Exists(fileName))
                {
                    // Combo index 0 is always "all transmissions", so the header at position i
                    // sits at combo index i + 1.
                    this.cmbCopHeaders.Clear();
                    this.cmbCopHeaders.AddItem(Idioma.Miscelanea.AllTransmissions);
                    // A new file-backed reader replaces the previous one, including the reader
                    // built in the constructor.
                    this.copFile = CopFileReader.CreateReader(fileName, DrasaNix.Template.companyId, new PunchManager(DrasaNix.Template.companyId, frmMain.GetInstance().DbManager));
                    this.copFile.StartManager(false);
                    // If loading fails, the combo keeps only the all-transmissions item and the
                    // new reader stays in place.
                    if (this.copFile.LoadCopFile(fileName))
                    {
                        for (int i = 0; i < this.copFile.Headers.Length; i++)
                        {
                            // Each header's key is its zero-based position as text. The third
                            // header gets key "2" at combo index 3.
                            this.cmbCopHeaders.AddItem(this.copFile.Headers[i], i.ToString());
                        }
                    }
                    else
                    {
                        MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                else
                {
                    MessageBox.Show(Idioma.MessageBoxText.FileNotFound, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
        }

        private void cmbCopHeaders_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means no selection, and nothing is loaded then.
            if (this.cmbCopHeaders.SelectedIndex > -1)
            {
                if (this.cmbCopHeaders.SelectedIndex == 0)
                {
                    // Index 0 takes every punch in the file, across all headers.
                    this.data = this.copFile.GetAll();
                }
                else
                {
                    // The combo index, which is the header position plus one, is passed to
                    // GetRange as is.
                    this.data = this.copFile.GetRange(this.cmbCopHeaders.SelectedIndex);
                }

                this.LoadData();
            }
        }

        /// <summary>
        /// Re-runs the same load as a header change, so edits to the employee or date filters take
        /// effect.
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            if (this.cmbCopHeaders.SelectedIndex > -1)
            {
                if (this.cmbCopHeaders.SelectedIndex == 0)
                {
                    this.data = this.copFile.GetAll();
                }
                else
                {
                    this.data = this.copFile.GetRange(this.cmbCopHeaders.SelectedIndex);
                }
                this.LoadData();
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Closes without starting the worker, so nothing in the grid is saved.
            this.Close();
        }

        private void cmdAccept_Click(object sender, EventArgs e)
        {
            // Hiding before starting the worker is what lets the completion handler treat the form
            // as finished and dispose it.
            this.Hide();
            // RunWorkerAsync returns at once, and the hidden form stays alive until the completion
            // handler disposes it.
            this.m_bw.RunWorkerAsync();
        }

        private void cmdSearchEmployee1_Click(object sender, System.EventArgs e)
        {
            string employee = frmEmployeeSearch.Open();
            // Only a non-empty result from the search dialog changes the selection.
            if (employee != string.Empty)
            {
                this.cmbEmployeeFrom.SelectItem(employee);
            }
            // The main form is activated once the search dialog closes, whatever the result.
            frmMain.GetInstance().Activate();
        }

        /// <summary>
        /// Works like the From search but fills the To combo.
        /// </summary>
        private void cmdSearchEmployee2_Click(object sender, EventArgs e)
        {
            string employee = frmEmployeeSearch.Open();
            if (employee != string.Empty)
            {
                this.cmbEmployeeTo.SelectItem(employee);
            }
            frmMain.GetInstance().Activate();
        }


        #endregion

        #region "Dispose & InitializeComponent"

        protected override void Dispose(bool disposing)
        {
            // components holds the container-owned components created first in
            // InitializeComponent. They are disposed before the base form's own cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control. The order of columns added to cmChecks fixes the cell
        /// indexes that LoadData writes and SavePunches reads, and it puts chColumnaOrden at index
        /// 8. The date values set here are overwritten by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPunchesCop));
            this.gbSeleccion = new DrasaNix.LiteGroup();
            this.cmdRefresh = new DrasaNix.LiteButton();
            this.cmbDateTo = new DrasaNix.LiteDateTimePicker();
            this.cmbDateFrom = new DrasaNix.LiteDateTimePicker();
            this.lblFechaFin = new System.Windows.Forms.Label();
            this.lblFechaIni = new System.Windows.Forms.Label();
            this.cmdSearchEmployee2 = new DrasaNix.LiteButton();
            this.cmdSearchEmployee1 = new DrasaNix.LiteButton();
            this.cmbEmployeeTo = new DrasaNix.LiteComboBox();
            this.cmbEmployeeFrom = new DrasaNix.LiteComboBox();
            this.lblEmpleFin = new System.Windows.Forms.Label();
            this.lblEmpleIni = new System.Windows.Forms.Label();
            this.gbCOPFile = new DrasaNix.LiteGroup();
            this.cmdLoadFile = new DrasaNix.LiteButton();
            this.cmbCopHeaders = new DrasaNix.LiteComboBox();
            this.lblCabecera = new System.Windows.Forms.Label();
            this.chCode = new XPTable.Models.TextColumn();
            this.chNombre = new XPTable.Models.TextColumn();
            this.chFecha = new XPTable.Models.TextColumn();
            this.chHora = new XPTable.Models.TextColumn();
            this.chIncident = new XPTable.Models.TextColumn();
            this.chIdTerminal = new XPTable.Models.TextColumn();
            this.chColumnaOrden = new XPTable.Models.TextColumn();
            this.chTerminalType = new XPTable.Models.TextColumn();
            this.tmChecks = new XPTable.Models.TableModel();
            this.lvChecks = new DrasaNix.LiteTable();
            this.cmChecks = new XPTable.Models.ColumnModel();
            this.chTemperatura = new XPTable.Models.TextColumn();
            this.chMascara = new XPTable.Models.TextColumn();
            this.cmdAccept = new DrasaNix.LiteButton();
            this.cmdCancel = new DrasaNix.LiteButton();
            this.pbSaved = new System.Windows.Forms.ProgressBar();
            this.ofImportar = new System.Windows.Forms.OpenFileDialog();
            this.gbSeleccion.SuspendLayout();
            this.gbCOPFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvChecks)).BeginInit();
            this.SuspendLayout();
            // 
            // gbSeleccion
            // 
            resources.ApplyResources(this.gbSeleccion, "gbSeleccion");
            this.gbSeleccion.BackColor = System.Drawing.Color.Transparent;
            this.gbSeleccion.BackgroundTexture = ZallaTec.Properties.Resources.noise;
            this.gbSeleccion.Controls.Add(this.cmdRefresh);
            this.gbSeleccion.Controls.Add(this.cmbDateTo);
            this.gbSeleccion.Controls.Add(this.cmbDateFrom);
            this.gbSeleccion.Controls.Add(this.lblFechaFin);
            this.gbSeleccion.Controls.Add(this.lblFechaIni);
            this.gbSeleccion.Controls.Add(this.cmdSearchEmployee2);
            this.gbSeleccion.Controls.Add(this.cmdSearchEmployee1);
            this.gbSeleccion.Controls.Add(this.cmbEmployeeTo);
            this.gbSeleccion.Controls.Add(this.cmbEmployeeFrom);
            this.gbSeleccion.Controls.Add(this.lblEmpleFin);
            this.gbSeleccion.Controls.Add(this.lblEmpleIni);
            this.gbSeleccion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbSeleccion.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.gbSeleccion.HeaderSize = 20;
            this.gbSeleccion.Icon = null;
            this.gbSeleccion.InvalidateStyles = false;
            this.gbSeleccion.Name = "gbSeleccion";
            this.gbSeleccion.StyleDisabled.Body.Angle = 90;
            this.gbSeleccion.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbSeleccion.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbSeleccion.StyleDisabled.Body.Style = DrasaNix.GradientStyle.HorizontalCenter;
            this.gbSeleccion.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbSeleccion.StyleDisabled.BorderWidth = 0;
            this.gbSeleccion.StyleDisabled.Header.Angle = 90;
            this.gbSeleccion.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbSeleccion.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbSeleccion.StyleDisabled.Header.Style = DrasaNix.GradientStyle.HorizontalCenter;
            this.gbSeleccion.StyleDisabled.ShowSeparator = false;
            this.gbSeleccion.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbSeleccion.StyleNormal.Body.Angle = 90;
            this.gbSeleccion.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbSeleccion.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbSeleccion.StyleNormal.Body.Style = DrasaNix.GradientStyle.HorizontalCenter;
            this.gbSeleccion.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbSeleccion.StyleNormal.BorderWidth = 0;
            this.gbSeleccion.StyleNormal.Header.Angle = 90;
            this.gbSeleccion.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbSeleccion.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbSeleccion.StyleNormal.Header.Style = DrasaNix.GradientStyle.HorizontalCenter;
            this.gbSeleccion.StyleNormal.ShowSeparator = false;
            this.gbSeleccion.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbSeleccion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdRefresh.BackgroundTexture")));
            this.cmdRefresh.Corners.BottomLeft = 3;
            this.cmdRefresh.Corners.BottomRight = 3;
            this.cmdRefresh.Corners.TopLeft = 3;
            this.cmdRefresh.Corners.TopRight = 3;
            this.cmdRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdRefresh.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdRefresh.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdRefresh.DropDownVisible = false;
            this.cmdRefresh.Icon = global::ZallaTec.Properties.Resources.Find16;
            resources.ApplyResources(this.cmdRefresh, "cmdRefresh");
            this.cmdRefresh.InvalidateStyles = false;
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // cmbDateTo
            // 
            this.cmbDateTo.ApplyEnterpriseStyle = true;
            this.cmbDateTo.DbField = null;
            this.cmbDateTo.DroppedDown = false;
            this.cmbDateTo.InvalidateStyles = false;
            this.cmbDateTo.IsDbNullable = false;
            this.cmbDateTo.IsNull = false;
            this.cmbDateTo.IsNullable = false;
            resources.ApplyResources(this.cmbDateTo, "cmbDateTo");
            this.cmbDateTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.cmbDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.cmbDateTo.Name = "cmbDateTo";
            this.cmbDateTo.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbDateTo.StyleDisabled")));
            this.cmbDateTo.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbDateTo.StyleFocused")));
            this.cmbDateTo.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbDateTo.StyleNormal")));
            this.cmbDateTo.Value = new System.DateTime(2007, 10, 29, 0, 0, 0, 0);
            // 
            // cmbDateFrom
            // 
            this.cmbDateFrom.ApplyEnterpriseStyle = true;
            this.cmbDateFrom.DbField = null;
            this.cmbDateFrom.DroppedDown = false;
            this.cmbDateFrom.InvalidateStyles = false;
            this.cmbDateFrom.IsDbNullable = false;
            this.cmbDateFrom.IsNull = false;
            this.cmbDateFrom.IsNullable = false;
            resources.ApplyResources(this.cmbDateFrom, "cmbDateFrom");
            this.cmbDateFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.cmbDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.cmbDateFrom.Name = "cmbDateFrom";
            this.cmbDateFrom.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbDateFrom.StyleDisabled")));
            this.cmbDateFrom.StyleFocused = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbDateFrom.StyleFocused")));
            this.cmbDateFrom.StyleNormal = ((DrasaNix.StyleDateTimePicker)(resources.GetObject("cmbDateFrom.StyleNormal")));
            this.cmbDateFrom.Value = new System.DateTime(2007, 10, 29, 0, 0, 0, 0);
            // 
            // lblFechaFin
            // 
            resources.ApplyResources(this.lblFechaFin, "lblFechaFin");
            this.lblFechaFin.Name = "lblFechaFin";
            // 
            // lblFechaIni
            // 
            resources.ApplyResources(this.lblFechaIni, "lblFechaIni");
            this.lblFechaIni.Name = "lblFechaIni";
            // 
            // cmdSearchEmployee2
            // 
            this.cmdSearchEmployee2.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdSearchEmployee2.BackgroundTexture")));
            this.cmdSearchEmployee2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSearchEmployee2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSearchEmployee2.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdSearchEmployee2.DropDownVisible = false;
            this.cmdSearchEmployee2.Icon = null;
            resources.ApplyResources(this.cmdSearchEmployee2, "cmdSearchEmployee2");
            this.cmdSearchEmployee2.InvalidateStyles = false;
            this.cmdSearchEmployee2.Name = "cmdSearchEmployee2";
            this.cmdSearchEmployee2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdSearchEmployee2.Click += new System.EventHandler(this.cmdSearchEmployee2_Click);
            // 
            // cmdSearchEmployee1
            // 
            this.cmdSearchEmployee1.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdSearchEmployee1.BackgroundTexture")));
            this.cmdSearchEmployee1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSearchEmployee1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSearchEmployee1.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdSearchEmployee1.DropDownVisible = false;
            this.cmdSearchEmployee1.Icon = null;
            resources.ApplyResources(this.cmdSearchEmployee1, "cmdSearchEmployee1");
            this.cmdSearchEmployee1.InvalidateStyles = false;
            this.cmdSearchEmployee1.Name = "cmdSearchEmployee1";
            this.cmdSearchEmployee1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdSearchEmployee1.Click += new System.EventHandler(this.cmdSearchEmployee1_Click);
            // 
            // cmbEmployeeTo
            // 
            this.cmbEmployeeTo.DbField = null;
            this.cmbEmployeeTo.DroppedDown = false;
            this.cmbEmployeeTo.InvalidateStyles = false;
            this.cmbEmployeeTo.IsDbNullable = false;
            resources.ApplyResources(this.cmbEmployeeTo, "cmbEmployeeTo");
            this.cmbEmployeeTo.MaxDropDownItems = 8;
            this.cmbEmployeeTo.Name = "cmbEmployeeTo";
            this.cmbEmployeeTo.SelectedIndex = -1;
            this.cmbEmployeeTo.SelectedItem = null;
            this.cmbEmployeeTo.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.cmbEmployeeTo.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.cmbEmployeeTo.StyleDisabled.BorderWidth = 2;
            this.cmbEmployeeTo.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbEmployeeTo.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.HorizontalCenter;
            this.cmbEmployeeTo.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.cmbEmployeeTo.StyleError.BackColor = System.Drawing.Color.White;
            this.cmbEmployeeTo.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmbEmployeeTo.StyleError.BorderWidth = 2;
            this.cmbEmployeeTo.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbEmployeeTo.StyleError.GradientStyle = DrasaNix.GradientStyle.HorizontalCenter;
            this.cmbEmployeeTo.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmbEmployeeTo.StyleFocused.BackColor = System.Drawing.Color.White;
            this.cmbEmployeeTo.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.cmbEmployeeTo.StyleFocused.BorderWidth = 2;
            this.cmbEmployeeTo.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbEmployeeTo.StyleFocused.GradientStyle = DrasaNix.GradientStyle.HorizontalCenter;
            this.cmbEmployeeTo.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.cmbEmployeeTo.StyleNormal.BackColor = System.Drawing.Color.White;
            this.cmbEmployeeTo.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.cmbEmployeeTo.StyleNormal.BorderWidth = 2;
            this.cmbEmployeeTo.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbEmployeeTo.StyleNormal.GradientStyle = DrasaNix.GradientStyle.HorizontalCenter;
            this.cmbEmployeeTo.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // cmbEmployeeFrom
            // 
            this.cmbEmployeeFrom.DbField = null;
            this.cmbEmployeeFrom.DroppedDown = false;
            this.cmbEmployeeFrom.InvalidateStyles = false;
            this.cmbEmployeeFrom.IsDbNullable = false;
            resources.ApplyResources(this.cmbEmployeeFrom, "cmbEmployeeFrom");
            this.cmbEmployeeFrom.MaxDropDownItems = 8;
            this.cmbEmployeeFrom.Name = "cmbEmployeeFrom";
            this.cmbEmployeeFrom.SelectedIndex = -1;
            this.cmbEmployeeFrom.SelectedItem = null;
            // 
            // lblEmpleFin
            // 
            resources.ApplyResources(this.lblEmpleFin, "lblEmpleFin");
            this.lblEmpleFin.Name = "lblEmpleFin";
            // 
            // lblEmpleIni
            // 
            resources.ApplyResources(this.lblEmpleIni, "lblEmpleIni");
            this.lblEmpleIni.Name = "lblEmpleIni";
            // 
            // gbCOPFile
            // 
            resources.ApplyResources(this.gbCOPFile, "gbCOPFile");
            this.gbCOPFile.BackColor = System.Drawing.Color.Transparent;
            this.gbCOPFile.BackgroundTexture = ZallaTec.Properties.Resources.noise;
            this.gbCOPFile.Controls.Add(this.cmdLoadFile);
            this.gbCOPFile.Controls.Add(this.cmbCopHeaders);
            this.gbCOPFile.Controls.Add(this.lblCabecera);
            this.gbCOPFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbCOPFile.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.gbCOPFile.HeaderSize = 20;
            this.gbCOPFile.Icon = null;
            this.gbCOPFile.InvalidateStyles = false;
            this.gbCOPFile.Name = "gbCOPFile";
            this.gbCOPFile.StyleDisabled.Body.Angle = 90;
            this.gbCOPFile.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbCOPFile.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbCOPFile.StyleDisabled.Body.Style = DrasaNix.GradientStyle.HorizontalCenter;
            this.gbCOPFile.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbCOPFile.StyleDisabled.BorderWidth = 0;
            this.gbCOPFile.StyleDisabled.Header.Angle = 90;
            this.gbCOPFile.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbCOPFile.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbCOPFile.StyleDisabled.Header.Style = DrasaNix.GradientStyle.HorizontalCenter;
            this.gbCOPFile.StyleDisabled.ShowSeparator = false;
            this.gbCOPFile.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbCOPFile.StyleNormal.Body.Angle = 90;
            this.gbCOPFile.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbCOPFile.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbCOPFile.StyleNormal.Body.Style = DrasaNix.GradientStyle.HorizontalCenter;
            this.gbCOPFile.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbCOPFile.StyleNormal.BorderWidth = 0;
            this.gbCOPFile.StyleNormal.Header.Angle = 90;
            this.gbCOPFile.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbCOPFile.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbCOPFile.StyleNormal.Header.Style = DrasaNix.GradientStyle.HorizontalCenter;
            this.gbCOPFile.StyleNormal.ShowSeparator = false;
            this.gbCOPFile.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbCOPFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdLoadFile
            // 
            this.cmdLoadFile.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdLoadFile.BackgroundTexture")));
            this.cmdLoadFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdLoadFile.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdLoadFile.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdLoadFile.DropDownVisible = false;
            this.cmdLoadFile.Icon = null;
            resources.ApplyResources(this.cmdLoadFile, "cmdLoadFile");
            this.cmdLoadFile.InvalidateStyles = false;
            this.cmdLoadFile.Name = "cmdLoadFile";
            this.cmdLoadFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdLoadFile.Click += new System.EventHandler(this.cmdLoadFile_Click);
            // 
            // cmbCopHeaders
            // 
            this.cmbCopHeaders.DbField = null;
            this.cmbCopHeaders.DroppedDown = false;
            this.cmbCopHeaders.InvalidateStyles = false;
            this.cmbCopHeaders.IsDbNullable = false;
            resources.ApplyResources(this.cmbCopHeaders, "cmbCopHeaders");
            this.cmbCopHeaders.MaxDropDownItems = 8;
            this.cmbCopHeaders.Name = "cmbCopHeaders";
            this.cmbCopHeaders.SelectedIndex = -1;
            this.cmbCopHeaders.SelectedItem = null;
            this.cmbCopHeaders.SelectedIndexChanged += new System.EventHandler(this.cmbCopHeaders_SelectedIndexChanged);
            // 
            // lblCabecera
            // 
            resources.ApplyResources(this.lblCabecera, "lblCabecera");
            this.lblCabecera.Name = "lblCabecera";
            // 
            // chCode
            // 
            this.chCode.CanChangeVisibility = false;
            this.chCode.DataType = XPTable.Editors.Input.Text;
            this.chCode.Editable = false;
            this.chCode.IsNullable = false;
            this.chCode.MaximumWidth = 1024;
            this.chCode.MaxLength = 255;
            this.chCode.MinimumWidth = 70;
            this.chCode.Separator = XPTable.Editors.Character.Dot;
            this.chCode.Sortable = false;
            resources.ApplyResources(this.chCode, "chCode");
            // 
            // chNombre
            // 
            this.chNombre.CanChangeVisibility = false;
            this.chNombre.DataType = XPTable.Editors.Input.Text;
            this.chNombre.Editable = false;
            this.chNombre.IsNullable = false;
            this.chNombre.MaximumWidth = 1024;
            this.chNombre.MaxLength = 255;
            this.chNombre.MinimumWidth = 150;
            this.chNombre.Separator = XPTable.Editors.Character.Dot;
            this.chNombre.Sortable = false;
            resources.ApplyResources(this.chNombre, "chNombre");
            // 
            // chFecha
            // 
            this.chFecha.CanChangeVisibility = false;
            this.chFecha.DataType = XPTable.Editors.Input.Text;
            this.chFecha.Editable = false;
            this.chFecha.IsNullable = false;
            this.chFecha.MaximumWidth = 1024;
            this.chFecha.MaxLength = 255;
            this.chFecha.MinimumWidth = 75;
            this.chFecha.Separator = XPTable.Editors.Character.Dot;
            this.chFecha.Sortable = false;
            resources.ApplyResources(this.chFecha, "chFecha");
            // 
            // chHora
            // 
            this.chHora.CanChangeVisibility = false;
            this.chHora.DataType = XPTable.Editors.Input.Text;
            this.chHora.Editable = false;
            this.chHora.IsNullable = false;
            this.chHora.MaximumWidth = 1024;
            this.chHora.MaxLength = 255;
            this.chHora.MinimumWidth = 16;
            this.chHora.Separator = XPTable.Editors.Character.Dot;
            this.chHora.Sortable = false;
            resources.ApplyResources(this.chHora, "chHora");
            // 
            // chIncident
            // 
            this.chIncident.CanChangeVisibility = false;
            this.chIncident.DataType = XPTable.Editors.Input.Text;
            this.chIncident.Editable = false;
            this.chIncident.IsNullable = false;
            this.chIncident.MaximumWidth = 1024;
            this.chIncident.MaxLength = 255;
            this.chIncident.MinimumWidth = 35;
            this.chIncident.Separator = XPTable.Editors.Character.Dot;
            this.chIncident.Sortable = false;
            resources.ApplyResources(this.chIncident, "chIncident");
            // 
            // chIdTerminal
            // 
            this.chIdTerminal.CanChangeVisibility = false;
            this.chIdTerminal.DataType = XPTable.Editors.Input.Text;
            this.chIdTerminal.Editable = false;
            this.chIdTerminal.IsNullable = false;
            this.chIdTerminal.MaximumWidth = 1024;
            this.chIdTerminal.MaxLength = 255;
            this.chIdTerminal.MinimumWidth = 35;
            this.chIdTerminal.Separator = XPTable.Editors.Character.Dot;
            this.chIdTerminal.Sortable = false;
            resources.ApplyResources(this.chIdTerminal, "chIdTerminal");
            // 
            // chColumnaOrden
            // 
            this.chColumnaOrden.CanChangeVisibility = false;
            this.chColumnaOrden.DataType = XPTable.Editors.Input.Text;
            this.chColumnaOrden.IsNullable = false;
            this.chColumnaOrden.MaximumWidth = 1024;
            this.chColumnaOrden.MaxLength = 255;
            this.chColumnaOrden.MinimumWidth = 75;
            this.chColumnaOrden.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.chColumnaOrden, "chColumnaOrden");
            this.chColumnaOrden.Visible = false;
            // 
            // chTerminalType
            // 
            this.chTerminalType.CanChangeVisibility = false;
            this.chTerminalType.DataType = XPTable.Editors.Input.Text;
            this.chTerminalType.IsNullable = false;
            this.chTerminalType.MaximumWidth = 1024;
            this.chTerminalType.MaxLength = 255;
            this.chTerminalType.MinimumWidth = 75;
            this.chTerminalType.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.chTerminalType, "chTerminalType");
            this.chTerminalType.Visible = false;
            // 
            // lvChecks
            // 
            this.tmChecks.RowHeight = 25;
            this.lvChecks.AlternatingRowColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.lvChecks, "lvChecks");
            this.lvChecks.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvChecks.ColumnModel = this.cmChecks;
            this.lvChecks.FullRowSelect = true;
            this.lvChecks.HScroll = false;
            this.lvChecks.Name = "lvChecks";
            this.lvChecks.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvChecks.TableModel = this.tmChecks;
            this.lvChecks.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            // 
            // cmChecks
            // 
            this.cmChecks.Columns.AddRange(new XPTable.Models.Column[] {
            this.chCode,
            this.chNombre,
            this.chFecha,
            this.chHora,
            this.chIncident,
            this.chIdTerminal,
            this.chTemperatura,
            this.chMascara,
            this.chColumnaOrden,
            this.chTerminalType});
            this.cmChecks.HeaderHeight = 28;
            // 
            // chTemperatura
            // 
            this.chTemperatura.CanChangeVisibility = false;
            this.chTemperatura.DataType = XPTable.Editors.Input.Text;
            this.chTemperatura.IsNullable = false;
            this.chTemperatura.MaximumWidth = 1024;
            this.chTemperatura.MaxLength = 255;
            this.chTemperatura.MinimumWidth = 16;
            this.chTemperatura.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(this.chTemperatura, "chTemperatura");
            this.chTemperatura.Visible = false;
            // 
            // chMascara
            // 
            this.chMascara.CanChangeVisibility = false;
            this.chMascara.DataType = XPTable.Editors.Input.Text;
            this.chMascara.IsNullable = false;
            this.chMascara.MaximumWidth = 1024;
            this.chMascara.MaxLength = 255;
            this.chMascara.MinimumWidth = 16;
            this.chMascara.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(this.chMascara, "chMascara");
            this.chMascara.Visible = false;
            // 
            // cmdAccept
            // 
            resources.ApplyResources(this.cmdAccept, "cmdAccept");
            this.cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdAccept.BackgroundTexture")));
            this.cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdAccept.DropDownVisible = false;
            this.cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
            this.cmdAccept.InvalidateStyles = false;
            this.cmdAccept.Name = "cmdAccept";
            this.cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundTexture")));
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdCancel.DropDownVisible = false;
            this.cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.cmdCancel.InvalidateStyles = false;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // pbSaved
            // 
            resources.ApplyResources(this.pbSaved, "pbSaved");
            this.pbSaved.Name = "pbSaved";
            // 
            // ofImportar
            // 
            this.ofImportar.DefaultExt = "cop";
            resources.ApplyResources(this.ofImportar, "ofImportar");
            // 
            // frmPunchesCop
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pbSaved);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdAccept);
            this.Controls.Add(this.lvChecks);
            this.Controls.Add(this.gbCOPFile);
            this.Controls.Add(this.gbSeleccion);
            this.Name = "frmPunchesCop";
            this.gbSeleccion.ResumeLayout(false);
            this.gbSeleccion.PerformLayout();
            this.gbCOPFile.ResumeLayout(false);
            this.gbCOPFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvChecks)).EndInit();
            this.ResumeLayout(false);

        }


        private DrasaNix.LiteGroup gbSeleccion;

        private System.Windows.Forms.Label lblEmpleFin;

        private System.Windows.Forms.Label lblEmpleIni;

        /// <summary>
        /// Index 0 is the "None" sentinel. IsValid and SavePunches treat it as a single-employee
        /// range.
        /// </summary>
        private DrasaNix.LiteComboBox cmbEmployeeTo;

        /// <summary>
        /// Index 0 is the "All" sentinel, whose key "All" SavePunches filters out when it builds
        /// the employee list.
        /// </summary>
        private DrasaNix.LiteComboBox cmbEmployeeFrom;

        private DrasaNix.LiteButton cmdSearchEmployee2;

        private DrasaNix.LiteButton cmdSearchEmployee1;

        private System.Windows.Forms.Label lblFechaFin;

        private System.Windows.Forms.Label lblFechaIni;

        /// <summary>
        /// Lower date bound, used by IsValid and passed to ProcessPunches.
        /// </summary>
        private DrasaNix.LiteDateTimePicker cmbDateFrom;

        /// <summary>
        /// Upper date bound, inclusive in IsValid and passed to ProcessPunches.
        /// </summary>
        private DrasaNix.LiteDateTimePicker cmbDateTo;

        private DrasaNix.LiteGroup gbCOPFile;

        /// <summary>
        /// Row store behind lvChecks. SavePunches stores every row it holds, and clearing it after
        /// a save resets the progress range to zero.
        /// </summary>
        private XPTable.Models.TableModel tmChecks;


        private XPTable.Models.TextColumn chCode;
        private XPTable.Models.TextColumn chNombre;
        private XPTable.Models.TextColumn chFecha;
        private XPTable.Models.TextColumn chHora;
        /// <summary>
        /// Hidden column that holds the combined code, date and time sort key.
        /// </summary>
        private XPTable.Models.TextColumn chColumnaOrden;
        /// <summary>
        /// Its RowCount sizes the progress range at the start of SavePunches and in the completion
        /// handler.
        /// </summary>
        private DrasaNix.LiteTable lvChecks;

        private DrasaNix.LiteButton cmdAccept;

        private DrasaNix.LiteButton cmdLoadFile;

        /// <summary>
        /// Index 0 is all transmissions, and index i + 1 is header i of the loaded file.
        /// </summary>
        private DrasaNix.LiteComboBox cmbCopHeaders;

        private System.Windows.Forms.Label lblCabecera;
        private XPTable.Models.TextColumn chIncident;
        private XPTable.Models.TextColumn chIdTerminal;
        private DrasaNix.LiteButton cmdRefresh;
        private DrasaNix.LiteButton cmdCancel;
        private System.Windows.Forms.ProgressBar pbSaved;
        private XPTable.Models.TextColumn chTerminalType;


        private XPTable.Models.ColumnModel cmChecks;

        /// <summary>
        /// Its default extension is "cop", and the constructor sets its initial directory.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog ofImportar;

        /// <summary>
        /// Hidden column at position 6 in cmChecks.
        /// </summary>
        private XPTable.Models.TextColumn chTemperatura;
        /// <summary>
        /// Hidden column at position 7 in cmChecks.
        /// </summary>
        private XPTable.Models.TextColumn chMascara;

        #endregion

        #region "Events"
        #region "Messaging event"
        /// <summary>
        /// Event to send messages to the main form
        /// </summary>
        public event Communication.NewMessage ShowNewMessage;
        #endregion

        #region "Progress changed event"

        /// <summary>
        /// Event to indicate the main form a progress have occurred
        /// </summary>
        public event Communication.ProgressChanged JobProgressChanged;

        #endregion
        #endregion
    }
}
