/*
 * Copies selected groups of company tables from one company to another inside a single database
 * transaction. The constructor fills both company lists from the database manager and builds a
 * check-box tree of groups. Accept validates the form, which also reads the tree into
 * m_szInfoDict. TransferData then runs one method per selected group in a fixed order. Each method
 * deletes the destination rows and inserts the matching source rows, either whole or limited to
 * the From–To date range. The first failure skips the remaining groups and rolls back everything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrasaNix;
using Shared.Common;
using BD;
using Aga.Controls.Tree.NodeControls;
using System.Linq;
using ExtensionMethods;

namespace ZallaTec
{
    using TelneBex;
    using Database.Enterprise.Company;
    using Aga.Controls.Tree;
    using TelneBex.Database;
    using ZallaTec.Idioma;

    /// <summary>
    /// A form reused through a static instance. Per company, each table is named by a base table
    /// name followed by the company key, and every transfer step builds its SQL from those names.
    /// </summary>
    public class frmCompanyDataTransfer : EnterpriseTemplate
    {

        /// <summary>
        /// Tree model behind m_treeViewTables, built in InitTablesTree. Its top-level nodes are the
        /// groups and their children are the Public/Private options.
        /// </summary>
        Aga.Controls.Tree.TreeModel m_model;
        /// <summary>
        /// Maps a group's node text to its split tokens, with the group text first, such as
        /// "Calendars" to ["Calendars","Public"]. Transfer steps read it through
        /// InformationSelected and TryGetValue.
        /// </summary>
        Dictionary<string, string[]> m_szInfoDict = new Dictionary<string, string[]>();
        /// <summary>
        /// Raw selection string from ObtainSelectedInformation, for example
        /// "Calendars,Public,;Checks;;".
        /// </summary>
        string m_szInfo;
        /// <summary>
        /// Source of table groups, column lists and company configurations. It is set once in the
        /// constructor.
        /// </summary>
        DbManagerBase m_dbManager;

        #region Singleton

        /// <summary>
        /// Shared form instance. It is null until the first Open or GetInstance call, and again
        /// after ClearInstance.
        /// </summary>
        static frmCompanyDataTransfer m_instance;

        /// <summary>
        /// Both overloads reuse one instance. ClearInstance sets it back to null, so the next Open
        /// builds a new form.
        /// </summary>
        public static void Open()
        {
            // This overload shows the form modally, so the call returns only when the form closes.
            CreateInstance();
            m_instance.ShowDialog();
        }

        public static void Open(Form parent)
        {
            CreateInstance();
            // A reused instance that was minimized or maximized comes back in normal size.
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            // Shown non-modally as an MDI child, so the call returns at once. Activate brings a
            // reused instance to the front.
            m_instance.Show();
            m_instance.Activate();
        }

        private static void CreateInstance()
        {
            // The instance is created lazily, so every entry point goes through here before
            // touching m_instance.
            if (m_instance == null) m_instance = new frmCompanyDataTransfer();
        }

        public static frmCompanyDataTransfer GetInstance()
        {
            // Callers get the same object that Open shows, created on demand.
            CreateInstance();
            return m_instance;
        }

        protected override void ClearInstance()
        {
            // Only the static reference is dropped. The form object itself is not disposed here.
            m_instance = null;
        }

        #endregion

        /// <summary>
        /// Default empty constructor
        /// </summary>
        public frmCompanyDataTransfer() : base()
        {

            // The designer controls must exist before the date pickers, combos and tree are filled
            // below.
            InitializeComponent();

            // The default range runs from 1 January of the current year to today.
            this.cmbFromDate.Value = new DateTime(DateTime.Today.Year, 1, 1);
            // These values replace the fixed dates set in InitializeComponent.
            this.cmbToDate.Value = DateTime.Today;

            // The selector chooses the manager from inherited department, center and software-type
            // values.
            DbManagerSelector mySelector = new DbManagerSelector();
            // The manager must exist before the next two calls, because both read table and
            // company data from it.
            this.m_dbManager = mySelector.GetDbManager(departmentLabel, centerLabel, m_softwareType);

            // Both combos receive the same companies in the same order. IsValid relies on this
            // when it compares indexes.
            LoadCompanies();
            // The tree depends on m_softwareType, which must be set before this call.
            InitTablesTree();
        }

        #region Events

        /// <summary>
        /// Click handler of the accept button
        /// </summary>
        /// <param name="sender">The emitter of the event.</param>
        /// <param name="e">The event parameters.</param>
        private void cmdAccept_Click(object sender, EventArgs e)
        {
            // Validation and transfer run on the UI thread. The form stays open afterwards, so
            // several transfers can be run in a row.
            this.TransferData();
        }

        /// <summary>
        /// The click handler of the cancel button
        /// </summary>
        /// <param name="sender">The emitter of the event.</param>
        /// <param name="e">The event parameters.</param>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Closing the form here performs the cancel action; no data is transferred.
            this.Close(); // The default action when clicking the cancel button on a dialog form is to close the window.
        }

        #endregion

        /// <summary>
        /// Runs the groups in this order: employees, departments and centers, incidents, terminals,
        /// checks, reports, closures, profiles, calendars. Employees always run when selected,
        /// because bRes starts as true. Each later group runs only while every earlier step has
        /// succeeded. For example, if the departments step fails, every later group is skipped and
        /// the rollback undoes the employee copy.
        /// </summary>
        private void TransferData()
        {
            if (this.IsValid() == false) { return; } // Transfer only when all the requirements are met.

            // All deletes and inserts share this one transaction, so a failure in any group undoes
            // every group copied before it.
            IDB transaction = IDB.Create();
            // Combined result of every step so far. It decides between commit and rollback.
            bool bRes = true;
            // The wait cursor stays on for the whole transfer and is turned off after the commit
            // or rollback.
            this.UseWaitCursor = true;
            // Nine unconditional steps, plus one more when incidents are selected, reach at most
            // 10, which equals Maximum.
            this.pgbTrespass.Maximum = 10;
            this.pgbTrespass.Visible = true;
            this.pgbTrespass.Value = 0;

            // Employees
            if (this.InformationSelected(InfoToTransfer.Employees))
            {
                bRes = TransferEmployeeTables(transaction);
            }
            // The bar advances after every group, whether or not the group was selected or run. It
            // therefore always reaches nine, or ten when incidents ran.
            this.pgbTrespass.Value += 1;

            // Definitions
            if (bRes && this.InformationSelected(InfoToTransfer.DepartmentsAndCenters))
            {
                bRes = TransferCenterAndDepartmentTables(transaction);
            }
            this.pgbTrespass.Value += 1;


            // Incidents
            if (bRes && this.InformationSelected(InfoToTransfer.Incidents))
            {
                bRes = TransferEventsTables(transaction);
                this.pgbTrespass.Value += 1;
            }
            this.pgbTrespass.Value += 1;

            // Terminals
            if (bRes && this.InformationSelected(InfoToTransfer.Terminals))
            {
                bRes = TransferTerminalTables(transaction);
            }
            this.pgbTrespass.Value += 1;

            // Checks

            if (bRes && this.InformationSelected(InfoToTransfer.Checks))
            {
                bRes = TransferChecksTables(transaction);
            }
            this.pgbTrespass.Value += 1;

            // Reports
            if (bRes && this.InformationSelected(InfoToTransfer.Reports))
            {
                bRes = TransferReportTables(transaction);
            }
            this.pgbTrespass.Value += 1;

            // Closures
            if (bRes && this.InformationSelected(InfoToTransfer.Closures))
            {
                bRes = TransferClosureTables(transaction);
            }
            this.pgbTrespass.Value += 1;

            // Profiles
            if (bRes && this.InformationSelected(InfoToTransfer.Profiles))
            {
                bRes = TransferProfilesTables(transaction);
            }
            this.pgbTrespass.Value += 1;

            // Calendars
            if (bRes && this.InformationSelected(InfoToTransfer.Calendars))
            {
                bRes = TransferCalendarTables(transaction);
            }
            this.pgbTrespass.Value += 1;

            // Commit is tried only when every selected group succeeded.
            if (bRes)
            {
                // The commit result is kept in bRes so that a failed commit also leads to the
                // rollback below.
                bRes = transaction.CommitTransaction();
            }

            if (!bRes)
            {
                transaction.RollbackTransaction();
            }
            // Pending UI messages are handled before the bar is hidden and the result is shown.
            Application.DoEvents();
            this.pgbTrespass.Visible = false;
            this.UseWaitCursor = false;

            // Results
            if (bRes)
            {
                // Success is reported only after a committed transaction.
                MessageBox.Show(MessageBoxText.TransferComplete, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // On failure the message comes from the shared IDB error.
                MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Returns false when the source and destination are the same, when From is after To, or
        /// when no top-level group is checked. Each failed check marks its fields or shows a
        /// message.
        /// </summary>
        private bool IsValid()
        {
            // Starts valid; each failed check below clears it.
            bool bRes = true;
            // Both combos are filled in the same order, so an equal index means the same company.
            if (this.cmbDestinationCompany.SelectedIndex == this.cmbSourceCompany.SelectedIndex)
            {
                // When neither combo has a selection, both indexes are -1 and equal, so this error
                // also covers an empty choice.
                this.cmbDestinationCompany.SetError(MessageBoxText.InvalidTransferDestination);
                this.cmbSourceCompany.SetError(MessageBoxText.InvalidTransferDestination);
                bRes = false;
            }
            // Every check runs before returning, so all invalid fields are marked at once.
            if (this.cmbFromDate.Value > this.cmbToDate.Value)
            {
                this.cmbFromDate.SetError(MessageBoxText.InvalidStartingDate);
                this.cmbToDate.SetError(MessageBoxText.InvalidStartingDate);
                bRes = false;
            }

            // The selection is read here because the transfer steps query m_szInfoDict.
            this.m_szInfo = this.ObtainSelectedInformation();
            // Only top-level nodes are checked. A group whose children are checked but whose own
            // box is not checked does not count.
            if (this.ExistCheckedNode() == false)
            {
                bRes = false;
                MessageBox.Show(MessageBoxText.InformationToTransferNotSelected, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // A false result stops TransferData before any transaction is created.
            return bRes;
        }

        /// <summary>
        /// Copies calendar data according to the Public/Private children. CalendarTable is limited
        /// by Fecha and CalendarEvents by FechaInicio, both within From–To inclusive. Every other
        /// calendar table is replaced whole.
        /// </summary>
        private bool TransferCalendarTables(IDB transaction)
        {
            // bRes carries the first failure out of the loop and is the method's result.
            bool bOK, bOK2, bOk3, bRes;
            bRes = true;
            string[] aszInfo;

            int[] aOptions = new int[2];
            // Without a Calendars entry nothing is touched and true is returned.
            if (this.m_szInfoDict.TryGetValue(InfoToTransfer.Calendars.ToString(), out aszInfo))
            {
                // An index of -1 means the child was not checked. Both found means every calendar
                // row in the range is copied; only one found adds a Publico filter.
                aOptions[0] = Array.IndexOf(aszInfo, "Private"); // Extra info
                aOptions[1] = Array.IndexOf(aszInfo, "Public"); // Extra info

                // bOK2 tracks "Private" and bOK tracks "Public"; bOk3 is true only when both were
                // checked.
                bOK2 = aOptions[0] != -1;
                bOK = aOptions[1] != -1;
                // With the group checked but neither child checked, all three flags are false.
                // That takes the same path as only Private: the four Public-only tables are
                // skipped and the filter uses Publico = false.
                bOk3 = bOK && bOK2;
                // The table list comes from the manager's calendar group. Its order sets the order
                // in which deletes and inserts run.
                var aTables = new List<DbTable>(this.m_dbManager.GetTablesByGroup(DbGroup.CalendarGroup));

                // The loop stops at the first failed delete or insert and leaves the rest for the
                // rollback.
                for (int i = 0; i < aTables.Count && bRes; ++i)
                {
                    // Without "Public" the profile, generation, holiday and variant calendar
                    // tables are left untouched in the destination, not emptied.
                    if (!bOK && (aTables[i] is CalendarProfilesTable ||
                        aTables[i] is CalendarGenerationTable ||
                        aTables[i] is CalendarHolidaysTable ||
                        aTables[i] is CalendarVariantsTable))
                    {
                        continue;
                    }

                    // delete
                    if (aTables[i] is CalendarTable)
                    {
                        string szCardFilter = $@"Fecha >= '{cmbFromDate.Value.ToDatabaseString()}' AND Fecha <= '{cmbToDate.Value.ToDatabaseString()}'";
                        // With only "Public" checked this filters Publico = true, and with only
                        // "Private" it filters Publico = false. The same filter is built again for
                        // the insert so that the delete and the copy cover the same rows.
                        if (!bOk3) { szCardFilter = szCardFilter + $@" AND Publico = {bOK.ToStringExt()}"; }
                        // The filter is passed separately from the table name. Only rows matching
                        // it are removed from the destination company's table.
                        bRes = transaction.TransactionDelete(aTables[i].TableName + this.cmbDestinationCompany.SelectedKey, szCardFilter);
                    }
                    else if (aTables[i] is CalendarEvents)
                    {
                        // Calendar events are limited by their start date. Events that begin
                        // before the range are kept in the destination and are not copied.
                        bRes = transaction.TransactionDelete(aTables[i].TableName + this.cmbDestinationCompany.SelectedKey, $@"FechaInicio >= '{cmbFromDate.Value.ToDatabaseString()}' AND FechaInicio <= '{cmbToDate.Value.ToDatabaseString()}'");
                    }
                    else
                    {
                        // These remaining calendar tables are emptied completely before being
                        // refilled from the source.
                        bRes = transaction.TransactionDelete(aTables[i].TableName + this.cmbDestinationCompany.SelectedKey);
                    }


                    // insert
                    var aCardValues = aTables[i].Columns.Where(column => !column.IsObsolete && column.DataType != DbType.Image).Select(column => column.Name).ToArray();
                    // The insert runs only when the delete succeeded, so a failed delete never
                    // leads to duplicated rows.
                    if (bRes)
                    {
                        string szSqlQuery;
                        if (aTables[i] is CalendarTable)
                        {
                            string szCardFilter = $@"Fecha >= '{cmbFromDate.Value.ToDatabaseString()}' AND Fecha <= '{cmbToDate.Value.ToDatabaseString()}'";
                            if (!bOk3) { szCardFilter = szCardFilter + $@" AND Publico = {bOK.ToStringExt()}"; }

                            // {0} is the base name, {1} the column list, {2} the destination key,
                            // {3} the source key and {4} the filter. With base "T", columns "a,b",
                            // destination "02" and source "01", this gives "INSERT INTO T02 (a,b)
                            // SELECT a,b FROM T01 WHERE …".
                            szSqlQuery = string.Format("INSERT INTO {0}{2} ({1}) SELECT {1} FROM {0}{3} WHERE {4}",
                                                       aTables[i].TableName, string.Join(",", aCardValues), this.cmbDestinationCompany.SelectedKey,
                                                       this.cmbSourceCompany.SelectedKey, szCardFilter);
                        }
                        else if (aTables[i] is CalendarEvents)
                        {
                            string szCardFilter = $@"FechaInicio >= '{cmbFromDate.Value.ToDatabaseString()}' AND FechaInicio <= '{cmbToDate.Value.ToDatabaseString()}'";
                            szSqlQuery = string.Format("INSERT INTO {0}{2} ({1}) SELECT {1} FROM {0}{3} WHERE {4}",
                                                       aTables[i].TableName, string.Join(",", aCardValues), this.cmbDestinationCompany.SelectedKey,
                                                       this.cmbSourceCompany.SelectedKey, szCardFilter);
                        }
                        else
                        {
                            // Without a WHERE clause every source row is copied into the emptied
                            // destination table.
                            szSqlQuery = string.Format("INSERT INTO {0}{2} ({1}) SELECT {1} FROM {0}{3}", aTables[i].TableName, string.Join(",", aCardValues), this.cmbDestinationCompany.SelectedKey, this.cmbSourceCompany.SelectedKey);
                        }
                        // The statement runs inside the shared transaction, and its result becomes
                        // the loop's result.
                        bRes = transaction.TransactionalNonQuery(szSqlQuery);
                    }
                }
            }

            return bRes;
        }

        /// <summary>
        /// Used by TransferData to decide whether a group runs at all, independently of its
        /// children.
        /// </summary>
        private bool InformationSelected(InfoToTransfer infoToTransfer)
        {
            // Lookups use the enum name, so a group is found only when its node text in the tree
            // equals that name.
            return m_szInfoDict.ContainsKey(infoToTransfer.ToString());
        }

        /// <summary>
        /// Builds the selection string and m_szInfoDict from the tree's check state. The string is
        /// returned, and the dictionary is the form used by the transfer steps.
        /// </summary>
        private string ObtainSelectedInformation()
        {
            string szRes = "";
            // Text of the current top-level node. It becomes the first token of that group's
            // segment.
            string szType = null;

            // The dictionary is rebuilt on every validation, so a selection left over from an
            // earlier attempt never carries into the next transfer.
            m_szInfoDict.Clear();

            for (int i = 0; i < this.m_model.Nodes.Count; i++)
            {
                // Each top-level node adds one group to szRes, ending in ';'. A checked group with
                // a checked child gives "Calendars,Public,;", and a checked child under an
                // unchecked group still adds the group name first. An unchecked group with no
                // checked children adds only ";".
                szType = (m_model.Nodes[i] as TableNode).Text;
                // A checked group contributes its name even when none of its children are checked.
                if ((m_model.Nodes[i] as TableNode).Selected == true)
                {  // If is selected the type is added even if all childs are not selected                                                                   
                    szRes = szRes + szType;
                }

                // Ensures the group name is written once, before its first checked child, when the
                // group itself is unchecked.
                bool isSelected = false;
                for (int j = 0; j < this.m_model.Nodes[i].Nodes.Count; j++)
                {
                    string szTable = (m_model.Nodes[i].Nodes[j] as TableNode).Text;
                    if ((m_model.Nodes[i].Nodes[j] as TableNode).Selected == true)
                    {
                        if ((m_model.Nodes[i] as TableNode).Selected == false && isSelected == false)
                        {
                            szRes = szRes + szType;
                            isSelected = true;
                        }

                        szRes = szRes + "," + szTable;

                        // A comma follows every checked child except the last child of the group.
                        // Any extra commas produce empty tokens that the split below drops.
                        if (j != m_model.Nodes[i].Nodes.Count - 1) { szRes = szRes + ","; }
                    }
                }

                szRes = szRes + ";";
            }

            char[] sep2 = { ';' };
            // Empty segments from unchecked groups disappear here, so they never reach the
            // dictionary.
            string[] szGroupsInformation = szRes.Split(sep2, StringSplitOptions.RemoveEmptyEntries);

            char[] sepComa = { ',' };

            string[] tables = null;
            for (int i = 0; i < szGroupsInformation.Length; i++)
            {
                // Splitting a segment such as "Profiles,Private" gives ["Profiles","Private"].
                tables = szGroupsInformation[i].Split(sepComa, StringSplitOptions.RemoveEmptyEntries);

                // The first token is the group text and becomes the key, so "Calendars,Public,;"
                // maps "Calendars" to ["Calendars","Public"]. Empty ';' and ',' pieces are dropped
                // by RemoveEmptyEntries, so an unchecked group never gets a key.
                m_szInfoDict[tables[0]] = tables;
            }

            return szRes;
        }

        /// <summary>
        /// Returns true as soon as any top-level node is selected. The children's state is not
        /// consulted.
        /// </summary>
        private bool ExistCheckedNode()
        {
            bool isChecked = false;
            for (int ctlIndex = 0; ctlIndex < this.m_model.Nodes.Count; ctlIndex++)
            {
                if ((this.m_model.Nodes[ctlIndex] as TableNode).Selected == true) { isChecked = true; break; }
            }

            return isChecked;
        }

        /// <summary>
        /// Replaces the attendance-group tables according to the Profiles Public/Private children.
        /// BreaksTable is always deleted and copied whole. The other tables are filtered by Publico
        /// when only one option applies.
        /// </summary>
        private bool TransferProfilesTables(IDB transaction)
        {
            bool bRes;

            string[] aszInfo = null;

            // True when ProfilesTable takes part in the transfer, which happens when Public
            // applies.
            bool bPrivate = false;
            string szExtraConditions = string.Empty;
            string szDeleteFilter = string.Empty;

            if (this.m_szInfoDict.TryGetValue(InfoToTransfer.Profiles.ToString(), out aszInfo))
            {
                int[] aiOptions = new int[] { Array.IndexOf(aszInfo, "Private"),
                                          Array.IndexOf(aszInfo, "Public")};
                // Both checked copies every profile row. Only private copies rows with Publico =
                // 0, and ProfilesTable itself is skipped. Otherwise public rows with Publico = 1
                // are copied.
                if (aiOptions[0] != -1 && aiOptions[1] != -1) // Both
                {
                    bPrivate = true;
                }
                else if (aiOptions[0] != -1) // Only private
                {
                    szExtraConditions = " WHERE Publico = 0";
                    szDeleteFilter = "Publico = 0";
                }
                else // Only public
                {
                    szExtraConditions = " WHERE Publico = 1";
                    szDeleteFilter = "Publico = 1";
                    bPrivate = true;
                }

            }

            bRes = true;

            // Every table of the attendance group is handled in list order, and the loop ends at
            // the first failure.
            List<DbTable> aTables = new List<DbTable>(this.m_dbManager.GetTablesByGroup(DbGroup.AttendanceTables));
            

            for (int i = 0; i < aTables.Count && bRes; ++i)
            {
                // When bPrivate is false, ProfilesTable keeps its destination rows and receives
                // nothing.
                if (!bPrivate && aTables[i] is ProfilesTable) { continue; }

                // An empty delete filter, which comes from having both children checked, empties
                // the table. BreaksTable is emptied in every case.
                if (aTables[i] is BreaksTable || szDeleteFilter.Length == 0)
                {
                    bRes = transaction.TransactionDelete(aTables[i].TableName + this.cmbDestinationCompany.SelectedKey);
                }
                else
                {
                    bRes = transaction.TransactionDelete(aTables[i].TableName + this.cmbDestinationCompany.SelectedKey, szDeleteFilter);
                }

                var aCardValues = aTables[i].Columns.Where(column => !column.IsObsolete && column.DataType != DbType.Image).Select(column => column.Name).ToArray();
                string szSqlQuery;
                // Breaks are copied whole; the Publico condition applies to the other tables of
                // the group.
                if (aTables[i] is BreaksTable)
                {
                    szSqlQuery = string.Format("INSERT INTO {0}{2} ({1}) SELECT {1} FROM {0}{3}", aTables[i].TableName, string.Join(",", aCardValues), this.cmbDestinationCompany.SelectedKey, this.cmbSourceCompany.SelectedKey);
                }
                else
                {
                    // szExtraConditions is either empty or begins with " WHERE", so appending it
                    // directly keeps the statement valid. The insert filter matches the delete
                    // filter, so only the rows just removed are refilled.
                    szSqlQuery = string.Format("INSERT INTO {0}{2} ({1}) SELECT {1} FROM {0}{3}{4}", aTables[i].TableName, string.Join(",", aCardValues), cmbDestinationCompany.SelectedKey, cmbSourceCompany.SelectedKey, szExtraConditions);
                }
                // The insert is skipped after a failed delete, and the failure then ends the loop.
                if (bRes) { bRes = transaction.TransactionalNonQuery(szSqlQuery); }
            }
            return bRes;
        }

        /// <summary>
        /// Replaces every payroll-group table whole. It is called only from TransferClosureTables.
        /// </summary>
        private bool TransferPayrollTables(IDB transaction)
        {
            bool bRes = true;

            var aTables = new List<DbTable>(this.m_dbManager.GetTablesByGroup(DbGroup.PayRollGroup));

            for (int i = 0; i < aTables.Count && bRes; ++i)
            {
                bRes = transaction.TransactionDelete(aTables[i].TableName + cmbDestinationCompany.SelectedKey);
                // Only non-obsolete, non-Image columns are listed. Destination columns outside the
                // list take the value the database assigns when a column is omitted from an
                // INSERT.
                var aCardValues = aTables[i].Columns.Where(column => !column.IsObsolete && column.DataType != DbType.Image).Select(column => column.Name).ToArray();
                string szSqlQuery = string.Format("INSERT INTO {0}{2} ({1}) SELECT {1} FROM {0}{3}", aTables[i].TableName, string.Join(",", aCardValues), this.cmbDestinationCompany.SelectedKey, this.cmbSourceCompany.SelectedKey);
                if (bRes) { bRes = transaction.TransactionalNonQuery(szSqlQuery); }
            }

            return bRes;
        }

        /// <summary>
        /// Replaces every table of the employee group in the destination with the source's full
        /// contents.
        /// </summary>
        private bool TransferEmployeeTables(IDB transaction)
        {
            bool bRes = true;

            var aTables = new List<DbTable>(this.m_dbManager.GetTablesByGroup(DbGroup.EmployeeTables));

            for (int i = 0; i < aTables.Count && bRes; ++i)
            {
                // Every table in the group is emptied in the destination and refilled from the
                // source. The table name plus the company key names each company's copy.
                bRes = transaction.TransactionDelete(aTables[i].TableName + cmbDestinationCompany.SelectedKey);
                // The same column list is used for the INSERT target and the SELECT, so both sides
                // must have these columns.
                var aCardValues = aTables[i].Columns.Where(column => !column.IsObsolete && column.DataType != DbType.Image).Select(column => column.Name).ToArray();
                string szSqlQuery = string.Format("INSERT INTO {0}{2} ({1}) SELECT {1} FROM {0}{3}", aTables[i].TableName, string.Join(",", aCardValues), this.cmbDestinationCompany.SelectedKey, this.cmbSourceCompany.SelectedKey);
                if (bRes) { bRes = transaction.TransactionalNonQuery(szSqlQuery); }
            }
            return bRes;
        }

        /// <summary>
        /// Replaces every incident-group table whole, with no date filter.
        /// </summary>
        private bool TransferEventsTables(IDB transaction)
        {

            bool bRes = true;

            var aTables = new List<DbTable>(this.m_dbManager.GetTablesByGroup(DbGroup.IncidentsGroup));

            for (int i = 0; i < aTables.Count && bRes; ++i)
            {
                bRes = transaction.TransactionDelete(aTables[i].TableName + cmbDestinationCompany.SelectedKey);
                var aCardValues = aTables[i].Columns.Where(column => !column.IsObsolete && column.DataType != DbType.Image).Select(column => column.Name).ToArray();
                string szSqlQuery = string.Format("INSERT INTO {0}{2} ({1}) SELECT {1} FROM {0}{3}", aTables[i].TableName, string.Join(",", aCardValues), this.cmbDestinationCompany.SelectedKey, this.cmbSourceCompany.SelectedKey);
                if (bRes) { bRes = transaction.TransactionalNonQuery(szSqlQuery); }
            }

            return bRes;


        }

        private bool TransferCenterAndDepartmentTables(IDB transaction)
        {

            bool bRes = true;

            // Center tables come first in the combined list, so they are deleted and refilled
            // before the department tables.
            var centerTables = new List<DbTable>(this.m_dbManager.GetTablesByGroup(DbGroup.CenterGroup));
            var departmentTables = new List<DbTable>(this.m_dbManager.GetTablesByGroup(DbGroup.DepartmentGroup));
            List<DbTable> aTables = centerTables.Concat(departmentTables).ToList();

            for (int i = 0; i < aTables.Count && bRes; ++i)
            {
                bRes = transaction.TransactionDelete(aTables[i].TableName + cmbDestinationCompany.SelectedKey);
                var aCardValues = aTables[i].Columns.Where(column => !column.IsObsolete && column.DataType != DbType.Image).Select(column => column.Name).ToArray();
                string szSqlQuery = string.Format("INSERT INTO {0}{2} ({1}) SELECT {1} FROM {0}{3}", aTables[i].TableName, string.Join(",", aCardValues), this.cmbDestinationCompany.SelectedKey, this.cmbSourceCompany.SelectedKey);
                if (bRes) { bRes = transaction.TransactionalNonQuery(szSqlQuery); }
            }

            return bRes;

        }

        /// <summary>
        /// Replaces every terminals-group table whole, with no date filter.
        /// </summary>
        private bool TransferTerminalTables(IDB transaction)
        {
            bool bRes = true;

            var aTables = new List<DbTable>(this.m_dbManager.GetTablesByGroup(DbGroup.TerminalsGroup));

            for (int i = 0; i < aTables.Count && bRes; ++i)
            {
                bRes = transaction.TransactionDelete(aTables[i].TableName + cmbDestinationCompany.SelectedKey);
                var aCardValues = aTables[i].Columns.Where(column => !column.IsObsolete && column.DataType != DbType.Image).Select(column => column.Name).ToArray();
                string szSqlQuery = string.Format("INSERT INTO {0}{2} ({1}) SELECT {1} FROM {0}{3}", aTables[i].TableName, string.Join(",", aCardValues), this.cmbDestinationCompany.SelectedKey, this.cmbSourceCompany.SelectedKey);
                if (bRes) { bRes = transaction.TransactionalNonQuery(szSqlQuery); }
            }

            return bRes;
        }

        /// <summary>
        /// The caller's flag serves as both the gate and the result. If it is already false,
        /// nothing runs, and a failed delete prevents the insert.
        /// </summary>
        private void TransferBreaksTables(ref bool bRes)
        {
            //Delete        
            if (bRes)
            {
                // The deleted table is named by the literal base plus the destination key.
                bRes = IDB.Delete("INTERRUPCIONES" + cmbDestinationCompany.SelectedKey);
            }

            //Insert
            if (bRes)
            {
                // This runs outside the transaction through the static IDB calls, and it only runs
                // while bRes is still true.
                bRes = IDB.NonQuery("INSERT INTO INTERRUPCIONES" + cmbDestinationCompany.SelectedKey + " SELECT INTERRUPCIONES" + cmbSourceCompany.SelectedKey + ".* FROM INTERRUPCIONES" + cmbSourceCompany.SelectedKey);
            }
        }

        /// <summary>
        /// Replaces every workday-group table whole. It is called only from TransferClosureTables
        /// after the payroll tables.
        /// </summary>
        private bool TransferWorkdayTables(IDB transaction)
        {
            bool bRes = true;

            var aTables = new List<DbTable>(this.m_dbManager.GetTablesByGroup(DbGroup.WorkDayGroup));

            for (int i = 0; i < aTables.Count && bRes; ++i)
            {
                bRes = transaction.TransactionDelete(aTables[i].TableName + cmbDestinationCompany.SelectedKey);
                var aCardValues = aTables[i].Columns.Where(column => !column.IsObsolete && column.DataType != DbType.Image).Select(column => column.Name).ToArray();
                string szSqlQuery = string.Format("INSERT INTO {0}{2} ({1}) SELECT {1} FROM {0}{3}", aTables[i].TableName, string.Join(",", aCardValues), this.cmbDestinationCompany.SelectedKey, this.cmbSourceCompany.SelectedKey);
                if (bRes) { bRes = transaction.TransactionalNonQuery(szSqlQuery); }
            }

            return bRes;
        }

        /// <summary>
        /// Handles the closure tables by date range, then runs the payroll and workday
        /// replacements. Selecting Closures therefore also overwrites those two groups completely.
        /// </summary>
        private bool TransferClosureTables(IDB transaction)
        {

            bool bRes = true;

            var aTables = new List<DbTable>(this.m_dbManager.GetTablesByGroup(DbGroup.AttendanceClosuresTables));

            for (int i = 0; i < aTables.Count && bRes; ++i)
            {
                // Attendance periods are replaced entirely. The other closure tables are replaced
                // only within the From–To range, with inclusive bounds on Fecha.
                if (aTables[i] is AttendancePeriodsTable)
                {
                    // Attendance periods are emptied with no filter, and the insert for them below
                    // also has no WHERE clause.
                    bRes = transaction.TransactionDelete(aTables[i].TableName + cmbDestinationCompany.SelectedKey);
                }
                else
                {
                    bRes = transaction.TransactionDelete(aTables[i].TableName + cmbDestinationCompany.SelectedKey,
                        $@"Fecha >= '{cmbFromDate.Value.ToDatabaseString()}' AND Fecha <= '{cmbToDate.Value.ToDatabaseString()}'");
                }

                var aCardValues = aTables[i].Columns.Where(column => !column.IsObsolete && column.DataType != DbType.Image).Select(column => column.Name).ToArray();
                string szSqlQuery = string.Format("INSERT INTO {0}{2} ({1}) SELECT {1} FROM {0}{3}", aTables[i].TableName, string.Join(",", aCardValues), this.cmbDestinationCompany.SelectedKey, this.cmbSourceCompany.SelectedKey);
                if (!(aTables[i] is AttendancePeriodsTable))
                {
                    // This range matches the delete filter above, so rows outside the range stay
                    // as they are in the destination.
                    szSqlQuery += $@" WHERE Fecha >= '{Utils.Conversor.DateToString(this.cmbFromDate.Value)}' AND Fecha <= '{Utils.Conversor.DateToString(this.cmbToDate.Value)}'";
                }
                // The insert runs only after a successful delete of the same table.
                if (bRes) { bRes = transaction.TransactionalNonQuery(szSqlQuery); }
            }

            // Payrolls
            if (bRes)
            {
                // This runs only when every closure table succeeded, and its result decides
                // whether the workday tables run.
                bRes = TransferPayrollTables(transaction);
            }

            if (bRes)
            {
                bRes = TransferWorkdayTables(transaction);
            }

            return bRes;
        }

        /// <summary>
        /// Replaces punch settings whole and the punch tables within the From–To range. Punch
        /// tables come before the settings tables in the combined list.
        /// </summary>
        private bool TransferChecksTables(IDB transaction)
        {
            bool bRes = true;

            var checkTables = new List<DbTable>(this.m_dbManager.GetTablesByGroup(DbGroup.PunchesGroup));
            var checkSettingsTables = new List<DbTable>(this.m_dbManager.GetTablesByGroup(DbGroup.PunchesSettingsGroup));
            List<DbTable> aTables = checkTables.Concat(checkSettingsTables).ToList();

            for (int i = 0; i < aTables.Count && bRes; ++i)
            {
                // Punch settings are replaced whole. The punch tables themselves are replaced only
                // for dates between From and To, inclusive.
                if (aTables[i] is PunchesSettings)
                {
                    // Delete
                    bRes = transaction.TransactionDelete(aTables[i].TableName + cmbDestinationCompany.SelectedKey);
                }
                else
                {
                    // Delete
                    bRes = transaction.TransactionDelete(aTables[i].TableName + cmbDestinationCompany.SelectedKey,
                    $@"Fecha >= '{cmbFromDate.Value.ToDatabaseString()}' AND Fecha <= '{cmbToDate.Value.ToDatabaseString()}'");
                }
                

                // Insert
                var aCardValues = aTables[i].Columns.Where(column => !column.IsObsolete && column.DataType != DbType.Image).Select(column => column.Name).ToArray();
                // Obsolete and Image columns are left out. Both sides use the same list, so source
                // and destination tables must share these column names.
                String[] values = aCardValues;
                // Produces the same comma-separated column list as the other methods, joined here
                // with string concatenation.
                string szValueList = String.Join(",", values);

                // This is the same INSERT … SELECT shape as the other methods. Destination key
                // first, then the source key.
                string szSqlQuery = "INSERT INTO " + aTables[i].TableName + cmbDestinationCompany.SelectedKey + "(" + szValueList +
                                    ") SELECT " + szValueList + " FROM " + aTables[i].TableName + cmbSourceCompany.SelectedKey;
                // Only the dated punch tables get the Fecha range, matching the filtered delete
                // above.
                if (!(aTables[i] is PunchesSettings))
                {
                    szSqlQuery = szSqlQuery + $@" WHERE Fecha >= '{cmbFromDate.Value.ToDatabaseString()}' AND Fecha <= '{cmbToDate.Value.ToDatabaseString()}'";
                }

                if (bRes) { bRes = transaction.TransactionalNonQuery(szSqlQuery); }
            }

            return bRes;

        }

        /// <summary>
        /// Replaces every reports-group table whole, with no date filter.
        /// </summary>
        private bool TransferReportTables(IDB transaction)
        {
            bool bRes = true;

            var aTables = new List<DbTable>(this.m_dbManager.GetTablesByGroup(DbGroup.ReportsGroup));


            for (int i = 0; i < aTables.Count && bRes; ++i)
            {
                bRes = transaction.TransactionDelete(aTables[i].TableName + cmbDestinationCompany.SelectedKey);
                var aCardValues = aTables[i].Columns.Where(column => !column.IsObsolete && column.DataType != DbType.Image).Select(column => column.Name).ToArray();
                string szSqlQuery = string.Format("INSERT INTO {0}{2} ({1}) SELECT {1} FROM {0}{3}", aTables[i].TableName, string.Join(",", aCardValues), this.cmbDestinationCompany.SelectedKey, this.cmbSourceCompany.SelectedKey);
                if (bRes) { bRes = transaction.TransactionalNonQuery(szSqlQuery); }
            }

            return bRes;
        }

        /// <summary>
        /// Fills both company combos from every configuration the manager returns, in the returned
        /// order.
        /// </summary>
        private void LoadCompanies()
        {
            List<CommonData.Class.CompanyConfiguration> aCompanyConfigurations = this.m_dbManager.GetCompaniesConfiguration(null, null);
            for (int i = 0; i < aCompanyConfigurations.Count; i++)
            {
                var companyConfiguration = aCompanyConfigurations[i];
                string szCompanyId = companyConfiguration.CompanyId;
                // A missing Descripcion/Valor entry gives null, and concatenation then shows "id -
                // " with an empty name.
                string companyName = companyConfiguration["Descripcion", "Valor"]?.ToString();
                // The displayed text is "id - name", while the key used in table names is only the
                // id.
                this.cmbDestinationCompany.AddItem(szCompanyId + " - " + companyName, szCompanyId);
                this.cmbSourceCompany.AddItem(szCompanyId + " - " + companyName, szCompanyId);
            }
        }

        /// <summary>
        /// Builds the group tree shown with check boxes. Calendars, Checks, Closures,
        /// DepartmentsAndCenters, Employees, Incidents, Reports and Terminals are always added, and
        /// Profiles is added only in Attendance.
        /// </summary>
        private void InitTablesTree()
        {
            // The Profiles group with its Public and Private children exists only in the
            // Attendance software type.
            bool bAttendance = (m_softwareType == SoftwareType.Attendance);


            // A new model replaces any earlier one, so the tree starts with nothing checked.
            m_model = new Aga.Controls.Tree.TreeModel();


            m_treeViewTables.Model = m_model;


            TableNode node = new TableNode(Idioma.Miscelanea.Calendars, InfoToTransfer.Calendars);
            // "Public" and "Private" are the same literals that TransferCalendarTables and
            // TransferProfilesTables search for with Array.IndexOf.
            node.Nodes.Add(new TableNode(Idioma.Miscelanea.Public, "Public"));
            node.Nodes.Add(new TableNode(Idioma.Miscelanea.Private, "Private"));
            m_model.Nodes.Add(node);

            m_model.Nodes.Add(new TableNode(Idioma.Miscelanea.Checks, InfoToTransfer.Checks));
            m_model.Nodes.Add(new TableNode(Idioma.Miscelanea.Closures, InfoToTransfer.Closures));
            m_model.Nodes.Add(new TableNode(Idioma.Miscelanea.DepartmentsAndCenters, InfoToTransfer.DepartmentsAndCenters));
            m_model.Nodes.Add(new TableNode(Idioma.Miscelanea.Employees, InfoToTransfer.Employees));
            m_model.Nodes.Add(new TableNode(Idioma.Miscelanea.Incidents, InfoToTransfer.Incidents));

            // Without this node, Profiles can never be selected, and TransferData skips
            // TransferProfilesTables.
            if (bAttendance)
            {
                TableNode profileNode = new TableNode(Idioma.Miscelanea.Profiles, InfoToTransfer.Profiles);
                profileNode.Nodes.Add(new TableNode(Idioma.Miscelanea.Public, "Public"));
                profileNode.Nodes.Add(new TableNode(Idioma.Miscelanea.Private, "Private"));
                m_model.Nodes.Add(profileNode);
            }
            // The display order here does not affect execution; TransferData runs the groups in
            // its own fixed order.
            m_model.Nodes.Add(new TableNode(Idioma.Miscelanea.Reports, InfoToTransfer.Reports));
            m_model.Nodes.Add(new TableNode(Idioma.Miscelanea.Terminals, InfoToTransfer.Terminals));
        }

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Container for designer components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Creates and lays out the controls. The check-box column is bound to "State" with three
        /// states, and the text column to "Name". The progress-bar Maximum and the date values set
        /// here are replaced at runtime: the dates in the constructor, and Maximum in TransferData.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCompanyDataTransfer));
            Aga.Controls.Tree.TreeColumn treeColumn2 = new Aga.Controls.Tree.TreeColumn();
            this.gbMain = new LiteGroup();
            this.cmbToDate = new LiteDateTimePicker();
            this.cmbFromDate = new LiteDateTimePicker();
            this.lblToDate = new System.Windows.Forms.Label();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.cmbDestinationCompany = new LiteComboBox();
            this.lblDestination = new System.Windows.Forms.Label();
            this.cmbSourceCompany = new LiteComboBox();
            this.lblSource = new System.Windows.Forms.Label();
            this.cmdCancel = new LiteButton();
            this.cmdAccept = new LiteButton();
            this.pgbTrespass = new System.Windows.Forms.ProgressBar();
            this.m_treeViewTables = new Aga.Controls.Tree.TreeViewAdv();
            this.nodeCheckBox1 = new NodeCheckBox();
            this.nodeTextBox1 = new NodeTextBox();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();

            // gbMain
            resources.ApplyResources(this.gbMain, "gbMain");
            this.gbMain.BackColor = Color.Transparent;
            this.gbMain.BackgroundTexture = ZallaTec.Properties.Resources.noise;
            this.gbMain.Controls.Add(this.cmbToDate);
            this.gbMain.Controls.Add(this.cmbFromDate);
            this.gbMain.Controls.Add(this.lblToDate);
            this.gbMain.Controls.Add(this.lblFromDate);
            this.gbMain.Controls.Add(this.cmbDestinationCompany);
            this.gbMain.Controls.Add(this.lblDestination);
            this.gbMain.Controls.Add(this.cmbSourceCompany);
            this.gbMain.Controls.Add(this.lblSource);
            this.gbMain.Corners.BottomLeft = 3;
            this.gbMain.Corners.BottomRight = 3;
            this.gbMain.Corners.TopLeft = 3;
            this.gbMain.Corners.TopRight = 3;
            this.gbMain.ForeColor = SystemColors.ControlText;
            this.gbMain.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbMain.HeaderSize = 20;
            this.gbMain.Icon = null;
            this.gbMain.InvalidateStyles = false;
            this.gbMain.Name = "gbMain";
            this.gbMain.StyleDisabled.Body.Angle = 90;
            this.gbMain.StyleDisabled.Body.Color1 = Color.FromArgb(245, 245, 245);
            this.gbMain.StyleDisabled.Body.Color2 = Color.White;
            this.gbMain.StyleDisabled.Body.Style = GradientStyle.Vertical;
            this.gbMain.StyleDisabled.BorderColor = Color.Black;
            this.gbMain.StyleDisabled.BorderWidth = 0;
            this.gbMain.StyleDisabled.Header.Angle = 90;
            this.gbMain.StyleDisabled.Header.Color1 = Color.FromArgb(180, 180, 180);
            this.gbMain.StyleDisabled.Header.Color2 = Color.White;
            this.gbMain.StyleDisabled.Header.Style = GradientStyle.Vertical;
            this.gbMain.StyleDisabled.ShowSeparator = false;
            this.gbMain.StyleDisabled.TextColor = Color.FromArgb(120, 120, 120);
            this.gbMain.StyleNormal.Body.Angle = 90;
            this.gbMain.StyleNormal.Body.Color1 = Color.White;
            this.gbMain.StyleNormal.Body.Color2 = Color.White;
            this.gbMain.StyleNormal.Body.Style = GradientStyle.Vertical;
            this.gbMain.StyleNormal.BorderColor = Color.Black;
            this.gbMain.StyleNormal.BorderWidth = 0;
            this.gbMain.StyleNormal.Header.Angle = 90;
            this.gbMain.StyleNormal.Header.Color1 = Color.FromArgb(100, 100, 100);
            this.gbMain.StyleNormal.Header.Color2 = Color.White;
            this.gbMain.StyleNormal.Header.Style = GradientStyle.Vertical;
            this.gbMain.StyleNormal.ShowSeparator = false;
            this.gbMain.StyleNormal.TextColor = Color.White;
            this.gbMain.TextAlign = ContentAlignment.MiddleCenter;

            // cmbToDate
            resources.ApplyResources(this.cmbToDate, "cmbToDate");
            this.cmbToDate.ApplyEnterpriseStyle = true;
            this.cmbToDate.Corners.BottomLeft = 3;
            this.cmbToDate.Corners.BottomRight = 3;
            this.cmbToDate.Corners.TopLeft = 3;
            this.cmbToDate.Corners.TopRight = 3;
            this.cmbToDate.DbField = null;
            this.cmbToDate.DroppedDown = false;
            this.cmbToDate.InvalidateStyles = false;
            this.cmbToDate.IsDbNullable = false;
            this.cmbToDate.IsNull = false;
            this.cmbToDate.IsNullable = false;
            this.cmbToDate.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.cmbToDate.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.cmbToDate.Name = "cmbToDate";
            this.cmbToDate.StyleDisabled = (StyleDateTimePicker)resources.GetObject("cmbToDate.StyleDisabled");
            this.cmbToDate.StyleFocused = (StyleDateTimePicker)resources.GetObject("cmbToDate.StyleFocused");
            this.cmbToDate.StyleNormal = (StyleDateTimePicker)resources.GetObject("cmbToDate.StyleNormal");
            this.cmbToDate.Value = new DateTime(2007, 12, 20, 0, 0, 0, 0);

            // cmbFromDate
            resources.ApplyResources(this.cmbFromDate, "cmbFromDate");
            this.cmbFromDate.ApplyEnterpriseStyle = true;
            this.cmbFromDate.DbField = null;
            this.cmbFromDate.DroppedDown = false;
            this.cmbFromDate.InvalidateStyles = false;
            this.cmbFromDate.IsDbNullable = false;
            this.cmbFromDate.IsNull = false;
            this.cmbFromDate.IsNullable = false;
            this.cmbFromDate.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.cmbFromDate.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.cmbFromDate.Name = "cmbFromDate";
            this.cmbFromDate.StyleDisabled = (StyleDateTimePicker)resources.GetObject("cmbFromDate.StyleDisabled");
            this.cmbFromDate.StyleFocused = (StyleDateTimePicker)resources.GetObject("cmbFromDate.StyleFocused");
            this.cmbFromDate.StyleNormal = (StyleDateTimePicker)resources.GetObject("cmbFromDate.StyleNormal");
            this.cmbFromDate.Value = new DateTime(2007, 12, 20, 0, 0, 0, 0);

            // lblToDate
            resources.ApplyResources(this.lblToDate, "lblToDate");
            this.lblToDate.BackColor = Color.Transparent;
            this.lblToDate.Name = "lblToDate";

            // lblFromDate
            resources.ApplyResources(this.lblFromDate, "lblFromDate");
            this.lblFromDate.BackColor = Color.Transparent;
            this.lblFromDate.Name = "lblFromDate";

            // cmbDestinationCompany
            resources.ApplyResources(this.cmbDestinationCompany, "cmbDestinationCompany");
            this.cmbDestinationCompany.DbField = null;
            this.cmbDestinationCompany.DroppedDown = false;
            this.cmbDestinationCompany.InvalidateStyles = false;
            this.cmbDestinationCompany.IsDbNullable = false;
            this.cmbDestinationCompany.MaxDropDownItems = 8;
            this.cmbDestinationCompany.Name = "cmbDestinationCompany";
            this.cmbDestinationCompany.SelectedIndex = -1;
            this.cmbDestinationCompany.SelectedItem = null;
            this.cmbDestinationCompany.StyleDisabled.BackColor = Color.White;
            this.cmbDestinationCompany.StyleDisabled.BorderColor = Color.FromArgb(180, 180, 180);
            this.cmbDestinationCompany.StyleDisabled.BorderWidth = 2;
            this.cmbDestinationCompany.StyleDisabled.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbDestinationCompany.StyleDisabled.GradientStyle = GradientStyle.Vertical;
            this.cmbDestinationCompany.StyleDisabled.TextColor = Color.FromArgb(180, 180, 180);
            this.cmbDestinationCompany.StyleError.BackColor = Color.White;
            this.cmbDestinationCompany.StyleError.BorderColor = Color.FromArgb(170, 0, 0);
            this.cmbDestinationCompany.StyleError.BorderWidth = 2;
            this.cmbDestinationCompany.StyleError.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbDestinationCompany.StyleError.GradientStyle = GradientStyle.Vertical;
            this.cmbDestinationCompany.StyleError.TextColor = Color.FromArgb(120, 0, 0);
            this.cmbDestinationCompany.StyleFocused.BackColor = Color.White;
            this.cmbDestinationCompany.StyleFocused.BorderColor = Color.FromArgb(121, 188, 40);
            this.cmbDestinationCompany.StyleFocused.BorderWidth = 2;
            this.cmbDestinationCompany.StyleFocused.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbDestinationCompany.StyleFocused.GradientStyle = GradientStyle.Vertical;
            this.cmbDestinationCompany.StyleFocused.TextColor = Color.FromArgb(69, 106, 21);
            this.cmbDestinationCompany.StyleNormal.BackColor = Color.White;
            this.cmbDestinationCompany.StyleNormal.BorderColor = Color.FromArgb(120, 120, 120);
            this.cmbDestinationCompany.StyleNormal.BorderWidth = 2;
            this.cmbDestinationCompany.StyleNormal.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbDestinationCompany.StyleNormal.GradientStyle = GradientStyle.Vertical;
            this.cmbDestinationCompany.StyleNormal.TextColor = Color.FromArgb(120, 120, 120);

            // lblDestination
            resources.ApplyResources(this.lblDestination, "lblDestination");
            this.lblDestination.BackColor = Color.Transparent;
            this.lblDestination.Name = "lblDestination";

            // cmbSourceCompany
            resources.ApplyResources(this.cmbSourceCompany, "cmbSourceCompany");
            this.cmbSourceCompany.DbField = null;
            this.cmbSourceCompany.DroppedDown = false;
            this.cmbSourceCompany.InvalidateStyles = false;
            this.cmbSourceCompany.IsDbNullable = false;
            this.cmbSourceCompany.MaxDropDownItems = 8;
            this.cmbSourceCompany.Name = "cmbSourceCompany";
            this.cmbSourceCompany.SelectedIndex = -1;
            this.cmbSourceCompany.SelectedItem = null;

            // lblSource
            resources.ApplyResources(this.lblSource, "lblSource");
            this.lblSource.BackColor = Color.Transparent;
            this.lblSource.Name = "lblSource";

            // cmdCancel
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.BackgroundTexture = (Image)resources.GetObject("cmdCancel.BackgroundTexture");
            this.cmdCancel.Cursor = Cursors.Hand;
            this.cmdCancel.DialogResult = DialogResult.None;
            this.cmdCancel.DropDownLocation = new Point(0, 0);
            this.cmdCancel.DropDownVisible = false;
            this.cmdCancel.Icon = ZallaTec.Properties.Resources.cancel16;
            this.cmdCancel.InvalidateStyles = false;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.TextAlign = ContentAlignment.MiddleCenter;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);

            // cmdAccept
            resources.ApplyResources(this.cmdAccept, "cmdAccept");
            this.cmdAccept.BackgroundTexture = (Image)resources.GetObject("cmdAccept.BackgroundTexture");
            this.cmdAccept.Cursor = Cursors.Hand;
            this.cmdAccept.DialogResult = DialogResult.None;
            this.cmdAccept.DropDownLocation = new Point(0, 0);
            this.cmdAccept.DropDownVisible = false;
            this.cmdAccept.Icon = ZallaTec.Properties.Resources.network16;
            this.cmdAccept.InvalidateStyles = false;
            this.cmdAccept.Name = "cmdAccept";
            this.cmdAccept.TextAlign = ContentAlignment.MiddleCenter;
            this.cmdAccept.Click += new EventHandler(this.cmdAccept_Click);

            // pgbTrespass
            resources.ApplyResources(this.pgbTrespass, "pgbTrespass");
            this.pgbTrespass.Maximum = 12;
            this.pgbTrespass.Name = "pgbTrespass";

            // m_treeViewTables
            resources.ApplyResources(this.m_treeViewTables, "m_treeViewTables");
            this.m_treeViewTables.BackColor = SystemColors.Window;
            resources.ApplyResources(treeColumn2, "treeColumn2");
            this.m_treeViewTables.Columns.Add(treeColumn2);
            this.m_treeViewTables.Cursor = Cursors.Default;
            this.m_treeViewTables.DragDropMarkColor = Color.Black;
            this.m_treeViewTables.FullRowSelect = true;
            this.m_treeViewTables.HeaderGradientEnding = Color.White;
            this.m_treeViewTables.HeaderGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_treeViewTables.HeaderGradientStart = Color.FromArgb(195, 190, 185);
            this.m_treeViewTables.LineColor = SystemColors.ControlDark;
            this.m_treeViewTables.Model = null;
            this.m_treeViewTables.Name = "m_treeViewTables";
            this.m_treeViewTables.NodeControls.Add(this.nodeCheckBox1);
            this.m_treeViewTables.NodeControls.Add(this.nodeTextBox1);
            this.m_treeViewTables.SelectedNode = null;
            this.m_treeViewTables.UseColumns = true;

            // nodeCheckBox1
            this.nodeCheckBox1.DataPropertyName = "State";
            this.nodeCheckBox1.ThreeState = true;

            // nodeTextBox1
            this.nodeTextBox1.DataPropertyName = "Name";

            // frmCompanyDataTransfer
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_treeViewTables);
            this.Controls.Add(this.pgbTrespass);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdAccept);
            this.Controls.Add(this.gbMain);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "frmCompanyDataTransfer";
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Group box holding the company and date selectors.
        /// </summary>
        private LiteGroup gbMain;
        /// <summary>
        /// Source company. Its SelectedKey becomes the suffix of the tables read by every INSERT …
        /// SELECT.
        /// </summary>
        private LiteComboBox cmbSourceCompany;
        private System.Windows.Forms.Label lblSource;
        /// <summary>
        /// Destination company. Its SelectedKey becomes the suffix of every table that is deleted
        /// and filled.
        /// </summary>
        private LiteComboBox cmbDestinationCompany;
        private System.Windows.Forms.Label lblDestination;
        private LiteButton cmdCancel;
        private LiteButton cmdAccept;
        private System.Windows.Forms.Label lblToDate;
        private System.Windows.Forms.Label lblFromDate;
        /// <summary>
        /// Upper bound of the date range, inclusive in every filter.
        /// </summary>
        private LiteDateTimePicker cmbToDate;
        /// <summary>
        /// Lower bound of the date range. IsValid rejects it when it is later than cmbToDate.
        /// </summary>
        private LiteDateTimePicker cmbFromDate;
        /// <summary>
        /// Progress bar, shown only while TransferData runs. It advances once per group step.
        /// </summary>
        private System.Windows.Forms.ProgressBar pgbTrespass;
        /// <summary>
        /// Tree of groups to transfer, bound to m_model in InitTablesTree.
        /// </summary>
        private Aga.Controls.Tree.TreeViewAdv m_treeViewTables;
        /// <summary>
        /// Three-state check box drawn on each node and bound to the node's State property.
        /// </summary>
        private NodeCheckBox nodeCheckBox1;
        /// <summary>
        /// Text column bound to each node's Name property.
        /// </summary>
        private NodeTextBox nodeTextBox1;

        #endregion

    }
}
