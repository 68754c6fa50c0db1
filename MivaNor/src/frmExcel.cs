/*
 * Exports per-employee time totals to an .xls sheet. The user fills in a mapping table where each
 * row pairs an item and a formula code with a source type and a code, and sets filters for dates,
 * centre, department and employee range. On accept, ExportData asks for a file name, then calls
 * GetAccruals and GetPayrolls in turn. Each builds its WHERE clause with GetEmployeeSelection,
 * sums time per NIF and code, and maps each result back to its table row with GetItemId and
 * GetFormulaCode. WriteFile then writes the collected rows in order. The table's editing events
 * keep each row's type and code cells consistent, and a static field holds the single shared form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BD;
using DrasaNix;
using DrasaNix.Enums;
using static LiteControls.Forms.FormattedFormTemplate;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using NorreTra.Databases;
using XPTable.Models;
using XPTable.Events;
using XPTable.Editors;
using LiteControls.Forms;
using NorreTra.Idioma;
using System.Data;
using System.IO;

namespace MivaNor
{
    /// <summary>
    /// AcceptMethod and CancelMethod override the base input form's hooks, and LoadComplete, wired
    /// in InitializeComponent, fills the filters and the default mapping rows.
    /// </summary>
    public class frmExcel : NakedInputForm
    {
        #region Attributes

        /// <summary>
        /// Cell indexes within each mapping row. The first four follow the column model order:
        /// chItemId, chFormulaCode, chTypeSelection, chSelection.
        /// </summary>
        private const int ITEM_COLUMN = 0,
            FORMULACODE_COLUMN = 1,
            TYPE_COLUMN = 2,
            TYPE_SELECTION = 3,
            ADD_BUTTON_COLUMN = 4;

        /// <summary>
        /// The first four values are the keys stored in the type cell, as added in
        /// m_lvExportOptions_BeginEditing, and they are compared with SelectedKey as strings. The
        /// HEX and F values are the texts NewRecord seeds.
        /// </summary>
        private const string
            TOTAL_ATTENDANCE = "0",
            STANDARD_HOURS = "1",
            ACCRUAL = "2",
            PAYROLL_ITEM = "3",
            HEX050 = "HEX050",
            HEX100 = "HEX100",
            F021 = "F021",
            F022 = "F022";

        /// <summary>
        /// One exported line, held entirely as text in the form it is written to the sheet. Time
        /// has already gone through MinutesToTime().ToDecimalString().
        /// </summary>
        struct ExportInfo {
            public string ItemId;
            public string EmployeeId;
            public string FormulaCode;
            public string Time;
            /// <summary>
            /// The fixed column layout per row is: "M", employee NIF, payroll item, "0", formula
            /// code, "1", time, "0". Only columns 1, 2, 4 and 6 vary with the data.
            /// </summary>
            public void CreateExcelRow(XLSExportDemo.ExcelDocument writer, int row) {
                writer.WriteCell(row, 0, "M");
                writer.WriteCell(row, 1, EmployeeId);
                writer.WriteCell(row, 2, ItemId);
                writer.WriteCell(row, 3, "0");
                writer.WriteCell(row, 4, FormulaCode);
                writer.WriteCell(row, 5, "1");
                writer.WriteCell(row, 6, Time);
                writer.WriteCell(row, 7, "0");
            }        
        }

        /// <summary>
        /// A single form instance is shared by Open. ClearInstance resets it, so the next Open
        /// builds a fresh form.
        /// </summary>
        private static frmExcel m_instance;

        #endregion

        #region Contructor

        /// <summary>
        /// Creates the form lazily, so every caller gets the same window until ClearInstance
        /// empties the field.
        /// </summary>
        public static frmExcel GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmExcel();
            }

            return m_instance;
        }

        public static void Open(Form parent)
        {
            // GetInstance runs first, so m_instance is not null on the next line, and the form
            // opens as an MDI child of parent.
            GetInstance().MdiParent = parent;
            m_instance.Show();
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        public frmExcel()
        {
            InitializeComponent();
        }
        #endregion;

        #region Methods

        public override void AcceptMethod()
        {
            // If the dialog is cancelled, nothing is exported and the form stays open.
            DialogResult result = m_sfExportFile.ShowDialog();

            if (result == DialogResult.OK) 
            {
                ExportData(m_sfExportFile.FileName);
            }
        }

        public override void CancelMethod()
        {
            Close();
        }

        /// <summary>
        /// Accrual rows are collected before cost-concept rows, so the sheet lists every accrual
        /// line first. If either query fails, it throws before WriteFile is reached, so no file is
        /// created or overwritten.
        /// </summary>
        private void ExportData(string fileName)
        {
            // Both collectors receive this list and append to it.
            List<ExportInfo> exportInfo = new List<ExportInfo>();

            try
            {
                GetAccruals(ref exportInfo);
                GetPayrolls(ref exportInfo);

                // The list is empty when no row is mapped to Bolsa or Concepto de coste, or when
                // the queries return no rows for the chosen filters.
                if (exportInfo.Count > 0)
                {
                    WriteFile(fileName, exportInfo);
                    MessageBox.Show("Exportación de datos finalizada correctamente", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(ReportTexts.NoSelectedData, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception e)
            {
                // This catch shows the message for mapping lookup failures, database errors and
                // file errors alike, and the form stays open.
                MessageBox.Show(e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes one sheet row per entry, starting at row 0, with no header row. FileMode.Create
        /// replaces any existing file with the chosen name.
        /// </summary>
        private void WriteFile(string fileName, List<ExportInfo> exportInfo) {            
            // Row indexes are zero-based, so three entries fill sheet rows 0, 1 and 2.
            int row = 0;
            var writer = new XLSExportDemo.ExcelDocument();

            foreach (var info in exportInfo)
            {
                info.CreateExcelRow(writer, row);
                row++;
            }

            // The document is built fully in memory first, so the file is only opened once every
            // row is ready.
            FileStream fout = new FileStream(fileName, FileMode.Create);
            writer.Save(fout);

            fout.Close();
            fout.Dispose();         
        }

        private StreamWriter OpenFile(string fileName)
        {
            StreamWriter writer = File.CreateText(fileName);

            return writer;
        }

        /// <summary>
        /// Only table rows whose type is Bolsa take part here. Rows set to Total de presencia,
        /// Horas estándar or Ninguno are never read by this method or by GetPayrolls.
        /// </summary>
        private void GetAccruals(ref List<ExportInfo> exportInfo)
        {
            // Each query uses its own IDB instance, so the reader state here is independent of
            // GetPayrolls.
            IDB reader = IDB.Create();
            List<string> accruals = new List<string>();

            foreach (Row row in m_tmExportOptions.Rows)
            {
                // A row whose type has not been set still holds the empty key from CreateEmptyRow,
                // so it does not match.
                if (row.Cells[TYPE_COLUMN].SelectedKey == ACCRUAL)
                {
                    // For the codes A1 and B'2, the list becomes A1 and B''2, and the join below
                    // turns it into IN ('A1', 'B''2').
                    accruals.Add(EscapeValue(row.Cells[TYPE_SELECTION].SelectedKey));
                }
            }

            // With no accrual rows mapped, the query is skipped entirely, because an empty IN ('')
            // list would match nothing anyway.
            if (accruals.Count == 0)
            {
                return;
            }

            // Results are grouped by NIF rather than by employee code, so employees that share a
            // NIF are summed into a single line. The company id is appended to both table names.
            string query = String.Format
                ("SELECT NIF, IdAcumulador, SUM(TotalTiempo) AS Tiempo " +
                 "FROM EMPLEADOS{0} e INNER JOIN CIERRE_ACUMULADORES{0} c ON c.IdEmpleado = e.Codigo " +
                 "WHERE {1} AND c.IdAcumulador IN ('{2}') " +
                 "GROUP BY NIF, IdAcumulador",
                 Template.companyId, GetEmployeeSelection(), String.Join("', '", accruals.ToArray()));

            // Both table aliases, e and c, must match the prefixes GetEmployeeSelection uses in
            // its conditions.
            reader.Query(query);

            // Each result row is matched back to its table row to pick up its item and formula
            // code. Any row already added stays in the list if a later error is thrown.
            while (reader.Read())
            {
                // The reader yields one row per NIF and code, and that code is the key used to
                // find the mapping row. The SUM of minutes is turned into a decimal time string
                // before it is stored.
                exportInfo.Add(new ExportInfo 
                {
                 FormulaCode = GetFormulaCode(reader.GetString("IdAcumulador"), ACCRUAL),
                 ItemId = GetItemId(reader.GetString("IdAcumulador"), ACCRUAL),
                 EmployeeId = reader.GetString("NIF"),
                 Time = reader.GetLong("Tiempo").MinutesToTime().ToDecimalString()
                });
            }

            // Errors are checked only after the reader is closed, so a failed query shows up as an
            // exception and not as an empty result.
            reader.CloseReader();

            if (reader.HasErrors)
            {
                // The message comes from the shared IDB.Err object, not from this reader instance.
                throw new Exception(IDB.Err.Description);
            }
        }

        /// <summary>
        /// Works the same way as GetAccruals, but for rows of type Concepto de coste, reading from
        /// the cost close table and its Tiempo column.
        /// </summary>
        private void GetPayrolls(ref List<ExportInfo> exportInfo)
        {
            IDB reader = IDB.Create();
            List<string> accruals = new List<string>();

            foreach (Row row in m_tmExportOptions.Rows)
            {
                // Only rows keyed "3" are read here. The query below sums the Tiempo column rather
                // than TotalTiempo, and it filters on IdCosteConcepto.
                if (row.Cells[TYPE_COLUMN].SelectedKey == PAYROLL_ITEM)
                {
                    accruals.Add(EscapeValue(row.Cells[TYPE_SELECTION].SelectedKey));
                }
            }

            if (accruals.Count == 0)
            {
                return;
            }

            string query = String.Format
                ("SELECT NIF, IdCosteConcepto, SUM(Tiempo) AS Tiempo " +
                 "FROM EMPLEADOS{0} e INNER JOIN CIERRE_COSTES{0} c ON c.IdEmpleado = e.Codigo " +
                 "WHERE {1} AND IdCosteConcepto IN ('{2}') " +
                 "GROUP BY NIF, IdCosteConcepto",
                 Template.companyId, GetEmployeeSelection(), String.Join("', '", accruals.ToArray()));

            reader.Query(query);

            // These entries are appended after every accrual entry already in the list.
            while (reader.Read())
            {
                exportInfo.Add(new ExportInfo
                {
                    FormulaCode = GetFormulaCode(reader.GetString("IdCosteConcepto"), PAYROLL_ITEM),
                    ItemId = GetItemId(reader.GetString("IdCosteConcepto"), PAYROLL_ITEM),
                    EmployeeId = reader.GetString("NIF"),
                    Time = reader.GetLong("Tiempo").MinutesToTime().ToDecimalString()
                });
            }

            reader.CloseReader();

            if (reader.HasErrors)
            {
                throw new Exception(IDB.Err.Description);
            }
        }

        /// <summary>
        /// The first table row with the same type and code wins, so a duplicate mapping further
        /// down is ignored. The exception aborts the whole export, and ExportData shows its
        /// message.
        /// </summary>
        private string GetItemId(string requiredId, string typeId) { 
            // The value stays null until a row matches, which tells "no mapping" apart from a row
            // whose item text is empty.
            string itemId = null;

            foreach (Row row in m_tmExportOptions.Rows)
            {
                // Both the type key and the code key must match, because the same code could be
                // mapped under Bolsa and under Concepto de coste.
                if (row.Cells[TYPE_COLUMN].SelectedKey == typeId && row.Cells[TYPE_SELECTION].SelectedKey == requiredId)
                {
                    // The item is plain text in a text column, so Text is read rather than a key.
                    itemId = row.Cells[ITEM_COLUMN].Text;
                    break;
                }
            }

            if (itemId == null)
            {
                throw new Exception("Error al obtener la tabla de equivalencias, por favor revise las opciones de exportación");
            }

            return itemId;
        }

        /// <summary>
        /// Uses the same lookup rule as GetItemId: the first matching row wins, and having no match
        /// aborts the export.
        /// </summary>
        private string GetFormulaCode(string requiredId, string typeId) { 
            string formulaCode = null;

            foreach (Row row in m_tmExportOptions.Rows)
            {
                if (row.Cells[TYPE_COLUMN].SelectedKey == typeId && row.Cells[TYPE_SELECTION].SelectedKey == requiredId)
                {
                    // The formula code also comes from a text column. For a seeded row it is
                    // HEX050 or HEX100, unless the user edited it.
                    formulaCode = row.Cells[FORMULACODE_COLUMN].Text;
                    break;
                }
            }

            if (formulaCode == null)
            {
                throw new Exception("Error al obtener la tabla de equivalencias, por favor revise las opciones de exportación");
            }

            return formulaCode;
        }

        /// <summary>
        /// Doubles single quotes so that a code can sit inside a quoted SQL literal. A null value
        /// is returned unchanged.
        /// </summary>
        private string EscapeValue(string value)
        {
            // For example, O'NEIL becomes O''NEIL, which SQL reads back as O'NEIL inside quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the shared WHERE fragment from the filter controls. Both date limits are
        /// inclusive and always present, so the result is never empty.
        /// </summary>
        private string GetEmployeeSelection() {
            List<string> selectionConditions = new List<string>();

            // The date text comes from ToDatabaseString, and its format is whatever the database
            // layer expects.
            selectionConditions.Add("c.Fecha >= '" + m_cmbDateFrom.Value.ToDatabaseString() + "'");
            selectionConditions.Add("c.Fecha <= '" + m_cmbDateTo.Value.ToDatabaseString() + "'");

            if (m_cmbCentre.SelectedIndex > 0)
            {
                selectionConditions.Add("e.IdCentro = '" + EscapeValue(m_cmbCentre.SelectedKey) + "'");
            }

            if (m_cmbDepartment.SelectedIndex > 0)
            {
                selectionConditions.Add("e.IdUbicacion = '" + EscapeValue(m_cmbDepartment.SelectedKey) + "'");
            }

            if (m_cmbEmployeeFrom.SelectedIndex > 0)
            {
                // When the upper employee is left at "Ninguno", only the single starting employee
                // is selected. Otherwise the range compares employee codes as strings, so "10"
                // sorts before "9".
                if (m_cmbEmployeeTo.SelectedIndex == 0)
                {                    
                    selectionConditions.Add("c.IdEmpleado = '" + EscapeValue(m_cmbEmployeeFrom.SelectedKey) + "'");
                }
                else {
                    selectionConditions.Add("c.IdEmpleado >= '" + EscapeValue(m_cmbEmployeeFrom.SelectedKey) + "'");
                    // Both limits are inclusive, so the employees chosen in both combos are part
                    // of the range.
                    selectionConditions.Add("c.IdEmpleado <= '" + EscapeValue(m_cmbEmployeeTo.SelectedKey) + "'");
                }
            }

            // For example, two conditions are joined into "A AND B", ready to be placed at {1} in
            // the query.
            return String.Join(" AND ", selectionConditions.ToArray());
        }

        /// <summary>
        /// Seeds the two default mappings, HEX050 to F021 and HEX100 to F022, with no type chosen
        /// yet.
        /// </summary>
        private void NewRecord()
        {
            // Because of the argument order, this row shows F021 under Item and HEX050 under
            // Formula code.
            m_tmExportOptions.Rows.Add(CreateEmptyRow(HEX050, F021));
            m_tmExportOptions.Rows.Add(CreateEmptyRow(HEX100, F022));
        }

        /// <summary>
        /// Note the argument order: the formula code comes first, but the item id goes into column
        /// 0. Both combo cells start as "Ninguno" with an empty key, so a new row is not exported
        /// until a type and a selection are chosen.
        /// </summary>
        private Row CreateEmptyRow(string formulaCode, string itemId)
        {
            // Only four cells are added, one for each column in the column model.
            Row row = new Row();

            row.Cells.Add(new Cell(itemId));
            row.Cells.Add(new Cell(formulaCode, String.Empty));
            row.Cells.Add(new Cell("Ninguno", String.Empty));
            row.Cells.Add(new Cell("Ninguno", String.Empty));
            // The code cell stays disabled until m_lvExportOptions_EditingStopped enables it for
            // Bolsa or Concepto de coste.
            row.Cells[TYPE_SELECTION].Enabled = false;

            return row;
        }

        /// <summary>
        /// The placeholder items must be added before the fill so that they sit at index 0, which
        /// GetEmployeeSelection treats as "no filter".
        /// </summary>
        private bool LoadEmployee()
        {
            m_cmbEmployeeFrom.AddItem("Todos");
            m_cmbEmployeeTo.AddItem("Ninguno");

            // Both combos are filled from the same employee source, so any employee can start or
            // end the range. The second fill is skipped if the first one fails.
            bool success = ComboManager.FillEmployeeCombo(m_cmbEmployeeFrom, false);
            if (success)
            {
                success = ComboManager.FillEmployeeCombo(m_cmbEmployeeTo, false);
            }

            // Index 0 is the placeholder in each combo, so the form starts with no employee
            // filter.
            m_cmbEmployeeFrom.SelectedIndex = 0;
            m_cmbEmployeeTo.SelectedIndex = 0;

            return success;
        }

        private bool LoadDepartments()
        {
            // The placeholder sits at index 0, which GetEmployeeSelection treats as no department
            // filter.
            m_cmbDepartment.AddItem("Todos", "All");
            bool success = ComboManager.FillCombo(m_cmbDepartment, false, ComboItems.Departament);

            return success;
        }

        private bool LoadCentres()
        {
            // As with departments, the placeholder at index 0 means no centre filter.
            m_cmbCentre.AddItem("Todos", "All");
            bool success = ComboManager.FillCombo(m_cmbCentre, false, ComboItems.Centre);

            return success;
        }

        /// <summary>
        /// Each loader runs only if the previous one succeeded. The dates and default rows are set
        /// even on failure, and the error is shown afterwards.
        /// </summary>
        private void frmExcel_LoadComplete(object sender, EventArgs e)
        {
            // Runs once the base form raises LoadComplete, as wired in InitializeComponent.
            bool success = LoadEmployee();

            if (success)
            {
                success = LoadCentres();
            }

            if (success)
            {
                success = LoadDepartments();
            }

            // The default range runs from the first day of the current month to today.
            m_cmbDateFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // The upper limit is compared inclusively in GetEmployeeSelection, so rows dated today
            // are included.
            m_cmbDateTo.Value = DateTime.Today;
            NewRecord();

            if (!success)
            {
                // The description comes from IDB.Err, so it describes the failure of the loader
                // that stopped the chain.
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region TABLE EVENTS

        /// <summary>
        /// The option list is rebuilt each time a combo cell starts editing, so it always reflects
        /// the current type and the current database contents.
        /// </summary>
        private void m_lvExportOptions_BeginEditing(object sender, CellEditEventArgs e)
        {
            // Only the two combo columns are handled below, and they are the columns whose editor
            // is a ComboBoxCellEditor.
            ComboBoxCellEditor editor = e.Editor as ComboBoxCellEditor;
            IDB reader;
            
            switch (e.Column)
            {
                // The type list is fixed, so it is rebuilt with the same four keys each time.
                case TYPE_COLUMN:
                    editor.ClearItems();
                    editor.AddItem(TOTAL_ATTENDANCE, "Total de presencia");
                    editor.AddItem(STANDARD_HOURS, "Horas estándar");
                    editor.AddItem(ACCRUAL, "Bolsa");
                    editor.AddItem(PAYROLL_ITEM, "Concepto de coste");
                    break;
                case TYPE_SELECTION:
                    editor.ClearItems();
                    // The list of codes depends on the type already stored in this row's model.
                    switch (m_tmExportOptions[e.Row, TYPE_COLUMN].SelectedKey)
            {
                case ACCRUAL:
                            // Each code list comes from its own ComboManager reader. Accruals and
                            // cost concepts are separate catalogues.
                            reader = ComboManager.GetReader(ComboItems.Accrual);
                    break;
                case PAYROLL_ITEM:
                            reader = ComboManager.GetReader(ComboItems.CostConcept);
                    break;
                // Types with no code list leave the editor empty.
                default:
                    return;                            
            }

                    while (reader.Read())
                    {
                        // Each item is keyed by Codigo and shown as "Codigo - Descripcion", so the
                        // code A1 shows as "A1 - " followed by its description. That key is what
                        // GetAccruals and GetPayrolls later send to SQL.
                        editor.AddItem(reader.GetString("Codigo"), String.Format("{0} - {1}", reader.GetString("Codigo"), reader.GetString("Descripcion")));
                    }

                    reader.CloseReader();

                    if (reader.HasErrors)
                    {
                        // The items read before the error stay in the editor, so the list may be
                        // incomplete.
                        MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }

        }

        /// <summary>
        /// Changing the type clears the selected code, so a code of the old kind cannot stay paired
        /// with the new type. Attendance and standard-hours rows have no code, so the selection
        /// cell is disabled for them.
        /// </summary>
        private void m_lvExportOptions_EditingStopped(object sender, CellEditEventArgs e)
        {
            bool success = false;
            string typeValue;
            string selection;

            switch (e.Column)
            {
                case TYPE_COLUMN:
                    ComboBoxCellEditor editor = e.Editor as ComboBoxCellEditor;

                    // The new type is read from the editor, because the cell may not hold it yet
                    // while this event runs.
                    switch (editor.SelectedKey)
                    {
                        case TOTAL_ATTENDANCE:
                        case STANDARD_HOURS:
                            m_tmExportOptions[e.Row, TYPE_SELECTION].Enabled = false;
                            break;
                        default:
                            m_tmExportOptions[e.Row, TYPE_SELECTION].Enabled = true;
                            break;
                    }

                    // Both the key and the shown text are cleared, so the cell looks empty and no
                    // longer matches any code in GetItemId.
                    m_tmExportOptions[e.Row, TYPE_SELECTION].SelectedKey = String.Empty;
                    m_tmExportOptions[e.Row, TYPE_SELECTION].Text = String.Empty;
                    typeValue = editor.SelectedKey;
                    selection = m_tmExportOptions[e.Row, TYPE_SELECTION].SelectedKey;
                    break;
                case TYPE_SELECTION:
                    // This reuses the editor variable declared in the TYPE_COLUMN case, which is
                    // legal because C# switch sections share one scope.
                    editor = e.Editor as ComboBoxCellEditor;
                    selection = editor.SelectedKey;
                    typeValue = m_tmExportOptions[e.Row, TYPE_COLUMN].SelectedKey;
                    break;
                default:
                    selection = m_tmExportOptions[e.Row, TYPE_SELECTION].SelectedKey;
                    typeValue = m_tmExportOptions[e.Row, TYPE_COLUMN].SelectedKey;
                    break;
            }

            success |= !String.Empty.Equals(selection) && !String.Empty.Equals(typeValue);
        }
        #endregion

        #region Designer

        private IContainer components = null;

        private LiteGroup m_cmbSelection;
        private System.Windows.Forms.Label m_lblDateFrom;
        private LiteDateTimePicker m_cmbDateTo;
        private LiteDateTimePicker m_cmbDateFrom;
        private System.Windows.Forms.Label m_lblDateTo;
        private LiteComboBox m_cmbEmployeeTo;
        private LiteComboBox m_cmbEmployeeFrom;
        private System.Windows.Forms.Label m_lblEmployeeTo;
        private System.Windows.Forms.Label m_lblEmployeeFrom;
        /// <summary>
        /// The grid shows m_tmExportOptions through m_cmExportOptions. Its BeginEditing and
        /// EditingStopped handlers are the table events above.
        /// </summary>
        private LiteTable m_lvExportOptions;
        /// <summary>
        /// This holds the mapping rows that NewRecord seeds, the user edits, and every lookup and
        /// query reads.
        /// </summary>
        private XPTable.Models.TableModel m_tmExportOptions;
        private XPTable.Models.TextColumn chFormulaCode;
        private XPTable.Models.ComboBoxColumn chTypeSelection;
        private XPTable.Models.ComboBoxColumn chSelection;
        private LiteComboBox m_cmbCentre;
        private LiteComboBox m_cmbDepartment;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_lblDepartment;
        /// <summary>
        /// The filter only offers .xls names, and the chosen FileName goes unchanged to WriteFile.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog m_sfExportFile;
        private XPTable.Models.ColumnModel m_cmExportOptions;
        private XPTable.Models.TextColumn chItemId;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExcel));
            this.m_cmbSelection = new DrasaNix.LiteGroup();
            this.m_cmbCentre = new DrasaNix.LiteComboBox();
            this.m_cmbDepartment = new DrasaNix.LiteComboBox();
            this.m_cmbEmployeeTo = new DrasaNix.LiteComboBox();
            this.m_cmbEmployeeFrom = new DrasaNix.LiteComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_lblDepartment = new System.Windows.Forms.Label();
            this.m_lblDateTo = new System.Windows.Forms.Label();
            this.m_lblEmployeeTo = new System.Windows.Forms.Label();
            this.m_lblEmployeeFrom = new System.Windows.Forms.Label();
            this.m_lblDateFrom = new System.Windows.Forms.Label();
            this.m_cmbDateTo = new DrasaNix.LiteDateTimePicker();
            this.m_cmbDateFrom = new DrasaNix.LiteDateTimePicker();
            this.m_lvExportOptions = new DrasaNix.LiteTable();
            this.m_cmExportOptions = new XPTable.Models.ColumnModel();
            this.chItemId = new XPTable.Models.TextColumn();
            this.chFormulaCode = new XPTable.Models.TextColumn();
            this.chTypeSelection = new XPTable.Models.ComboBoxColumn();
            this.chSelection = new XPTable.Models.ComboBoxColumn();
            this.m_tmExportOptions = new XPTable.Models.TableModel();
            this.m_sfExportFile = new System.Windows.Forms.SaveFileDialog();
            this.m_cmbSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvExportOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            this.m_cmdCancel.Location = new System.Drawing.Point(429, 381);
            // 
            // m_cmdAccept
            // 
            this.m_cmdAccept.Corners.BottomLeft = 3;
            this.m_cmdAccept.Corners.BottomRight = 3;
            this.m_cmdAccept.Corners.TopLeft = 3;
            this.m_cmdAccept.Corners.TopRight = 3;
            this.m_cmdAccept.Location = new System.Drawing.Point(319, 381);
            // 
            // m_cmbSelection
            // 
            this.m_cmbSelection.Controls.Add(this.m_cmbCentre);
            this.m_cmbSelection.Controls.Add(this.m_cmbDepartment);
            this.m_cmbSelection.Controls.Add(this.m_cmbEmployeeTo);
            this.m_cmbSelection.Controls.Add(this.m_cmbEmployeeFrom);
            this.m_cmbSelection.Controls.Add(this.label1);
            this.m_cmbSelection.Controls.Add(this.m_lblDepartment);
            this.m_cmbSelection.Controls.Add(this.m_lblDateTo);
            this.m_cmbSelection.Controls.Add(this.m_lblEmployeeTo);
            this.m_cmbSelection.Controls.Add(this.m_lblEmployeeFrom);
            this.m_cmbSelection.Controls.Add(this.m_lblDateFrom);
            this.m_cmbSelection.Controls.Add(this.m_cmbDateTo);
            this.m_cmbSelection.Controls.Add(this.m_cmbDateFrom);
            this.m_cmbSelection.Corners.BottomLeft = 3;
            this.m_cmbSelection.Corners.BottomRight = 3;
            this.m_cmbSelection.Corners.TopLeft = 3;
            this.m_cmbSelection.Corners.TopRight = 3;
            this.m_cmbSelection.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.m_cmbSelection.HeaderSize = 16;
            this.m_cmbSelection.Icon = null;
            this.m_cmbSelection.Location = new System.Drawing.Point(5, 5);
            this.m_cmbSelection.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_cmbSelection.Name = "m_cmbSelection";
            this.m_cmbSelection.Size = new System.Drawing.Size(528, 120);
            this.m_cmbSelection.TabIndex = 12;
            this.m_cmbSelection.Text = "Selección";
            this.m_cmbSelection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cmbCentre
            // 
            this.m_cmbCentre.DbField = null;
            this.m_cmbCentre.DroppedDown = false;
            this.m_cmbCentre.IsDbNullable = false;
            this.m_cmbCentre.Location = new System.Drawing.Point(344, 70);
            this.m_cmbCentre.MaxDropDownItems = 8;
            this.m_cmbCentre.Name = "m_cmbCentre";
            this.m_cmbCentre.SelectedIndex = -1;
            this.m_cmbCentre.SelectedItem = null;
            this.m_cmbCentre.Size = new System.Drawing.Size(152, 20);
            this.m_cmbCentre.TabIndex = 17;
            this.m_cmbCentre.ToolTipText = null;
            // 
            // m_cmbDepartment
            // 
            this.m_cmbDepartment.DbField = null;
            this.m_cmbDepartment.DroppedDown = false;
            this.m_cmbDepartment.IsDbNullable = false;
            this.m_cmbDepartment.Location = new System.Drawing.Point(103, 70);
            this.m_cmbDepartment.MaxDropDownItems = 8;
            this.m_cmbDepartment.Name = "m_cmbDepartment";
            this.m_cmbDepartment.SelectedIndex = -1;
            this.m_cmbDepartment.SelectedItem = null;
            this.m_cmbDepartment.Size = new System.Drawing.Size(152, 20);
            this.m_cmbDepartment.TabIndex = 17;
            this.m_cmbDepartment.ToolTipText = null;
            // 
            // m_cmbEmployeeTo
            // 
            this.m_cmbEmployeeTo.DbField = null;
            this.m_cmbEmployeeTo.DroppedDown = false;
            this.m_cmbEmployeeTo.IsDbNullable = false;
            this.m_cmbEmployeeTo.Location = new System.Drawing.Point(103, 46);
            this.m_cmbEmployeeTo.MaxDropDownItems = 8;
            this.m_cmbEmployeeTo.Name = "m_cmbEmployeeTo";
            this.m_cmbEmployeeTo.SelectedIndex = -1;
            this.m_cmbEmployeeTo.SelectedItem = null;
            this.m_cmbEmployeeTo.Size = new System.Drawing.Size(393, 20);
            this.m_cmbEmployeeTo.TabIndex = 17;
            this.m_cmbEmployeeTo.ToolTipText = null;
            // 
            // m_cmbEmployeeFrom
            // 
            this.m_cmbEmployeeFrom.DbField = null;
            this.m_cmbEmployeeFrom.DroppedDown = false;
            this.m_cmbEmployeeFrom.IsDbNullable = false;
            this.m_cmbEmployeeFrom.Location = new System.Drawing.Point(103, 22);
            this.m_cmbEmployeeFrom.MaxDropDownItems = 8;
            this.m_cmbEmployeeFrom.Name = "m_cmbEmployeeFrom";
            this.m_cmbEmployeeFrom.SelectedIndex = -1;
            this.m_cmbEmployeeFrom.SelectedItem = null;
            this.m_cmbEmployeeFrom.Size = new System.Drawing.Size(393, 20);
            this.m_cmbEmployeeFrom.TabIndex = 17;
            this.m_cmbEmployeeFrom.ToolTipText = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(261, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Centro:";
            // 
            // m_lblDepartment
            // 
            this.m_lblDepartment.AutoSize = true;
            this.m_lblDepartment.Location = new System.Drawing.Point(7, 73);
            this.m_lblDepartment.Name = "m_lblDepartment";
            this.m_lblDepartment.Size = new System.Drawing.Size(74, 13);
            this.m_lblDepartment.TabIndex = 15;
            this.m_lblDepartment.Text = "Departamento";
            // 
            // m_lblDateTo
            // 
            this.m_lblDateTo.AutoSize = true;
            this.m_lblDateTo.Location = new System.Drawing.Point(261, 97);
            this.m_lblDateTo.Name = "m_lblDateTo";
            this.m_lblDateTo.Size = new System.Drawing.Size(71, 13);
            this.m_lblDateTo.TabIndex = 16;
            this.m_lblDateTo.Text = "Hasta fecha:";
            // 
            // m_lblEmployeeTo
            // 
            this.m_lblEmployeeTo.AutoSize = true;
            this.m_lblEmployeeTo.Location = new System.Drawing.Point(7, 49);
            this.m_lblEmployeeTo.Name = "m_lblEmployeeTo";
            this.m_lblEmployeeTo.Size = new System.Drawing.Size(87, 13);
            this.m_lblEmployeeTo.TabIndex = 15;
            this.m_lblEmployeeTo.Text = "Hasta empleado:";
            // 
            // m_lblEmployeeFrom
            // 
            this.m_lblEmployeeFrom.AutoSize = true;
            this.m_lblEmployeeFrom.Location = new System.Drawing.Point(7, 25);
            this.m_lblEmployeeFrom.Name = "m_lblEmployeeFrom";
            this.m_lblEmployeeFrom.Size = new System.Drawing.Size(90, 13);
            this.m_lblEmployeeFrom.TabIndex = 15;
            this.m_lblEmployeeFrom.Text = "Desde empleado:";
            // 
            // m_lblDateFrom
            // 
            this.m_lblDateFrom.AutoSize = true;
            this.m_lblDateFrom.Location = new System.Drawing.Point(7, 97);
            this.m_lblDateFrom.Name = "m_lblDateFrom";
            this.m_lblDateFrom.Size = new System.Drawing.Size(71, 13);
            this.m_lblDateFrom.TabIndex = 15;
            this.m_lblDateFrom.Text = "Desde fecha:";
            // 
            // m_cmbDateTo
            // 
            this.m_cmbDateTo.DbField = null;
            this.m_cmbDateTo.DroppedDown = false;
            this.m_cmbDateTo.IsDbNullable = false;
            this.m_cmbDateTo.IsNull = false;
            this.m_cmbDateTo.Location = new System.Drawing.Point(344, 94);
            this.m_cmbDateTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateTo.Name = "m_cmbDateTo";
            this.m_cmbDateTo.NotNullFormat = null;
            this.m_cmbDateTo.NullValueString = "dd/MM/yyyy";
            this.m_cmbDateTo.Size = new System.Drawing.Size(152, 20);
            this.m_cmbDateTo.TabIndex = 14;
            this.m_cmbDateTo.Text = "23/04/2012";
            this.m_cmbDateTo.ToolTipText = null;
            this.m_cmbDateTo.Value = new System.DateTime(2012, 4, 23, 0, 0, 0, 0);
            // 
            // m_cmbDateFrom
            // 
            this.m_cmbDateFrom.DbField = null;
            this.m_cmbDateFrom.DroppedDown = false;
            this.m_cmbDateFrom.IsDbNullable = false;
            this.m_cmbDateFrom.IsNull = false;
            this.m_cmbDateFrom.Location = new System.Drawing.Point(103, 94);
            this.m_cmbDateFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateFrom.Name = "m_cmbDateFrom";
            this.m_cmbDateFrom.NotNullFormat = null;
            this.m_cmbDateFrom.NullValueString = "dd/MM/yyyy";
            this.m_cmbDateFrom.Size = new System.Drawing.Size(152, 20);
            this.m_cmbDateFrom.TabIndex = 14;
            this.m_cmbDateFrom.Text = "23/04/2012";
            this.m_cmbDateFrom.ToolTipText = null;
            this.m_cmbDateFrom.Value = new System.DateTime(2012, 4, 23, 0, 0, 0, 0);
            // 
            // m_lvExportOptions
            // 
            this.m_lvExportOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvExportOptions.ColumnModel = this.m_cmExportOptions;
            this.m_lvExportOptions.GridLines = XPTable.Models.GridLines.Both;
            this.m_lvExportOptions.Location = new System.Drawing.Point(5, 130);
            this.m_lvExportOptions.Name = "m_lvExportOptions";
            this.m_lvExportOptions.NoItemsText = "";
            this.m_lvExportOptions.Size = new System.Drawing.Size(528, 247);
            this.m_lvExportOptions.TabIndex = 13;
            this.m_lvExportOptions.TableModel = this.m_tmExportOptions;
            this.m_lvExportOptions.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvExportOptions_EditingStopped);
            this.m_lvExportOptions.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvExportOptions_BeginEditing);
            // 
            // m_cmExportOptions
            // 
            this.m_cmExportOptions.Columns.AddRange(new XPTable.Models.Column[] {
            this.chItemId,
            this.chFormulaCode,
            this.chTypeSelection,
            this.chSelection});
            // 
            // chItemId
            // 
            this.chItemId.CanChangeVisibility = false;
            this.chItemId.DataType = XPTable.Editors.Input.Text;
            this.chItemId.IsNullable = false;
            this.chItemId.MaximumWidth = 150;
            this.chItemId.MaxLength = 255;
            this.chItemId.MinimumWidth = 90;
            this.chItemId.Separator = ',';
            this.chItemId.Text = "Item";
            this.chItemId.Width = 100;
            // 
            // chFormulaCode
            // 
            this.chFormulaCode.CanChangeVisibility = false;
            this.chFormulaCode.DataType = XPTable.Editors.Input.Text;
            this.chFormulaCode.IsNullable = false;
            this.chFormulaCode.MaximumWidth = 150;
            this.chFormulaCode.MaxLength = 255;
            this.chFormulaCode.MinimumWidth = 90;
            this.chFormulaCode.Separator = ',';
            this.chFormulaCode.Sortable = false;
            this.chFormulaCode.Text = "Formula code";
            this.chFormulaCode.Width = 100;
            // 
            // chTypeSelection
            // 
            this.chTypeSelection.CanChangeVisibility = false;
            this.chTypeSelection.MaximumWidth = 250;
            this.chTypeSelection.MinimumWidth = 100;
            this.chTypeSelection.Sortable = false;
            this.chTypeSelection.Text = "Tipo";
            this.chTypeSelection.Width = 125;
            // 
            // chSelection
            // 
            this.chSelection.CanChangeVisibility = false;
            this.chSelection.MaximumWidth = 275;
            this.chSelection.MinimumWidth = 125;
            this.chSelection.Sortable = false;
            this.chSelection.Text = "Selección";
            this.chSelection.Width = 200;
            // 
            // m_sfExportFile
            // 
            this.m_sfExportFile.Filter = "(*.xls)|*.xls";
            // 
            // frmExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 411);
            this.Controls.Add(this.m_cmbSelection);
            this.Controls.Add(this.m_lvExportOptions);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmExcel";
            this.Text = "Exportación de datos";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmExcel_LoadComplete);
            this.Controls.SetChildIndex(this.m_lvExportOptions, 0);
            this.Controls.SetChildIndex(this.m_cmbSelection, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.m_cmbSelection.ResumeLayout(false);
            this.m_cmbSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvExportOptions)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
