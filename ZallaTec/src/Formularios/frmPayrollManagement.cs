/*
 * Lets a user load, adjust and save per-day time totals by cost concept for one employee within a
 * date range. Refresh runs a grouped query over the company-suffixed cost table and fills the
 * table model with one row per date and concept, remembering which employee was loaded. Each row's
 * button opens an editing dialog. The returned move subtracts time from that row and, for a move,
 * adds it to a row of the same date with the destination concept or inserts a new one, marking
 * rows Modified or New in their Tag. Accept writes those marked rows in one transaction and resets
 * the tags only after a successful commit.
 */
using System;
using System.Windows.Forms;
using BD;
using ExtensionMethods;
using LiteControls.Forms;
using Utils;
using XPTable.Models;
using DrasaNix;
using ZallaTec.Formularios.Payroll;
using ZallaTec.Properties;
using TelneBex.Forms;
using Shared.Common;

namespace ZallaTec.Formularios
{
    public partial class frmPayrollManagement : NakedInputForm
    {
        /// <summary>
        /// Per-row state kept in Row.Tag; Save reads it to decide whether to update, insert or skip
        /// each row.
        /// </summary>
        private enum PayrollAction
        {
            None,
            Modified,
            New
        }

        /// <summary>
        /// Cell indexes within rows built by CreateRow; the fourth cell holds the move button and
        /// has no constant.
        /// </summary>
        private const int DATE_COLUMN = 0;
        private const int PAYROLL_ID_COLUMN = 1;
        private const int PAYROLL_TIME = 2;

        // Employee whose rows are currently shown in the list.
        private string m_loadedEmployeeId;

