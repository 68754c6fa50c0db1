/*
 * Carries one accrual's leftover balance from a chosen year into the next year for a filtered set
 * of employees. LoadData reads allowances from PERFILES_SALDOS and last year's usage from
 * CIERRE_ACUMULADORES into AccrualBalance objects keyed by employee code. It fills the grid with
 * them and, on success, records the target accrual and year in m_accrualId and m_year. The
 * transfer button recomputes the transferred columns from each row's Tag, applying the limit,
 * negative-balance and rounding options. Accept validates, writes all rows in one transaction and
 * reloads, while Cancel only reloads. A static field makes Open and GetInstance reuse one form
 * until ClearInstance drops it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

using BD;
using LiteControls.Forms;
using DrasaNix;
using XPTable.Models;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using ZallaTec.Properties;
namespace ZallaTec.Formularios {
    public class frmAccrualBalanceTransfer: NakedInputForm {
        /// <summary>
        /// These values equal the Key strings "0", "1" and "2" given to the three m_cmbAction items
        /// in InitializeComponent, and ApplyRounding switches on SelectedKey.ToInt(). A key that
        /// matches no case leaves the total as whole minutes, with any seconds dropped.
        /// </summary>
        private const int ROUND_UPWARDS = 0;
        private const int ROUND_DOWNWARDS = 1;
        private const int ROUND_BASED_ON_VALUES = 2;
        /// <summary>
        /// Column indexes must match the order of the columns added to m_cmTransferView.
        /// </summary>
        private const int EMPLOYEE_COLUMN = 0;
        private const int REMAINING_TIME = 1;
        private const int REMAINING_OCURRENCES = 2;
        /// <summary>
        /// The transferred values sit under the current-year columns. The time cell keeps a
        /// TimeSpan in Data, which ExecuteSave casts back, so anything that writes that cell must
        /// store a TimeSpan.
        /// </summary>
        private const int TRANSFERRED_TIME = 3;
        private const int TRANSFERRED_OCURRENCES = 4;

        /// <summary>
        /// Both stay null until the first LoadData in which both fetches succeed, and ExecuteSave
        /// passes them to every row it writes.
        /// </summary>
        private string m_accrualId;
        private string m_year;

        /// <summary>
        /// Shared by Open, GetInstance and CreateInstance; ClearInstance resets it to null.
        /// </summary>
        private static frmAccrualBalanceTransfer m_instance;

        private System.ComponentModel.IContainer components;
        private LiteGroup m_gbRoundings;
        /// <summary>
        /// Holds the three rounding modes, whose keys select the branch in ApplyRounding.
        /// </summary>
        private LiteComboBox m_cmbAction;
        private System.Windows.Forms.Label lblAction;
        private System.Windows.Forms.Label lblValueMinutes;
        private System.Windows.Forms.Label lblTimeMinutes;
        /// <summary>
        /// The threshold in minutes for value-based rounding, from 0 to 100. A remainder at or
        /// above it rounds up.
        /// </summary>
        private LiteNumericUpDown m_udValue;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.Label lblTime;
        /// <summary>
        /// The rounding step in minutes, from 0 to 100, used as the modulo divisor in
        /// ApplyRounding.
        /// </summary>
        private LiteNumericUpDown m_udTime;
        private RadioButtonGroup m_gbAssignmentMode;
        internal System.Windows.Forms.RadioButton m_rbApplyRoundings;
        /// <summary>
        /// Checked by default, so no rounding happens until the user selects rounding. Its handler
        /// enables or disables m_gbRoundings.
        /// </summary>
        internal System.Windows.Forms.RadioButton m_rbReal;
        private LiteGroup gbSeleccion;
        private LiteButton m_cmdRefresh;
        private System.Windows.Forms.Label m_lblEmployeeFrom;
        private TelneBex.Forms.ComboPlusSearchButton m_cmbEmployeeFrom;
        private LiteTable m_lvTransferView;
        private XPTable.Models.TableModel m_tmTransferView;
        private XPTable.Models.TextColumn m_chEmployee;
        private XPTable.Models.TextColumn m_chLastYearOccurrences;
        private XPTable.Models.TextColumn m_chCurrentYearOcurrences;
        private XPTable.Models.TimeColumn m_chLastYearTime;
        private XPTable.Models.TimeColumn m_chCurrentYearTime;
        private TelneBex.Forms.ComboPlusSearchButton m_cmbEmployeeTo;
        private System.Windows.Forms.Label m_lblEmployeeTo;
        private LiteComboBox m_cmbCenter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_lblDepartment;
        private LiteComboBox m_cmbDepartment;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Each item's key is the source year as a string; LoadData adds one to get the target
        /// year.
        /// </summary>
        private LiteComboBox m_cmbTransfer;
        private RadioButtonGroup radioButtonGroup1;
        internal System.Windows.Forms.RadioButton m_rbLimitedTimeTransfer;
        internal System.Windows.Forms.RadioButton m_rbUnlimitedTimeTransfer;
        /// <summary>
        /// The time cap used by the limited time mode. It is enabled only while
        /// m_rbLimitedTimeTransfer is checked.
        /// </summary>
        private LiteTimeSpanUpDown m_udTransferLimit;
        private LiteComboBox m_cmbAccrual;
        private System.Windows.Forms.Label m_lblAccrual;
        private LiteButton m_cmdTransfer;
        /// <summary>
        /// Checked by default, so negative leftovers are carried over and lower the new allowance
        /// unless the user clears it.
        /// </summary>
        private LiteCheckBox m_chkTransferNegativeBalance;
        internal System.Windows.Forms.RadioButton m_rbIgnoreTimeBalance;
        private System.Windows.Forms.Panel panel2;
        private LiteNumericUpDown m_udOcurrencesLimit;
        /// <summary>
        /// When this option in the occurrences panel is checked, neither occurrences branch runs,
        /// so the transferred occurrences stay at the target year's value.
        /// </summary>
        internal System.Windows.Forms.RadioButton radioButton1;
        internal System.Windows.Forms.RadioButton m_rbUnlimitedOcurrencesTransfer;
        internal System.Windows.Forms.RadioButton m_rbLimitedOcurrencesTransfer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private ImageComboItem m_icUpwards;
        private ImageComboItem m_icDownwards;
        private ImageComboItem m_icBasedOnValue;
        private XPTable.Models.ColumnModel m_cmTransferView;

        /// <summary>
        /// The single shared instance is shown modally here; the overload below shows it as an MDI
        /// child. ClearInstance drops the instance so that the next call creates a new form.
        /// </summary>
        public static void Open() {
            // Creating the instance first means ShowDialog always acts on the single shared form.
            CreateInstance();
            m_instance.ShowDialog();
        }
        public static void Open(Form parent) {
            CreateInstance();
            // Normal state is set before attaching to the MDI parent, and Activate brings the form
            // forward if it is already open.
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }
        private static void CreateInstance() {
            // The instance is created only when none exists, so repeated calls return the same
            // form with its current grid and options.
            if (m_instance == null) {
                m_instance = new frmAccrualBalanceTransfer();
            }
        }
        public static frmAccrualBalanceTransfer GetInstance() {
            CreateInstance();
            return m_instance;
        } 	  
        protected override void ClearInstance() {
            m_instance = null;
        }
        public frmAccrualBalanceTransfer() {
            // Builds the controls and wires their events; the combos are filled separately in
            // FillCombosAndListviews.
            InitializeComponent();
        }

        /// <summary>
        /// When rounding is selected, both the step and the threshold must be non-zero, because the
        /// step is used as a modulo divisor.
        /// </summary>
        private bool IsValid() {
            // Validation starts from the accrual combo's own error check. The later checks do not
            // stop early, so both up-downs can be marked in one pass.
            bool valid = m_cmbAccrual.CheckErrors();

            // With real time selected, ApplyRounding returns before the modulo, so zero step and
            // threshold values are allowed.
            if (!m_rbReal.Checked) {
                if (m_udTime.Value == 0) {
                    m_udTime.SetError(ZallaTec.Idioma.ToolTips.RoundingNotZero);
                    valid = false;
                }
                if (m_udValue.Value == 0) {
                    m_udValue.SetError(ZallaTec.Idioma.ToolTips.RoundingNotZero);
                    valid = false;
                }
            }

            return valid;
        }

        /// <summary>
        /// Reloads after saving so the grid shows what was stored.
        /// </summary>
        private void Save() {
            // A failed validation skips both the save and the reload, so the computed values stay
            // on screen for correction.
            if (IsValid()) {
                ExecuteSave();
                // This reload also runs after a failed save, once its error message is closed, so
                // unsaved computed values are replaced by what is stored.
                LoadData();
            }
        }

        /// <summary>
        /// Writes every grid row inside one transaction: the loop stops at the first failed row and
        /// the whole batch is rolled back, so either every employee is saved or none is.
        /// </summary>
        private void ExecuteSave() {
            bool success;

            // One IDB carries every delete and insert, so they commit or roll back together.
            IDB transaction = IDB.Create();
            success = true;

            // The loop stops as soon as a row fails. Each row passes the occurrences cell's Text
            // as the allowed count, and the time cell's Data is cast to TimeSpan.
            for (int i = 0; success && i < m_tmTransferView.Rows.Count; i++) {
                // Uses m_accrualId and m_year from the last successful LoadData, not the current
                // combo selections, so changing the combos without refreshing still saves to the
                // previously loaded accrual and year.
                success = SaveAccrualBalance(transaction, m_tmTransferView[i, EMPLOYEE_COLUMN].SelectedKey,
                        m_accrualId, m_tmTransferView[i, TRANSFERRED_OCURRENCES].Text, (TimeSpan)m_tmTransferView[i, TRANSFERRED_TIME].Data, m_year);
            }
            // The commit can still fail after every row succeeded; success then turns false and
            // the same error message is shown.
            if (success) {
                success = transaction.CommitTransaction();
            } else {
                transaction.RollbackTransaction();
            }            
            if (!success) {
                // IDB.Err is read statically, so the message shows the most recent database error.
                MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null value stays null and string.Format writes it as an empty
        /// string.
        /// </summary>
        private static string SqlEscape(string value) {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Replaces one employee's private (Publico = 0) balance row for the target year: it
        /// deletes the existing row first, then inserts a new one. If the delete fails, nothing is
        /// inserted.
        /// </summary>
        private bool SaveAccrualBalance(IDB transaction, string employeeId, string accrualId, string ocurrencesAllowed, TimeSpan timeAllowed, string year) {
            bool success;
            string sTableName;

            // Every table name in this form carries the Template.companyId suffix, so each company
            // has its own tables.
            sTableName = "PERFILES_SALDOS" + Template.companyId;
            success = transaction.TransactionDelete(sTableName, string.Format("Anho = '{0}' AND IdPerfil = '{1}' AND Publico = 0", SqlEscape(year), SqlEscape(employeeId)));

            if (success) {
                // The fields and values arrays pair up by position, so both must keep the same
                // order and length.
                string[] fields = new string[] { "IdPerfil", "Publico", "IdAcumulador", "VecesPermitidas", "TiempoPermitido", "Periodo", "Anho" };
                // TiempoPermitido is stored as total minutes, so 1:30 is saved as "90". The period
                // is always written as annual.
                string[] values = new string[] { employeeId, "0", accrualId, ocurrencesAllowed.ToString(), 
                    timeAllowed.TotalMinutes.ToString(), ((int)global::Utils.Period.Year).ToString(), year };

                success = transaction.TransactionSave(sTableName, fields, values, false);
            }
            return success;
        }

        /// <summary>
        /// Reloads the grid for the selected accrual, carrying from the selected year into the next
        /// year. Example: picking 2023 reads 2023 and 2024 and saves into 2024. The grid is cleared
        /// and refilled even when a fetch fails; the saved target accrual and year change only on
        /// success.
        /// </summary>
        private void LoadData() {
            bool success;
            Dictionary<string, AccrualBalance> accrualBalance;

            accrualBalance = new Dictionary<string, AccrualBalance>();
            // The source year is the selected key, and the target year is that key plus one. For
            // example, key "2023" fetches rows for 2023 and 2024.
            success = FetchAccrualBalance(m_cmbTransfer.SelectedKey, (m_cmbTransfer.SelectedKey.ToInt() + 1).ToString(), m_cmbAccrual.SelectedKey, accrualBalance);

            if (success) {
                // Usage is fetched only after the allowances succeed, because FetchBalanceUse
                // updates only employees already in the dictionary.
                success = FetchBalanceUse(m_cmbTransfer.SelectedKey, m_cmbAccrual.SelectedKey, accrualBalance);
            }

            m_tmTransferView.Rows.Clear();
            foreach (KeyValuePair<string, AccrualBalance> accrualInfo in accrualBalance) {
                Row row = new Row();
                // The cell key holds the employee code, which ExecuteSave reads back through
                // SelectedKey.
                row.Cells.Insert(EMPLOYEE_COLUMN, new Cell(accrualInfo.Value.EmployeeName, accrualInfo.Key));
                // The remaining time becomes negative when usage exceeds the allowance, for
                // example 10:00 allowed and 12:30 used show -2:30.
                row.Cells.Insert(REMAINING_TIME, new Cell(accrualInfo.Value.LastYearTime - accrualInfo.Value.LastYearUsedTime));
                row.Cells.Insert(REMAINING_OCURRENCES, new Cell((accrualInfo.Value.LastYearOcurrences - accrualInfo.Value.LastYearUsedOcurrences).ToString()));
                // The transferred columns start with the target year's current allowance, so
                // saving without pressing transfer writes those values back unchanged.
                row.Cells.Insert(TRANSFERRED_TIME, new Cell(accrualInfo.Value.CurrentYearTime));
                row.Cells.Insert(TRANSFERRED_OCURRENCES, new Cell(accrualInfo.Value.CurrentYearOcurrences.ToString()));
                // The Tag keeps the AccrualBalance so TransferAccrualBalance can recompute the row
                // without querying again.
                row.Tag = accrualInfo.Value;
                m_tmTransferView.Rows.Add(row);
            }

            // The target is recorded only when both fetches succeeded, so a failed load keeps the
            // accrual and year used by the last good load.
            if (success) {
                m_accrualId = m_cmbAccrual.SelectedKey;
                m_year = (m_cmbTransfer.SelectedKey.ToInt() + 1).ToString();
            }

            if (!success) {
                MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// FetchBalanceUse uses this overload with only the source year, so usage rows for the
        /// target year are left out.
        /// </summary>
        private string SetUserFilters(string lastYear) {
            return SetUserFilters(lastYear, string.Empty);
        }
        /// <summary>
        /// Builds the WHERE clause from the form's filters. Employee index 0 means all employees.
        /// When "to" is at index 0, only the "from" employee is matched; otherwise the range is
        /// inclusive at both ends. Department and center index 0 apply no filter. Rows with Anho
        /// 'None' are always included, alongside any year passed in.
        /// </summary>
        private string SetUserFilters(string lastYear, string curYear) {
            List<string> filters = new List<string>();

            // Index 0 of "from" adds no employee filter at all, whatever "to" holds.
            if (m_cmbEmployeeFrom.SelectedIndex > 0) {
                if (m_cmbEmployeeTo.SelectedIndex == 0) {
                    filters.Add(string.Format("Codigo = '{0}'", SqlEscape(m_cmbEmployeeFrom.SelectedKey)));
                } else {
                    filters.Add(string.Format("Codigo >= '{0}' AND Codigo <= '{1}'", SqlEscape(m_cmbEmployeeFrom.SelectedKey), SqlEscape(m_cmbEmployeeTo.SelectedKey)));
                }
            }

            // Index 0 is the "All" item that LoadDepartmentCombo adds before the fill, so it
            // applies no filter.
            if (m_cmbDepartment.SelectedIndex != 0) {
                filters.Add(string.Format("IdUbicacion = '{0}'", SqlEscape(m_cmbDepartment.SelectedKey)));
            }

            if (m_cmbCenter.SelectedIndex != 0) {
                filters.Add(string.Format("IdCentro = '{0}'", SqlEscape(m_cmbCenter.SelectedKey)));
            }

            // The format argument is not placed in this string; the years are appended below
            // instead.
            string query = string.Format("Anho = 'None'", lastYear);
            // Worked example with "2023" and "2024": the clause grows to ((Anho = 'None' OR Anho =
            // '2023') OR Anho = '2024').
            if (!string.IsNullOrEmpty(lastYear)) {
                query = "(" + query + " OR Anho = '" + SqlEscape(lastYear) + "')";
            }

            if (!string.IsNullOrEmpty(curYear)) {
                query = "(" + query + " OR Anho = '" + SqlEscape(curYear) + "')";
            }

            filters.Add(query);
            // The accrual filter is always added, so every query is limited to the selected
            // accrual.
            filters.Add(string.Format("IdAcumulador = '{0}'", SqlEscape(m_cmbAccrual.SelectedKey)));

            // All conditions are joined with AND, for example "Codigo = 'E1' AND (Anho = 'None' OR
            // Anho = '2023') AND IdAcumulador = 'A1'".
            return string.Join(" AND ", filters.ToArray());
        }

        /// <summary>
        /// Adds last year's used time and occurrences, summed per employee from
        /// CIERRE_ACUMULADORES. Only employees already loaded by FetchAccrualBalance are updated;
        /// other employees are skipped. It must therefore run after FetchAccrualBalance.
        /// </summary>
        private bool FetchBalanceUse(string year, string accrualId, Dictionary<string, AccrualBalance> accrualBalance) {
            IDB idb;
            string sQuery;
            string filter;

            idb = IDB.Create();            
            // The filter also admits rows with Anho 'None', so their totals are added to the
            // source year's totals. Two rows of 60 and 30 minutes sum to 90, which becomes 1:30.
            filter = SetUserFilters(year);
            sQuery = string.Format("SELECT IdEmpleado, SUM(TotalTiempo) TotalTiempo, SUM(TotalVeces) TotalVeces FROM CIERRE_ACUMULADORES{0} INNER JOIN EMPLEADOS{0} e ON e.Codigo = IdEmpleado WHERE {1} GROUP BY IdEmpleado", Template.companyId, filter);
            idb.Query(sQuery);

            while (idb.Read()) {
                // Each grouped row is matched by employee code, the same key FetchAccrualBalance
                // used.
                if (accrualBalance.ContainsKey(idb.GetString("IdEmpleado"))) {
                    // TotalTiempo is in minutes and is converted to a TimeSpan.
                    accrualBalance[idb.GetString("IdEmpleado")].SetUsedLastYear(idb.GetInt("TotalVeces"), idb.GetInt("TotalTiempo").MinutesToTime());
                }
            }
            idb.CloseReader();

            // The result comes from the IDB error state after the reader is closed, so a failed
            // query returns false and LoadData shows the error.
            return !idb.HasErrors;
        }
        /// <summary>
        /// Builds one AccrualBalance per employee from PERFILES_SALDOS rows for lastYear, curYear
        /// or 'None'. A row for either exact year sets that year's allowance. Any other row, such
        /// as 'None', fills a year only while no exact row for that year has been read yet. The
        /// hasLastYear and hasCurrentYear lists record, per employee, which exact years were
        /// read.
        /// </summary>
        private bool FetchAccrualBalance(string lastYear, string curYear, string accrualId, Dictionary<string, AccrualBalance> accrualBalance) {
            IDB idb;
            string sQuery;
            string filter;
            List<string> hasLastYear;
            List<string> hasCurrentYear;

            // These lists are rebuilt on each call, so the exact-year tracking never carries over
            // between loads.
            hasLastYear = new List<string>();
            hasCurrentYear = new List<string>();

            filter = SetUserFilters(lastYear, curYear);
            idb = IDB.Create();
            // ORDER BY Anho decides which rows are read before the fallback rows, and so whether
            // the fallback rows are applied.
            sQuery = string.Format("SELECT e.Codigo as IdEmpleado, e.Nombre, e.Apellidos, p.TiempoPermitido, p.VecesPermitidas, Anho FROM PERFILES_SALDOS{0} p INNER JOIN EMPLEADOS{0} e ON e.Codigo = p.IdPerfil WHERE {1} AND Publico = 0 ORDER BY Anho", Template.companyId, filter);
            idb.Query(sQuery);

            while (idb.Read()) {
                // The first row seen for an employee creates its entry, and every later row
                // updates the same object.
                if (!accrualBalance.ContainsKey(idb.GetString("IdEmpleado"))) {
                    accrualBalance.Add(idb.GetString("IdEmpleado"), new AccrualBalance());
                }
                
                // The target year is checked before the source year, so each row fills at most one
                // of the two exact-year slots.
                if(idb.GetString("Anho") == curYear) {
                    hasCurrentYear.Add(idb.GetString("IdEmpleado"));
                    accrualBalance[idb.GetString("IdEmpleado")].SetCurrentYear(idb.GetInt("VecesPermitidas"), idb.GetInt("TiempoPermitido").MinutesToTime());
                } else if(idb.GetString("Anho") == lastYear) {
                    hasLastYear.Add(idb.GetString("IdEmpleado"));
                    accrualBalance[idb.GetString("IdEmpleado")].SetLastYear(idb.GetInt("VecesPermitidas"), idb.GetInt("TiempoPermitido").MinutesToTime());                    
                }else {
                    // Example: if an employee's rows arrive as 2023 and then 'None' while
                    // transferring 2023 into 2024, the 2023 row sets last year and the 'None' row
                    // then sets only the current year.
                    if (!hasCurrentYear.Contains(idb.GetString("IdEmpleado"))) {
                        accrualBalance[idb.GetString("IdEmpleado")].SetCurrentYear(idb.GetInt("VecesPermitidas"), idb.GetInt("TiempoPermitido").MinutesToTime());
                    }
                    if (!hasLastYear.Contains(idb.GetString("IdEmpleado"))) {
                        accrualBalance[idb.GetString("IdEmpleado")].SetLastYear(idb.GetInt("VecesPermitidas"), idb.GetInt("TiempoPermitido").MinutesToTime());
                    }
                }
                // The name is written on every row; all rows for one employee come from the same
                // EMPLEADOS row.
                accrualBalance[idb.GetString("IdEmpleado")].SetEmployeeName(NorreTra.IEmployeeManager.ParseEmployeeName(idb.GetString("Nombre"), idb.GetString("Apellidos")));
            }
            idb.CloseReader();

            return !idb.HasErrors;
        }
        
        /// <summary>
        /// The single &amp; is used instead of &amp;&amp; so every combo loads even when an earlier
        /// one fails; one message then reports the last database error.
        /// </summary>
        protected override void FillCombosAndListviews() {
            // The transfer combo is filled from the clock with no query, so it has no success
            // flag.
            LoadTransferenceCombo();

            if (!(LoadEmployeeCombo() & LoadDepartmentCombo() & LoadCenterCombo() & LoadAccrualBalanceCombo())) {
                MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists only accruals that already have an annual, non-public balance row.
        /// </summary>
        private bool LoadAccrualBalanceCombo() {
            IDB idb;
            string sQuery;

            idb = IDB.Create();
            sQuery = string.Format("SELECT DISTINCT s.IdAcumulador, a.Descripcion FROM PERFILES_SALDOS{0} s INNER JOIN ACUMULADORES{0} a ON a.Codigo = s.IdAcumulador WHERE Periodo = {1} AND Publico = 0", Template.companyId, (int)global::Utils.Period.Year);
            idb.Query(sQuery);

            while (idb.Read()) {
                // Each item shows "code - description" and keys on the accrual code that LoadData
                // and the filters read.
                m_cmbAccrual.AddItem(idb.GetString("IdAcumulador") + " - " + idb.GetString("Descripcion"), idb.GetString("IdAcumulador"));
            }
            idb.CloseReader();

            // The first accrual is preselected so a refresh has an accrual to load. An empty list
            // leaves nothing selected, and IsValid then relies on CheckErrors.
            if (m_cmbAccrual.ItemCount > 0) {
                m_cmbAccrual.SelectedIndex = 0;
            }

            return !idb.HasErrors;
        }

        /// <summary>
        /// Index 0 of "from" means all employees. Index 0 of "to" means no upper bound, which
        /// SetUserFilters treats as a single employee.
        /// </summary>
        private bool LoadEmployeeCombo() {
            ImageComboItem[] items;

            // The same items array fills both combos, so "from" and "to" list the same employees
            // after their first item.
            bool success = FormattedFormTemplate.ComboManager.GetEmployeeComboItems(out items);
            m_cmbEmployeeFrom.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            m_cmbEmployeeFrom.AddRange(items);

            // The "None" item at index 0 of "to" is what makes SetUserFilters match only the
            // "from" employee.
            m_cmbEmployeeTo.AddItem(ZallaTec.Idioma.Miscelanea.None, "None");
            m_cmbEmployeeTo.AddRange(items);

            // If this raises SelectedIndexChanged, the handler sets "to" to None and disables it.
            m_cmbEmployeeFrom.SelectedIndex = 0;

            return success;
        }

        private bool LoadDepartmentCombo() {
            // "All" is added before the fill so it sits at index 0, which SetUserFilters treats as
            // no filter.
            m_cmbDepartment.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            bool success = FormattedFormTemplate.ComboManager.FillCombo(m_cmbDepartment, false, NorreTra.Databases.ComboItems.DEPARTMENT);
            m_cmbDepartment.SelectedIndex = 0;
            return success;
        }

        private bool LoadCenterCombo() {
            // The same ordering as the department combo puts "All" at index 0.
            m_cmbCenter.AddItem(ZallaTec.Idioma.Miscelanea.All, "All");
            bool success = FormattedFormTemplate.ComboManager.FillCombo(m_cmbCenter, false, NorreTra.Databases.ComboItems.CENTER);
            m_cmbCenter.SelectedIndex = 0;
            return success;
        }

        /// <summary>
        /// Offers twenty transfers, from ten years before the current year up to nine years after
        /// it, and preselects the current year.
        /// </summary>
        private void LoadTransferenceCombo() {
            // In 2024, for example, this adds the source years 2014 through 2033, each labelled
            // with that year and the next.
            for (int year = (DateTime.Now.Year - 10); year < DateTime.Now.Year + 10; year++) {
                m_cmbTransfer.AddItem(string.Format(ZallaTec.Idioma.Miscelanea.TransferAccrualFromTo, year, year + 1), year.ToString());
            }
            // The item is chosen by its key, which is the source year as text.
            m_cmbTransfer.SelectItem(DateTime.Now.Year.ToString());
        }

        public override void AcceptMethod() {
            // Accept delegates to Save, which validates, writes and reloads.
            Save();
        }

        /// <summary>
        /// Cancel discards the computed values by reloading from the database.
        /// </summary>
        public override void CancelMethod() {
            LoadData();
        }

        /// <summary>
        /// Recomputes the transferred values for every row in the grid and marks them in blue, so
        /// they stand apart from values loaded from the database. Nothing is saved until Accept is
        /// pressed.
        /// </summary>
        private void TransferAccrualBalance() {
            AccrualBalance accrualBalance;
            for (int i = 0; i < m_tmTransferView.Rows.Count; i++) {
                // The Tag set by LoadData holds the loaded values, and each Apply call resets the
                // transferred value first. Pressing transfer again therefore recomputes from the
                // loaded data instead of adding twice.
                accrualBalance = (AccrualBalance)m_tmTransferView.Rows[i].Tag;

                ApplyTimeBalanceSettings(accrualBalance);
                ApplyOcurrencesBalanceSettings(accrualBalance);

                // Rounding applies only to the time; occurrences are written as computed.
                m_tmTransferView[i, TRANSFERRED_TIME].Data = ApplyRounding(accrualBalance.TransferredTime);
                m_tmTransferView[i, TRANSFERRED_OCURRENCES].Text = accrualBalance.TransferredOcurrences.ToString();

                m_tmTransferView[i, TRANSFERRED_TIME].ForeColor = Color.Blue;
                m_tmTransferView[i, TRANSFERRED_OCURRENCES].ForeColor = Color.Blue;
            }
        }

        /// <summary>
        /// Sets TransferredTime from the target year's time plus last year's leftover balance.
        /// Example: current 5:00, balance 10:00 and limit 8:00 give 13:00; with no limit, the
        /// result is 15:00. If a negative balance is excluded, or the ignore option is chosen,
        /// TransferredTime is the target year's current time.
        /// </summary>
        private void ApplyTimeBalanceSettings(AccrualBalance accrualBalance) {
            // Starting from the current allowance makes repeated transfers give the same result
            // for the same options.
            accrualBalance.TransferredTime = accrualBalance.CurrentYearTime;
            // Example with the checkbox set: current 5:00 and balance -2:00 give 3:00, because
            // -2:00 is not over the limit. With it cleared, the result stays 5:00.
            if(!m_chkTransferNegativeBalance.Checked && accrualBalance.LastYearTimeBalance < TimeSpan.Zero)
                return;

            if (m_rbLimitedTimeTransfer.Checked) {
                // The comparison is strict, but a balance equal to the limit gives the same sum
                // either way.
                if (accrualBalance.LastYearTimeBalance > m_udTransferLimit.Value) {
                    accrualBalance.TransferredTime = accrualBalance.CurrentYearTime + m_udTransferLimit.Value;
                } else {
                    accrualBalance.TransferredTime = accrualBalance.CurrentYearTime + accrualBalance.LastYearTimeBalance;
                }
            } else if(m_rbUnlimitedTimeTransfer.Checked) {
                accrualBalance.TransferredTime = accrualBalance.CurrentYearTime + accrualBalance.LastYearTimeBalance;
            }
        }

        /// <summary>
        /// Rounds to a multiple of m_udTime minutes. Example with 100 minutes and a step of 15: the
        /// remainder is 10, rounding down gives 90, and rounding up gives 105. In the value-based
        /// mode with m_udValue set to 8, 10 is at least 8, so the result is 105. An exact multiple
        /// still gets a full step added when rounding up.
        /// </summary>
        private TimeSpan ApplyRounding(TimeSpan time) {
            if (m_rbReal.Checked) {
                return time;
            }

            // The cast drops seconds and any fraction of a minute before rounding, so 100:40
            // minutes is treated as 100.
            int iTotalMinutes = (int)time.TotalMinutes;
            // m_udTime must be non-zero here; IsValid rejects zero whenever rounding is selected.
            int iRemainingMinutes = (int)time.TotalMinutes % m_udTime.Value;

            // The mode comes from the selected item's key, which matches the ROUND_ constants.
            switch (m_cmbAction.SelectedKey.ToInt()) {
                case ROUND_DOWNWARDS:
                    iTotalMinutes = (int)time.TotalMinutes - iRemainingMinutes;
                    break;
                case ROUND_BASED_ON_VALUES:
                    if (iRemainingMinutes >= m_udValue.Value) {
                        iTotalMinutes = (int)time.TotalMinutes + (m_udTime.Value - iRemainingMinutes);
                    } else {
                        iTotalMinutes = (int)time.TotalMinutes - iRemainingMinutes;
                    }
                    break;
                case ROUND_UPWARDS:
                    iTotalMinutes = (int)time.TotalMinutes + (m_udTime.Value - iRemainingMinutes);
                    break;
            }

            // The whole-minute total is turned back into a TimeSpan for the grid cell that
            // ExecuteSave reads.
            return iTotalMinutes.MinutesToTime();
        }

        /// <summary>
        /// Same rule as for time, applied to occurrences. Example: current 3, balance 7 and limit 5
        /// give 8.
        /// </summary>
        private void ApplyOcurrencesBalanceSettings(AccrualBalance accrualBalance) {
            // Resetting first keeps repeated transfers from adding the balance more than once.
            accrualBalance.TransferredOcurrences = accrualBalance.CurrentYearOcurrences;
            if (!m_chkTransferNegativeBalance.Checked && accrualBalance.LastYearOcurrencesBalance < 0)
                return;
            
            if (m_rbLimitedOcurrencesTransfer.Checked) {
                // The limit comes from m_udOcurrencesLimit, from 0 to 100. A limit of 0 with a
                // positive balance leaves the current value unchanged.
                if (accrualBalance.LastYearOcurrencesBalance > m_udOcurrencesLimit.Value) {
                    accrualBalance.TransferredOcurrences = accrualBalance.CurrentYearOcurrences + m_udOcurrencesLimit.Value;
                } else {
                    accrualBalance.TransferredOcurrences = accrualBalance.CurrentYearOcurrences + accrualBalance.LastYearOcurrencesBalance;
                }
            } else if(m_rbUnlimitedOcurrencesTransfer.Checked) {
                accrualBalance.TransferredOcurrences = accrualBalance.CurrentYearOcurrences + accrualBalance.LastYearOcurrencesBalance;
            }
        }

        #region Events
        private void m_cmdRefresh_Click(object sender, EventArgs e) {
            // Refresh reloads with the current combo selections and replaces any computed values
            // in the grid.
            LoadData();
        }

        private void m_rbReal_CheckedChanged(object sender, EventArgs e) {
            // The group is only disabled; ApplyRounding checks m_rbReal itself and does not rely
            // on this state.
            m_gbRoundings.Enabled = !m_rbReal.Checked;
        }

        private void m_rbLimitedTransfer_CheckedChanged(object sender, EventArgs e) {
            // Only the time limit is toggled here.
            m_udTransferLimit.Enabled = m_rbLimitedTimeTransfer.Checked;
        }

        /// <summary>
        /// Resetting and disabling "to" while "from" is set to all keeps the filter from holding a
        /// range without a start.
        /// </summary>
        private void m_cmbEmployeeFrom_SelectedIndexChanged(object sender, EventArgs e) {
            if(m_cmbEmployeeFrom.SelectedIndex != 0){
                m_cmbEmployeeTo.Enabled = true;
            } else {
                m_cmbEmployeeTo.SelectedIndex = 0;
                m_cmbEmployeeTo.Enabled = false;
            }
        }

        private void m_cmdTransfer_Click(object sender, EventArgs e) {
            // Validating first keeps ApplyRounding from dividing by a zero step.
            if (IsValid()) {
                TransferAccrualBalance();
            }
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing) {
            // Only components is released here; the base class disposes the rest.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Keys "0", "1" and "2" on the rounding items must match the ROUND_
        /// constants, and the order of m_cmTransferView's columns must match the column index
        /// constants.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccrualBalanceTransfer));
            m_gbRoundings = new LiteGroup();
            m_cmbAction = new LiteComboBox();
            m_icUpwards = new ImageComboItem();
            m_icDownwards = new ImageComboItem();
            m_icBasedOnValue = new ImageComboItem();
            lblAction = new System.Windows.Forms.Label();
            lblValueMinutes = new System.Windows.Forms.Label();
            lblTimeMinutes = new System.Windows.Forms.Label();
            m_udValue = new LiteNumericUpDown();
            lblValue = new System.Windows.Forms.Label();
            lblTime = new System.Windows.Forms.Label();
            m_udTime = new LiteNumericUpDown();
            m_gbAssignmentMode = new RadioButtonGroup();
            m_rbApplyRoundings = new System.Windows.Forms.RadioButton();
            m_rbReal = new System.Windows.Forms.RadioButton();
            gbSeleccion = new LiteGroup();
            m_cmbAccrual = new LiteComboBox();
            m_lblAccrual = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            m_cmbTransfer = new LiteComboBox();
            m_cmbCenter = new LiteComboBox();
            label1 = new System.Windows.Forms.Label();
            m_lblDepartment = new System.Windows.Forms.Label();
            m_cmbDepartment = new LiteComboBox();
            m_lblEmployeeTo = new System.Windows.Forms.Label();
            m_cmdRefresh = new LiteButton();
            m_lblEmployeeFrom = new System.Windows.Forms.Label();
            m_cmbEmployeeTo = new TelneBex.Forms.ComboPlusSearchButton();
            m_cmbEmployeeFrom = new TelneBex.Forms.ComboPlusSearchButton();
            m_lvTransferView = new LiteTable();
            m_cmTransferView = new XPTable.Models.ColumnModel();
            m_chEmployee = new XPTable.Models.TextColumn();
            m_chLastYearTime = new XPTable.Models.TimeColumn();
            m_chLastYearOccurrences = new XPTable.Models.TextColumn();
            m_chCurrentYearTime = new XPTable.Models.TimeColumn();
            m_chCurrentYearOcurrences = new XPTable.Models.TextColumn();
            m_tmTransferView = new XPTable.Models.TableModel();
            radioButtonGroup1 = new RadioButtonGroup();
            panel2 = new System.Windows.Forms.Panel();
            label3 = new System.Windows.Forms.Label();
            m_udOcurrencesLimit = new LiteNumericUpDown();
            m_udTransferLimit = new LiteTimeSpanUpDown();
            radioButton1 = new System.Windows.Forms.RadioButton();
            m_rbUnlimitedOcurrencesTransfer = new System.Windows.Forms.RadioButton();
            m_rbLimitedOcurrencesTransfer = new System.Windows.Forms.RadioButton();
            panel1 = new System.Windows.Forms.Panel();
            m_rbIgnoreTimeBalance = new System.Windows.Forms.RadioButton();
            m_rbUnlimitedTimeTransfer = new System.Windows.Forms.RadioButton();
            m_rbLimitedTimeTransfer = new System.Windows.Forms.RadioButton();
            m_chkTransferNegativeBalance = new LiteCheckBox();
            m_cmdTransfer = new LiteButton();
            m_gbRoundings.SuspendLayout();
            m_gbAssignmentMode.SuspendLayout();
            gbSeleccion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_lvTransferView).BeginInit();
            radioButtonGroup1.SuspendLayout();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(m_cmdCancel, "m_cmdCancel");
            m_cmdCancel.BackgroundTexture = (System.Drawing.Image)resources.GetObject("m_cmdCancel.BackgroundTexture");
            m_cmdCancel.Corners.BottomLeft = 3;
            m_cmdCancel.Corners.BottomRight = 3;
            m_cmdCancel.Corners.TopLeft = 3;
            m_cmdCancel.Corners.TopRight = 3;
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(m_cmdAccept, "m_cmdAccept");
            m_cmdAccept.BackgroundTexture = (System.Drawing.Image)resources.GetObject("m_cmdAccept.BackgroundTexture");
            // 
            // m_gbRoundings
            // 
            resources.ApplyResources(m_gbRoundings, "m_gbRoundings");
            m_gbRoundings.BackColor = Color.Transparent;
            m_gbRoundings.BackgroundTexture = (System.Drawing.Image)resources.GetObject("m_gbRoundings.BackgroundTexture");
            m_gbRoundings.Controls.Add(m_cmbAction);
            m_gbRoundings.Controls.Add(lblAction);
            m_gbRoundings.Controls.Add(lblValueMinutes);
            m_gbRoundings.Controls.Add(lblTimeMinutes);
            m_gbRoundings.Controls.Add(m_udValue);
            m_gbRoundings.Controls.Add(lblValue);
            m_gbRoundings.Controls.Add(lblTime);
            m_gbRoundings.Controls.Add(m_udTime);
            m_gbRoundings.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            m_gbRoundings.HeaderSize = 20;
            m_gbRoundings.Icon = null;
            m_gbRoundings.InvalidateStyles = false;
            m_gbRoundings.Name = "m_gbRoundings";
            m_gbRoundings.StyleDisabled.Body.Angle = 90;
            m_gbRoundings.StyleDisabled.Body.Color1 = Color.FromArgb(245, 245, 245);
            m_gbRoundings.StyleDisabled.Body.Color2 = Color.White;
            m_gbRoundings.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
            m_gbRoundings.StyleDisabled.BorderColor = Color.Black;
            m_gbRoundings.StyleDisabled.BorderWidth = 0;
            m_gbRoundings.StyleDisabled.Header.Angle = 90;
            m_gbRoundings.StyleDisabled.Header.Color1 = Color.FromArgb(180, 180, 180);
            m_gbRoundings.StyleDisabled.Header.Color2 = Color.White;
            m_gbRoundings.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
            m_gbRoundings.StyleDisabled.ShowSeparator = false;
            m_gbRoundings.StyleDisabled.TextColor = Color.FromArgb(120, 120, 120);
            m_gbRoundings.StyleNormal.Body.Angle = 90;
            m_gbRoundings.StyleNormal.Body.Color1 = Color.White;
            m_gbRoundings.StyleNormal.Body.Color2 = Color.White;
            m_gbRoundings.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
            m_gbRoundings.StyleNormal.BorderColor = Color.Black;
            m_gbRoundings.StyleNormal.BorderWidth = 0;
            m_gbRoundings.StyleNormal.Header.Angle = 90;
            m_gbRoundings.StyleNormal.Header.Color1 = Color.FromArgb(100, 100, 100);
            m_gbRoundings.StyleNormal.Header.Color2 = Color.White;
            m_gbRoundings.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
            m_gbRoundings.StyleNormal.ShowSeparator = false;
            m_gbRoundings.StyleNormal.TextColor = Color.White;
            m_gbRoundings.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_cmbAction
            // 
            resources.ApplyResources(m_cmbAction, "m_cmbAction");
            m_cmbAction.DbField = "Accion";
            m_cmbAction.DroppedDown = false;
            m_cmbAction.InvalidateStyles = false;
            m_cmbAction.IsDbNullable = false;
            m_cmbAction.Items.AddRange(new object[] { m_icUpwards, m_icDownwards, m_icBasedOnValue });
            m_cmbAction.KeyType = DrasaNix.KeyType.String;
            m_cmbAction.MaxDropDownItems = 8;
            m_cmbAction.Name = "m_cmbAction";
            m_cmbAction.SelectedIndex = -1;
            m_cmbAction.SelectedItem = null;
            m_cmbAction.StyleDisabled.BackColor = Color.White;
            m_cmbAction.StyleDisabled.BorderColor = Color.FromArgb(180, 180, 180);
            m_cmbAction.StyleDisabled.BorderWidth = 2;
            m_cmbAction.StyleDisabled.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            m_cmbAction.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbAction.StyleDisabled.TextColor = Color.FromArgb(180, 180, 180);
            m_cmbAction.StyleError.BackColor = Color.White;
            m_cmbAction.StyleError.BorderColor = Color.Black;
            m_cmbAction.StyleError.BorderWidth = 1;
            m_cmbAction.StyleError.Font = new Font("Microsoft Sans Serif", 8.25f);
            m_cmbAction.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            m_cmbAction.StyleError.TextColor = Color.Black;
            m_cmbAction.StyleFocused.BackColor = Color.White;
            m_cmbAction.StyleFocused.BorderColor = Color.FromArgb(121, 188, 40);
            m_cmbAction.StyleFocused.BorderWidth = 2;
            m_cmbAction.StyleFocused.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            m_cmbAction.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbAction.StyleFocused.TextColor = Color.FromArgb(69, 106, 21);
            m_cmbAction.StyleNormal.BackColor = Color.White;
            m_cmbAction.StyleNormal.BorderColor = Color.FromArgb(120, 120, 120);
            m_cmbAction.StyleNormal.BorderWidth = 2;
            m_cmbAction.StyleNormal.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            m_cmbAction.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Solid;
            m_cmbAction.StyleNormal.TextColor = Color.FromArgb(120, 120, 120);
            // 
            // m_icUpwards
            // 
            m_icUpwards.Image = null;
            resources.ApplyResources(m_icUpwards, "m_icUpwards");
            m_icUpwards.Key = "0";
            // 
            // m_icDownwards
            // 
            m_icDownwards.Image = null;
            resources.ApplyResources(m_icDownwards, "m_icDownwards");
            m_icDownwards.Key = "1";
            // 
            // m_icBasedOnValue
            // 
            m_icBasedOnValue.Image = null;
            resources.ApplyResources(m_icBasedOnValue, "m_icBasedOnValue");
            m_icBasedOnValue.Key = "2";
            // 
            // lblAction
            // 
            resources.ApplyResources(lblAction, "lblAction");
            lblAction.Name = "lblAction";
            // 
            // lblValueMinutes
            // 
            resources.ApplyResources(lblValueMinutes, "lblValueMinutes");
            lblValueMinutes.Name = "lblValueMinutes";
            // 
            // lblTimeMinutes
            // 
            resources.ApplyResources(lblTimeMinutes, "lblTimeMinutes");
            lblTimeMinutes.Name = "lblTimeMinutes";
            // 
            // m_udValue
            // 
            resources.ApplyResources(m_udValue, "m_udValue");
            m_udValue.Border = BorderStyle.Fixed3D;
            m_udValue.DbField = "TiempoAccion";
            m_udValue.HideWhenDisabled = false;
            m_udValue.InvalidateStyles = false;
            m_udValue.IsNullable = false;
            m_udValue.MaxValue = 100;
            m_udValue.MinValue = 0;
            m_udValue.Name = "m_udValue";
            m_udValue.StyleButtonsClick = (StyleButtonProperty)resources.GetObject("m_udValue.StyleButtonsClick");
            m_udValue.StyleButtonsDisabled = (StyleButtonProperty)resources.GetObject("m_udValue.StyleButtonsDisabled");
            m_udValue.StyleButtonsNormal = (StyleButtonProperty)resources.GetObject("m_udValue.StyleButtonsNormal");
            m_udValue.StyleButtonsOver = (StyleButtonProperty)resources.GetObject("m_udValue.StyleButtonsOver");
            m_udValue.StyleDisabled = (StyleDateUpDownProperty)resources.GetObject("m_udValue.StyleDisabled");
            m_udValue.StyleError = (StyleDateUpDownProperty)resources.GetObject("m_udValue.StyleError");
            m_udValue.StyleFocused = (StyleDateUpDownProperty)resources.GetObject("m_udValue.StyleFocused");
            m_udValue.StyleNormal = (StyleDateUpDownProperty)resources.GetObject("m_udValue.StyleNormal");
            m_udValue.Value = 0;
            // 
            // lblValue
            // 
            resources.ApplyResources(lblValue, "lblValue");
            lblValue.Name = "lblValue";
            // 
            // lblTime
            // 
            resources.ApplyResources(lblTime, "lblTime");
            lblTime.Name = "lblTime";
            // 
            // m_udTime
            // 
            resources.ApplyResources(m_udTime, "m_udTime");
            m_udTime.Border = BorderStyle.Fixed3D;
            m_udTime.DbField = "Tiempo";
            m_udTime.HideWhenDisabled = false;
            m_udTime.InvalidateStyles = false;
            m_udTime.IsNullable = false;
            m_udTime.MaxValue = 100;
            m_udTime.MinValue = 0;
            m_udTime.Name = "m_udTime";
            m_udTime.StyleButtonsClick = (StyleButtonProperty)resources.GetObject("m_udTime.StyleButtonsClick");
            m_udTime.StyleButtonsDisabled = (StyleButtonProperty)resources.GetObject("m_udTime.StyleButtonsDisabled");
            m_udTime.StyleButtonsNormal = (StyleButtonProperty)resources.GetObject("m_udTime.StyleButtonsNormal");
            m_udTime.StyleButtonsOver = (StyleButtonProperty)resources.GetObject("m_udTime.StyleButtonsOver");
            m_udTime.StyleDisabled = (StyleDateUpDownProperty)resources.GetObject("m_udTime.StyleDisabled");
            m_udTime.StyleError = (StyleDateUpDownProperty)resources.GetObject("m_udTime.StyleError");
            m_udTime.StyleFocused = (StyleDateUpDownProperty)resources.GetObject("m_udTime.StyleFocused");
            m_udTime.StyleNormal = (StyleDateUpDownProperty)resources.GetObject("m_udTime.StyleNormal");
            m_udTime.Value = 0;
            // 
            // m_gbAssignmentMode
            // 
            resources.ApplyResources(m_gbAssignmentMode, "m_gbAssignmentMode");
            m_gbAssignmentMode.BackColor = Color.Transparent;
            m_gbAssignmentMode.BackgroundTexture = (System.Drawing.Image)resources.GetObject("m_gbAssignmentMode.BackgroundTexture");
            m_gbAssignmentMode.Controls.Add(m_rbApplyRoundings);
            m_gbAssignmentMode.Controls.Add(m_rbReal);
            m_gbAssignmentMode.DbField = "TiempoReal";
            m_gbAssignmentMode.Error = false;
            m_gbAssignmentMode.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            m_gbAssignmentMode.HeaderSize = 20;
            m_gbAssignmentMode.Icon = null;
            m_gbAssignmentMode.InvalidateStyles = false;
            m_gbAssignmentMode.IsNullable = false;
            m_gbAssignmentMode.Name = "m_gbAssignmentMode";
            m_gbAssignmentMode.StyleDisabled.Body.Angle = 90;
            m_gbAssignmentMode.StyleDisabled.Body.Color1 = Color.FromArgb(245, 245, 245);
            m_gbAssignmentMode.StyleDisabled.Body.Color2 = Color.White;
            m_gbAssignmentMode.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
            m_gbAssignmentMode.StyleDisabled.BorderColor = Color.Black;
            m_gbAssignmentMode.StyleDisabled.BorderWidth = 0;
            m_gbAssignmentMode.StyleDisabled.Header.Angle = 90;
            m_gbAssignmentMode.StyleDisabled.Header.Color1 = Color.FromArgb(180, 180, 180);
            m_gbAssignmentMode.StyleDisabled.Header.Color2 = Color.White;
            m_gbAssignmentMode.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
            m_gbAssignmentMode.StyleDisabled.ShowSeparator = false;
            m_gbAssignmentMode.StyleDisabled.TextColor = Color.FromArgb(120, 120, 120);
            m_gbAssignmentMode.StyleNormal.Body.Angle = 90;
            m_gbAssignmentMode.StyleNormal.Body.Color1 = Color.White;
            m_gbAssignmentMode.StyleNormal.Body.Color2 = Color.White;
            m_gbAssignmentMode.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
            m_gbAssignmentMode.StyleNormal.BorderColor = Color.Black;
            m_gbAssignmentMode.StyleNormal.BorderWidth = 0;
            m_gbAssignmentMode.StyleNormal.Header.Angle = 90;
            m_gbAssignmentMode.StyleNormal.Header.Color1 = Color.FromArgb(100, 100, 100);
            m_gbAssignmentMode.StyleNormal.Header.Color2 = Color.White;
            m_gbAssignmentMode.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
            m_gbAssignmentMode.StyleNormal.ShowSeparator = false;
            m_gbAssignmentMode.StyleNormal.TextColor = Color.White;
            m_gbAssignmentMode.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_rbApplyRoundings
            // 
            resources.ApplyResources(m_rbApplyRoundings, "m_rbApplyRoundings");
            m_rbApplyRoundings.BackColor = Color.Transparent;
            m_rbApplyRoundings.Name = "m_rbApplyRoundings";
            m_rbApplyRoundings.UseVisualStyleBackColor = false;
            // 
            // m_rbReal
            // 
            resources.ApplyResources(m_rbReal, "m_rbReal");
            m_rbReal.BackColor = Color.Transparent;
            m_rbReal.Checked = true;
            m_rbReal.Name = "m_rbReal";
            m_rbReal.TabStop = true;
            m_rbReal.UseVisualStyleBackColor = false;
            m_rbReal.CheckedChanged += new EventHandler(m_rbReal_CheckedChanged);
            // 
            // gbSeleccion
            // 
            resources.ApplyResources(gbSeleccion, "gbSeleccion");
            gbSeleccion.BackColor = Color.Transparent;
            gbSeleccion.BackgroundTexture = (System.Drawing.Image)resources.GetObject("gbSeleccion.BackgroundTexture");
            gbSeleccion.Controls.Add(m_cmbAccrual);
            gbSeleccion.Controls.Add(m_lblAccrual);
            gbSeleccion.Controls.Add(label2);
            gbSeleccion.Controls.Add(m_cmbTransfer);
            gbSeleccion.Controls.Add(m_cmbCenter);
            gbSeleccion.Controls.Add(label1);
            gbSeleccion.Controls.Add(m_lblDepartment);
            gbSeleccion.Controls.Add(m_cmbDepartment);
            gbSeleccion.Controls.Add(m_lblEmployeeTo);
            gbSeleccion.Controls.Add(m_cmdRefresh);
            gbSeleccion.Controls.Add(m_lblEmployeeFrom);
            gbSeleccion.Controls.Add(m_cmbEmployeeTo);
            gbSeleccion.Controls.Add(m_cmbEmployeeFrom);
            gbSeleccion.ForeColor = SystemColors.ControlText;
            gbSeleccion.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            gbSeleccion.HeaderSize = 20;
            gbSeleccion.Icon = null;
            gbSeleccion.InvalidateStyles = false;
            gbSeleccion.Name = "gbSeleccion";
            gbSeleccion.StyleDisabled.Body.Angle = 90;
            gbSeleccion.StyleDisabled.Body.Color1 = Color.FromArgb(245, 245, 245);
            gbSeleccion.StyleDisabled.Body.Color2 = Color.White;
            gbSeleccion.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
            gbSeleccion.StyleDisabled.BorderColor = Color.Black;
            gbSeleccion.StyleDisabled.BorderWidth = 0;
            gbSeleccion.StyleDisabled.Header.Angle = 90;
            gbSeleccion.StyleDisabled.Header.Color1 = Color.FromArgb(180, 180, 180);
            gbSeleccion.StyleDisabled.Header.Color2 = Color.White;
            gbSeleccion.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
            gbSeleccion.StyleDisabled.ShowSeparator = false;
            gbSeleccion.StyleDisabled.TextColor = Color.FromArgb(120, 120, 120);
            gbSeleccion.StyleNormal.Body.Angle = 90;
            gbSeleccion.StyleNormal.Body.Color1 = Color.White;
            gbSeleccion.StyleNormal.Body.Color2 = Color.White;
            gbSeleccion.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
            gbSeleccion.StyleNormal.BorderColor = Color.Black;
            gbSeleccion.StyleNormal.BorderWidth = 0;
            gbSeleccion.StyleNormal.Header.Angle = 90;
            gbSeleccion.StyleNormal.Header.Color1 = Color.FromArgb(100, 100, 100);
            gbSeleccion.StyleNormal.Header.Color2 = Color.White;
            gbSeleccion.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
            gbSeleccion.StyleNormal.ShowSeparator = false;
            gbSeleccion.StyleNormal.TextColor = Color.White;
            gbSeleccion.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_cmbAccrual
            // 
            resources.ApplyResources(m_cmbAccrual, "m_cmbAccrual");
            m_cmbAccrual.DbField = "Accion";
            m_cmbAccrual.DroppedDown = false;
            m_cmbAccrual.InvalidateStyles = false;
            m_cmbAccrual.IsDbNullable = false;
            m_cmbAccrual.KeyType = DrasaNix.KeyType.String;
            m_cmbAccrual.MaxDropDownItems = 8;
            m_cmbAccrual.Name = "m_cmbAccrual";
            m_cmbAccrual.SelectedIndex = -1;
            m_cmbAccrual.SelectedItem = null;
            // 
            // m_lblAccrual
            // 
            resources.ApplyResources(m_lblAccrual, "m_lblAccrual");
            m_lblAccrual.Name = "m_lblAccrual";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // m_cmbTransfer
            // 
            resources.ApplyResources(m_cmbTransfer, "m_cmbTransfer");
            m_cmbTransfer.DbField = "Accion";
            m_cmbTransfer.DroppedDown = false;
            m_cmbTransfer.InvalidateStyles = false;
            m_cmbTransfer.IsDbNullable = false;
            m_cmbTransfer.KeyType = DrasaNix.KeyType.String;
            m_cmbTransfer.MaxDropDownItems = 8;
            m_cmbTransfer.Name = "m_cmbTransfer";
            m_cmbTransfer.SelectedIndex = -1;
            m_cmbTransfer.SelectedItem = null;
            // 
            // m_cmbCenter
            // 
            resources.ApplyResources(m_cmbCenter, "m_cmbCenter");
            m_cmbCenter.DbField = "Accion";
            m_cmbCenter.DroppedDown = false;
            m_cmbCenter.InvalidateStyles = false;
            m_cmbCenter.IsDbNullable = false;
            m_cmbCenter.KeyType = DrasaNix.KeyType.String;
            m_cmbCenter.MaxDropDownItems = 8;
            m_cmbCenter.Name = "m_cmbCenter";
            m_cmbCenter.SelectedIndex = -1;
            m_cmbCenter.SelectedItem = null;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // m_lblDepartment
            // 
            resources.ApplyResources(m_lblDepartment, "m_lblDepartment");
            m_lblDepartment.Name = "m_lblDepartment";
            // 
            // m_cmbDepartment
            // 
            resources.ApplyResources(m_cmbDepartment, "m_cmbDepartment");
            m_cmbDepartment.DbField = "Accion";
            m_cmbDepartment.DroppedDown = false;
            m_cmbDepartment.InvalidateStyles = false;
            m_cmbDepartment.IsDbNullable = false;
            m_cmbDepartment.KeyType = DrasaNix.KeyType.String;
            m_cmbDepartment.MaxDropDownItems = 8;
            m_cmbDepartment.Name = "m_cmbDepartment";
            m_cmbDepartment.SelectedIndex = -1;
            m_cmbDepartment.SelectedItem = null;
            // 
            // m_lblEmployeeTo
            // 
            resources.ApplyResources(m_lblEmployeeTo, "m_lblEmployeeTo");
            m_lblEmployeeTo.Name = "m_lblEmployeeTo";
            // 
            // m_cmdRefresh
            // 
            resources.ApplyResources(m_cmdRefresh, "m_cmdRefresh");
            m_cmdRefresh.BackgroundTexture = (System.Drawing.Image)resources.GetObject("m_cmdRefresh.BackgroundTexture");
            m_cmdRefresh.Cursor = Cursors.Hand;
            m_cmdRefresh.DialogResult = DialogResult.None;
            m_cmdRefresh.DropDownLocation = new Point(0, 0);
            m_cmdRefresh.DropDownVisible = false;
            m_cmdRefresh.Icon = Resources.reload16;
            m_cmdRefresh.InvalidateStyles = false;
            m_cmdRefresh.Name = "m_cmdRefresh";
            m_cmdRefresh.TextAlign = ContentAlignment.MiddleCenter;
            m_cmdRefresh.Click += new EventHandler(m_cmdRefresh_Click);
            // 
            // m_lblEmployeeFrom
            // 
            resources.ApplyResources(m_lblEmployeeFrom, "m_lblEmployeeFrom");
            m_lblEmployeeFrom.Name = "m_lblEmployeeFrom";
            // 
            // m_cmbEmployeeTo
            // 
            resources.ApplyResources(m_cmbEmployeeTo, "m_cmbEmployeeTo");
            m_cmbEmployeeTo.DbField = null;
            m_cmbEmployeeTo.IsDbNullable = false;
            m_cmbEmployeeTo.Name = "m_cmbEmployeeTo";
            // 
            // m_cmbEmployeeFrom
            // 
            resources.ApplyResources(m_cmbEmployeeFrom, "m_cmbEmployeeFrom");
            m_cmbEmployeeFrom.DbField = null;
            m_cmbEmployeeFrom.IsDbNullable = false;
            m_cmbEmployeeFrom.Name = "m_cmbEmployeeFrom";
            m_cmbEmployeeFrom.SelectedIndexChanged += new EventHandler(m_cmbEmployeeFrom_SelectedIndexChanged);
            // 
            // m_lvTransferView
            // 
            resources.ApplyResources(m_lvTransferView, "m_lvTransferView");
            m_lvTransferView.AlternatingRowColor = Color.LightGray;
            m_lvTransferView.BorderStyle = BorderStyle.None;
            m_lvTransferView.ColumnModel = m_cmTransferView;
            m_lvTransferView.FullRowSelect = true;
            m_lvTransferView.HScroll = false;
            m_lvTransferView.Name = "m_lvTransferView";
            m_lvTransferView.SelectionBackColor = Color.FromArgb(121, 188, 40);
            m_lvTransferView.TableModel = m_tmTransferView;
            m_lvTransferView.UnfocusedSelectionBackColor = Color.FromArgb(121, 188, 40);
            // 
            // m_cmTransferView
            // 
            m_cmTransferView.Columns.AddRange(new XPTable.Models.Column[] { m_chEmployee, m_chLastYearTime, m_chLastYearOccurrences, m_chCurrentYearTime, m_chCurrentYearOcurrences });
            m_cmTransferView.HeaderHeight = 28;
            // 
            // m_chEmployee
            // 
            m_chEmployee.CanChangeVisibility = false;
            m_chEmployee.DataType = XPTable.Editors.Input.AlphaNumeric;
            m_chEmployee.IsNullable = false;
            m_chEmployee.MaximumWidth = 357;
            m_chEmployee.MaxLength = 255;
            m_chEmployee.MinimumWidth = 180;
            m_chEmployee.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(m_chEmployee, "m_chEmployee");
            // 
            // m_chLastYearTime
            // 
            m_chLastYearTime.CanChangeVisibility = false;
            m_chLastYearTime.IsNullable = false;
            m_chLastYearTime.MaximumWidth = 110;
            m_chLastYearTime.MinimumWidth = 120;
            resources.ApplyResources(m_chLastYearTime, "m_chLastYearTime");
            // 
            // m_chLastYearOccurrences
            // 
            m_chLastYearOccurrences.CanChangeVisibility = false;
            m_chLastYearOccurrences.DataType = XPTable.Editors.Input.AlphaNumeric;
            m_chLastYearOccurrences.IsNullable = false;
            m_chLastYearOccurrences.MaximumWidth = 150;
            m_chLastYearOccurrences.MaxLength = 255;
            m_chLastYearOccurrences.MinimumWidth = 110;
            m_chLastYearOccurrences.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(m_chLastYearOccurrences, "m_chLastYearOccurrences");
            // 
            // m_chCurrentYearTime
            // 
            m_chCurrentYearTime.CanChangeVisibility = false;
            m_chCurrentYearTime.IsNullable = false;
            m_chCurrentYearTime.MaximumWidth = 110;
            m_chCurrentYearTime.MinimumWidth = 120;
            resources.ApplyResources(m_chCurrentYearTime, "m_chCurrentYearTime");
            // 
            // m_chCurrentYearOcurrences
            // 
            m_chCurrentYearOcurrences.CanChangeVisibility = false;
            m_chCurrentYearOcurrences.DataType = XPTable.Editors.Input.Numeric;
            m_chCurrentYearOcurrences.IsNullable = false;
            m_chCurrentYearOcurrences.MaximumWidth = 150;
            m_chCurrentYearOcurrences.MaxLength = 255;
            m_chCurrentYearOcurrences.MinimumWidth = 110;
            m_chCurrentYearOcurrences.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(m_chCurrentYearOcurrences, "m_chCurrentYearOcurrences");
            // 
            // m_tmTransferView
            // 
            m_tmTransferView.RowHeight = 25;
            // 
            // radioButtonGroup1
            // 
            resources.ApplyResources(radioButtonGroup1, "radioButtonGroup1");
            radioButtonGroup1.BackColor = Color.Transparent;
            radioButtonGroup1.BackgroundTexture = (System.Drawing.Image)resources.GetObject("radioButtonGroup1.BackgroundTexture");
            radioButtonGroup1.Controls.Add(panel2);
            radioButtonGroup1.Controls.Add(panel1);
            radioButtonGroup1.Controls.Add(m_chkTransferNegativeBalance);
            radioButtonGroup1.DbField = "TiempoReal";
            radioButtonGroup1.Error = false;
            radioButtonGroup1.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            radioButtonGroup1.HeaderSize = 20;
            radioButtonGroup1.Icon = Resources.acumuladores_saldos;
            radioButtonGroup1.InvalidateStyles = false;
            radioButtonGroup1.IsNullable = false;
            radioButtonGroup1.Name = "radioButtonGroup1";
            radioButtonGroup1.StyleDisabled.Body.Angle = 90;
            radioButtonGroup1.StyleDisabled.Body.Color1 = Color.FromArgb(245, 245, 245);
            radioButtonGroup1.StyleDisabled.Body.Color2 = Color.White;
            radioButtonGroup1.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Solid;
            radioButtonGroup1.StyleDisabled.BorderColor = Color.Black;
            radioButtonGroup1.StyleDisabled.BorderWidth = 0;
            radioButtonGroup1.StyleDisabled.Header.Angle = 90;
            radioButtonGroup1.StyleDisabled.Header.Color1 = Color.FromArgb(180, 180, 180);
            radioButtonGroup1.StyleDisabled.Header.Color2 = Color.White;
            radioButtonGroup1.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Solid;
            radioButtonGroup1.StyleDisabled.ShowSeparator = false;
            radioButtonGroup1.StyleDisabled.TextColor = Color.FromArgb(120, 120, 120);
            radioButtonGroup1.StyleNormal.Body.Angle = 90;
            radioButtonGroup1.StyleNormal.Body.Color1 = Color.White;
            radioButtonGroup1.StyleNormal.Body.Color2 = Color.White;
            radioButtonGroup1.StyleNormal.Body.Style = DrasaNix.GradientStyle.Solid;
            radioButtonGroup1.StyleNormal.BorderColor = Color.Black;
            radioButtonGroup1.StyleNormal.BorderWidth = 0;
            radioButtonGroup1.StyleNormal.Header.Angle = 90;
            radioButtonGroup1.StyleNormal.Header.Color1 = Color.FromArgb(100, 100, 100);
            radioButtonGroup1.StyleNormal.Header.Color2 = Color.White;
            radioButtonGroup1.StyleNormal.Header.Style = DrasaNix.GradientStyle.Solid;
            radioButtonGroup1.StyleNormal.ShowSeparator = false;
            radioButtonGroup1.StyleNormal.TextColor = Color.White;
            radioButtonGroup1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            resources.ApplyResources(panel2, "panel2");
            panel2.BackColor = Color.Transparent;
            panel2.Controls.Add(label3);
            panel2.Controls.Add(m_udOcurrencesLimit);
            panel2.Controls.Add(radioButton1);
            panel2.Controls.Add(m_rbUnlimitedOcurrencesTransfer);
            panel2.Controls.Add(m_rbLimitedOcurrencesTransfer);
            panel2.Name = "panel2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // m_udOcurrencesLimit
            // 
            resources.ApplyResources(m_udOcurrencesLimit, "m_udOcurrencesLimit");
            m_udOcurrencesLimit.Border = BorderStyle.Fixed3D;
            m_udOcurrencesLimit.DbField = "Tiempo";
            m_udOcurrencesLimit.HideWhenDisabled = false;
            m_udOcurrencesLimit.InvalidateStyles = false;
            m_udOcurrencesLimit.IsNullable = false;
            m_udOcurrencesLimit.MaxValue = 100;
            m_udOcurrencesLimit.MinValue = 0;
            m_udOcurrencesLimit.Name = "m_udOcurrencesLimit";
            m_udOcurrencesLimit.StyleButtonsClick = m_udTransferLimit.StyleButtonsClick;
            m_udOcurrencesLimit.StyleButtonsDisabled = m_udTransferLimit.StyleButtonsDisabled;
            m_udOcurrencesLimit.StyleButtonsNormal = m_udTransferLimit.StyleButtonsNormal;
            m_udOcurrencesLimit.StyleButtonsOver = m_udTransferLimit.StyleButtonsOver;
            m_udOcurrencesLimit.StyleDisabled = m_udTransferLimit.StyleDisabled;
            m_udOcurrencesLimit.StyleError = m_udTransferLimit.StyleError;
            m_udOcurrencesLimit.StyleFocused = m_udTransferLimit.StyleFocused;
            m_udOcurrencesLimit.StyleNormal = m_udTransferLimit.StyleNormal;
            m_udOcurrencesLimit.Value = 0;
            // 
            // m_udTransferLimit
            // 
            resources.ApplyResources(m_udTransferLimit, "m_udTransferLimit");
            m_udTransferLimit.Border = BorderStyle.Fixed3D;
            m_udTransferLimit.DbField = null;
            m_udTransferLimit.DefaultDataType = DrasaNix.DataType.TimeSpan;
            m_udTransferLimit.HideWhenDisabled = false;
            m_udTransferLimit.InvalidateStyles = false;
            m_udTransferLimit.IsDbNullable = false;
            m_udTransferLimit.IsNull = false;
            m_udTransferLimit.IsNullable = false;
            m_udTransferLimit.Name = "m_udTransferLimit";
            m_udTransferLimit.StyleButtonsClick.BorderColor = Color.FromArgb(69, 106, 21);
            m_udTransferLimit.StyleButtonsClick.BorderWidth = 0;
            m_udTransferLimit.StyleButtonsClick.Font = new Font("Microsoft Sans Serif", 8.25f);
            m_udTransferLimit.StyleButtonsClick.GradientInfo.Angle = 90;
            m_udTransferLimit.StyleButtonsClick.GradientInfo.Color1 = Color.Transparent;
            m_udTransferLimit.StyleButtonsClick.GradientInfo.Color2 = Color.Transparent;
            m_udTransferLimit.StyleButtonsClick.GradientInfo.Style = DrasaNix.GradientStyle.Solid;
            m_udTransferLimit.StyleButtonsClick.TextColor = Color.Black;
            m_udTransferLimit.StyleButtonsDisabled.BorderColor = Color.FromArgb(180, 180, 180);
            m_udTransferLimit.StyleButtonsDisabled.BorderWidth = 0;
            m_udTransferLimit.StyleButtonsDisabled.Font = new Font("Microsoft Sans Serif", 8.25f);
            m_udTransferLimit.StyleButtonsDisabled.GradientInfo.Angle = 90;
            m_udTransferLimit.StyleButtonsDisabled.GradientInfo.Color1 = Color.Transparent;
            m_udTransferLimit.StyleButtonsDisabled.GradientInfo.Color2 = Color.Transparent;
            m_udTransferLimit.StyleButtonsDisabled.GradientInfo.Style = DrasaNix.GradientStyle.Solid;
            m_udTransferLimit.StyleButtonsDisabled.TextColor = Color.Black;
            m_udTransferLimit.StyleButtonsNormal.BorderColor = Color.FromArgb(121, 188, 40);
            m_udTransferLimit.StyleButtonsNormal.BorderWidth = 0;
            m_udTransferLimit.StyleButtonsNormal.Font = new Font("Microsoft Sans Serif", 8.25f);
            m_udTransferLimit.StyleButtonsNormal.GradientInfo.Angle = 90;
            m_udTransferLimit.StyleButtonsNormal.GradientInfo.Color1 = Color.Transparent;
            m_udTransferLimit.StyleButtonsNormal.GradientInfo.Color2 = Color.Transparent;
            m_udTransferLimit.StyleButtonsNormal.GradientInfo.Style = DrasaNix.GradientStyle.Solid;
            m_udTransferLimit.StyleButtonsNormal.TextColor = Color.Black;
            m_udTransferLimit.StyleButtonsOver.BorderColor = Color.FromArgb(97, 149, 29);
            m_udTransferLimit.StyleButtonsOver.BorderWidth = 0;
            m_udTransferLimit.StyleButtonsOver.Font = new Font("Microsoft Sans Serif", 8.25f);
            m_udTransferLimit.StyleButtonsOver.GradientInfo.Angle = 90;
            m_udTransferLimit.StyleButtonsOver.GradientInfo.Color1 = Color.Transparent;
            m_udTransferLimit.StyleButtonsOver.GradientInfo.Color2 = Color.Transparent;
            m_udTransferLimit.StyleButtonsOver.GradientInfo.Style = DrasaNix.GradientStyle.Solid;
            m_udTransferLimit.StyleButtonsOver.TextColor = Color.Black;
            m_udTransferLimit.StyleDisabled.BorderColor = Color.FromArgb(180, 180, 180);
            m_udTransferLimit.StyleDisabled.BorderWidth = 2;
            m_udTransferLimit.StyleDisabled.DrawInnerButtons = true;
            m_udTransferLimit.StyleDisabled.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            m_udTransferLimit.StyleDisabled.GradientInfo = (GradientInfo)resources.GetObject("resource.GradientInfo");
            m_udTransferLimit.StyleDisabled.TextColor = Color.FromArgb(100, 100, 100);
            m_udTransferLimit.StyleError.BorderColor = Color.FromArgb(170, 0, 0);
            m_udTransferLimit.StyleError.BorderWidth = 2;
            m_udTransferLimit.StyleError.DrawInnerButtons = true;
            m_udTransferLimit.StyleError.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            m_udTransferLimit.StyleError.GradientInfo = (GradientInfo)resources.GetObject("resource.GradientInfo1");
            m_udTransferLimit.StyleError.TextColor = Color.FromArgb(120, 0, 0);
            m_udTransferLimit.StyleFocused.BorderColor = Color.FromArgb(121, 188, 40);
            m_udTransferLimit.StyleFocused.BorderWidth = 2;
            m_udTransferLimit.StyleFocused.DrawInnerButtons = true;
            m_udTransferLimit.StyleFocused.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            m_udTransferLimit.StyleFocused.GradientInfo = (GradientInfo)resources.GetObject("resource.GradientInfo2");
            m_udTransferLimit.StyleFocused.TextColor = Color.FromArgb(120, 120, 120);
            m_udTransferLimit.StyleNormal.BorderColor = Color.FromArgb(120, 120, 120);
            m_udTransferLimit.StyleNormal.BorderWidth = 2;
            m_udTransferLimit.StyleNormal.DrawInnerButtons = true;
            m_udTransferLimit.StyleNormal.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            m_udTransferLimit.StyleNormal.GradientInfo = (GradientInfo)resources.GetObject("resource.GradientInfo3");
            m_udTransferLimit.StyleNormal.TextColor = Color.FromArgb(120, 120, 120);
            m_udTransferLimit.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.Minutes;
            m_udTransferLimit.Value = TimeSpan.Parse("00:00:00");
            // 
            // radioButton1
            // 
            resources.ApplyResources(radioButton1, "radioButton1");
            radioButton1.BackColor = Color.Transparent;
            radioButton1.Name = "radioButton1";
            radioButton1.UseVisualStyleBackColor = false;
            // 
            // m_rbUnlimitedOcurrencesTransfer
            // 
            resources.ApplyResources(m_rbUnlimitedOcurrencesTransfer, "m_rbUnlimitedOcurrencesTransfer");
            m_rbUnlimitedOcurrencesTransfer.BackColor = Color.Transparent;
            m_rbUnlimitedOcurrencesTransfer.Checked = true;
            m_rbUnlimitedOcurrencesTransfer.Name = "m_rbUnlimitedOcurrencesTransfer";
            m_rbUnlimitedOcurrencesTransfer.TabStop = true;
            m_rbUnlimitedOcurrencesTransfer.UseVisualStyleBackColor = false;
            // 
            // m_rbLimitedOcurrencesTransfer
            // 
            resources.ApplyResources(m_rbLimitedOcurrencesTransfer, "m_rbLimitedOcurrencesTransfer");
            m_rbLimitedOcurrencesTransfer.BackColor = Color.Transparent;
            m_rbLimitedOcurrencesTransfer.Name = "m_rbLimitedOcurrencesTransfer";
            m_rbLimitedOcurrencesTransfer.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            resources.ApplyResources(panel1, "panel1");
            panel1.BackColor = Color.Transparent;
            panel1.Controls.Add(m_rbIgnoreTimeBalance);
            panel1.Controls.Add(m_rbUnlimitedTimeTransfer);
            panel1.Controls.Add(m_udTransferLimit);
            panel1.Controls.Add(m_rbLimitedTimeTransfer);
            panel1.Name = "panel1";
            // 
            // m_rbIgnoreTimeBalance
            // 
            resources.ApplyResources(m_rbIgnoreTimeBalance, "m_rbIgnoreTimeBalance");
            m_rbIgnoreTimeBalance.BackColor = Color.Transparent;
            m_rbIgnoreTimeBalance.Name = "m_rbIgnoreTimeBalance";
            m_rbIgnoreTimeBalance.UseVisualStyleBackColor = false;
            // 
            // m_rbUnlimitedTimeTransfer
            // 
            resources.ApplyResources(m_rbUnlimitedTimeTransfer, "m_rbUnlimitedTimeTransfer");
            m_rbUnlimitedTimeTransfer.BackColor = Color.Transparent;
            m_rbUnlimitedTimeTransfer.Checked = true;
            m_rbUnlimitedTimeTransfer.Name = "m_rbUnlimitedTimeTransfer";
            m_rbUnlimitedTimeTransfer.TabStop = true;
            m_rbUnlimitedTimeTransfer.UseVisualStyleBackColor = false;
            // 
            // m_rbLimitedTimeTransfer
            // 
            resources.ApplyResources(m_rbLimitedTimeTransfer, "m_rbLimitedTimeTransfer");
            m_rbLimitedTimeTransfer.BackColor = Color.Transparent;
            m_rbLimitedTimeTransfer.Name = "m_rbLimitedTimeTransfer";
            m_rbLimitedTimeTransfer.UseVisualStyleBackColor = false;
            m_rbLimitedTimeTransfer.CheckedChanged += new EventHandler(m_rbLimitedTransfer_CheckedChanged);
            // 
            // m_chkTransferNegativeBalance
            // 
            resources.ApplyResources(m_chkTransferNegativeBalance, "m_chkTransferNegativeBalance");
            m_chkTransferNegativeBalance.Checked = true;
            m_chkTransferNegativeBalance.CheckState = CheckState.Checked;
            m_chkTransferNegativeBalance.DbField = null;
            m_chkTransferNegativeBalance.Error = false;
            m_chkTransferNegativeBalance.Name = "m_chkTransferNegativeBalance";
            m_chkTransferNegativeBalance.UseVisualStyleBackColor = true;
            // 
            // m_cmdTransfer
            // 
            resources.ApplyResources(m_cmdTransfer, "m_cmdTransfer");
            m_cmdTransfer.BackgroundTexture = (System.Drawing.Image)resources.GetObject("m_cmdTransfer.BackgroundTexture");
            m_cmdTransfer.Cursor = Cursors.Hand;
            m_cmdTransfer.DialogResult = DialogResult.None;
            m_cmdTransfer.DropDownLocation = new Point(0, 0);
            m_cmdTransfer.DropDownVisible = false;
            m_cmdTransfer.Icon = Resources.transfer16;
            m_cmdTransfer.InvalidateStyles = false;
            m_cmdTransfer.Name = "m_cmdTransfer";
            m_cmdTransfer.TextAlign = ContentAlignment.MiddleCenter;
            m_cmdTransfer.Click += new EventHandler(m_cmdTransfer_Click);
            // 
            // frmAccrualBalanceTransfer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(m_cmdTransfer);
            this.Controls.Add(radioButtonGroup1);
            this.Controls.Add(m_lvTransferView);
            this.Controls.Add(gbSeleccion);
            this.Controls.Add(m_gbAssignmentMode);
            this.Controls.Add(m_gbRoundings);
            this.Name = "frmAccrualBalanceTransfer";
            this.Controls.SetChildIndex(m_gbRoundings, 0);
            this.Controls.SetChildIndex(m_gbAssignmentMode, 0);
            this.Controls.SetChildIndex(gbSeleccion, 0);
            this.Controls.SetChildIndex(m_lvTransferView, 0);
            this.Controls.SetChildIndex(radioButtonGroup1, 0);
            this.Controls.SetChildIndex(m_cmdTransfer, 0);
            this.Controls.SetChildIndex(m_cmdAccept, 0);
            this.Controls.SetChildIndex(m_cmdCancel, 0);
            m_gbRoundings.ResumeLayout(false);
            m_gbRoundings.PerformLayout();
            m_gbAssignmentMode.ResumeLayout(false);
            m_gbAssignmentMode.PerformLayout();
            gbSeleccion.ResumeLayout(false);
            gbSeleccion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_lvTransferView).EndInit();
            radioButtonGroup1.ResumeLayout(false);
            radioButtonGroup1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Items
        /// <summary>
        /// Per-employee working values for one transfer. Each balance is the allowance minus what
        /// was used. Example: 40:00 allowed and 32:30 used leave 7:30.
        /// </summary>
        private class AccrualBalance {
            /// <summary>
            /// Filled from the first name and surname through ParseEmployeeName, and shown in the
            /// employee column.
            /// </summary>
            public string EmployeeName;

            /// <summary>
            /// The target year's allowance. It is the starting value of the transferred columns and
            /// the base that the Apply methods add to.
            /// </summary>
            public TimeSpan CurrentYearTime;
            public TimeSpan LastYearTime;
            public TimeSpan LastYearUsedTime;
            /// <summary>
            /// Written only by ApplyTimeBalanceSettings and then rounded into the grid; LoadData
            /// does not read it.
            /// </summary>
            public TimeSpan TransferredTime;
            
            public TimeSpan LastYearTimeBalance{
                get{
                    // An employee with no usage rows keeps LastYearUsedTime at zero, so the
                    // balance equals last year's allowance.
                    return this.LastYearTime - this.LastYearUsedTime;
                }
            }

            public int CurrentYearOcurrences;            
            public int LastYearOcurrences;
            public int LastYearUsedOcurrences;
            /// <summary>
            /// Written only by ApplyOcurrencesBalanceSettings before it is shown in the grid.
            /// </summary>
            public int TransferredOcurrences;

            public int LastYearOcurrencesBalance {
                get {
                    // Becomes negative when more occurrences were used than allowed, for example 3
                    // allowed and 5 used give -2.
                    return this.LastYearOcurrences - this.LastYearUsedOcurrences;
                }
            }

            /// <summary>
            /// All fields start at zero or null, so a year with no matching row counts as a zero
            /// allowance.
            /// </summary>
            public AccrualBalance() {
            }

            /// <summary>
            /// Overwrites rather than adds; FetchBalanceUse groups by employee, so one row arrives
            /// per employee.
            /// </summary>
            public void SetUsedLastYear(int totalOcurrences, TimeSpan totalTime) {
                this.LastYearUsedOcurrences = totalOcurrences;
                this.LastYearUsedTime = totalTime;
            }
            /// <summary>
            /// Overwrites any earlier value, which is why FetchAccrualBalance tracks exact-year
            /// rows before applying fallbacks.
            /// </summary>
            public void SetCurrentYear(int totalOcurrences, TimeSpan totalTime) {
                this.CurrentYearOcurrences = totalOcurrences;
                this.CurrentYearTime = totalTime;
            }
            public void SetLastYear(int totalOcurrences, TimeSpan totalTime) {
                this.LastYearOcurrences = totalOcurrences;
                this.LastYearTime = totalTime;
            }
            public void SetEmployeeName(string employeeName) {
                this.EmployeeName = employeeName;
            }
        }
        #endregion
    }
}
