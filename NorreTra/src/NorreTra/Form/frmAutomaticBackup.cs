/*
 * Provides the window for creating, editing and deleting automatic backup schedules held by a
 * BackupManager. The grid lists each schedule by name and type, and the name is the key for every
 * lookup in the manager. Selecting a row loads that schedule into the controls and switches the
 * window to edit mode. Accept validates the controls, reads them back through the Get methods and
 * hands a new schedule to the manager, which then saves. m_new decides between adding and
 * replacing, m_tableList holds the tables for the next Accept, and m_backupSelected lets Cancel
 * reload stored values. Open keeps at most one instance alive until ClearInstance runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Backups;
using Backups.Texts;
using BD;
using DB.Enums;
using XPTable.Models;
using NorreTra.Idioma;

namespace NorreTra.Form
{
    /// <summary>
    /// The controls are kept in agreement with each other by CheckedChanged handlers and by the Set
    /// and Disable helpers, and Accept reads their checked state back.
    /// </summary>
    public class frmAutomaticBackup : LiteControls.Forms.FormattedFormTemplate
    {
        /// <summary>
        /// Null until the first Open and null again after ClearInstance, so its value decides
        /// whether Open builds a new form.
        /// </summary>
        private static frmAutomaticBackup m_instance;
        /// <summary>
        /// Schedule last loaded from a grid selection. Cancel reloads it, but only while a row is
        /// still selected.
        /// </summary>
        private AutomaticBackup m_backupSelected;
        /// <summary>
        /// Holds the schedules, answers name lookups and existence checks, and writes everything
        /// out through SaveData.
        /// </summary>
        private BackupManager m_bManager;
        /// <summary>
        /// Passed on to the partial backup dialog, to LoadAllTables in complete mode, and to
        /// AddAutomaticBackup.
        /// </summary>
        private DbManagerBase m_manager;
        /// <summary>
        /// Tables for the next Accept. It is replaced, never cleared, by ClearWindow, the partial
        /// dialog, a grid selection and complete-mode Accept.
        /// </summary>
        private Dictionary<string, List<DbGroup>> m_tableList;
        private System.ComponentModel.IContainer components;
        private TextColumn backup;
        private TextColumn type;
        /// <summary>
        /// Rows of the grid, each with a name cell and a type cell. The handlers read the selection
        /// from here.
        /// </summary>
        private TableModel m_tmBackups;
        private System.Windows.Forms.Label label1;
        private DrasaNix.LiteButton m_cmdDelete;
        private DrasaNix.LiteButton m_cmdAdd;
        /// <summary>
        /// Its SelectionChanged event drives LvAutomaticBackups_SelectionChanged. SelectedItems
        /// gives the rows used by GetSelectedName and ChangeSelectedName.
        /// </summary>
        private DrasaNix.LiteTable m_lvAutomaticBackups;
        private DrasaNix.LiteButton m_cmdCancel;
        private DrasaNix.LiteButton m_cmdAccept;
        private DrasaNix.LiteGroup m_gbAutomaticBackup;
        private DrasaNix.LiteGroup m_gbLaunch;
        /// <summary>
        /// m_rbAfterStart and m_rbOnStart share m_gbLaunch, so exactly one of them ends up checked.
        /// </summary>
        private DrasaNix.LiteRadioButton m_rbAfterStart;
        private DrasaNix.LiteRadioButton m_rbOnStart;
        private DrasaNix.LiteGroup m_gbPeriod;
        /// <summary>
        /// The three period radios share m_gbPeriod, so checking one raises CheckedChanged on the
        /// one it unchecks.
        /// </summary>
        private DrasaNix.LiteRadioButton m_rbMonthly;
        private DrasaNix.LiteRadioButton m_rbDaily;
        private DrasaNix.LiteRadioButton m_rbWeekly;
        private DrasaNix.LiteGroup m_gbMonth;
        /// <summary>
        /// The month radios share m_gbMonth. They are enabled only while Monthly is checked.
        /// </summary>
        private DrasaNix.LiteRadioButton m_rb15th;
        private DrasaNix.LiteRadioButton m_rbEndMonth;
        private DrasaNix.LiteRadioButton m_rbFirstDay;
        private DrasaNix.LiteGroup m_gbWeekdays;
        /// <summary>
        /// The seven day boxes are read by GetDaysOfTheWeek and CheckForEmptyFields whether or not
        /// they are enabled.
        /// </summary>
        private DrasaNix.LiteCheckBox m_chkSunday;
        private DrasaNix.LiteCheckBox m_chkSaturday;
        private DrasaNix.LiteCheckBox m_chkFriday;
        private DrasaNix.LiteCheckBox m_chkThursday;
        private DrasaNix.LiteCheckBox m_chkWednesday;
        private DrasaNix.LiteCheckBox m_chkTuesday;
        private DrasaNix.LiteCheckBox m_chkMonday;
        private DrasaNix.LiteGroup m_gbOptions;
        private DrasaNix.LiteGroup liteGroup2;
        /// <summary>
        /// InitializeComponent makes this box read-only, so the path comes only from the folder
        /// dialog or from a loaded schedule.
        /// </summary>
        private DrasaNix.LiteTextBox m_tbPath;
        private System.Windows.Forms.Label m_lblPath;
        private DrasaNix.LiteButton m_cmdPath;
        /// <summary>
        /// The text typed here becomes the schedule name, which is also its key in the manager and
        /// its text in the grid.
        /// </summary>
        private DrasaNix.LiteTextBox m_tbName;
        private System.Windows.Forms.Label label2;
        private DrasaNix.LiteButton m_cmdPartialOptions;
        /// <summary>
        /// Partial and Complete share m_gbOptions. Partial is the one whose CheckedChanged enables
        /// the table button.
        /// </summary>
        private DrasaNix.LiteRadioButton m_rbPartial;
        private DrasaNix.LiteRadioButton m_rbComplete;
        private System.Windows.Forms.SaveFileDialog m_sdfCab;
        /// <summary>
        /// Folder dialog opened by CmdPath_Click. Its SelectedPath fills m_tbPath.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog m_fbdBak;
        /// <summary>
        /// Holds the two grid columns in the order name, then type, matching the cells built by
        /// LoadBackupToTable.
        /// </summary>
        private ColumnModel m_cmBackups;
        /// <summary>
        /// True means Accept adds a new schedule. False means Accept replaces the one selected in
        /// the grid.
        /// </summary>
        private bool m_new = true;
        
        /// <summary>
        /// Fills the grid from the schedules the manager already holds, so the form opens showing
        /// every saved schedule.
        /// </summary>
        public frmAutomaticBackup(BackupManager bManager, DbManagerBase manager)
        {
            m_bManager = bManager;
            m_manager = manager;
            m_tableList = new Dictionary<string, List<DbGroup>>();
            // Must run before the loop below, because LoadBackupToTable adds rows to m_tmBackups,
            // which InitializeComponent creates.
            InitializeComponent();

            // Rows follow the manager's enumeration order and show only name and type. The other
            // details are loaded when a row is selected.
            foreach (var backup in m_bManager.AutomaticBackups)
                LoadBackupToTable(backup.Name, backup.Complete);
        }

        #region Metodos Públicos
        /// <summary>
        /// Shows the single shared window as an MDI child of the given parent. A second call reuses
        /// the open instance, and the managers passed on that call are ignored.
        /// </summary>
        public static void Open(System.Windows.Forms.Form parent, BackupManager bManager, DbManagerBase manager)
        {
            CreateInstance(bManager, manager);
            // MdiParent is set on every call, so a reused window moves under the parent passed
            // last.
            m_instance.MdiParent = parent;
            m_instance.Show();
        }

        // -------------------------------------------------------------
        // Descripción: Obtener el frmAutomaticBackup en ejecución
        // -------------------------------------------------------------
        private static void CreateInstance(BackupManager bManager, DbManagerBase manager)
        {
            // Only the first call builds the form. Later calls keep the instance until
            // ClearInstance resets it.
            if (m_instance == null)
            {
                m_instance = new frmAutomaticBackup(bManager, manager);
            }
        }

        // -------------------------------------------------------------
        // Descripción: Eliminar instancia
        // -------------------------------------------------------------
        protected override void ClearInstance()
        {
            // Disposing and nulling the instance lets the next Open build a fresh form instead of
            // showing a disposed one.
            m_instance.Dispose();
            m_instance = null;
        }
        #endregion

        #region Get & Set
        private bool CompleteBackup()
        {
            // Partial is the only other choice in the same group, so false here means a partial
            // backup.
            return m_rbComplete.Checked;
        }

        private string GetName()
        {
            return m_tbName.Text;
        }

        /// <summary>
        /// Needs at least one selected row. With no selection, indexing SelectedItems throws.
        /// </summary>
        private string GetSelectedName()
        {
            // Cell 0 is the name column, filled by LoadBackupToTable or ChangeSelectedName.
            return m_lvAutomaticBackups.SelectedItems[0].Cells[0].Text;
        }

        private string GetPath()
        {
            // Whatever the box shows is returned as is. Accept checks only its length and its
            // parent folder.
            return m_tbPath.Text;
        }

        /// <summary>
        /// If no frequency is checked, Daily is returned, which matches the default set by
        /// ClearWindow.
        /// </summary>
        private BackupFrecuency GetFrecuency()
        {
            // The radios are tested in order Daily, Weekly, Monthly, and the first checked one
            // wins.
            if (m_rbDaily.Checked)
                return BackupFrecuency.Daily;

            if (m_rbWeekly.Checked)
                return BackupFrecuency.Weekly;

            if (m_rbMonthly.Checked)
                return BackupFrecuency.Monthly;

            return BackupFrecuency.Daily;
        }

        private ApplicationState GetMomentOfBackup()
        {
            // Only m_rbOnStart is read. Any other state gives AfterLogOut, which SetMoment maps
            // back to m_rbAfterStart.
            if (m_rbOnStart.Checked)
                return ApplicationState.OnLogIn;
            else
                return ApplicationState.AfterLogOut;
        }

        /// <summary>
        /// The days come back in Monday to Sunday order, whatever order they were checked in.
        /// </summary>
        private List<DayOfWeek> GetDaysOfTheWeek()
        {
            // A new list is built on each call. With no day checked it comes back empty, but
            // CheckForEmptyFields stops Accept before that can reach the manager.
            List<DayOfWeek> days = new List<DayOfWeek>();
            if (m_chkMonday.Checked)
                days.Add(DayOfWeek.Monday);
            if (m_chkTuesday.Checked)
                days.Add(DayOfWeek.Tuesday);
            if (m_chkWednesday.Checked)
                days.Add(DayOfWeek.Wednesday);
            if (m_chkThursday.Checked)
                days.Add(DayOfWeek.Thursday);
            if (m_chkFriday.Checked)
                days.Add(DayOfWeek.Friday);
            if (m_chkSaturday.Checked)
                days.Add(DayOfWeek.Saturday);
            if (m_chkSunday.Checked)
                days.Add(DayOfWeek.Sunday);

            return days;
        }

        /// <summary>
        /// If no moment of the month is checked, First is returned, the same as the default set by
        /// DisableMonths.
        /// </summary>
        private MomentOfTheMonth GetMomentOfTheMonth()
        {
            // m_rb15th maps to Middle and m_rbEndMonth to Last. These are the reverse of the cases
            // in SetFrecuency.
            if (m_rbFirstDay.Checked)
                return MomentOfTheMonth.First;
            if (m_rb15th.Checked)
                return MomentOfTheMonth.Middle;
            if (m_rbEndMonth.Checked)
                return MomentOfTheMonth.Last;

            return MomentOfTheMonth.First;
        }

        private void SetName(string name)
        {
            m_tbName.Text = name;
        }

        private void SetPath(string path)
        {
            m_tbPath.Text = path;
        }

        private void SetFrecuency(AutomaticBackup backup)
        {
            // A frequency outside these three cases leaves every control as it was.
            switch (backup.BackupFrecuency)
            {
                case BackupFrecuency.Daily:
                    // Checking Daily unchecks Weekly or Monthly if one was on, and their handlers
                    // then disable the day boxes or month options.
                    m_rbDaily.Checked = true;
                    DisableDays();

                    break;
                case BackupFrecuency.Weekly:
                    // When Weekly was not already checked, checking it raises
                    // RbWeekly_CheckedChanged, which enables the day boxes.
                    m_rbWeekly.Checked = true;

                    // Every day is cleared first because the cleared window leaves Monday checked
                    // and a previously shown schedule may leave other days checked. The
                    // saved days then check their own boxes again.
                    m_chkMonday.Checked = false;
                    m_chkTuesday.Checked = false;
                    m_chkWednesday.Checked = false;
                    m_chkThursday.Checked = false;
                    m_chkFriday.Checked = false;
                    m_chkSaturday.Checked = false;
                    m_chkSunday.Checked = false;
                    // Values outside the seven cases are ignored, and a repeated day just checks
                    // the same box again. For example, saved days [Friday, Monday] check exactly
                    // those two boxes.
                    foreach (DayOfWeek day in backup.DaysOfWeek)
                    {
                        switch (day)
                        {
                            case DayOfWeek.Monday:
                                m_chkMonday.Checked = true;
                                break;
                            case DayOfWeek.Tuesday:
                                m_chkTuesday.Checked = true;
                                break;
                            case DayOfWeek.Wednesday:
                                m_chkWednesday.Checked = true;
                                break;
                            case DayOfWeek.Thursday:
                                m_chkThursday.Checked = true;
                                break;
                            case DayOfWeek.Friday:
                                m_chkFriday.Checked = true;
                                break;
                            case DayOfWeek.Saturday:
                                m_chkSaturday.Checked = true;
                                break;
                            case DayOfWeek.Sunday:
                                m_chkSunday.Checked = true;
                                break;
                        }
                    }
                    break;
                case BackupFrecuency.Monthly:
                    // Checking Monthly raises RbMonthly_CheckedChanged, which enables the three
                    // month options. DisableDays then leaves only Monday checked.
                    m_rbMonthly.Checked = true;
                    DisableDays();

                    // A value outside these cases keeps whichever month radio was already checked.
                    switch (backup.MomentOfMonth)
                    {
                        case MomentOfTheMonth.First:
                            m_rbFirstDay.Checked = true;
                            break;
                        case MomentOfTheMonth.Last:
                            m_rbEndMonth.Checked = true;
                            break;
                        case MomentOfTheMonth.Middle:
                            m_rb15th.Checked = true;
                            break;
                    }

                    break;
            }
        }

        /// <summary>
        /// Only the two states shown here change the radio buttons. Any other value leaves the
        /// current choice unchanged.
        /// </summary>
        private void SetMoment(ApplicationState state)
        {
            switch (state)
            {
                case ApplicationState.AfterLogOut:
                    // Pairs with GetMomentOfBackup, where any state other than OnLogIn comes back
                    // as AfterLogOut.
                    m_rbAfterStart.Checked = true;

                    break;
                case ApplicationState.OnLogIn:
                    m_rbOnStart.Checked = true;

                    break;
            }
        }

        /// <summary>
        /// Only one radio button is set here. Both buttons sit in the same group, so checking one
        /// unchecks the other.
        /// </summary>
        private void SetBackupType(bool complete)
        {
            if (complete)
            {
                m_rbComplete.Checked = complete;
                return;
            }

            // complete is false here, so Partial becomes checked. If it was unchecked before,
            // RbPartial_CheckedChanged enables the table button.
            m_rbPartial.Checked = !complete;
        }

        /// <summary>
        /// Monday stays checked while the boxes are disabled. This keeps CheckForEmptyFields
        /// passing for daily and monthly schedules, which need at least one day checked. It also
        /// means GetDaysOfTheWeek returns Monday for those schedules.
        /// </summary>
        private void DisableDays()
        {
            m_chkMonday.Checked = true;
            m_chkMonday.Enabled = false;

            m_chkTuesday.Checked = false;
            m_chkTuesday.Enabled = false;

            m_chkWednesday.Checked = false;
            m_chkWednesday.Enabled = false;

            m_chkThursday.Checked = false;
            m_chkThursday.Enabled = false;

            m_chkFriday.Checked = false;
            m_chkFriday.Enabled = false;

            m_chkSaturday.Checked = false;
            m_chkSaturday.Enabled = false;

            m_chkSunday.Checked = false;
            m_chkSunday.Enabled = false;
        }

        private void DisableMonths()
        {
            // The first day of the month is the default whenever the monthly options are disabled.
            m_rbFirstDay.Checked = true;
            m_rbFirstDay.Enabled = false;

            // m_rb15th and m_rbEndMonth need no unchecking: they share m_gbMonth with
            // m_rbFirstDay, so checking that radio above cleared them.
            m_rb15th.Enabled = false;

            m_rbEndMonth.Enabled = false;

        }

        /// <summary>
        /// Resets the window to the defaults of a new schedule: complete backup, daily, at login.
        /// It also clears the grid selection.
        /// </summary>
        private void ClearWindow()
        {
            SetName(null);
            SetPath(null);

            // A new dictionary is used instead of clearing the old one. After a selection
            // m_tableList is the selected schedule's own Tables, and clearing it would empty that
            // schedule.
            m_tableList = new Dictionary<string, List<DbGroup>>();
            // Each of these raises CheckedChanged on the radio it replaces, so the table button,
            // day boxes and month options turn off where they were on.
            m_rbComplete.Checked = true;
            m_rbDaily.Checked = true;
            m_rbOnStart.Checked = true;

            // Called explicitly because, when Daily was already checked, no handler fires to reset
            // the days to Monday only.
            DisableDays();
            DisableMonths();

            DeselectName();
        }

        private void DeselectName()
        {
            // Clears the selection of m_tmBackups, the same table model the handlers test for
            // selected rows.
            m_lvAutomaticBackups.TableModel.Selections.Clear();
        }

        /// <summary>
        /// Changes the selected row to match edited values. The type text comes from GeneralTexts
        /// here.
        /// </summary>
        private void ChangeSelectedName(string name, bool complete)
        {
            // Needs a selected row. Accept calls this only in edit mode, which a selection
            // switched on.
            Row[] rows = m_lvAutomaticBackups.SelectedItems;
            rows[0].Cells[0].Text = name;

            if (complete)
                rows[0].Cells[1].Text = GeneralTexts.Complete;
            else
                rows[0].Cells[1].Text = GeneralTexts.Partial;
        }

        /// <summary>
        /// The schedule's Tables are not touched here. The selection handler puts them into
        /// m_tableList itself.
        /// </summary>
        private void LoadBackupToView(AutomaticBackup backup)
        {
            SetName(backup.Name);
            SetPath(backup.Path);
            SetFrecuency(backup);
            SetMoment(backup.ApplicationState);
            SetBackupType(backup.Complete);
        }

        /// <summary>
        /// Adds a grid row with the name and the literal text "Complete" or "Partial".
        /// </summary>
        private void LoadBackupToTable(string name, bool complete)
        {
            // This cell becomes the name key that GetSelectedName later reads back from cell 0.
            Cell nameCell = new Cell(name);

            Cell backupTypeCell;
            if (complete)
                backupTypeCell = new Cell("Complete");
            else
                backupTypeCell = new Cell("Partial");

            // The cells follow the column order backup, then type, set in m_cmBackups.
            Row row = new Row(new[] { nameCell, backupTypeCell });
            m_tmBackups.Rows.Add(row);
        }

        /// <summary>
        /// Returns true when something is missing: the name, the path, or every weekday. The
        /// weekday case only happens for weekly schedules, because otherwise Monday stays checked.
        /// </summary>
        private bool CheckForEmptyFields()
        {
            bool error = false;
            if (m_tbName.Text.Length == 0)
                error = true;
            if (m_tbPath.Text.Length == 0)
                error = true;
            // Checked state is read regardless of Enabled, so a disabled but checked Monday still
            // counts as a day.
            if (!m_chkMonday.Checked && !m_chkTuesday.Checked && !m_chkWednesday.Checked && !m_chkThursday.Checked && !m_chkFriday.Checked && !m_chkSaturday.Checked && !m_chkSunday.Checked)
                error = true;

            return error;
        }

        /// <summary>
        /// Only the name and path boxes get an error marker. A weekly schedule with no days checked
        /// gets just the general message.
        /// </summary>
        private void SetErrorEmptyFields()
        {
            // Each box is tested on its own, so both markers appear when both boxes are empty.
            if (m_tbName.Text.Length == 0)
                m_tbName.SetError(BackupTexts.EmptyName);
            if (m_tbPath.Text.Length == 0)
                m_tbPath.SetError(BackupTexts.EmptyPath);
        }
        #endregion

        #region Eventos
        private void CmdPath_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog keeps the previous path.
            if (m_fbdBak.ShowDialog() == DialogResult.OK)
                m_tbPath.Text = m_fbdBak.SelectedPath;
        }

        /// <summary>
        /// The partial-backup dialog gets the current table list and returns the list to use from
        /// then on.
        /// </summary>
        private void CmdPartialBackup_Click(object sender, EventArgs e)
        {
            // The dictionary passed in becomes the dialog's starting point. Accept uses the result
            // only in partial mode, because complete mode loads every table.
            m_tableList = frmPartialBackup.Open(m_tableList, m_manager);
        }

        /// <summary>
        /// Choosing tables is only possible while Partial is checked.
        /// </summary>
        private void RbPartial_CheckedChanged(object sender, EventArgs e)
        {
            m_cmdPartialOptions.Enabled = m_rbPartial.Checked;
        }

        /// <summary>
        /// Unchecking Weekly only disables the day boxes. Any days still checked stay checked until
        /// ClearWindow or DisableDays runs.
        /// </summary>
        private void RbWeekly_CheckedChanged(object sender, EventArgs e)
        {
            m_chkMonday.Enabled = m_rbWeekly.Checked;
            m_chkTuesday.Enabled = m_rbWeekly.Checked;
            m_chkWednesday.Enabled = m_rbWeekly.Checked;
            m_chkThursday.Enabled = m_rbWeekly.Checked;
            m_chkFriday.Enabled = m_rbWeekly.Checked;
            m_chkSaturday.Enabled = m_rbWeekly.Checked;
            m_chkSunday.Enabled = m_rbWeekly.Checked;
        }

        /// <summary>
        /// The month options are only enabled while Monthly is checked.
        /// </summary>
        private void RbMonthly_CheckedChanged(object sender, EventArgs e)
        {
            // While disabled, the month radio keeps its checked state, and GetMomentOfTheMonth
            // still reads it.
            m_rbFirstDay.Enabled = m_rbMonthly.Checked;
            m_rb15th.Enabled = m_rbMonthly.Checked;
            m_rbEndMonth.Enabled = m_rbMonthly.Checked;
        }

        /// <summary>
        /// Wired to m_cmdAdd. No row is created here; a row appears only when Accept succeeds in
        /// add mode.
        /// </summary>
        private void CmdNew_Click(object sender, EventArgs e)
        {
            m_new = true;
            ClearWindow();
        }

        private void LvAutomaticBackups_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
        {
            // An empty selection puts the window back into new-schedule mode with default values.
            if (m_tmBackups.Selections.SelectedItems.Length == 0)
            {
                ClearWindow();
                m_new = true;
                return;
            }

            // The name in the first cell is the key used to look the schedule up in the manager,
            // so names must stay unique.
            m_backupSelected = m_bManager.GetAutomaticBackup(GetSelectedName());
            // The window now works on the selected schedule's own table list, not on a copy.
            m_tableList = m_backupSelected.Tables;
            LoadBackupToView(m_backupSelected);
            // Set after loading, so the next Accept replaces this schedule instead of adding one.
            m_new = false;
        }

        /// <summary>
        /// Steps run in this order: required fields, folder, table list, then add or replace. Each
        /// failed check returns before anything is changed or saved.
        /// </summary>
        private void CmdAccept_Click(object sender, EventArgs e)
        {
            if (CheckForEmptyFields())
            {
                MessageBox.Show(BackupTexts.EmptyFields, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Only the name and path boxes get markers, so a weekly schedule with no days
                // shows only the message.
                SetErrorEmptyFields();
                return;
            }

            // Path.GetDirectoryName gives the parent of the chosen folder, for example
            // C:\Backups\Daily gives C:\Backups. If that parent does not exist, nothing is saved
            // and no message is shown. A drive root has no parent, so the root itself is checked.
            if (!Directory.Exists(Path.GetDirectoryName(GetPath()) ?? GetPath()))
                return;

            // A complete backup always stores every table, so any partial selection made earlier
            // is replaced here.
            if (CompleteBackup())
                m_tableList = m_manager.LoadAllTables();

            // Partial mode with no tables chosen ends here, because there is nothing to back up.
            if (m_tableList.Count == 0)
            {
                MessageBox.Show(BackupTexts.EmptyTableList, Application.ProductName, MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                return;
            }

            // Editing removes the old schedule and adds it again under the new values. The grid
            // row is renamed in place, so it keeps its position.
            if (!m_new)
            {
                // The existence check is skipped when the name is unchanged, because the manager
                // still holds this schedule under that name and would report it as taken.
                if (GetName() != GetSelectedName() && m_bManager.CheckIfExistsName(GetName()))
                {
                    MessageBox.Show(BackupTexts.NameExists, Application.ProductName, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                // Looked up again by the row's name rather than taken from m_backupSelected.
                AutomaticBackup backup = m_bManager.GetAutomaticBackup(GetSelectedName());
                // The old entry is removed before the add below, so one row never stands for two
                // schedules with the same name.
                m_bManager.DelAutomaticBackup(backup);
                ChangeSelectedName(GetName(), CompleteBackup());
            }
            else
            {
                // New schedules must not reuse any existing name.
                if (m_bManager.CheckIfExistsName(GetName()))
                {
                    MessageBox.Show(BackupTexts.NameExists, Application.ProductName, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                // The new row is appended at the end of the grid, after all existing rows.
                LoadBackupToTable(GetName(), CompleteBackup());
            }

            // Every argument is read from the controls and m_tableList here, which is why
            // ClearWindow can only run after this call.
            m_bManager.AddAutomaticBackup(m_manager, CompleteBackup(), m_tableList, GetPath(), GetName(),
                                              GetFrecuency(), GetMomentOfBackup(),
                                              GetDaysOfTheWeek(), GetMomentOfTheMonth());

            // The form is cleared before the data is saved. The schedule was already handed to the
            // manager by the call above.
            ClearWindow();
            // Writes out the manager's data, now holding the added or replaced schedule.
            m_bManager.SaveData();

            // ClearWindow does not change m_new, so it is reset here to leave the window in add
            // mode.
            m_new = true;
        }

        /// <summary>
        /// Asks for confirmation, removes the schedule from the manager, saves, and only then
        /// removes the grid row.
        /// </summary>
        private void CmdDelete_Click(object sender, EventArgs e)
        {
            // Needed because GetSelectedName and the row lookup below both index the first
            // selected row.
            if (m_tmBackups.Selections.SelectedItems.Length == 0)
            {
                MessageBox.Show(BackupTexts.SelectAutomaticBackup, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // This confirmation uses the window caption as its title, while the other messages use
            // the product name.
            DialogResult result = MessageBox.Show(GeneralTexts.DeleteCurrentRecord, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                AutomaticBackup backup = m_bManager.GetAutomaticBackup(GetSelectedName());
                m_bManager.DelAutomaticBackup(backup);
                m_bManager.SaveData();
                // This is the same selected row whose name was used for the lookup above.
                Row[] rows = m_lvAutomaticBackups.SelectedItems;
                m_tmBackups.Rows.Remove(rows[0]);
            }
        }

        /// <summary>
        /// Reloads the selected schedule, which throws away unsaved edits. With nothing selected,
        /// the window is left as it is.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Reloading overwrites every control with the stored values, so edits made since the
            // selection are lost.
            if (m_tmBackups.Selections.SelectedItems.Length != 0)
                LoadBackupToView(m_backupSelected);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The components container is disposed only when called with disposing true, and the base
        /// class then handles the rest.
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
        /// Sets the starting state that ClearWindow later restores: Complete, Daily, on start,
        /// first day of month and Monday checked. It also wires the Click, CheckedChanged and
        /// SelectionChanged handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAutomaticBackup));
            this.backup = new XPTable.Models.TextColumn();
            this.type = new XPTable.Models.TextColumn();
            this.m_tmBackups = new XPTable.Models.TableModel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cmdDelete = new DrasaNix.LiteButton();
            this.m_cmdAdd = new DrasaNix.LiteButton();
            this.m_lvAutomaticBackups = new DrasaNix.LiteTable();
            this.m_cmBackups = new XPTable.Models.ColumnModel();
            this.m_cmdCancel = new DrasaNix.LiteButton();
            this.m_cmdAccept = new DrasaNix.LiteButton();
            this.m_gbAutomaticBackup = new DrasaNix.LiteGroup();
            this.m_gbLaunch = new DrasaNix.LiteGroup();
            this.m_rbAfterStart = new DrasaNix.LiteRadioButton();
            this.m_rbOnStart = new DrasaNix.LiteRadioButton();
            this.m_gbPeriod = new DrasaNix.LiteGroup();
            this.m_rbMonthly = new DrasaNix.LiteRadioButton();
            this.m_rbDaily = new DrasaNix.LiteRadioButton();
            this.m_rbWeekly = new DrasaNix.LiteRadioButton();
            this.m_gbMonth = new DrasaNix.LiteGroup();
            this.m_rb15th = new DrasaNix.LiteRadioButton();
            this.m_rbEndMonth = new DrasaNix.LiteRadioButton();
            this.m_rbFirstDay = new DrasaNix.LiteRadioButton();
            this.m_gbWeekdays = new DrasaNix.LiteGroup();
            this.m_chkSunday = new DrasaNix.LiteCheckBox();
            this.m_chkSaturday = new DrasaNix.LiteCheckBox();
            this.m_chkFriday = new DrasaNix.LiteCheckBox();
            this.m_chkThursday = new DrasaNix.LiteCheckBox();
            this.m_chkWednesday = new DrasaNix.LiteCheckBox();
            this.m_chkTuesday = new DrasaNix.LiteCheckBox();
            this.m_chkMonday = new DrasaNix.LiteCheckBox();
            this.m_gbOptions = new DrasaNix.LiteGroup();
            this.liteGroup2 = new DrasaNix.LiteGroup();
            this.m_tbPath = new DrasaNix.LiteTextBox();
            this.m_lblPath = new System.Windows.Forms.Label();
            this.m_cmdPath = new DrasaNix.LiteButton();
            this.m_tbName = new DrasaNix.LiteTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_cmdPartialOptions = new DrasaNix.LiteButton();
            this.m_rbPartial = new DrasaNix.LiteRadioButton();
            this.m_rbComplete = new DrasaNix.LiteRadioButton();
            this.m_sdfCab = new System.Windows.Forms.SaveFileDialog();
            this.m_fbdBak = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvAutomaticBackups)).BeginInit();
            this.m_gbAutomaticBackup.SuspendLayout();
            this.m_gbLaunch.SuspendLayout();
            this.m_gbPeriod.SuspendLayout();
            this.m_gbMonth.SuspendLayout();
            this.m_gbWeekdays.SuspendLayout();
            this.m_gbOptions.SuspendLayout();
            this.liteGroup2.SuspendLayout();
            this.SuspendLayout();
            // 
            // backup
            // 
            this.backup.CanChangeVisibility = false;
            this.backup.DataType = XPTable.Editors.Input.Text;
            this.backup.IsNullable = false;
            this.backup.MaximumWidth = 200;
            this.backup.MaxLength = 255;
            this.backup.MinimumWidth = 124;
            this.backup.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.backup, "backup");
            // 
            // type
            // 
            this.type.CanChangeVisibility = false;
            this.type.DataType = XPTable.Editors.Input.Text;
            this.type.Editable = false;
            this.type.IsNullable = false;
            this.type.MaximumWidth = 150;
            this.type.MaxLength = 255;
            this.type.MinimumWidth = 60;
            this.type.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.type, "type");
            // 
            // m_tmBackups
            // 
            this.m_tmBackups.RowHeight = 25;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_cmdDelete
            // 
            resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
            this.m_cmdDelete.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdDelete.BackgroundTexture")));
            this.m_cmdDelete.Corners.BottomLeft = 3;
            this.m_cmdDelete.Corners.BottomRight = 3;
            this.m_cmdDelete.Corners.TopLeft = 3;
            this.m_cmdDelete.Corners.TopRight = 3;
            this.m_cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDelete.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDelete.DropDownVisible = false;
            this.m_cmdDelete.Icon = global::NorreTra.Properties.Resources.minus_sign_of_a_line_in_horizontal_position;
            this.m_cmdDelete.InvalidateStyles = false;
            this.m_cmdDelete.Name = "m_cmdDelete";
            this.m_cmdDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdDelete.Click += new System.EventHandler(this.CmdDelete_Click);
            // 
            // m_cmdAdd
            // 
            resources.ApplyResources(this.m_cmdAdd, "m_cmdAdd");
            this.m_cmdAdd.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAdd.BackgroundTexture")));
            this.m_cmdAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAdd.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAdd.DropDownVisible = false;
            this.m_cmdAdd.Icon = global::NorreTra.Properties.Resources.add_song;
            this.m_cmdAdd.InvalidateStyles = false;
            this.m_cmdAdd.Name = "m_cmdAdd";
            this.m_cmdAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAdd.Click += new System.EventHandler(this.CmdNew_Click);
            // 
            // m_lvAutomaticBackups
            // 
            resources.ApplyResources(this.m_lvAutomaticBackups, "m_lvAutomaticBackups");
            this.m_lvAutomaticBackups.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvAutomaticBackups.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvAutomaticBackups.ColumnModel = this.m_cmBackups;
            this.m_lvAutomaticBackups.FullRowSelect = true;
            this.m_lvAutomaticBackups.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lvAutomaticBackups.HScroll = false;
            this.m_lvAutomaticBackups.Name = "m_lvAutomaticBackups";
            this.m_lvAutomaticBackups.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvAutomaticBackups.TableModel = this.m_tmBackups;
            this.m_lvAutomaticBackups.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvAutomaticBackups.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.LvAutomaticBackups_SelectionChanged);
            // 
            // m_cmBackups
            // 
            this.m_cmBackups.Columns.AddRange(new XPTable.Models.Column[] {
            this.backup,
            this.type});
            this.m_cmBackups.HeaderHeight = 28;
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCancel.BackgroundTexture")));
            this.m_cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCancel.DropDownVisible = false;
            this.m_cmdCancel.Icon = global::NorreTra.Properties.Resources.cancel16;
            this.m_cmdCancel.InvalidateStyles = false;
            this.m_cmdCancel.Name = "m_cmdCancel";
            this.m_cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAccept.BackgroundTexture")));
            this.m_cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAccept.DropDownVisible = false;
            this.m_cmdAccept.Icon = global::NorreTra.Properties.Resources.Accept16;
            this.m_cmdAccept.InvalidateStyles = false;
            this.m_cmdAccept.Name = "m_cmdAccept";
            this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAccept.Click += new System.EventHandler(this.CmdAccept_Click);
            // 
            // m_gbAutomaticBackup
            // 
            resources.ApplyResources(this.m_gbAutomaticBackup, "m_gbAutomaticBackup");
            this.m_gbAutomaticBackup.BackColor = System.Drawing.Color.Transparent;
            this.m_gbAutomaticBackup.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbAutomaticBackup.BackgroundTexture")));
            this.m_gbAutomaticBackup.Controls.Add(this.m_gbLaunch);
            this.m_gbAutomaticBackup.Controls.Add(this.m_gbPeriod);
            this.m_gbAutomaticBackup.Controls.Add(this.m_gbMonth);
            this.m_gbAutomaticBackup.Controls.Add(this.m_gbWeekdays);
            this.m_gbAutomaticBackup.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.m_gbAutomaticBackup.HeaderSize = 20;
            this.m_gbAutomaticBackup.Icon = null;
            this.m_gbAutomaticBackup.InvalidateStyles = false;
            this.m_gbAutomaticBackup.Name = "m_gbAutomaticBackup";
            this.m_gbAutomaticBackup.StyleDisabled.Body.Angle = 90;
            this.m_gbAutomaticBackup.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbAutomaticBackup.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbAutomaticBackup.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbAutomaticBackup.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbAutomaticBackup.StyleDisabled.BorderWidth = 0;
            this.m_gbAutomaticBackup.StyleDisabled.Header.Angle = 90;
            this.m_gbAutomaticBackup.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbAutomaticBackup.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbAutomaticBackup.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbAutomaticBackup.StyleDisabled.ShowSeparator = false;
            this.m_gbAutomaticBackup.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbAutomaticBackup.StyleNormal.Body.Angle = 90;
            this.m_gbAutomaticBackup.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbAutomaticBackup.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbAutomaticBackup.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbAutomaticBackup.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbAutomaticBackup.StyleNormal.BorderWidth = 0;
            this.m_gbAutomaticBackup.StyleNormal.Header.Angle = 90;
            this.m_gbAutomaticBackup.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbAutomaticBackup.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbAutomaticBackup.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbAutomaticBackup.StyleNormal.ShowSeparator = false;
            this.m_gbAutomaticBackup.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbAutomaticBackup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_gbLaunch
            // 
            resources.ApplyResources(this.m_gbLaunch, "m_gbLaunch");
            this.m_gbLaunch.BackColor = System.Drawing.Color.Transparent;
            this.m_gbLaunch.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbLaunch.BackgroundTexture")));
            this.m_gbLaunch.Controls.Add(this.m_rbAfterStart);
            this.m_gbLaunch.Controls.Add(this.m_rbOnStart);
            this.m_gbLaunch.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.m_gbLaunch.HeaderSize = 20;
            this.m_gbLaunch.Icon = null;
            this.m_gbLaunch.InvalidateStyles = false;
            this.m_gbLaunch.Name = "m_gbLaunch";
            this.m_gbLaunch.StyleDisabled.Body.Angle = 90;
            this.m_gbLaunch.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbLaunch.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbLaunch.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbLaunch.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbLaunch.StyleDisabled.BorderWidth = 0;
            this.m_gbLaunch.StyleDisabled.Header.Angle = 90;
            this.m_gbLaunch.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbLaunch.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbLaunch.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbLaunch.StyleDisabled.ShowSeparator = false;
            this.m_gbLaunch.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbLaunch.StyleNormal.Body.Angle = 90;
            this.m_gbLaunch.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbLaunch.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbLaunch.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbLaunch.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbLaunch.StyleNormal.BorderWidth = 0;
            this.m_gbLaunch.StyleNormal.Header.Angle = 90;
            this.m_gbLaunch.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbLaunch.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbLaunch.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbLaunch.StyleNormal.ShowSeparator = false;
            this.m_gbLaunch.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbLaunch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_rbAfterStart
            // 
            resources.ApplyResources(this.m_rbAfterStart, "m_rbAfterStart");
            this.m_rbAfterStart.Name = "m_rbAfterStart";
            this.m_rbAfterStart.ToolTipText = "";
            this.m_rbAfterStart.UseVisualStyleBackColor = true;
            // 
            // m_rbOnStart
            // 
            resources.ApplyResources(this.m_rbOnStart, "m_rbOnStart");
            this.m_rbOnStart.Checked = true;
            this.m_rbOnStart.Name = "m_rbOnStart";
            this.m_rbOnStart.TabStop = true;
            this.m_rbOnStart.ToolTipText = "";
            this.m_rbOnStart.UseVisualStyleBackColor = true;
            // 
            // m_gbPeriod
            // 
            resources.ApplyResources(this.m_gbPeriod, "m_gbPeriod");
            this.m_gbPeriod.BackColor = System.Drawing.Color.Transparent;
            this.m_gbPeriod.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbPeriod.BackgroundTexture")));
            this.m_gbPeriod.Controls.Add(this.m_rbMonthly);
            this.m_gbPeriod.Controls.Add(this.m_rbDaily);
            this.m_gbPeriod.Controls.Add(this.m_rbWeekly);
            this.m_gbPeriod.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.m_gbPeriod.HeaderSize = 20;
            this.m_gbPeriod.Icon = null;
            this.m_gbPeriod.InvalidateStyles = false;
            this.m_gbPeriod.Name = "m_gbPeriod";
            this.m_gbPeriod.StyleDisabled.Body.Angle = 90;
            this.m_gbPeriod.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbPeriod.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbPeriod.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbPeriod.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbPeriod.StyleDisabled.BorderWidth = 0;
            this.m_gbPeriod.StyleDisabled.Header.Angle = 90;
            this.m_gbPeriod.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbPeriod.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbPeriod.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbPeriod.StyleDisabled.ShowSeparator = false;
            this.m_gbPeriod.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbPeriod.StyleNormal.Body.Angle = 90;
            this.m_gbPeriod.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbPeriod.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbPeriod.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbPeriod.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbPeriod.StyleNormal.BorderWidth = 0;
            this.m_gbPeriod.StyleNormal.Header.Angle = 90;
            this.m_gbPeriod.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbPeriod.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbPeriod.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbPeriod.StyleNormal.ShowSeparator = false;
            this.m_gbPeriod.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_rbMonthly
            // 
            resources.ApplyResources(this.m_rbMonthly, "m_rbMonthly");
            this.m_rbMonthly.Name = "m_rbMonthly";
            this.m_rbMonthly.ToolTipText = "";
            this.m_rbMonthly.UseVisualStyleBackColor = true;
            this.m_rbMonthly.CheckedChanged += new System.EventHandler(this.RbMonthly_CheckedChanged);
            // 
            // m_rbDaily
            // 
            resources.ApplyResources(this.m_rbDaily, "m_rbDaily");
            this.m_rbDaily.Checked = true;
            this.m_rbDaily.Name = "m_rbDaily";
            this.m_rbDaily.TabStop = true;
            this.m_rbDaily.ToolTipText = "";
            this.m_rbDaily.UseVisualStyleBackColor = true;
            // 
            // m_rbWeekly
            // 
            resources.ApplyResources(this.m_rbWeekly, "m_rbWeekly");
            this.m_rbWeekly.Name = "m_rbWeekly";
            this.m_rbWeekly.ToolTipText = "";
            this.m_rbWeekly.UseVisualStyleBackColor = true;
            this.m_rbWeekly.CheckedChanged += new System.EventHandler(this.RbWeekly_CheckedChanged);
            // 
            // m_gbMonth
            // 
            resources.ApplyResources(this.m_gbMonth, "m_gbMonth");
            this.m_gbMonth.BackColor = System.Drawing.Color.Transparent;
            this.m_gbMonth.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbMonth.BackgroundTexture")));
            this.m_gbMonth.Controls.Add(this.m_rb15th);
            this.m_gbMonth.Controls.Add(this.m_rbEndMonth);
            this.m_gbMonth.Controls.Add(this.m_rbFirstDay);
            this.m_gbMonth.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.m_gbMonth.HeaderSize = 20;
            this.m_gbMonth.Icon = null;
            this.m_gbMonth.InvalidateStyles = false;
            this.m_gbMonth.Name = "m_gbMonth";
            this.m_gbMonth.StyleDisabled.Body.Angle = 90;
            this.m_gbMonth.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbMonth.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMonth.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbMonth.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbMonth.StyleDisabled.BorderWidth = 0;
            this.m_gbMonth.StyleDisabled.Header.Angle = 90;
            this.m_gbMonth.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbMonth.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMonth.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbMonth.StyleDisabled.ShowSeparator = false;
            this.m_gbMonth.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbMonth.StyleNormal.Body.Angle = 90;
            this.m_gbMonth.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbMonth.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMonth.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbMonth.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbMonth.StyleNormal.BorderWidth = 0;
            this.m_gbMonth.StyleNormal.Header.Angle = 90;
            this.m_gbMonth.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbMonth.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMonth.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbMonth.StyleNormal.ShowSeparator = false;
            this.m_gbMonth.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbMonth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_rb15th
            // 
            resources.ApplyResources(this.m_rb15th, "m_rb15th");
            this.m_rb15th.Name = "m_rb15th";
            this.m_rb15th.ToolTipText = null;
            this.m_rb15th.UseVisualStyleBackColor = true;
            // 
            // m_rbEndMonth
            // 
            resources.ApplyResources(this.m_rbEndMonth, "m_rbEndMonth");
            this.m_rbEndMonth.Name = "m_rbEndMonth";
            this.m_rbEndMonth.ToolTipText = "";
            this.m_rbEndMonth.UseVisualStyleBackColor = true;
            // 
            // m_rbFirstDay
            // 
            resources.ApplyResources(this.m_rbFirstDay, "m_rbFirstDay");
            this.m_rbFirstDay.Checked = true;
            this.m_rbFirstDay.Name = "m_rbFirstDay";
            this.m_rbFirstDay.TabStop = true;
            this.m_rbFirstDay.ToolTipText = "";
            this.m_rbFirstDay.UseVisualStyleBackColor = true;
            // 
            // m_gbWeekdays
            // 
            resources.ApplyResources(this.m_gbWeekdays, "m_gbWeekdays");
            this.m_gbWeekdays.BackColor = System.Drawing.Color.Transparent;
            this.m_gbWeekdays.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbWeekdays.BackgroundTexture")));
            this.m_gbWeekdays.Controls.Add(this.m_chkSunday);
            this.m_gbWeekdays.Controls.Add(this.m_chkSaturday);
            this.m_gbWeekdays.Controls.Add(this.m_chkFriday);
            this.m_gbWeekdays.Controls.Add(this.m_chkThursday);
            this.m_gbWeekdays.Controls.Add(this.m_chkWednesday);
            this.m_gbWeekdays.Controls.Add(this.m_chkTuesday);
            this.m_gbWeekdays.Controls.Add(this.m_chkMonday);
            this.m_gbWeekdays.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.m_gbWeekdays.HeaderSize = 20;
            this.m_gbWeekdays.Icon = null;
            this.m_gbWeekdays.InvalidateStyles = false;
            this.m_gbWeekdays.Name = "m_gbWeekdays";
            this.m_gbWeekdays.StyleDisabled.Body.Angle = 90;
            this.m_gbWeekdays.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbWeekdays.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbWeekdays.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbWeekdays.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbWeekdays.StyleDisabled.BorderWidth = 0;
            this.m_gbWeekdays.StyleDisabled.Header.Angle = 90;
            this.m_gbWeekdays.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbWeekdays.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbWeekdays.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbWeekdays.StyleDisabled.ShowSeparator = false;
            this.m_gbWeekdays.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbWeekdays.StyleNormal.Body.Angle = 90;
            this.m_gbWeekdays.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbWeekdays.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbWeekdays.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbWeekdays.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbWeekdays.StyleNormal.BorderWidth = 0;
            this.m_gbWeekdays.StyleNormal.Header.Angle = 90;
            this.m_gbWeekdays.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbWeekdays.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbWeekdays.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbWeekdays.StyleNormal.ShowSeparator = false;
            this.m_gbWeekdays.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbWeekdays.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_chkSunday
            // 
            resources.ApplyResources(this.m_chkSunday, "m_chkSunday");
            this.m_chkSunday.DbField = null;
            this.m_chkSunday.Error = false;
            this.m_chkSunday.Name = "m_chkSunday";
            this.m_chkSunday.UseVisualStyleBackColor = true;
            // 
            // m_chkSaturday
            // 
            resources.ApplyResources(this.m_chkSaturday, "m_chkSaturday");
            this.m_chkSaturday.DbField = null;
            this.m_chkSaturday.Error = false;
            this.m_chkSaturday.Name = "m_chkSaturday";
            this.m_chkSaturday.UseVisualStyleBackColor = true;
            // 
            // m_chkFriday
            // 
            resources.ApplyResources(this.m_chkFriday, "m_chkFriday");
            this.m_chkFriday.DbField = null;
            this.m_chkFriday.Error = false;
            this.m_chkFriday.Name = "m_chkFriday";
            this.m_chkFriday.UseVisualStyleBackColor = true;
            // 
            // m_chkThursday
            // 
            resources.ApplyResources(this.m_chkThursday, "m_chkThursday");
            this.m_chkThursday.DbField = null;
            this.m_chkThursday.Error = false;
            this.m_chkThursday.Name = "m_chkThursday";
            this.m_chkThursday.UseVisualStyleBackColor = true;
            // 
            // m_chkWednesday
            // 
            resources.ApplyResources(this.m_chkWednesday, "m_chkWednesday");
            this.m_chkWednesday.DbField = null;
            this.m_chkWednesday.Error = false;
            this.m_chkWednesday.Name = "m_chkWednesday";
            this.m_chkWednesday.UseVisualStyleBackColor = true;
            // 
            // m_chkTuesday
            // 
            resources.ApplyResources(this.m_chkTuesday, "m_chkTuesday");
            this.m_chkTuesday.DbField = null;
            this.m_chkTuesday.Error = false;
            this.m_chkTuesday.Name = "m_chkTuesday";
            this.m_chkTuesday.UseVisualStyleBackColor = true;
            // 
            // m_chkMonday
            // 
            resources.ApplyResources(this.m_chkMonday, "m_chkMonday");
            this.m_chkMonday.Checked = true;
            this.m_chkMonday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkMonday.DbField = null;
            this.m_chkMonday.Error = false;
            this.m_chkMonday.Name = "m_chkMonday";
            this.m_chkMonday.UseVisualStyleBackColor = true;
            // 
            // m_gbOptions
            // 
            resources.ApplyResources(this.m_gbOptions, "m_gbOptions");
            this.m_gbOptions.BackColor = System.Drawing.Color.Transparent;
            this.m_gbOptions.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbOptions.BackgroundTexture")));
            this.m_gbOptions.Controls.Add(this.liteGroup2);
            this.m_gbOptions.Controls.Add(this.m_cmdPartialOptions);
            this.m_gbOptions.Controls.Add(this.m_rbPartial);
            this.m_gbOptions.Controls.Add(this.m_rbComplete);
            this.m_gbOptions.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.m_gbOptions.HeaderSize = 20;
            this.m_gbOptions.Icon = null;
            this.m_gbOptions.InvalidateStyles = false;
            this.m_gbOptions.Name = "m_gbOptions";
            this.m_gbOptions.StyleDisabled.Body.Angle = 90;
            this.m_gbOptions.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbOptions.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbOptions.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbOptions.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbOptions.StyleDisabled.BorderWidth = 0;
            this.m_gbOptions.StyleDisabled.Header.Angle = 90;
            this.m_gbOptions.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbOptions.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbOptions.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbOptions.StyleDisabled.ShowSeparator = false;
            this.m_gbOptions.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbOptions.StyleNormal.Body.Angle = 90;
            this.m_gbOptions.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbOptions.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbOptions.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbOptions.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbOptions.StyleNormal.BorderWidth = 0;
            this.m_gbOptions.StyleNormal.Header.Angle = 90;
            this.m_gbOptions.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbOptions.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbOptions.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.m_gbOptions.StyleNormal.ShowSeparator = false;
            this.m_gbOptions.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbOptions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // liteGroup2
            // 
            resources.ApplyResources(this.liteGroup2, "liteGroup2");
            this.liteGroup2.BackColor = System.Drawing.Color.Transparent;
            this.liteGroup2.BackgroundTexture = global::NorreTra.Properties.Resources.noise25;
            this.liteGroup2.Controls.Add(this.m_tbPath);
            this.liteGroup2.Controls.Add(this.m_lblPath);
            this.liteGroup2.Controls.Add(this.m_cmdPath);
            this.liteGroup2.Controls.Add(this.m_tbName);
            this.liteGroup2.Controls.Add(this.label2);
            this.liteGroup2.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.liteGroup2.HeaderSize = 20;
            this.liteGroup2.Icon = null;
            this.liteGroup2.InvalidateStyles = false;
            this.liteGroup2.Name = "liteGroup2";
            this.liteGroup2.StyleDisabled.Body.Angle = 90;
            this.liteGroup2.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.liteGroup2.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup2.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Linear;
            this.liteGroup2.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.liteGroup2.StyleDisabled.BorderWidth = 0;
            this.liteGroup2.StyleDisabled.Header.Angle = 90;
            this.liteGroup2.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.liteGroup2.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup2.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Linear;
            this.liteGroup2.StyleDisabled.ShowSeparator = false;
            this.liteGroup2.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.liteGroup2.StyleNormal.Body.Angle = 90;
            this.liteGroup2.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.liteGroup2.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup2.StyleNormal.Body.Style = DrasaNix.GradientStyle.Linear;
            this.liteGroup2.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.liteGroup2.StyleNormal.BorderWidth = 0;
            this.liteGroup2.StyleNormal.Header.Angle = 90;
            this.liteGroup2.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.liteGroup2.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup2.StyleNormal.Header.Style = DrasaNix.GradientStyle.Linear;
            this.liteGroup2.StyleNormal.ShowSeparator = false;
            this.liteGroup2.StyleNormal.TextColor = System.Drawing.Color.White;
            this.liteGroup2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbPath
            // 
            this.m_tbPath.AcceptsReturn = false;
            this.m_tbPath.AcceptsTab = false;
            resources.ApplyResources(this.m_tbPath, "m_tbPath");
            this.m_tbPath.DataType = DrasaNix.TypeAllowed.Text;
            this.m_tbPath.DbField = null;
            this.m_tbPath.HideWhenDisabled = false;
            this.m_tbPath.InvalidateStyles = false;
            this.m_tbPath.IsDbNullable = false;
            this.m_tbPath.MaxLength = 255;
            this.m_tbPath.MultiLine = false;
            this.m_tbPath.Name = "m_tbPath";
            this.m_tbPath.PasswordChar = '\0';
            this.m_tbPath.ReadOnly = true;
            this.m_tbPath.ScapeChar = '\'';
            this.m_tbPath.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbPath.Separator = DrasaNix.DecimalCharacter.Dot;
            this.m_tbPath.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_tbPath.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_tbPath.StyleDisabled.BorderWidth = 2;
            this.m_tbPath.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPath.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_tbPath.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_tbPath.StyleError.BackColor = System.Drawing.Color.White;
            this.m_tbPath.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbPath.StyleError.BorderWidth = 2;
            this.m_tbPath.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPath.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_tbPath.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbPath.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_tbPath.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_tbPath.StyleFocused.BorderWidth = 2;
            this.m_tbPath.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPath.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_tbPath.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_tbPath.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_tbPath.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_tbPath.StyleNormal.BorderWidth = 2;
            this.m_tbPath.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPath.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_tbPath.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_lblPath
            // 
            resources.ApplyResources(this.m_lblPath, "m_lblPath");
            this.m_lblPath.Name = "m_lblPath";
            // 
            // m_cmdPath
            // 
            resources.ApplyResources(this.m_cmdPath, "m_cmdPath");
            this.m_cmdPath.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPath.BackgroundTexture")));
            this.m_cmdPath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPath.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPath.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPath.DropDownVisible = false;
            this.m_cmdPath.Icon = null;
            this.m_cmdPath.InvalidateStyles = false;
            this.m_cmdPath.Name = "m_cmdPath";
            this.m_cmdPath.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdPath.Click += new System.EventHandler(this.CmdPath_Click);
            // 
            // m_tbName
            // 
            this.m_tbName.AcceptsReturn = false;
            this.m_tbName.AcceptsTab = false;
            resources.ApplyResources(this.m_tbName, "m_tbName");
            this.m_tbName.DataType = DrasaNix.TypeAllowed.Text;
            this.m_tbName.DbField = null;
            this.m_tbName.HideWhenDisabled = false;
            this.m_tbName.InvalidateStyles = false;
            this.m_tbName.IsDbNullable = false;
            this.m_tbName.MaxLength = 255;
            this.m_tbName.MultiLine = false;
            this.m_tbName.Name = "m_tbName";
            this.m_tbName.PasswordChar = '\0';
            this.m_tbName.ReadOnly = false;
            this.m_tbName.ScapeChar = '\'';
            this.m_tbName.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_tbName.Separator = DrasaNix.DecimalCharacter.Dot;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_cmdPartialOptions
            // 
            resources.ApplyResources(this.m_cmdPartialOptions, "m_cmdPartialOptions");
            this.m_cmdPartialOptions.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPartialOptions.BackgroundTexture")));
            this.m_cmdPartialOptions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPartialOptions.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPartialOptions.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPartialOptions.DropDownVisible = false;
            this.m_cmdPartialOptions.Icon = null;
            this.m_cmdPartialOptions.InvalidateStyles = false;
            this.m_cmdPartialOptions.Name = "m_cmdPartialOptions";
            this.m_cmdPartialOptions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdPartialOptions.Click += new System.EventHandler(this.CmdPartialBackup_Click);
            // 
            // m_rbPartial
            // 
            resources.ApplyResources(this.m_rbPartial, "m_rbPartial");
            this.m_rbPartial.Name = "m_rbPartial";
            this.m_rbPartial.ToolTipText = "";
            this.m_rbPartial.UseVisualStyleBackColor = true;
            this.m_rbPartial.CheckedChanged += new System.EventHandler(this.RbPartial_CheckedChanged);
            // 
            // m_rbComplete
            // 
            resources.ApplyResources(this.m_rbComplete, "m_rbComplete");
            this.m_rbComplete.Checked = true;
            this.m_rbComplete.Name = "m_rbComplete";
            this.m_rbComplete.TabStop = true;
            this.m_rbComplete.ToolTipText = "";
            this.m_rbComplete.UseVisualStyleBackColor = true;
            // 
            // m_sdfCab
            // 
            resources.ApplyResources(this.m_sdfCab, "m_sdfCab");
            // 
            // m_fbdBak
            // 
            resources.ApplyResources(this.m_fbdBak, "m_fbdBak");
            // 
            // frmAutomaticBackup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_cmdAdd);
            this.Controls.Add(this.m_lvAutomaticBackups);
            this.Controls.Add(this.m_cmdCancel);
            this.Controls.Add(this.m_cmdAccept);
            this.Controls.Add(this.m_gbAutomaticBackup);
            this.Controls.Add(this.m_gbOptions);
            this.Controls.Add(this.m_cmdDelete);
            this.Name = "frmAutomaticBackup";
            ((System.ComponentModel.ISupportInitialize)(this.m_lvAutomaticBackups)).EndInit();
            this.m_gbAutomaticBackup.ResumeLayout(false);
            this.m_gbLaunch.ResumeLayout(false);
            this.m_gbLaunch.PerformLayout();
            this.m_gbPeriod.ResumeLayout(false);
            this.m_gbPeriod.PerformLayout();
            this.m_gbMonth.ResumeLayout(false);
            this.m_gbMonth.PerformLayout();
            this.m_gbWeekdays.ResumeLayout(false);
            this.m_gbWeekdays.PerformLayout();
            this.m_gbOptions.ResumeLayout(false);
            this.m_gbOptions.PerformLayout();
            this.liteGroup2.ResumeLayout(false);
            this.liteGroup2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