        /// <summary>
        /// Single shared form; ClearInstance resets it so the next GetInstance call builds a fresh
        /// one.
        /// </summary>
        private static frmPayrollManagement m_instance;
        public static frmPayrollManagement GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmPayrollManagement();
            }
            return m_instance;
        }

        /// <summary>
        /// Makes the shared form an MDI child of the given form and brings it forward, so repeated
        /// calls reuse one window.
        /// </summary>
        public static void Open(Form form)
        {
            GetInstance().MdiParent = form;
            GetInstance().Activate();
            GetInstance().Show();
        }

        public frmPayrollManagement()
        {
            InitializeComponent();
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        /// <summary>
        /// Writes each Modified or New row through one IDB transaction; rows tagged None are
        /// skipped. It uses m_loadedEmployeeId rather than the combo's current selection, so rows
        /// go to the employee they were loaded for even if the combo has since changed.
        /// </summary>
        private void Save()
        {
            bool doCommit;
            IDB idb = IDB.Create();
            string table = "CIERRE_COSTES" + DrasaNix.Template.companyId;
            string employeeId = m_loadedEmployeeId;

            doCommit = true;
            // The doCommit condition ends the loop at the first failed save, so later rows are not
            // attempted.
            for (int i = 0; doCommit && i < m_tmPayroll.Rows.Count; i++)
            {
                var payrollDate = (DateTime)m_tmPayroll[i, DATE_COLUMN].Data;

                switch ((PayrollAction)m_tmPayroll.Rows[i].Tag)
                {
                    case PayrollAction.Modified:
                        {
                            string[] fields = { "Tiempo" };
                            // Time is stored as minutes, so a cell holding 1:30 is written as
                            // "90".
                            string[] values = { ((TimeSpan)m_tmPayroll[i, PAYROLL_TIME].Data).TotalMinutes.ToString() };

                            // Only the Tiempo column changes, on the record matched by employee,
                            // date and concept.
                            doCommit = idb.TransactionSave(table, fields, values,
                                SetCondition(employeeId, payrollDate, m_tmPayroll[i, PAYROLL_ID_COLUMN].SelectedKey), false);
                        }
                        break;
                    case PayrollAction.New:
                        {
                            // New records get a zero price, and their week, month and year come
                            // from the row date, so a date in the fourth month gives Mes "4".
                            string[] fields = { "IdEmpleado", "Fecha", "IdCosteConcepto", "Tiempo", "Precio", "Semana", "Mes", "Anho"};
                            string[] values = { employeeId,
                                                ((DateTime)m_tmPayroll[i, DATE_COLUMN].Data).ToDatabaseString(),
                                                m_tmPayroll[i, PAYROLL_ID_COLUMN].SelectedKey,
                                                ((TimeSpan)m_tmPayroll[i, PAYROLL_TIME].Data).TotalMinutes.ToString(),
                                                "0", 
                                                CalendarFunctions.GetYearWeek(payrollDate).ToString(),
                                                payrollDate.Month.ToString(),
                                                payrollDate.Year.ToString()};

                            doCommit = idb.TransactionSave(table, fields, values, false);
                        }
                        break;
                }
            }

            if (doCommit)
            {
                doCommit = idb.CommitTransaction();
            }

            // Tags are reset only after the commit succeeds, so a failed save keeps the pending
            // marks and Accept can retry them.
            if (doCommit)
            {
                for (int i = 0; i < m_tmPayroll.Rows.Count; i++)
                {
                    m_tmPayroll.Rows[i].Tag = PayrollAction.None;
                }
            }

            if (!doCommit)
            {
                // The error text is captured before rolling back and is then shown to the user.
                string error = IDB.Err.Description;
                idb.RollbackTransaction();
                MessageBox.Show(error, Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null is returned as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds a WHERE clause on employee, date and concept, the same columns LoadPayroll groups
        /// by, so it matches the records behind one displayed row.
        /// </summary>
        private string SetCondition(string employeeId, DateTime date,
                                    string payrollItemId)
        {
            return string.Format("IdEmpleado = '{0}' AND Fecha = '{1}' AND IdCosteConcepto = '{2}'",
                    EscapeSqlValue(employeeId), date.ToDatabaseString(), EscapeSqlValue(payrollItemId));
        }

        /// <summary>
        /// Scanning starts at the first row whose date text matches the move date and stops at a
        /// row with another date or at one with the destination concept. A matching concept row
        /// gains the moved time and is marked Modified; otherwise a New row is inserted directly
        /// after the source row.
        /// </summary>
        private void MovePayroll(int modifiedRow, PayrollMove payrollMove)
        {
            int i = -1;
            int lastChange = -1;
            bool found = false;

            for (i = m_tmPayroll.Rows.IndexOf(payrollMove.Date.ToShortDateString(), DATE_COLUMN);
                 !found && i < m_tmPayroll.Rows.Count; i++)
            {
                if ((DateTime)m_tmPayroll[i, DATE_COLUMN].Data != payrollMove.Date)
                {
                    found = true;
                }
                else
                {
                    if (m_tmPayroll[i, PAYROLL_ID_COLUMN].SelectedKey == 
                        payrollMove.DestinationPayrollItemId)
                    {
                        lastChange = i;
                        found = true;
                    }
                }
            }

            if (lastChange != -1)
            {
                // Example: the destination row holds 2:00 and the move is 0:45, so it becomes
                // 2:45.
                var time = ((TimeSpan)m_tmPayroll[lastChange, PAYROLL_TIME].Data);
                m_tmPayroll[lastChange, PAYROLL_TIME].Data = 
                    payrollMove.TimeMovement.Add(time);
                m_tmPayroll.Rows[lastChange].Tag = PayrollAction.Modified;
            }
            else
            {
                var row = CreateRow(payrollMove.Date,
                                    payrollMove.DestinationPayrollItemId,
                                    payrollMove.DestinationDescription,
                                    payrollMove.TimeMovement);
                row.Tag = PayrollAction.New;

                m_tmPayroll.Rows.Insert(modifiedRow +1, row);
            }
        }

        /// <summary>
        /// Always subtracts the moved time from the clicked row and marks it Modified, e.g. 3:00
        /// minus 1:00 leaves 2:00. Only Action.Move then adds that time to another row; any other
        /// action just reduces this one.
        /// </summary>
        private void ApplyChanges(int modifiedRow, PayrollMove payrollMove)
        {
            var time = (TimeSpan)m_tmPayroll[modifiedRow, PAYROLL_TIME].Data;
            m_tmPayroll[modifiedRow, PAYROLL_TIME].Data = time.Add(-payrollMove.TimeMovement);
            m_tmPayroll.Rows[modifiedRow].Tag = PayrollAction.Modified;

            if (payrollMove.Action == Payroll.Action.Move)
            {
                MovePayroll(modifiedRow, payrollMove);
            }
        }

        private bool LoadEmployee()
        {
            return FormattedFormTemplate.ComboManager.FillEmployeeCombo(m_cmbEmployee.ComboBox, true);
        }

        /// <summary>
        /// Queries time and price totals per date and concept for the selected employee between
        /// both pickers' dates inclusive, replacing every row in the table. Returns false when IDB
        /// reports errors, though the refresh button ignores the result.
        /// </summary>
        private bool LoadPayroll()
        {
            string cmd = string.Format("SELECT c.Fecha, c1.Descripcion, c.IdCosteConcepto, SUM(c.Precio) AS TotalPrecio, " +
                "SUM(c.Tiempo) AS TotalTiempo " +
                "FROM CIERRE_COSTES{0} c INNER JOIN COSTES_CONCEPTOS{0} c1 ON c1.Codigo = c.IdCosteConcepto " +
                "WHERE c.IdEmpleado = '{1}' AND Fecha >= '{2}' AND Fecha <= '{3}' " +
                "GROUP BY c.Fecha, c.IdCosteConcepto, c1.Descripcion",
                Template.companyId, EscapeSqlValue(m_cmbEmployee.SelectedKey), m_cmbDateFrom.Value.ToDatabaseString(),
                m_cmbDateTo.Value.ToDatabaseString());

            IDB idb = IDB.Create();
            idb.Query(cmd);

            m_tmPayroll.Rows.Clear();
            // Recorded so that Save writes to the employee these rows came from.
            m_loadedEmployeeId = m_cmbEmployee.SelectedKey;

            while (idb.Read())
            {

                Row row;

                // TotalTiempo holds minutes and is converted to the TimeSpan that the time cell
                // and Save expect.
                row = CreateRow(idb.GetString("Fecha").ToDate(),
                        idb.GetString("IdCosteConcepto"),
                        idb.GetString("Descripcion"),

                        Conversor.MinutesToTime(idb.GetInt("TotalTiempo")));
                // Loaded rows start as None so Save ignores them until they are edited.
                row.Tag = PayrollAction.None;

                m_tmPayroll.Rows.Add(row);
            }

            idb.CloseReader();

            return !idb.HasErrors;
        }

        private Row CreateRow(DateTime date, string payrollId, string payrollDescription,
                           TimeSpan timeSpan)
        {
            // The date cell shows short date text and carries the DateTime as data; the concept
            // cell shows "id - description" and carries the id; the last cell shows the "Mover"
            // button text.
            return new Row
            {
                Cells =
                {
                    new Cell(date.ToShortDateString(), date),
                    new Cell(string.Format("{0} - {1}", payrollId, payrollDescription), payrollId),
                    new Cell(timeSpan),
                    new Cell("Mover")
                }
            };
        }

        /// <summary>
        /// Fills the employee combo, then sets the range from the first of the current month to
        /// now. The error is shown only when the combo load failed, after the dates have been set.
        /// </summary>
        protected override void FillCombosAndListviews()
        {
            bool errors;

            errors = !LoadEmployee();

            m_cmbDateFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            m_cmbDateTo.Value = DateTime.Now;

            if (errors)
            {
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void m_cmdRefresh_Click(object sender, EventArgs e)
        {
            LoadPayroll();
        }

        /// <summary>
        /// Saves without closing the form, so the user can keep editing after a successful save.
        /// </summary>
        public override void AcceptMethod()
        {
            Save();
        }

        public override void CancelMethod()
        {
            Close();
        }

        private void frmPayrollManagement_LoadComplete(object sender, EventArgs e)
        {
            FillCombosAndListviews();
        }

        /// <summary>
        /// Reads the clicked row's date, concept and time, passes them to the editing dialog, and
        /// applies the returned move only when the dialog returns OK.
        /// </summary>
        private void m_lvPayrolls_CellButtonClicked(object sender, XPTable.Events.CellButtonEventArgs e)
        {
            int row;
            DateTime date;
            string payrollId;
            TimeSpan time;

            row = e.Cell.Row.Index;
            date = (DateTime)m_tmPayroll[row, DATE_COLUMN].Data;
            payrollId = m_tmPayroll[row, PAYROLL_ID_COLUMN].SelectedKey;
            time = (TimeSpan)m_tmPayroll[row, PAYROLL_TIME].Data;

            if (frmPayrollEditing.Open(date, payrollId, time, out var payrollMove) == DialogResult.OK)
            {
                ApplyChanges(row, payrollMove);
            }
        }
    }
}
