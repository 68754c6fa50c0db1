/*
 * Builds a time export from closed attendance data and writes it as semicolon-separated text or as
 * a spreadsheet. The user maps export codes in the options table: each row pairs a code with a
 * type (total attendance, standard hours, accrual or cost concept) and, for the last two, a
 * specific item. On accept, ExportData queries the closure tables once per type, filtered by the
 * date, centre, department and employee choices, and turns each summed row into an ExportInfo
 * line. It then hands the whole list to the writer chosen by the radio buttons. One form instance
 * is shared through m_instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

using BD;
using static LiteControls.Forms.FormattedFormTemplate;
using LiteControls.Forms;
using XPTable.Editors;
using XPTable.Events;
using XPTable.Models;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using NorreTra.Databases;

namespace MivaNor
{
    public partial class frmMegaExport : NakedInputForm
    {
        /// <summary>
        /// Cell indexes within each options row. They must match the column order in the designer's
        /// column model and the cell order in CreateEmptyRow.
        /// </summary>
        private const int EQUIVALENCE_COLUMN = 0;
        private const int TYPE_COLUMN = 1;
        private const int TYPE_SELECTION = 2;
        private const int ADD_BUTTON_COLUMN = 3;

        /// <summary>
        /// Keys stored as the SelectedKey of the type cell. BeginEditing offers them, and the
        /// export steps and GetEquivalence compare against them.
        /// </summary>
        private const string TOTAL_ATTENDANCE = "0";
        private const string STANDARD_HOURS = "1";
        private const string ACCRUAL = "2";
        private const string PAYROLL_ITEM = "3";

        #region Singleton pattern

        /// <summary>
        /// Created on first use and cleared by ClearInstance, so at most one export window exists
        /// while it is open.
        /// </summary>
        private static frmMegaExport m_instance;

        public static frmMegaExport GetInstance()
        {
            if (m_instance == null)
                m_instance = new frmMegaExport();

            return m_instance;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Reuses the existing instance if there is one, so a second Open re-parents and shows the
        /// same window rather than making another.
        /// </summary>
        public static void Open(Form parent)
        {
            GetInstance().MdiParent = parent;
            m_instance.Show();
        }

        protected override void ClearInstance()
        {
            // Forgetting the instance makes the next GetInstance build a new form.
            m_instance = null;
        }

        public frmMegaExport()
        {
            InitializeComponent();
        }

        #endregion

        #region Implementation of InputForm

        public override void AcceptMethod()
        {
            // If the user cancels the save dialog, nothing is queried or written.
            var result = this.m_sfExportFile.ShowDialog();
            if (result == DialogResult.OK)
            {
                ExportData(m_sfExportFile.FileName);
            }
        }

        public override void CancelMethod()
        {
            this.Close();
        }

        #endregion Implementation of InputForm

        #region Export

        /// <summary>
        /// Accrual lines come before cost-concept lines in the file, then total-attendance and
        /// standard-hours lines. Each step runs only if the previous one succeeded, and the error
        /// text shown is whatever was left in IDB.Err.
        /// </summary>
        private void ExportData(string fileName)
        {
            var exportInfo = new List<ExportInfo>();
            bool success = GetAccruals(ref exportInfo);
            if (success)
            {
                success = GetPayrolls(ref exportInfo);
            }

            if (success)
            {
                success = GetClosureTotals(ref exportInfo, TOTAL_ATTENDANCE, "Total");
            }

            if (success)
            {
                success = GetClosureTotals(ref exportInfo, STANDARD_HOURS, "HorasEstandar");
            }

            if (success)
            {
                success = WriteFile(fileName, exportInfo);
            }
            
            if (!success)
            {
                MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The Excel radio button decides the format. Any other state, including neither button
        /// checked, falls back to plain text.
        /// </summary>
        private bool WriteFile(string fileName, List<ExportInfo> exportInfo)
        {
            bool res;
            if (m_rbExportToExcel.Checked)
            {
                res = ExportToExcel(fileName, exportInfo);
            }
            else
            {
                res = ExportToPlainText(fileName, exportInfo);
            }

            return res;
        }

        private bool ExportToPlainText(string fileName, List<ExportInfo> exportInfo)
        {
            try
            {
                // The format for one line: employee, export code and time, separated by
                // semicolons.
                const string SEP = "{0};{1};{2}";
                // File.CreateText creates the file, or overwrites an existing one.
                StreamWriter fileFd = OpenFile(fileName);

                foreach (var data in exportInfo)
                {
                    // The employee id is passed through StringExtensions.ToInt rather than written
                    // as read.
                    fileFd.WriteLine(SEP, StringExtensions.ToInt(data.EmployeeId), data.ExportId, data.Time);
                }

                fileFd.Flush();
                fileFd.Close();

                fileFd.Dispose();

                return true;
            }
            catch (Exception error)
            {
                // The message is stored where ExportData reads it for the error box, and false
                // stops the export.
                IDB.Err.Description = error.Message;
                return false;
            }
        }

        /// <summary>
        /// The same lines as the plain text export, one sheet row each: employee, export code and
        /// time in the first three columns.
        /// </summary>
        private bool ExportToExcel(string fileName, List<ExportInfo> exportInfo)
        {
            try
            {
                var document = new XLSExportDemo.ExcelDocument();
                // There is no header row, so the first data line goes in row 0.
                int row = 0;
                foreach (var data in exportInfo)
                {
                    document.WriteCell(row, 0, StringExtensions.ToInt(data.EmployeeId));
                    document.WriteCell(row, 1, data.ExportId);
                    document.WriteCell(row, 2, data.Time);
                    row++;
                }

                // FileMode.Create replaces any existing file of that name.
                using (var file = new FileStream(fileName, FileMode.Create))
                {
                    document.Save(file);
                }

                return true;
            }
            catch (Exception error)
            {
                IDB.Err.Description = error.Message;
                return false;
            }
        }

        private StreamWriter OpenFile(string fileName)
        {
            var fd = File.CreateText(fileName);
            return fd;
        }

        /// <summary>
        /// One output line. The writers read EmployeeId, ExportId and Time, where Time is already
        /// formatted for the file.
        /// </summary>
        private struct ExportInfo
        {
            public String EmployeeId;
            public DateTime Date;
            public String ExportId;
            public String Time;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null is returned unchanged.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Adds one line per employee and accrual among the accruals mapped in the table, with the
        /// minutes summed over the selected period.
        /// </summary>
        private bool GetAccruals(ref List<ExportInfo> exportInfo)
        {
            var db = IDB.Create();
            var ids = new List<string>();
            // Collects the accrual key of every row typed as accrual. If two rows map the same
            // key, the key appears twice in the IN list, which does not change the result.
            foreach (Row row in m_tmExportOptions.Rows)
            {
                if (row.Cells[TYPE_COLUMN].SelectedKey == ACCRUAL)
                {
                    ids.Add(EscapeSqlValue(row.Cells[TYPE_SELECTION].SelectedKey));
                }
            }

            // With no accrual rows, the step adds nothing and lets the export go on.
            if (ids.Count == 0)
            {
                return true;
            }

            // Table names take the company id as a suffix. Joining ids with "', '" inside the
            // outer quotes gives e.g. IN ('B1', 'B2').
            String query = String.Format("SELECT IdEmpleado, IdAcumulador, SUM(TotalTiempo) as TotalTiempo FROM EMPLEADOS{0} e INNER JOIN CIERRE_ACUMULADORES{0} c ON c.IdEmpleado = e.Codigo WHERE {1} AND c.IdAcumulador IN ('{2}') GROUP BY IdEmpleado, IdAcumulador", DrasaNix.Template.companyId, GetEmployeeSelection(), String.Join("', '", ids.ToArray()));

            db.Query(query);
            while (db.Read())
            {
                // Date is stamped with the current time. Minutes are converted to a time and then
                // to a rounded decimal string for the file.
                exportInfo.Add (new ExportInfo()
                    {
                         EmployeeId = db.GetString("IdEmpleado"),
                         Date = DateTime.Now,
                         ExportId = GetEquivalence(db.GetString("IdAcumulador"), ACCRUAL),
                         Time = db.GetLong("TotalTiempo").MinutesToTime().ToRoundedDecimalString()
                    });
            }
            db.CloseReader();

            // The result reflects database errors only. The lines already added stay in the list.
            return !db.HasErrors;
            
        }

        /// <summary>
        /// Works like GetAccruals, but reads cost concepts from CIERRE_COSTES and sums its Tiempo
        /// column.
        /// </summary>
        private bool GetPayrolls(ref List<ExportInfo> exportInfo)
        {
            var db = IDB.Create();
            var ids = new List<string>();
            foreach (Row row in m_tmExportOptions.Rows)
            {
                if (row.Cells[TYPE_COLUMN].SelectedKey == PAYROLL_ITEM)
                {
                    ids.Add(EscapeSqlValue(row.Cells[TYPE_SELECTION].SelectedKey));
                }
            }

            if (ids.Count == 0)
            {
                return true;
            }

            String query = String.Format("SELECT IdEmpleado, IdCosteConcepto, SUM(Tiempo) AS Tiempo FROM EMPLEADOS{0} e INNER JOIN CIERRE_COSTES{0} c ON c.IdEmpleado = e.Codigo WHERE {1} AND IdCosteConcepto IN ('{2}') GROUP BY IdEmpleado, IdCosteConcepto", DrasaNix.Template.companyId, GetEmployeeSelection(), String.Join("', '", ids.ToArray()));

            db.Query(query);
            while (db.Read())
            {
                exportInfo.Add(new ExportInfo()
                {
                    EmployeeId = db.GetString("IdEmpleado"),
                    ExportId = GetEquivalence(db.GetString("IdCosteConcepto"), PAYROLL_ITEM),
                    Time = db.GetLong("Tiempo").MinutesToTime().ToRoundedDecimalString()
                });
            }
            db.CloseReader();

            return !db.HasErrors;
            
        }

        /// <summary>
        /// The closed days' total of one column (Total for total attendance, HorasEstandar for
        /// standard hours) for each employee, written when a row of that type is mapped. These
        /// rows take no code, so the export code is that of the first row of the type.
        /// </summary>
        private bool GetClosureTotals(ref List<ExportInfo> exportInfo, string typeId, string column)
        {
            // Only the first row of the type counts. The code is taken even when it is empty,
            // because new rows start with an empty string rather than null.
            string exportId = null;
            foreach (Row row in m_tmExportOptions.Rows)
            {
                if (row.Cells[TYPE_COLUMN].SelectedKey == typeId)
                {
                    exportId = row.Cells[EQUIVALENCE_COLUMN].Text;
                    break;
                }
            }

            // Null here means no row has this type, so the step is skipped.
            if (exportId == null)
            {
                return true;
            }

            var db = IDB.Create();
            // The column name is inserted directly into SUM. Unlike the other two steps, this
            // query has no IN filter, so every employee in the selection gets a line.
            String query = String.Format("SELECT IdEmpleado, SUM({2}) AS Tiempo FROM EMPLEADOS{0} e INNER JOIN CIERRE{0} c ON c.IdEmpleado = e.Codigo WHERE {1} GROUP BY IdEmpleado", DrasaNix.Template.companyId, GetEmployeeSelection(), column);

            db.Query(query);
            while (db.Read())
            {
                exportInfo.Add(new ExportInfo()
                {
                    EmployeeId = db.GetString("IdEmpleado"),
                    ExportId = exportId,
                    Time = db.GetLong("Tiempo").MinutesToTime().ToRoundedDecimalString()
                });
            }
            db.CloseReader();

            return !db.HasErrors;
        }

        /// <summary>
        /// Finds the export code of the row whose type and item both match. It throws when there is
        /// none, so a read item must have a matching row.
        /// </summary>
        private String GetEquivalence(string requiredId, string typeId)
        {
            string retVal = null;
            foreach (Row row in m_tmExportOptions.Rows)
            {
                if (row.Cells[TYPE_COLUMN].SelectedKey == typeId &&
                    row.Cells[TYPE_SELECTION].SelectedKey == requiredId)
                {
                    retVal = row.Cells[EQUIVALENCE_COLUMN].Text;
                    break;
                }
            }

            if (retVal == null)
            {
                throw new Exception("Error al obtener la tabla de equivalencias, por favor revise las opciones de exportación");
            }

            return retVal;
        }

        /// <summary>
        /// Builds the WHERE clause that all three queries share. The prefixes c and e refer to the
        /// closure and employee table aliases those queries use.
        /// </summary>
        private String GetEmployeeSelection()
        {
            List<string> conditions = new List<string>();
            // Both date bounds are inclusive.
            conditions.Add ("c.Fecha >= '" + this.m_cmbDateFrom.Value.ToDatabaseString () + "'");
            conditions.Add ("c.Fecha <= '" + this.m_cmbDateTo.Value.ToDatabaseString () + "'");
            if (this.m_cmbCentre.SelectedIndex > 0)
            {
                conditions.Add("e.IdCentro = '" + EscapeSqlValue(this.m_cmbCentre.SelectedKey) + "'");
            }

            if (this.m_cmbDepartment.SelectedIndex > 0)
            {
                // The department combo is matched against e.IdUbicacion.
                conditions.Add("e.IdUbicacion = '" + EscapeSqlValue(this.m_cmbDepartment.SelectedKey) + "'");
            }

            if (this.m_cmbEmployeeFrom.SelectedIndex > 0)
            {
                if (this.m_cmbEmployeeTo.SelectedIndex == 0)
                {
                    conditions.Add("c.IdEmpleado = '" + EscapeSqlValue(this.m_cmbEmployeeFrom.SelectedKey) + "'");
                }
                else
                {
                    conditions.Add("c.IdEmpleado >= '" + EscapeSqlValue(this.m_cmbEmployeeFrom.SelectedKey) + "'");
                    conditions.Add("c.IdEmpleado <= '" + EscapeSqlValue(this.m_cmbEmployeeTo.SelectedKey) + "'");
                }
            }
            
            return String.Join(" AND ", conditions.ToArray());
        }

        #endregion

        #region Event handlers

        private void NewRecord()
        {
            m_tmExportOptions.Rows.Add(CreateEmptyRow());
        }

        /// <summary>
        /// The cells follow the column indexes. The item and add-button cells stay disabled until
        /// EditingStopped finds the row usable.
        /// </summary>
        private Row CreateEmptyRow()
        {
            var emptyRow = new Row();

            emptyRow.Cells.Add(new Cell(String.Empty));
            emptyRow.Cells.Add(new Cell("Ninguno", String.Empty));
            emptyRow.Cells.Add(new Cell("Ninguno", String.Empty));
            // The button cell carries the add image.
            emptyRow.Cells.Add(new Cell(String.Empty, NorreTra.Properties.Resources.add_button));
            emptyRow.Cells[TYPE_SELECTION].Enabled = false;
            emptyRow.Cells[ADD_BUTTON_COLUMN].Enabled = false;

            return emptyRow;
        }

        private bool LoadEmployee()
        {
            // These placeholders are added before filling, so they sit at index 0, which
            // GetEmployeeSelection treats as no choice.
            m_cmbEmployeeFrom.AddItem("Todos");
            m_cmbEmployeeTo.AddItem("Ninguno");

            bool success = ComboManager.FillEmployeeCombo(this.m_cmbEmployeeFrom, false);
            if (success)
            {
                // The To combo is filled only if filling From succeeded.
                success = ComboManager.FillEmployeeCombo(this.m_cmbEmployeeTo, false);

            }

            m_cmbEmployeeFrom.SelectedIndex = 0;
            m_cmbEmployeeTo.SelectedIndex = 0;

            return success;
            
        }

        private bool LoadDepartments()
        {
            m_cmbDepartment.AddItem("Todos", "All");

            // The department combo is filled from ComboItems.WorkingCenter.
            bool success = ComboManager.FillCombo(this.m_cmbDepartment, false, ComboItems.WorkingCenter);
            return success;
        }

        private bool LoadCentres()
        {
            m_cmbCentre.AddItem("Todos", "All");

            bool success = ComboManager.FillCombo(this.m_cmbCentre, false, ComboItems.Centre);
            return success;
        }

        private void frmExportacion_LoadComplete(object sender, EventArgs e)
        {
            // The loads stop at the first failure. Even then, the dates and the first empty row
            // are still set, and the error is shown after them.
            bool success = LoadEmployee();
            if (success)
            {
                success = LoadCentres();
            }

            if (success)
            {
                success = LoadDepartments();
            }

            // The default period runs from the first of the current month to today, e.g. 1 March
            // to 17 March when opened on 17 March.
            this.m_cmbDateFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.m_cmbDateTo.Value = DateTime.Today;

            NewRecord();

            if (!success)
            {
                MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void m_lvExportOptions_BeginEditing(object sender, CellEditEventArgs e)
        {
            // Only the two combo columns are handled below, so a null combo from the text or
            // button column is never used.
            var combo = e.Editor as ComboBoxCellEditor;
            IDB reader;

            switch (e.Column)
            {
                case TYPE_COLUMN:
                    combo.ClearItems();
                    combo.AddItem(TOTAL_ATTENDANCE, "Total de presencia");
                    combo.AddItem(STANDARD_HOURS, "Horas estándar");
                    combo.AddItem(ACCRUAL, "Bolsa");
                    combo.AddItem(PAYROLL_ITEM, "Concepto de coste");

                    break;

                case TYPE_SELECTION:
                    combo.ClearItems();
                    // The item list depends on the type already chosen in the same row. With no
                    // type chosen, the list stays empty.
                    string selKey = m_tmExportOptions[e.Row, TYPE_COLUMN].SelectedKey;
                    if (selKey == null)
                        break;

                    switch (selKey)
                    {
                        case ACCRUAL:
                            reader = ComboManager.GetReader(ComboItems.Accruals);
                            break;

                        case PAYROLL_ITEM:
                            reader = ComboManager.GetReader(ComboItems.PayrollItems);
                            break;

                        // Total attendance and standard hours have no items, so the list is left
                        // empty.
                        default:
                            return;
                    }

                    while (reader.Read())
                    {
                        // The code is the key, and the display text shows the code followed by its
                        // description.
                        combo.AddItem(reader.GetString("Codigo"), String.Format("{0} - {1}", reader.GetString("Codigo"), reader.GetString("Descripcion")));
                    }
                    reader.CloseReader();

                    if (reader.HasErrors)
                    {
                        MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    break;
            }

        }

        private void m_lvExportOptions_EditingStopped(object sender, CellEditEventArgs e)
        {
            // Decides whether the row's add button is enabled once an edit ends.
            var completed = false;
            string selFirstColumn;
            string selSecondColumn;

            switch (e.Column)
            {
                case TYPE_COLUMN:
                    var editor = e.Editor as ComboBoxCellEditor;
                    switch (editor.SelectedKey)
                    {
                        case TOTAL_ATTENDANCE:
                        case STANDARD_HOURS:
                            // Total and standard-hours rows need no item, so they count as
                            // complete as soon as their code text is non-empty.
                            m_tmExportOptions[e.Row, TYPE_SELECTION].Enabled = false;
                            completed = m_tmExportOptions[e.Row, EQUIVALENCE_COLUMN].Text != String.Empty;
                            break;

                        default:
                            m_tmExportOptions[e.Row, TYPE_SELECTION].Enabled = true;
                            break;
                    }
                    // Changing the type clears the item, so an item from the old type never stays
                    // under the new one.
                    m_tmExportOptions[e.Row, TYPE_SELECTION].SelectedKey = String.Empty;
                    m_tmExportOptions[e.Row, TYPE_SELECTION].Text = String.Empty;
                    selFirstColumn = editor.SelectedKey;
                    selSecondColumn = m_tmExportOptions[e.Row, TYPE_SELECTION].SelectedKey;
                    break;

                case TYPE_SELECTION:
                    editor = e.Editor as ComboBoxCellEditor;
                    selSecondColumn = editor.SelectedKey;
                    selFirstColumn = m_tmExportOptions[e.Row, TYPE_COLUMN].SelectedKey;
                    break;

                default:
                    selSecondColumn = m_tmExportOptions[e.Row, TYPE_SELECTION].SelectedKey;
                    selFirstColumn = m_tmExportOptions[e.Row, TYPE_COLUMN].SelectedKey;
                    break;
            }

            // Otherwise a row is complete only when both its type key and its item key are
            // non-empty.
            completed |= selSecondColumn != String.Empty && selFirstColumn != String.Empty;
            m_tmExportOptions[e.Row, ADD_BUTTON_COLUMN].Enabled = completed;
        }

        private void m_lvExportOptions_CellButtonClicked(object sender, CellButtonEventArgs e)
        {
            // Disabling the clicked button means each row can add only one new row, and the new
            // row is always appended at the end.
            m_tmExportOptions[e.Cell.Row.Index, ADD_BUTTON_COLUMN].Enabled = false;
            m_tmExportOptions.Rows.Add(CreateEmptyRow());
        }

        #endregion
    }
}
