/*
 * Lets the user map accrual codes and payroll items to export codes and value types in an editable
 * table, choose a date range and optional employee, department and centre ranges, and write the
 * grouped time totals to a comma-separated .asc file. Accept asks for a file name, then ExportData
 * runs GetAccruals, GetPayrolls and WriteFile in turn. The two readers build SQL from the table
 * rows and the GetEmployeeSelection filter, and turn each result row into an ExportInfo through
 * GetEquivalence and GetValueType. The table model m_tmExportOptions is the state shared by the
 * editing handlers and the export, tied together by the column and type constants. One form
 * instance is held in a static field and reused by Open until ClearInstance resets it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using BD;
using ExtensionMethods;
using Shared.Common;
using LiteControls.Forms;
using static LiteControls.Forms.FormattedFormTemplate;
using DrasaNix;
using NorreTra.Databases;

namespace MivaNor
{
    /// <summary>
    /// Overrides AcceptMethod, CancelMethod, Open and ClearInstance from NakedInputForm. The
    /// designer fields and the event wiring for the table and combos are set up in
    /// InitializeComponent.
    /// </summary>
    public class frmArtSoftExport : NakedInputForm
    {
        /// <summary>
        /// Holds the data for one output line. ExportId is the export code typed in column 0 of the
        /// table, not the database id. Time holds the summed time as text and is written only for
        /// per-minute entries.
        /// </summary>
        private struct ExportInfo
        {
            /// <summary>
            /// Kept as read from IdEmpleado, which may include leading zeros; WriteFile converts it
            /// to a number when writing.
            /// </summary>
            public string EmployeeId;
            public DateTime Date;
            public string ExportId;
            public string Time;
            public ASCValueType ValueType;
        }

        #region Constructors

        /// <summary>
        /// GetInstance calls this only when no instance is held, so Open reuses a single form.
        /// </summary>
        public frmArtSoftExport() : base()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Nothing is exported unless the user confirms a file name.
        /// </summary>
        public override void AcceptMethod()
        {
            // The dialog's filter offers only *.asc files; closing it any other way returns
            // without touching the database.
            DialogResult result = m_sfExportFile.ShowDialog();

            if (result == DialogResult.OK)
            {
                ExportData(m_sfExportFile.FileName);
            }
        }

        public override void CancelMethod()
        {
            // Closes the form without exporting anything.
            Close();
        }

        /// <summary>
        /// One shared instance; ClearInstance resets it so the next Open creates a new form.
        /// </summary>
        public static frmArtSoftExport GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmArtSoftExport();
            }

            return m_instance;
        }

        /// <summary>
        /// Opens the Exportation Window
        /// </summary>
        /// <param name="parent">Form that will become the parent of this window</param>
        public static new void Open(Form parent)
        {
            frmArtSoftExport instance = frmArtSoftExport.GetInstance();
            // Setting MdiParent before Show makes the form an MDI child of the given parent.
            instance.MdiParent = parent;
            instance.Show();
        }
        #endregion

        #region Restricted Methods

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        /// <summary>
        /// Steps run in order and stop at the first failure; a partial list is never written. Every
        /// failure path reports through IDB.Err.Description.
        /// </summary>
        private void ExportData(string fileName)
        {
            // Both readers append to this one list, so the file order is accrual entries first,
            // then payroll entries.
            List<ExportInfo> exportInfo = new List<ExportInfo>();

            // If no accrual rows are chosen this returns true with nothing added, and the chain
            // moves on to payroll items.
            bool ret = GetAccruals(ref exportInfo);

            if (ret)
            {
                ret = GetPayrolls(ref exportInfo);
            }

            if (ret)
            {
                // WriteFile is reached only after both queries have succeeded, so the file is
                // created only then.
                ret = WriteFile(fileName, exportInfo);
            }

            if (!ret)
            {
                MessageBox.Show(IDB.Err.Description, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each entry becomes one line. Per minute: employee, date twice, code, "00:00", 0, 0,
        /// minutes; e.g. employee "0042" with 90 minutes gives
        /// "42,&lt;date&gt;,&lt;date&gt;,CODE,00:00,0,0,90". Per day writes a fixed unit count of 1
        /// with 100 decimals instead of the time.
        /// </summary>
        private bool WriteFile(string fileName, List<ExportInfo> exportInfo)
        {
            bool ret;

            try
            {
                // {1} appears twice, so the same date fills both DataEf and DataVal. Both formats
                // give eight fields, matching the eight header names.
                const string valuePerMinute = "{0},{1},{1},{2},00:00,0,0,{3}";
                // Has no placeholder for the time, so per-day lines never carry the summed
                // minutes.
                const string valuePerDay = "{0},{1},{1},{2},00:00,1,100,1";

                // File.CreateText overwrites an existing file. If a write throws, the writer is
                // not closed here and the error text is stored for ExportData to show.
                StreamWriter file = this.OpenFile(fileName);
                // The header is written even when the list is empty, so an empty export still
                // gives a file with one line.
                file.WriteLine("NrEmpr,DataEf,DataVal,EventID,HrMinIni,TipoUnid,NrUniDec,Valor"); //Writing the header.

                // Entries with any other ValueType are skipped silently because the switch has no
                // default.
                foreach (ExportInfo info in exportInfo)
                {
                    switch (info.ValueType)
                    {
                        case ASCValueType.PerMinute:
                            // ToInt drops leading zeros from the employee id so the payroll
                            // program gets a plain number.
                            file.WriteLine(valuePerMinute, info.EmployeeId.ToInt().ToString(), info.Date.ToDatabaseString(), info.ExportId, info.Time);
                            break;
                        case ASCValueType.PerDay:
                            // Only three arguments are passed because the per-day format has no
                            // {3}.
                            file.WriteLine(valuePerDay, info.EmployeeId.ToInt().ToString(), info.Date.ToDatabaseString(), info.ExportId);
                            break;
                    }
                }
                // Flush and Close run only on the success path; ret becomes true only after the
                // file has been closed.
                file.Flush();
                file.Close();
                file.Dispose();

                ret = true;
            }
            catch (Exception e)
            {
                ret = false;
                // Only the exception message is kept, and ExportData shows it in its error box.
                IDB.Err.Description = e.Message;
            }

            return ret;
        }

        private StreamWriter OpenFile(string fileName)
        {
            // File.CreateText writes UTF-8 text and creates the file if it does not exist.
            StreamWriter writer = File.CreateText(fileName);

            return writer;
        }

        /// <summary>
        /// Collects the accrual codes chosen in the table (column 1 is ACCRUAL, column 2 the code).
        /// With none chosen it returns true and adds nothing, so the export continues with payroll
        /// items only.
        /// </summary>
        private bool GetAccruals(ref List<ExportInfo> exportInfo)
        {
            List<string> accrualNames;
            // A new reader is created for each call, so the accrual and payroll queries never
            // share reader state.
            IDB reader = IDB.Create();
            accrualNames = new List<string>();

            foreach (XPTable.Models.Row row in m_tmExportOptions.Rows)
            {
                // Keys are compared as strings against "2"; the cell key is set by the
                // BeginEditing list, or is empty for an untouched row.
                if (row.Cells[TYPE_COLUMN].SelectedKey == ACCRUAL)
                {
                    accrualNames.Add(EscapeSql(row.Cells[TYPE_SELECTION].SelectedKey));
                }
            }

            if (accrualNames.Count == 0)
            {
                return true;
            }

            // Accrual codes from the table are quote-doubled and inlined as an IN list; the count
            // check above guarantees the list is never empty, so the SQL never gets "IN ('')" from
            // this path.
            string query = "SELECT IdEmpleado, Fecha, IdAcumulador, SUM(TotalTiempo) AS TotalTiempo " +
                "FROM EMPLEADOS" + Template.companyId + " e INNER JOIN CIERRE_ACUMULADORES" + Template.companyId +
                    " c ON c.IdEmpleado = e.Codigo WHERE " + this.GetEmployeeSelection() +
                " AND c.IdAcumulador IN ('" + string.Join("', '", accrualNames.ToArray()) + "') " +
                    "GROUP BY IdEmpleado, Fecha, IdAcumulador";
            // The IN list is built from the same rows that GetEquivalence and GetValueType search
            // later, so the codes they look up came from those rows.
            reader.Query(query);

            while (reader.Read())
            {
                // SUM with GROUP BY gives one entry per employee, date and accumulator. For
                // example, two rows of 30 and 60 for employee "0042" on the same date and code
                // become one entry with Time "90".
                exportInfo.Add(new ExportInfo()
                {
                    EmployeeId = reader.GetString("IdEmpleado"),
                    Date = reader.GetString("Fecha").ToDate(),
                    ExportId = this.GetEquivalence(reader.GetString("IdAcumulador"), ACCRUAL),
                    ValueType = this.GetValueType(reader.GetString("IdAcumulador"), ACCRUAL),
                    Time = reader.GetLong("TotalTiempo").ToString()
                });
            }
            // The reader is closed before HasErrors is checked, so the flag reflects the whole
            // read loop.
            reader.CloseReader();

            // Success depends only on the reader error flag; zero rows is still success.
            return !reader.HasErrors;
        }

        /// <summary>
        /// Same steps as GetAccruals, but for rows whose type is PAYROLL_ITEM. Returns true with
        /// nothing added when no such row exists.
        /// </summary>
        private bool GetPayrolls(ref List<ExportInfo> exportInfo)
        {
            List<string> payrollNames;
            IDB reader = IDB.Create();
            payrollNames = new List<string>();

            foreach (XPTable.Models.Row row in m_tmExportOptions.Rows)
            {
                if (row.Cells[TYPE_COLUMN].SelectedKey == PAYROLL_ITEM)
                {
                    // The item key is quote-doubled before it goes into the IN list, as in
                    // GetAccruals.
                    payrollNames.Add(EscapeSql(row.Cells[TYPE_SELECTION].SelectedKey));
                }
            }

            if (payrollNames.Count == 0)
            {
                return true;
            }

            // Same shape as the accrual query but reads CIERRE_COSTES and its Tiempo column; both
            // lists append to one exportInfo, so the file holds all accrual rows first and then
            // all payroll rows.
            string query = "SELECT IdEmpleado, Fecha, IdCosteConcepto, SUM(Tiempo) AS Tiempo " +
                           "FROM EMPLEADOS" + Template.companyId + " e INNER JOIN CIERRE_COSTES" + Template.companyId +
                               " c ON c.IdEmpleado = e.Codigo WHERE " + this.GetEmployeeSelection() +
                               " AND IdCosteConcepto IN ('" + string.Join("', '", payrollNames.ToArray()) +
                           "') GROUP BY IdEmpleado, Fecha, IdCosteConcepto";
            // Filters on IdCosteConcepto without a table alias, unlike the accrual query's
            // c.IdAcumulador.
            reader.Query(query);

            while (reader.Read())
            {
                // Each grouped payroll row is looked up in the table by its IdCosteConcepto under
                // the PAYROLL_ITEM type.
                exportInfo.Add(new ExportInfo()
                {
                    EmployeeId = reader.GetString("IdEmpleado"),
                    Date = reader.GetString("Fecha").ToDate(),
                    ExportId = this.GetEquivalence(reader.GetString("IdCosteConcepto"), PAYROLL_ITEM),
                    Time = reader.GetLong("Tiempo").ToString(),
                    ValueType = this.GetValueType(reader.GetString("IdCosteConcepto"), PAYROLL_ITEM)
                });
            }
            reader.CloseReader();

            // As in GetAccruals, zero rows still counts as success.
            return !reader.HasErrors;
        }

        /// <summary>
        /// Returns the export code typed in column 0 of the first row whose type (column 1) and
        /// item (column 2) match; later duplicate rows for the same item are ignored. Throws when
        /// no row matches, and that exception is not caught by ExportData.
        /// </summary>
        private string GetEquivalence(string requiredId, string typeId)
        {
            // null marks "no row found"; an empty export code in a matching row is returned as an
            // empty string, not treated as missing.
            string ret = null;

            foreach (XPTable.Models.Row row in m_tmExportOptions.Rows)
            {
                if ((row.Cells[TYPE_COLUMN].SelectedKey == typeId) &&
                    (row.Cells[TYPE_SELECTION].SelectedKey == requiredId))
                {
                    // Column 0 is plain text, so whatever the user typed, even an empty string,
                    // becomes the EventID field.
                    ret = row.Cells[EQUIVALENCE_COLUMN].Text;
                    break;
                }
            }

            if (ret == null)
            {
                throw new Exception("Error ao obter a tabela de equivalencias, por favor revise as opções de exportação");
            }

            return ret;
        }

        /// <summary>
        /// Reads column 3 of the first matching row as an int and casts it to ASCValueType; "0" is
        /// per minute and "1" per day, matching the keys offered in BeginEditing. A matching row is
        /// required, otherwise this throws like GetEquivalence.
        /// </summary>
        private ASCValueType GetValueType(string requiredId, string typeId)
        {
            ASCValueType ret;
            // A separate flag is used because an enum has no null to mark "not found".
            bool valueExists = false;
            // Default only matters if the loop breaks before assigning, which it never does; a
            // missing row throws instead.
            ret = ASCValueType.PerDay;

            foreach (XPTable.Models.Row row in m_tmExportOptions.Rows)
            {
                if ((row.Cells[TYPE_COLUMN].SelectedKey == typeId) &&
                    (row.Cells[TYPE_SELECTION].SelectedKey == requiredId))
                {
                    valueExists = true;
                    // The key is converted with ToInt and cast without checking that the number is
                    // a defined ASCValueType value.
                    ret = (ASCValueType)row.Cells[VALUE_TYPE].SelectedKey.ToInt();
                    break;
                }
            }

            if (!valueExists)
            {
                throw new Exception("Error ao obter a tabela de equivalencias, por favor revise as opções de exportação");
            }

            return ret;
        }

        private string GetEmployeeSelection()
        {
            // The two date bounds are always added first, so the result is never empty and can
            // follow WHERE directly.
            List<string> conditions = new List<string>();

            // Both bounds are inclusive and quoted as strings in the format produced by
            // ToDatabaseString.
            conditions.Add("c.Fecha >= '" + m_cmbDateFrom.Value.ToDatabaseString() + "'");
            conditions.Add("c.Fecha <= '" + m_cmbDateTo.Value.ToDatabaseString() + "'");

            if (m_cmbDepartmentFrom.SelectedIndex > 0)
            {
                // Index 0 in the To combo is the "Nenhum" placeholder, which turns the filter into
                // an exact match on the From key.
                if (m_cmbDepartmentTo.SelectedIndex == 0)
                {
                    conditions.Add("e.IdUbicacion = '" + EscapeSql(m_cmbDepartmentFrom.SelectedKey) + "'");
                }
                else
                {
                    // Range bounds compare the keys as strings, so "10" sorts before "9" unless
                    // keys share a fixed width.
                    conditions.Add("e.IdUbicacion >= '" + EscapeSql(m_cmbDepartmentFrom.SelectedKey) + "'");
                    conditions.Add("e.IdUbicacion <= '" + EscapeSql(m_cmbDepartmentTo.SelectedKey) + "'");
                }
            }

            // Same rules as departments: From index above 0 turns the filter on, and To index 0
            // means an exact match.
            if (m_cmbCentreFrom.SelectedIndex > 0)
            {
                if (m_cmbCentreTo.SelectedIndex == 0)
                {
                    conditions.Add("e.IdCentro = '" + EscapeSql(m_cmbCentreFrom.SelectedKey) + "'");
                }
                else
                {
                    conditions.Add("e.IdCentro >= '" + EscapeSql(m_cmbCentreFrom.SelectedKey) + "'");
                    conditions.Add("e.IdCentro <= '" + EscapeSql(m_cmbCentreTo.SelectedKey) + "'");
                }
            }

            // The employee filter is on c.IdEmpleado in the closure table, while the department
            // and centre filters are on the employee table e.
            if (m_cmbEmployeeFrom.SelectedIndex > 0)
            {
                if (m_cmbEmployeeTo.SelectedIndex == 0)
                {
                    // For example, From key "0042" with To on "Ninguno" adds c.IdEmpleado =
                    // '0042'.
                    conditions.Add("c.IdEmpleado = '" + EscapeSql(m_cmbEmployeeFrom.SelectedKey) + "'");
                }
                else
                {
                    conditions.Add("c.IdEmpleado >= '" + EscapeSql(m_cmbEmployeeFrom.SelectedKey) + "'");
                    conditions.Add("c.IdEmpleado <= '" + EscapeSql(m_cmbEmployeeTo.SelectedKey) + "'");
                }
            }

            // For example: c.Fecha >= 'd1' AND c.Fecha <= 'd2' AND e.IdCentro = 'C1'.
            return string.Join(" AND ", conditions.ToArray());
        }

        private void NewRecord()
        {
            // Called once from LoadComplete to give the table its first blank row; later rows come
            // from the add button.
            m_tmExportOptions.Rows.Add(CreateEmptyRow());
        }

        #endregion

        #region Auxiliary Methods

        /// <summary>
        /// Doubles single quotes so a key cannot close the SQL string literal it is placed in; null
        /// passes through unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Applied to every table key and combo key placed inside quotes in the export queries.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Columns are: 0 export code, 1 data type, 2 item, 3 value type, 4 add button. The item
        /// cell starts disabled until a type that needs an item is chosen, and the button until the
        /// row is complete.
        /// </summary>
        private XPTable.Models.Row CreateEmptyRow()
        {
            XPTable.Models.Row row = new XPTable.Models.Row();

            // Empty export code; for accrual and payroll rows EditingStopped does not check it.
            row.Cells.Add(new XPTable.Models.Cell(string.Empty));
            // The display text is "Ninguno" but the key is empty, so an untouched row fails the
            // non-empty checks in EditingStopped.
            row.Cells.Add(new XPTable.Models.Cell("Ninguno", string.Empty));
            row.Cells.Add(new XPTable.Models.Cell("Ninguno", string.Empty));
            // Key "0" is the per-minute value type, the same key GetValueType casts.
            row.Cells.Add(new XPTable.Models.Cell("Por minuto", 0.ToString()));
            // Button cell showing the add image; clicking it runs
            // m_lvExportOptions_CellButtonClicked.
            row.Cells.Add(new XPTable.Models.Cell(string.Empty, NorreTra.Properties.Resources.add_button));

            // Uses the column constants, which must match the order in which the cells were added
            // above.
            row.Cells[TYPE_SELECTION].Enabled = false;
            row.Cells[ADD_BUTTON_COLUMN].Enabled = false;

            return row;
        }

        private bool LoadEmployee()
        {
            // Placeholders are added before the fill, so they sit at index 0, the index
            // GetEmployeeSelection and the SelectedIndexChanged handlers test.
            m_cmbEmployeeFrom.AddItem("Todos");
            m_cmbEmployeeTo.AddItem("Ninguno");

            // The To combo is filled only if filling the From combo succeeded.
            bool ret = ComboManager.FillEmployeeCombo(m_cmbEmployeeFrom, false);

            if (ret)
            {
                ret = ComboManager.FillEmployeeCombo(m_cmbEmployeeTo, false);
            }

            // Both combos start on their placeholders, which GetEmployeeSelection reads as no
            // employee filter. Department and centre combos are not reset here; -1 also means no
            // filter there.
            m_cmbEmployeeFrom.SelectedIndex = 0;
            m_cmbEmployeeTo.SelectedIndex = 0;

            return ret;
        }

        private bool LoadDepartments()
        {
            // These keys are never read by the export; the index test in GetEmployeeSelection
            // excludes the placeholder before any key is used.
            const string All = "All";
            const string None = "None";
            m_cmbDepartmentFrom.AddItem("Todos", All);
            m_cmbDepartmentTo.AddItem("Nenhum", None);

            // The same list fills both ends of the range, so the two combos offer the same items
            // in the same order.
            bool ret = ComboManager.FillCombo(m_cmbDepartmentFrom, false, ComboItems.Departments);

            if (ret)
            {
                ret = ComboManager.FillCombo(m_cmbDepartmentTo, false, ComboItems.Departments);
            }

            return ret;
        }

        private bool LoadCentres()
        {
            const string All = "All";
            const string None = "None";
            m_cmbCentreFrom.AddItem("Todos", All);
            m_cmbCentreTo.AddItem("Nenhum", None);

            bool ret = ComboManager.FillCombo(m_cmbCentreFrom, false, ComboItems.Centres);

            if (ret)
            {
                ret = ComboManager.FillCombo(m_cmbCentreTo, false, ComboItems.Centres);
            }

            return ret;
        }

        #endregion

        #region Events

        /// <summary>
        /// Loads employees, then centres, then departments, stopping at the first failure. The
        /// dates and first table row are set even on failure, and the default range runs from the
        /// first of the current month to today.
        /// </summary>
        private void frmExportacion_LoadComplete(object sender, EventArgs e)
        {
            bool ret = LoadEmployee();

            if (ret)
            {
                ret = LoadCentres();
            }

            if (ret)
            {
                ret = LoadDepartments();
            }

            // Built from DateTime.Now with day 1, so the range starts on the first day of the
            // current month.
            m_cmbDateFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            m_cmbDateTo.Value = DateTime.Today;
            // Added even when loading failed, so the table is never left without an editable row.
            NewRecord();

            if (!ret)
            {
                // The message comes from IDB.Err, which the combo loaders are expected to fill on
                // failure.
                MessageBox.Show(IDB.Err.Description, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void m_lvExportOptions_BeginEditing(object sender, XPTable.Events.CellEditEventArgs e)
        {
            // Column 0 uses a text editor, so this cast can give null there; the switch has no
            // case for column 0, so editor is not used in that case.
            XPTable.Editors.ComboBoxCellEditor editor = e.Editor as XPTable.Editors.ComboBoxCellEditor;

            IDB reader;

            switch (e.Column)
            {
                // Keys "0" to "3" must match TOTAL_ATTENDANCE, STANDARD_HOURS, ACCRUAL and
                // PAYROLL_ITEM, which the export compares against.
                case TYPE_COLUMN: //Type Selection.
                    // Items are cleared and rebuilt on every edit, so the list never carries
                    // entries from an earlier edit.
                    editor.ClearItems();
                    editor.AddItem(TOTAL_ATTENDANCE, "Total de presença");
                    editor.AddItem(STANDARD_HOURS, "Horas padrão");
                    editor.AddItem(ACCRUAL, "Bolsa");
                    editor.AddItem(PAYROLL_ITEM, "Conceito de coste");
                    break;

                case TYPE_SELECTION: //Requested Type.
                    editor.ClearItems();
                    // The item list depends on the type already stored in column 1 of the same
                    // row.
                    switch (m_tmExportOptions[e.Row, TYPE_COLUMN].SelectedKey)
                    {
                        case ACCRUAL:
                            reader = ComboManager.GetReader(ComboItems.Accruals);
                            break;
                        case PAYROLL_ITEM:
                            reader = ComboManager.GetReader(ComboItems.PayrollItems);
                            break;
                        // Types other than accrual and payroll item have no list of items, so the
                        // editor is left empty.
                        default:
                            return;
                    }

                    while (reader.Read())
                    {
                        // The key stored in the cell is Codigo alone; that key later goes into the
                        // IN list and is matched by GetEquivalence.
                        editor.AddItem(reader.GetString("Codigo"), reader.GetString("Codigo") + " - " + reader.GetString("Descripcion"));
                    }
                    reader.CloseReader();

                    // A read error is shown, but the editor still opens with whatever items were
                    // added.
                    if (reader.HasErrors)
                    {
                        MessageBox.Show(IDB.Err.Description, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;

                case VALUE_TYPE://ValueType
                    editor.ClearItems();
                    // Key "1" is per day and "0" per minute, the keys GetValueType casts to
                    // ASCValueType.
                    editor.AddItem(1.ToString(), "Por dia");
                    editor.AddItem(0.ToString(), "Por minuto");
                    break;
            }
        }

        /// <summary>
        /// Enables the add button only once the row is complete. Total attendance and standard
        /// hours need no item, so for them a non-empty export code is enough. Changing the type
        /// clears the item so a stale code from another list cannot remain.
        /// </summary>
        private void m_lvExportOptions_EditingStopped(object sender, XPTable.Events.CellEditEventArgs e)
        {
            // Can be set true early only for total attendance and standard hours; the combined
            // test at the end may also set it.
            bool enabled = false;
            string typeSelection, requestedType, valueType;
            XPTable.Editors.ComboBoxCellEditor editor;

            switch (e.Column)
            {
                case TYPE_COLUMN:
                    editor = e.Editor as XPTable.Editors.ComboBoxCellEditor;
                    // The editor holds the newly chosen key, which is not yet in the cell when
                    // this runs.
                    switch (editor.SelectedKey)
                    {
                        case TOTAL_ATTENDANCE:
                        case STANDARD_HOURS:
                            m_tmExportOptions[e.Row, TYPE_SELECTION].Enabled = false;
                            // For these two types a typed export code is enough to enable the add
                            // button.
                            enabled = m_tmExportOptions[e.Row, EQUIVALENCE_COLUMN].Text != string.Empty;
                            break;
                        default:
                            m_tmExportOptions[e.Row, TYPE_SELECTION].Enabled = true;
                            break;
                    }
                    // The item is cleared for every type change, so requestedType read below is
                    // always empty in this branch.
                    m_tmExportOptions[e.Row, TYPE_SELECTION].SelectedKey = string.Empty;
                    m_tmExportOptions[e.Row, TYPE_SELECTION].Text = string.Empty;
                    valueType = m_tmExportOptions[e.Row, VALUE_TYPE].SelectedKey;
                    typeSelection = editor.SelectedKey;
                    // Because the item was just cleared, accrual and payroll rows keep the button
                    // disabled until an item is chosen. For example, choosing "Bolsa" enables the
                    // item cell but leaves the button off.
                    requestedType = m_tmExportOptions[e.Row, TYPE_SELECTION].SelectedKey;
                    break;

                case TYPE_SELECTION:
                    editor = e.Editor as XPTable.Editors.ComboBoxCellEditor;
                    requestedType = editor.SelectedKey;
                    typeSelection = m_tmExportOptions[e.Row, TYPE_COLUMN].SelectedKey;
                    // This reads the item key edited in column 2, not column 3, so the check below
                    // uses the item twice for this column.
                    valueType = editor.SelectedKey;
                    break;

                default:
                    // Covers edits to column 0 and column 3; all three values come from the cells
                    // as stored.
                    requestedType = m_tmExportOptions[e.Row, TYPE_SELECTION].SelectedKey;
                    typeSelection = m_tmExportOptions[e.Row, TYPE_COLUMN].SelectedKey;
                    valueType = m_tmExportOptions[e.Row, VALUE_TYPE].SelectedKey;
                    break;
            }

            // A true value from the early branch is kept; otherwise the type, item and value type
            // must all be non-empty.
            enabled = enabled || ((requestedType != string.Empty) && (typeSelection != string.Empty) &&
                (valueType != string.Empty));

            // Re-evaluated after every edit, so clearing a value turns the button off again.
            m_tmExportOptions[e.Row, ADD_BUTTON_COLUMN].Enabled = enabled;
        }

        /// <summary>
        /// Disables the clicked row's button before appending a fresh row, so each row can add only
        /// one successor.
        /// </summary>
        private void m_lvExportOptions_CellButtonClicked(object sender, XPTable.Events.CellButtonEventArgs e)
        {
            // The row index comes from the clicked cell, so only that row's button is turned off.
            m_tmExportOptions[e.Cell.Row.Index, ADD_BUTTON_COLUMN].Enabled = false;
            m_tmExportOptions.Rows.Add(this.CreateEmptyRow());
        }

        private void m_cmbEmployeeFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_cmbEmployeeTo.Enabled = m_cmbEmployeeFrom.SelectedIndex != 0;
        }

        private void m_cmbDepartmentFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule as the employee combos, using the department placeholders.
            m_cmbDepartmentTo.Enabled = m_cmbDepartmentFrom.SelectedIndex != 0;
        }

        private void m_cmbCentreFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule as the employee combos, using the centre placeholders.
            m_cmbCentreTo.Enabled = m_cmbCentreFrom.SelectedIndex != 0;
        }
        #endregion

        #region Inicializar

        /// <summary>
        /// These indexes must match the order of the columns passed to
        /// m_cmExportOptions.Columns.AddRange in InitializeComponent.
        /// </summary>
        private const int EQUIVALENCE_COLUMN = 0;
        private const int TYPE_COLUMN = 1;
        private const int TYPE_SELECTION = 2;
        private const int VALUE_TYPE = 3;
        private const int ADD_BUTTON_COLUMN = 4;

        /// <summary>
        /// Stored as strings because they are compared with cell SelectedKey values, which
        /// BeginEditing sets from these same constants.
        /// </summary>
        private const string TOTAL_ATTENDANCE = "0";
        private const string STANDARD_HOURS = "1";
        private const string ACCRUAL = "2";
        private const string PAYROLL_ITEM = "3";

        /// <summary>
        /// Instance of the form.
        /// </summary>
        private static frmArtSoftExport m_instance;

        /// <summary>
        /// Container for designer components; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DrasaNix.LiteGroup m_cmbSelection;
        private System.Windows.Forms.Label m_lblDateFrom;
        private DrasaNix.LiteDateTimePicker m_cmbDateTo;
        private DrasaNix.LiteDateTimePicker m_cmbDateFrom;
        private System.Windows.Forms.Label m_lblDateTo;
        private DrasaNix.LiteComboBox m_cmbEmployeeTo;
        private DrasaNix.LiteComboBox m_cmbEmployeeFrom;
        private System.Windows.Forms.Label m_lblEmployeeTo;
        private System.Windows.Forms.Label m_lblEmployeeFrom;
        private DrasaNix.LiteTable m_lvExportOptions;
        private XPTable.Models.ColumnModel m_cmExportOptions;
        private XPTable.Models.TableModel m_tmExportOptions;
        private XPTable.Models.TextColumn chExportCode;
        private XPTable.Models.ComboBoxColumn chTypeSelection;
        private XPTable.Models.ComboBoxColumn chSelection;
        private XPTable.Models.ButtonColumn chEquivalenceAdd;
        private DrasaNix.LiteComboBox m_cmbCentreFrom;
        private DrasaNix.LiteComboBox m_cmbDepartmentFrom;
        private System.Windows.Forms.Label m_lblFromCentre;
        private System.Windows.Forms.Label m_lblFromDepartment;
        /// <summary>
        /// Save dialog whose filter offers only *.asc files; AcceptMethod reads its FileName.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog m_sfExportFile;
        private DrasaNix.LiteComboBox m_cmbDepartmentTo;
        private System.Windows.Forms.Label m_lblToDepartment;
        private DrasaNix.LiteComboBox m_cmbCentreTo;
        private System.Windows.Forms.Label m_lblToCentre;
        /// <summary>
        /// Fourth column in the AddRange order, so it is the VALUE_TYPE column read by
        /// GetValueType.
        /// </summary>
        private XPTable.Models.ComboBoxColumn m_chTipo;
        #endregion

        #region Clean Methods
        /// <summary>
        /// Releases the designer components on an explicit dispose, then lets the base form dispose
        /// its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArtSoftExport));
            this.m_cmbSelection = new DrasaNix.LiteGroup();
            this.m_cmbCentreTo = new DrasaNix.LiteComboBox();
            this.m_cmbCentreFrom = new DrasaNix.LiteComboBox();
            this.m_cmbDepartmentTo = new DrasaNix.LiteComboBox();
            this.m_cmbDepartmentFrom = new DrasaNix.LiteComboBox();
            this.m_cmbEmployeeTo = new DrasaNix.LiteComboBox();
            this.m_cmbEmployeeFrom = new DrasaNix.LiteComboBox();
            this.m_lblToCentre = new System.Windows.Forms.Label();
            this.m_lblToDepartment = new System.Windows.Forms.Label();
            this.m_lblFromCentre = new System.Windows.Forms.Label();
            this.m_lblFromDepartment = new System.Windows.Forms.Label();
            this.m_lblDateTo = new System.Windows.Forms.Label();
            this.m_lblEmployeeTo = new System.Windows.Forms.Label();
            this.m_lblEmployeeFrom = new System.Windows.Forms.Label();
            this.m_lblDateFrom = new System.Windows.Forms.Label();
            this.m_cmbDateTo = new DrasaNix.LiteDateTimePicker();
            this.m_cmbDateFrom = new DrasaNix.LiteDateTimePicker();
            this.m_lvExportOptions = new DrasaNix.LiteTable();
            this.m_cmExportOptions = new XPTable.Models.ColumnModel();
            this.chExportCode = new XPTable.Models.TextColumn();
            this.chTypeSelection = new XPTable.Models.ComboBoxColumn();
            this.chSelection = new XPTable.Models.ComboBoxColumn();
            this.m_chTipo = new XPTable.Models.ComboBoxColumn();
            this.chEquivalenceAdd = new XPTable.Models.ButtonColumn();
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
            this.m_cmdCancel.Location = new System.Drawing.Point(785, 365);
            // 
            // m_cmdAccept
            // 
            this.m_cmdAccept.Corners.BottomLeft = 3;
            this.m_cmdAccept.Corners.BottomRight = 3;
            this.m_cmdAccept.Corners.TopLeft = 3;
            this.m_cmdAccept.Corners.TopRight = 3;
            this.m_cmdAccept.Location = new System.Drawing.Point(675, 365);
            // 
            // m_cmbSelection
            // 
            this.m_cmbSelection.Controls.Add(this.m_cmbCentreTo);
            this.m_cmbSelection.Controls.Add(this.m_cmbCentreFrom);
            this.m_cmbSelection.Controls.Add(this.m_cmbDepartmentTo);
            this.m_cmbSelection.Controls.Add(this.m_cmbDepartmentFrom);
            this.m_cmbSelection.Controls.Add(this.m_cmbEmployeeTo);
            this.m_cmbSelection.Controls.Add(this.m_cmbEmployeeFrom);
            this.m_cmbSelection.Controls.Add(this.m_lblToCentre);
            this.m_cmbSelection.Controls.Add(this.m_lblToDepartment);
            this.m_cmbSelection.Controls.Add(this.m_lblFromCentre);
            this.m_cmbSelection.Controls.Add(this.m_lblFromDepartment);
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
            this.m_cmbSelection.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_cmbSelection.HeaderSize = 16;
            this.m_cmbSelection.Icon = null;
            this.m_cmbSelection.Location = new System.Drawing.Point(5, 5);
            this.m_cmbSelection.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_cmbSelection.Name = "m_cmbSelection";
            this.m_cmbSelection.Size = new System.Drawing.Size(425, 353);
            this.m_cmbSelection.TabIndex = 12;
            this.m_cmbSelection.Text = "Selección";
            this.m_cmbSelection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cmbCentreTo
            // 
            this.m_cmbCentreTo.DbField = null;
            this.m_cmbCentreTo.DroppedDown = false;
            this.m_cmbCentreTo.IsDbNullable = false;
            this.m_cmbCentreTo.Location = new System.Drawing.Point(94, 142);
            this.m_cmbCentreTo.MaxDropDownItems = 8;
            this.m_cmbCentreTo.Name = "m_cmbCentreTo";
            this.m_cmbCentreTo.SelectedIndex = -1;
            this.m_cmbCentreTo.SelectedItem = null;
            this.m_cmbCentreTo.Size = new System.Drawing.Size(325, 20);
            this.m_cmbCentreTo.TabIndex = 17;
            this.m_cmbCentreTo.ToolTipText = null;
            // 
            // m_cmbCentreFrom
            // 
            this.m_cmbCentreFrom.DbField = null;
            this.m_cmbCentreFrom.DroppedDown = false;
            this.m_cmbCentreFrom.IsDbNullable = false;
            this.m_cmbCentreFrom.Location = new System.Drawing.Point(94, 118);
            this.m_cmbCentreFrom.MaxDropDownItems = 8;
            this.m_cmbCentreFrom.Name = "m_cmbCentreFrom";
            this.m_cmbCentreFrom.SelectedIndex = -1;
            this.m_cmbCentreFrom.SelectedItem = null;
            this.m_cmbCentreFrom.Size = new System.Drawing.Size(325, 20);
            this.m_cmbCentreFrom.TabIndex = 17;
            this.m_cmbCentreFrom.ToolTipText = null;
            this.m_cmbCentreFrom.SelectedIndexChanged += new System.EventHandler(this.m_cmbCentreFrom_SelectedIndexChanged);
            // 
            // m_cmbDepartmentTo
            // 
            this.m_cmbDepartmentTo.DbField = null;
            this.m_cmbDepartmentTo.DroppedDown = false;
            this.m_cmbDepartmentTo.IsDbNullable = false;
            this.m_cmbDepartmentTo.Location = new System.Drawing.Point(94, 94);
            this.m_cmbDepartmentTo.MaxDropDownItems = 8;
            this.m_cmbDepartmentTo.Name = "m_cmbDepartmentTo";
            this.m_cmbDepartmentTo.SelectedIndex = -1;
            this.m_cmbDepartmentTo.SelectedItem = null;
            this.m_cmbDepartmentTo.Size = new System.Drawing.Size(325, 20);
            this.m_cmbDepartmentTo.TabIndex = 17;
            this.m_cmbDepartmentTo.ToolTipText = null;
            // 
            // m_cmbDepartmentFrom
            // 
            this.m_cmbDepartmentFrom.DbField = null;
            this.m_cmbDepartmentFrom.DroppedDown = false;
            this.m_cmbDepartmentFrom.IsDbNullable = false;
            this.m_cmbDepartmentFrom.Location = new System.Drawing.Point(94, 70);
            this.m_cmbDepartmentFrom.MaxDropDownItems = 8;
            this.m_cmbDepartmentFrom.Name = "m_cmbDepartmentFrom";
            this.m_cmbDepartmentFrom.SelectedIndex = -1;
            this.m_cmbDepartmentFrom.SelectedItem = null;
            this.m_cmbDepartmentFrom.Size = new System.Drawing.Size(325, 20);
            this.m_cmbDepartmentFrom.TabIndex = 17;
            this.m_cmbDepartmentFrom.ToolTipText = null;
            this.m_cmbDepartmentFrom.SelectedIndexChanged += new System.EventHandler(this.m_cmbDepartmentFrom_SelectedIndexChanged);
            // 
            // m_cmbEmployeeTo
            // 
            this.m_cmbEmployeeTo.DbField = null;
            this.m_cmbEmployeeTo.DroppedDown = false;
            this.m_cmbEmployeeTo.IsDbNullable = false;
            this.m_cmbEmployeeTo.Location = new System.Drawing.Point(94, 46);
            this.m_cmbEmployeeTo.MaxDropDownItems = 8;
            this.m_cmbEmployeeTo.Name = "m_cmbEmployeeTo";
            this.m_cmbEmployeeTo.SelectedIndex = -1;
            this.m_cmbEmployeeTo.SelectedItem = null;
            this.m_cmbEmployeeTo.Size = new System.Drawing.Size(325, 20);
            this.m_cmbEmployeeTo.TabIndex = 17;
            this.m_cmbEmployeeTo.ToolTipText = null;
            // 
            // m_cmbEmployeeFrom
            // 
            this.m_cmbEmployeeFrom.DbField = null;
            this.m_cmbEmployeeFrom.DroppedDown = false;
            this.m_cmbEmployeeFrom.IsDbNullable = false;
            this.m_cmbEmployeeFrom.Location = new System.Drawing.Point(94, 22);
            this.m_cmbEmployeeFrom.MaxDropDownItems = 8;
            this.m_cmbEmployeeFrom.Name = "m_cmbEmployeeFrom";
            this.m_cmbEmployeeFrom.SelectedIndex = -1;
            this.m_cmbEmployeeFrom.SelectedItem = null;
            this.m_cmbEmployeeFrom.Size = new System.Drawing.Size(325, 20);
            this.m_cmbEmployeeFrom.TabIndex = 17;
            this.m_cmbEmployeeFrom.ToolTipText = null;
            this.m_cmbEmployeeFrom.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmployeeFrom_SelectedIndexChanged);
            // 
            // m_lblToCentre
            // 
            this.m_lblToCentre.AutoSize = true;
            this.m_lblToCentre.Location = new System.Drawing.Point(4, 145);
            this.m_lblToCentre.Name = "m_lblToCentre";
            this.m_lblToCentre.Size = new System.Drawing.Size(59, 13);
            this.m_lblToCentre.TabIndex = 15;
            this.m_lblToCentre.Text = "Até centro:";
            // 
            // m_lblToDepartment
            // 
            this.m_lblToDepartment.AutoSize = true;
            this.m_lblToDepartment.Location = new System.Drawing.Point(4, 97);
            this.m_lblToDepartment.Name = "m_lblToDepartment";
            this.m_lblToDepartment.Size = new System.Drawing.Size(94, 13);
            this.m_lblToDepartment.TabIndex = 15;
            this.m_lblToDepartment.Text = "Até departamento:";
            // 
            // m_lblFromCentre
            // 
            this.m_lblFromCentre.AutoSize = true;
            this.m_lblFromCentre.Location = new System.Drawing.Point(4, 121);
            this.m_lblFromCentre.Name = "m_lblFromCentre";
            this.m_lblFromCentre.Size = new System.Drawing.Size(57, 13);
            this.m_lblFromCentre.TabIndex = 15;
            this.m_lblFromCentre.Text = "De centro:";
            // 
            // m_lblFromDepartment
            // 
            this.m_lblFromDepartment.AutoSize = true;
            this.m_lblFromDepartment.Location = new System.Drawing.Point(4, 73);
            this.m_lblFromDepartment.Name = "m_lblFromDepartment";
            this.m_lblFromDepartment.Size = new System.Drawing.Size(92, 13);
            this.m_lblFromDepartment.TabIndex = 15;
            this.m_lblFromDepartment.Text = "De departamento:";
            // 
            // m_lblDateTo
            // 
            this.m_lblDateTo.AutoSize = true;
            this.m_lblDateTo.Location = new System.Drawing.Point(223, 169);
            this.m_lblDateTo.Name = "m_lblDateTo";
            this.m_lblDateTo.Size = new System.Drawing.Size(68, 13);
            this.m_lblDateTo.TabIndex = 16;
            this.m_lblDateTo.Text = "Hasta fecha:";
            // 
            // m_lblEmployeeTo
            // 
            this.m_lblEmployeeTo.AutoSize = true;
            this.m_lblEmployeeTo.Location = new System.Drawing.Point(4, 49);
            this.m_lblEmployeeTo.Name = "m_lblEmployeeTo";
            this.m_lblEmployeeTo.Size = new System.Drawing.Size(82, 13);
            this.m_lblEmployeeTo.TabIndex = 15;
            this.m_lblEmployeeTo.Text = "Até empregado:";
            // 
            // m_lblEmployeeFrom
            // 
            this.m_lblEmployeeFrom.AutoSize = true;
            this.m_lblEmployeeFrom.Location = new System.Drawing.Point(4, 25);
            this.m_lblEmployeeFrom.Name = "m_lblEmployeeFrom";
            this.m_lblEmployeeFrom.Size = new System.Drawing.Size(80, 13);
            this.m_lblEmployeeFrom.TabIndex = 15;
            this.m_lblEmployeeFrom.Text = "De empregado:";
            // 
            // m_lblDateFrom
            // 
            this.m_lblDateFrom.AutoSize = true;
            this.m_lblDateFrom.Location = new System.Drawing.Point(4, 169);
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
            this.m_cmbDateTo.Location = new System.Drawing.Point(297, 166);
            this.m_cmbDateTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateTo.Name = "m_cmbDateTo";
            this.m_cmbDateTo.NotNullFormat = null;
            this.m_cmbDateTo.NullValueString = "dd/MM/yyyy";
            this.m_cmbDateTo.Size = new System.Drawing.Size(122, 20);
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
            this.m_cmbDateFrom.Location = new System.Drawing.Point(94, 166);
            this.m_cmbDateFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.m_cmbDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.m_cmbDateFrom.Name = "m_cmbDateFrom";
            this.m_cmbDateFrom.NotNullFormat = null;
            this.m_cmbDateFrom.NullValueString = "dd/MM/yyyy";
            this.m_cmbDateFrom.Size = new System.Drawing.Size(122, 20);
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
            this.m_lvExportOptions.Location = new System.Drawing.Point(436, 5);
            this.m_lvExportOptions.Name = "m_lvExportOptions";
            this.m_lvExportOptions.NoItemsText = "";
            this.m_lvExportOptions.Size = new System.Drawing.Size(454, 353);
            this.m_lvExportOptions.TabIndex = 13;
            this.m_lvExportOptions.TableModel = this.m_tmExportOptions;
            this.m_lvExportOptions.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvExportOptions_EditingStopped);
            this.m_lvExportOptions.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvExportOptions_BeginEditing);
            this.m_lvExportOptions.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvExportOptions_CellButtonClicked);
            // 
            // m_cmExportOptions
            // 
            this.m_cmExportOptions.Columns.AddRange(new XPTable.Models.Column[] {
            this.chExportCode,
            this.chTypeSelection,
            this.chSelection,
            this.m_chTipo,
            this.chEquivalenceAdd});
            // 
            // chExportCode
            // 
            this.chExportCode.CanChangeVisibility = false;
            this.chExportCode.DataType = XPTable.Editors.Input.Text;
            this.chExportCode.IsNullable = false;
            this.chExportCode.MaximumWidth = 140;
            this.chExportCode.MaxLength = 255;
            this.chExportCode.MinimumWidth = 90;
            this.chExportCode.Separator = XPTable.Editors.Character.Comma;
            this.chExportCode.Sortable = false;
            this.chExportCode.Text = "Equivalencia";
            this.chExportCode.Width = 90;
            // 
            // chTypeSelection
            // 
            this.chTypeSelection.CanChangeVisibility = false;
            this.chTypeSelection.MaximumWidth = 130;
            this.chTypeSelection.MinimumWidth = 100;
            this.chTypeSelection.Sortable = false;
            this.chTypeSelection.Text = "Tipo de dado";
            this.chTypeSelection.Width = 100;
            // 
            // chSelection
            // 
            this.chSelection.CanChangeVisibility = false;
            this.chSelection.MaximumWidth = 180;
            this.chSelection.MinimumWidth = 125;
            this.chSelection.Sortable = false;
            this.chSelection.Text = "Selecção";
            this.chSelection.Width = 140;
            // 
            // m_chTipo
            // 
            this.m_chTipo.CanChangeVisibility = false;
            this.m_chTipo.MaximumWidth = 75;
            this.m_chTipo.MinimumWidth = 75;
            this.m_chTipo.Text = "Tipo de valor";
            // 
            // chEquivalenceAdd
            // 
            this.chEquivalenceAdd.CanChangeVisibility = false;
            this.chEquivalenceAdd.MaximumWidth = 25;
            this.chEquivalenceAdd.MinimumWidth = 25;
            this.chEquivalenceAdd.Sortable = false;
            this.chEquivalenceAdd.Text = "";
            this.chEquivalenceAdd.Width = 25;
            // 
            // m_sfExportFile
            // 
            this.m_sfExportFile.Filter = "(*.asc)|*.asc";
            // 
            // frmArtSoftExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 395);
            this.Controls.Add(this.m_cmbSelection);
            this.Controls.Add(this.m_lvExportOptions);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmArtSoftExport";
            this.Text = "Exportación de datos";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmExportacion_LoadComplete);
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
