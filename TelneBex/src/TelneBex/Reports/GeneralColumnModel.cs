/*
 * Keeps the editable column list and filter condition of one report for a company, loads candidate
 * columns and stored layouts from tables whose names end in the company id, and writes them back.
 * Loader methods build ReportColumn objects and usually also hand them to subscribers through the
 * on... events, so views update by listening rather than by polling. Editing methods keep each
 * column's Order equal to its 1-based position in the working list. A second baseline list holds
 * the last loaded or applied state, which ChangesUnsaved, CancelChanges and ApplyChanges compare
 * against and restore from. Saving uses a transaction the caller supplies: formulas first to get
 * their ids, then column rows, then the condition, then commit or rollback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using System.Data;
using BD;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TelneBex.Reports
{

    public class GeneralColumnModel : IGeneralColumnModel
    {
        /// <summary>
        /// Fixed Info.Value stored for the single total-attendance column; it identifies that
        /// column instead of a database code.
        /// </summary>
        protected const string m_totalAttendanceDef = "TATTENDANCETOTAL";
        /// <summary>
        /// Fixed Info.Value stored for the single standard-hours column built by LoadStandardHours.
        /// </summary>
        protected const string m_stdHoursDef = "STDHOURS";

        /// <summary>
        /// Working list the user edits; AddColumn, EditColumn, RemoveColumn and the sort methods
        /// change it, and SaveColumns writes it.
        /// </summary>
        protected List<ReportColumn> m_columnList;
        /// <summary>
        /// Baseline holding the columns as last loaded from the database or accepted through
        /// ApplyChanges; CancelChanges copies it back into the working list.
        /// </summary>
        protected List<ReportColumn> m_defaultColumnList;
        /// <summary>
        /// Stays null until LoadConditionFromReport, AddCondition or ClearAllData sets it, and
        /// SaveColumns reads its Formula, so one of those must run before saving.
        /// </summary>
        protected ReportCondition m_conditionalFormula;

        public bool ChangesUnsaved
        {
            get
            {
                // Compares the two lists element by element in order using ReportColumn's
                // equality, so a changed entry, a changed order or a different count each report
                // unsaved changes.
                return !m_columnList.SequenceEqual(m_defaultColumnList);
            }
        }

        public List<ReportColumn> Columns
        {
            get { return m_columnList; }
        }

        public string ReportId
        {
            get { return m_reportId; }
            set { m_reportId = value; }
        }

        /// <summary>
        /// Limit AddColumn enforces on the working list; subclasses can override it to allow a
        /// different number of columns.
        /// </summary>
        protected virtual int MaxColumns
        {
            get { return 10; }
        }

		/// <summary>
		/// Appended straight onto table names, e.g. company "01" reads ACUMULADORES01, so each
		/// company has its own set of tables.
		/// </summary>
		protected string m_companyId;
        protected string m_reportId;
        /// <summary>
        /// Written as IdUsuario on every saved formula and used to filter which formulas a non-root
        /// user can see.
        /// </summary>
        protected string m_ownerId;
        //handlers
        public event UpdateColumnTypeListHandler onAddTypeList;
        public event UpdateColumnListHandler onLoadColumnsFromDatabase;
        public event UpdateColumnListHandler onLoadColumnsFromType;
        public event UpdateColumnHandler onAddColumn;
        public event UpdateColumnHandler onEditColumn;
        public event UpdateFormula onUpdateFormula;
        public event UpdateColumnListHandler onSortedColumns;
        public event AddedCondition onAddedCondition;

        public GeneralColumnModel(string companyId, string owner)
		{
			m_companyId = companyId;
            m_defaultColumnList = new List<ReportColumn>();
            m_columnList = new List<ReportColumn>();
            m_ownerId = owner;
		}

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        protected void OnAddColumn(ReportColumn column)
        {
            // Each raiser checks for subscribers first, because raising an event with no handlers
            // attached would throw.
            if (onAddColumn != null)
                onAddColumn(this, new UpdateReportColumnEventArgs(column));
        }

        protected void OnEditColumn(ReportColumn column)
        {
            if (onEditColumn != null)
                onEditColumn(this, new UpdateReportColumnEventArgs(column));
        }

        protected void OnAddTypeList(List<ViewColumnType> types)
        {
            if (onAddTypeList != null)
                onAddTypeList(this, new UpdateColumnTypeListEventArgs(types));
        }

        protected void OnLoadColumnsFromDatabase(List<ReportColumn> columns)
        {
            if (onLoadColumnsFromDatabase != null)
                onLoadColumnsFromDatabase(this, new UpdateReportColumnListEventArgs(columns));
        }

        protected void OnLoadColumnsFromType(List<ReportColumn> columns)
        {
            if (onLoadColumnsFromType != null)
                onLoadColumnsFromType(this, new UpdateReportColumnListEventArgs(columns));
        }

        protected void OnSortedColumns(List<ReportColumn> columns)
        {
            if (onSortedColumns != null)
                onSortedColumns(this, new UpdateReportColumnListEventArgs(columns));
        }
        #region general columns
        protected List<ReportColumn> LoadAccrualColumns()
        {
            // Builds one column per accrual code of the company, sorted by code; Order -1 marks a
            // candidate not yet placed in the report.
            List<ReportColumn> accrualsList = new List<ReportColumn>();
            ReportColumn column;
            IDB dr = IDB.Create();

            dr.Query("SELECT Codigo, Descripcion FROM ACUMULADORES" + m_companyId + " ORDER BY Codigo");

            for (; dr.Read(); )
            {
                column = new ReportColumn();
                column.Name = dr.GetString("Descripcion");
                column.Info.Value = dr.GetString("Codigo");
                column.Info.Type = ReportColumnType.Accruals;
                column.Order = -1;
                accrualsList.Add(column);
            }

            dr.CloseReader();
            // Errors are checked only after the reader is closed; any error empties the list and
            // throws, so callers never get a partial list.
            if (dr.HasErrors)
            {
                accrualsList.Clear();
                throw new Exception("Error loading data");
            }

            return accrualsList;
        }

        protected string SetPeriod(Utils.Period period)
        {
            string perio;
            // Maps the three known periods to the word used in balance column names; any other
            // value, including an unknown number read from the database, gives an empty string.
            switch (period)
            {
                case Utils.Period.byWeek:
                    perio = "semanal";
                    break;
                case Utils.Period.byMonth:
                    perio = "mensual";
                    break;
                case Utils.Period.byYear:
                    perio = "anual";
                    break;
                default:
                    perio = string.Empty;
                    break;
            }
            return perio;
        }

        protected List<ReportColumn> LoadPayrollColumns()
        {
            
            // Same pattern as LoadAccrualColumns but over the company's payroll cost concepts,
            // producing Payroll-typed candidates.
            List<ReportColumn> dataList = new List<ReportColumn>();
            ReportColumn column;
            IDB dr = IDB.Create();

            dr.Query("SELECT Codigo, Descripcion FROM COSTES_CONCEPTOS" + m_companyId + " ORDER BY Codigo");
            for (; dr.Read(); )
            {
                column = new ReportColumn();
                column.Name = dr.GetString("Descripcion");
                column.Info.Value = dr.GetString("Codigo");
                column.Info.Type = ReportColumnType.Payroll;
                column.Order = -1;
                dataList.Add(column);
            }

            dr.CloseReader();
            if (dr.HasErrors)
            {
                dataList.Clear();
                throw new Exception("Error loading data");
            }

            return dataList;
        }

        protected List<ReportColumn> LoadBalanceColumns()
        {
            List<ReportColumn> dataList = new List<ReportColumn>();
            ReportColumn column;
            IDB dr = IDB.Create();

            // DISTINCT keeps one row per accrual and period pair, since several balance profiles
            // can share the same accrual and period.
            dr.Query(string.Format("SELECT DISTINCT p.IdAcumulador, a.Descripcion, p.Periodo FROM PERFILES_SALDOS{0} p INNER JOIN ACUMULADORES{0} a on a.Codigo = p.IdAcumulador ORDER BY IdAcumulador", m_companyId));
            for (; dr.Read(); )
            {
                // Each row yields two candidates, a Balance and an InitialBalance column, with the
                // same Value; only Info.Type tells them apart.
                column = new ReportColumn();
                column.Name = string.Format(TelneBex.Idioma.Reporte.AccrualBalance,
                    SetPeriod((Utils.Period)dr.GetInt("Periodo")), dr.GetString("IdAcumulador"), dr.GetString("Descripcion"));
                // Value packs the accrual code and period number separated by a semicolon, e.g.
                // accrual "7" with period 1 gives "7;1".
                column.Info.Value = string.Format("{0};{1}", dr.GetString("IdAcumulador"), dr.GetInt("Periodo"));
                column.Info.Type = ReportColumnType.Balance;
                column.Order = -1;
                dataList.Add(column);

                column = new ReportColumn();
                column.Name = string.Format(TelneBex.Idioma.Reporte.InitialAccrualBalance,
                    SetPeriod((Utils.Period)dr.GetInt("Periodo")), dr.GetString("IdAcumulador"), dr.GetString("Descripcion"));
                column.Info.Value = string.Format("{0};{1}", dr.GetString("IdAcumulador"), dr.GetInt("Periodo"));
                column.Info.Type = ReportColumnType.InitialBalance;
                column.Order = -1;
                dataList.Add(column);
            }

            dr.CloseReader();
            if (dr.HasErrors)
            {
                dataList.Clear();
                throw new Exception("Error loading data");
            }

            return dataList;
        }

        protected List<ReportColumn> LoadStandardHours()
        {
            // Standard hours have no database source, so the candidate list is always this one
            // fixed column.
            List<ReportColumn> list = new List<ReportColumn>();
            ReportColumn column;
            column = new ReportColumn();
            column.Name = TelneBex.Idioma.Reporte.StdHours;
            column.Info.Value = m_stdHoursDef;
            column.Info.Type = ReportColumnType.StandardHours;
            column.Order = -1;
            list.Add(column);            

            return list;
        }

        protected List<ReportColumn> LoadTotalAttendanceColumns()
        {
            // Total attendance is likewise a single fixed column identified by
            // m_totalAttendanceDef.
            List<ReportColumn> list = new List<ReportColumn>();
            ReportColumn column;
            column = new ReportColumn();
            column.Name = TelneBex.Idioma.Reporte.AttendanceTotal;
            column.Info.Value = m_totalAttendanceDef;
            column.Info.Type = ReportColumnType.TotalAttendance;
            column.Order = -1;
            list.Add(column);
            return list;
        }

        protected void LoadFormulas()
        {
            // Collects the Formula-typed columns already in the working list and raises
            // onLoadColumnsFromType with them; a null working list gives an empty list.
            List<ReportColumn> columns = new List<ReportColumn>();

            if (m_columnList != null)
                foreach (ReportColumn column in m_columnList)
                    if (column.Info.Type == ReportColumnType.Formula)
                        columns.Add(column);

            OnLoadColumnsFromType(columns);
        }
        #endregion

        /// <summary>
        /// Linear search for the first list index whose Order equals the given 1-based position;
        /// returns -1 when no column has that order.
        /// </summary>
        protected int FindColumn(int position)
        {
            bool found = false;
            int columnPosition = -1;
            for (int i = 0; i < m_columnList.Count && !found; i++)
                if (m_columnList[i].Order == position)
                {
                    found = true;
                    columnPosition = i;
                }
            return columnPosition;
        }

        /// <summary>
        /// Closes the gap left by a removed column by shifting every later column's Order down by
        /// one.
        /// </summary>
        protected void RefactorPositions(int deletedPosition)
        {
            int next;
            int counter = m_columnList.Count;
            if (m_columnList != null && counter > 0)
            {
                // Walks consecutive orders from the gap: with orders 1,3,4 after removing 2, order
                // 3 becomes 2 and then 4 becomes 3; once an order is not found, deletedPosition
                // jumps past the count to end the loop.
                while (deletedPosition <= counter)
                {
                    next = FindColumn(deletedPosition+1);
                    if (next == -1)
                        deletedPosition = counter+1;
                    else
                    {
                        // Reads the entry, changes it and writes it back into the list so the new
                        // Order ends up stored in the list.
                        ReportColumn updatingColumn = m_columnList[next];
                        updatingColumn.Order--;
                        m_columnList[next] = updatingColumn;

                        deletedPosition++;
                    }
                }
            }
            // Raised here after renumbering so views can redraw the list in its new order.
            OnSortedColumns(m_columnList);
        }

        #region create formulas

        /// <summary>
        /// Rebuilds a column from stored text fields; an order of -1 leaves the column's default
        /// Order, and a Formula type also loads the formula definition from the database.
        /// </summary>
        protected ReportColumn CreateColumn(string name, string type, string value, int order)
        {
            ReportColumn column = new ReportColumn();
            column.Info.Type = ParseType(type);
            column.Name = name;
            column.Info.Value = value;
            if (order != -1)
                column.Order = order;
            if (column.Info.Type == ReportColumnType.Formula)
                column.Formula = CreateFormula(value, name, ReportFormulaType.Arithmetic);
            return column;
        }

        /// <summary>
        /// Loads a formula by id from two tables: its operand columns from LISTADOS_FOR_COL and its
        /// name and expression from LISTADOS_FOR.
        /// </summary>
        protected ReportFormula CreateFormula(string value, string name, ReportFormulaType type)
        {
            ReportFormula formula = new ReportFormula();
            ReportFormulaColumn column;

            IDB dr = IDB.Create();
            formula.Name = name;
            // The value passed in is the formula id as text, converted to a number here and used
            // again as text in both queries.
            formula.FormulaId = value.ToLong();
            formula.FormulaColumns = new List<ReportFormulaColumn>();
            formula.FormulaType = type;

            dr.Query(string.Format("SELECT * FROM LISTADOS_FOR_COL{0} WHERE IdFormula = '{1}'", m_companyId, EscapeSql(value)));
            for (; dr.Read();)
            {
                    column = new ReportFormulaColumn();
                    column.Name = dr.GetString("Nombre");
                    column.Alias = dr.GetString("Alias");
                    // Operand types go through ParseType, so an unrecognised type name becomes
                    // ReportColumnType.None.
                    column.type = ParseType(dr.GetString("Tipo"));
                    column.value = dr.GetString("Valor");
                    formula.FormulaColumns.Add(column);
            }
            dr.CloseReader();
            // Database errors throw with the IDB error description instead of returning a
            // half-built formula.
            if (dr.HasErrors)
                throw new Exception(IDB.Err.Description);

            dr.Query(string.Format("SELECT Nombre, Valor FROM LISTADOS_FOR{0} WHERE Id='{1}'", m_companyId, EscapeSql(value)));
            // When the header row exists its stored name replaces the name passed in; when it does
            // not, the given name stays and Value is left unset.
            if (dr.Read())
            {
                formula.Name = dr.GetString("Nombre");
                formula.Value = dr.GetString("Valor");
            }
            dr.CloseReader();
            if (dr.HasErrors)
                throw new Exception(IDB.Err.Description);

            return formula;
        }

        /// <summary>
        /// Exact, case-sensitive match on the names SaveSingleColumn writes through the enum's
        /// ToString, so those twelve types survive a save and reload; any other text, including All
        /// or None, comes back as None.
        /// </summary>
        protected ReportColumnType ParseType(string value)
        {
            switch (value)
            {
                case "TotalAttendance":
                    return ReportColumnType.TotalAttendance;
                case "StandardHours":
                    return ReportColumnType.StandardHours;
                case "Accruals":
                    return ReportColumnType.Accruals;
                case "Balance":
                    return ReportColumnType.Balance;
                case "InitialBalance":
                    return ReportColumnType.InitialBalance;
                case "Payroll":
                    return ReportColumnType.Payroll;
                case "Employee":
                    return ReportColumnType.Employee;
                case "Workday":
                    return ReportColumnType.Workday;
                case "Formula":
                    return ReportColumnType.Formula;
                case "DailyBreak":
                    return ReportColumnType.DailyBreak;
                case "WeeklyBreak":
                    return ReportColumnType.WeeklyBreak;
                case "WorkedDays":
                    return ReportColumnType.WorkedDays;
                default:
                    return ReportColumnType.None;
            }
        }
        #endregion

        /// <summary>
        /// Localized display name for a column type; WorkedDays uses a fixed literal, and types
        /// without a case, such as DailyBreak or WeeklyBreak, get an empty string.
        /// </summary>
        public virtual string GetColumnTypeName(ReportColumnType type)
        {
            switch (type)
            {
                case ReportColumnType.Accruals:
                    return TelneBex.Idioma.ColumnTypeTexts.Acrrual;
                case ReportColumnType.Balance:
                    return TelneBex.Idioma.ColumnTypeTexts.Balance;
                case ReportColumnType.InitialBalance:
                    return TelneBex.Idioma.ColumnTypeTexts.InitialBalance;
                case ReportColumnType.Payroll:
                    return TelneBex.Idioma.ColumnTypeTexts.Payroll;
                case ReportColumnType.StandardHours:
                    return TelneBex.Idioma.ColumnTypeTexts.StdHours;
                case ReportColumnType.TotalAttendance:
                    return TelneBex.Idioma.ColumnTypeTexts.TotalPresence;
                case ReportColumnType.Formula:
                    return TelneBex.Idioma.ColumnTypeTexts.Formula;
                case ReportColumnType.Employee:
                    return TelneBex.Idioma.ColumnTypeTexts.Employee;
                case ReportColumnType.Workday:
                    return TelneBex.Idioma.ColumnTypeTexts.Workday;
                case ReportColumnType.WorkedDays:
                    return "Días trabajados";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Finds a column by its Order value, not by list index; the loop's i++ runs once more
        /// after the match, so the match sits at i - 1.
        /// </summary>
        public virtual ReportColumn GetColumn(int position)
        {
            bool found = false;
            int i = 0;
            if (m_columnList != null)
            {
                for (i = 0; i < m_columnList.Count && !found; i++)
                    if (m_columnList[i].Order == position)
                        found = true;
            }
            // A missing order or a null list both end here with NotSupportedException rather than
            // returning null.
            if (!found)
                throw new NotSupportedException("la columna no existe en el modelo");
            return m_columnList[i - 1];
        }

        public virtual List<ReportColumn> GetColumns()
        {
            // Returns the working list itself, so callers that change it change the model directly
            // without raising any event.
            return m_columnList;
        }

        public virtual List<ReportColumn> GetColumnsByType(ReportColumnType type)
        {
            // Filters the working list by type; ToList returns a new list, so adding to or
            // removing from it does not change the model.
            var founText = from x in m_columnList
                           where x.Info.Type == type
                           select x;
            return founText.ToList();
        }

        public virtual ReportCondition GetCondition()
        {
            return m_conditionalFormula;
        }

        /// <summary>
        /// Writes the whole report layout using the transaction held by dr; every path ends in
        /// either a commit or a rollback of that transaction.
        /// </summary>
        public virtual bool SaveColumns(IDB dr, string reportId, string companyId, bool newRecord)
        {
            bool result = true;
            if (m_columnList != null)
            {
                // For an existing report, all stored column rows are deleted first and then every
                // current column is inserted again, so removed columns disappear from the table.
                if (!newRecord)
                    dr.TransactionDelete(string.Format("LISTADOS_COLUMNAS{0}", companyId), string.Format("IdListado = '{0}'", EscapeSql(reportId)));
                string formulaId;
                foreach (ReportColumn c in m_columnList)
                {
                    ReportColumn column = c;
                    // Formula columns are saved before their column row, because the row's Value
                    // must hold the formula's id.
                    if (column.Info.Type == ReportColumnType.Formula)
                    {
                        // An unnamed formula takes the column's name so the stored formula is not
                        // saved without a name.
                        if (string.IsNullOrEmpty(column.Formula.Name))
                            column.Formula.Name = column.Name;
                        formulaId = SaveFormula(dr, reportId, column.Formula, companyId, newRecord);
                        // An empty id means SaveFormula failed or was not allowed; result becomes
                        // false, but the loop still goes on through the remaining columns.
                        if (formulaId != string.Empty)
                            column.Info.Value = formulaId;
                        else
                            result = false;
                    }
                    // The &= keeps any earlier failure: once result is false, a later successful
                    // save cannot set it back to true.
                    result &= SaveSingleColumn(dr, reportId, column, companyId, newRecord);
                }
            }

            // The condition is written only when every column saved and the condition has a
            // formula expression.
            if (result && m_conditionalFormula.Formula.Value != null)
                result = SaveCondition(dr, reportId, m_conditionalFormula, companyId);

            // Commit runs only when every step succeeded; a failed commit also leads to the
            // rollback below.
            if (result)
                result = dr.CommitTransaction();

            if (!result)
                dr.RollbackTransaction();

            return result;
        }

        /// <summary>
        /// Inserts or updates a formula and its operand rows, returning its id as text, or an empty
        /// string on failure or when the current user may not change it.
        /// </summary>
        protected string SaveFormula(IDB transaction, string reportId, ReportFormula formula, string companyId, bool newRecord)
        {
            bool result = false;
            string formulaId = string.Empty;
            // Only the formula's own user or a root user may write it; anyone else gets an empty
            // id without any database write.
            if (formula.UserId == ZallaTec.UserInfo.Id || ZallaTec.UserInfo.Root)
            {
                string[] columnsFormula = { "Id", "Valor", "Nombre", "Tipo", "IdUsuario" };
                string[] columnsFormulaColumns = { "IdFormula", "Nombre", "Alias", "Tipo", "Valor" };
                string[] dataFormula;

                // A nonzero FormulaId means the formula already exists, so its row is updated in
                // place by Id.
                if (formula.FormulaId != 0)
                {
                    formulaId = formula.FormulaId.ToString();
                    dataFormula = new string[] { formulaId, formula.Value, formula.Name, formula.FormulaType.ToString(), m_ownerId};
                    result = transaction.TransactionSave(string.Format("LISTADOS_FOR{0}", companyId), columnsFormula, dataFormula, string.Format("Id = '{0}'", formulaId));
                }
                else
                {
                    // New formulas get the current DateTime tick count as their id, so two
                    // formulas saved within the same tick would get the same id.
                    formulaId = DateTime.Now.Ticks.ToString();
                    dataFormula = new string[] { formulaId, formula.Value, formula.Name, formula.FormulaType.ToString(), m_ownerId };
                    result = transaction.TransactionSave(string.Format("LISTADOS_FOR{0}", companyId), columnsFormula, dataFormula);
                }

                if (result)
                {
                    string to_file = string.Format("LISTADOS_FOR_COL{0}", companyId);

                    // Existing formulas drop all their old operand rows first so the inserts below
                    // replace the whole operand set.
                    if (formula.FormulaId != 0)
                        transaction.TransactionDelete(to_file, string.Format("IdFormula = '{0}'", formulaId));

                    // The loop stops at the first failed insert; the id is then cleared below so
                    // the caller sees a failure.
                    for (int i = 0; i < formula.FormulaColumns.Count && result != false; i++)
                    {
                        ReportFormulaColumn column = formula.FormulaColumns[i];
                        result = transaction.TransactionSave(to_file, columnsFormulaColumns, new string[] { formulaId, column.Name, column.Alias.ToString(), column.type.ToString(), column.value });
                    }
                }

                if (!result)
                    formulaId = string.Empty;
            }
            return formulaId;
        }

        /// <summary>
        /// Writes one column row; Order becomes text and the type is stored by enum name, which
        /// ParseType later reads back.
        /// </summary>
        protected bool SaveSingleColumn(IDB dr, string reportId, ReportColumn column, string companyId, bool newRecord)
        {
            bool result;
            string[] columns = { "IdListado", "Orden", "Nombre", "Tipo", "Valor" };

            result = dr.TransactionSave(string.Format("LISTADOS_COLUMNAS{0}", companyId), columns, new string[] { reportId, column.Order.ToString(), column.Name, column.Info.Type.ToString(), column.Info.Value });
            return result;
        }

        /// <summary>
        /// Stores the report's filter as two LISTADOS_FILTROS rows: Condicion holds the saved
        /// formula's id and AplicarCondicion holds the apply range name.
        /// </summary>
        protected bool SaveCondition(IDB dr, string reportId, ReportCondition condition, string companyId)
        {
            const string tableName = "LISTADOS_FILTROS";
            string query;
            string resultCondition;
            string[] columns = { "IdListado", "Tipo", "Valor" };
            bool result = true;
            bool newRecord = true;
            const string conditionType = "Condicion";
            const string applyType = "AplicarCondicion";

            // Looks for an existing Condicion row to choose between inserting new filter rows and
            // updating the old ones.
            query = string.Format("SELECT Tipo from {0} WHERE IdListado = '{1}'", tableName + companyId, EscapeSql(reportId));
            dr.Query(query, true);
            // The loop stops as soon as a Condicion row is found, because one is enough to switch
            // to updating.
            for (; dr.Read() && newRecord != false; )
                if (dr.GetString("Tipo") == conditionType)
                    newRecord = false;
            dr.CloseReader();
            // The condition's formula is saved first so its id can be stored in the Condicion row.
            resultCondition = SaveFormula(dr, reportId, condition.Formula, companyId, newRecord);
            // When the formula save returns an empty id, neither filter row is written and result
            // keeps its starting value of true.
            if (resultCondition != string.Empty)
            {
                if (newRecord)
                {
                    result = dr.TransactionSave(tableName + companyId, columns, new string[] { reportId, conditionType, resultCondition });
                    if (result)
                        result = dr.TransactionSave(tableName + companyId, columns, new string[] { reportId, applyType, condition.Range.ToString() });
                }
                else
                {
                    // Updates target each row by report id and Tipo, so the Condicion and
                    // AplicarCondicion rows are updated separately.
                    result = dr.TransactionSave(tableName + companyId, columns, new string[] { reportId, conditionType, resultCondition }, string.Format("IdListado = '{0}' AND Tipo = '{1}'", EscapeSql(reportId), conditionType));
                    if (result)
                        result = dr.TransactionSave(tableName + companyId, columns, new string[] { reportId, applyType, condition.Range.ToString() }, string.Format("IdListado = '{0}' AND Tipo = '{1}'", EscapeSql(reportId), applyType));
                }
            }
            return result;
        }
        
        #region Reports/Listados
        /// <summary>
        /// Builds the six column types a user can pick from, each with its localized name and icon,
        /// in fixed order, then raises onAddTypeList and returns the same list.
        /// </summary>
        public virtual List<ViewColumnType> LoadColumnTypes()
        {
            ViewColumnType column;
            List<ViewColumnType> columns = new List<ViewColumnType>();

            column = new ViewColumnType();
            column.Type = ReportColumnType.Accruals;
            column.Name = GetColumnTypeName(ReportColumnType.Accruals);
            column.Icon = TelneBex.Properties.Resources.acumuladores;
            columns.Add(column);

            column = new ViewColumnType();
            column.Type = ReportColumnType.Balance;
            column.Name = GetColumnTypeName(ReportColumnType.Balance);
            column.Icon = TelneBex.Properties.Resources.acumuladores;
            columns.Add(column);

            column = new ViewColumnType();
            column.Type = ReportColumnType.Formula;
            column.Name = GetColumnTypeName(ReportColumnType.Formula);
            column.Icon = TelneBex.Properties.Resources.formula;
            columns.Add(column);

            column = new ViewColumnType();
            column.Type = ReportColumnType.Payroll;
            column.Name = GetColumnTypeName(ReportColumnType.Payroll);
            column.Icon = TelneBex.Properties.Resources.costes;
            columns.Add(column);

            column = new ViewColumnType();
            column.Type = ReportColumnType.StandardHours;
            column.Name = GetColumnTypeName(ReportColumnType.StandardHours);
            column.Icon = TelneBex.Properties.Resources.interrogacion;
            columns.Add(column);

            column = new ViewColumnType();
            column.Type = ReportColumnType.TotalAttendance;
            column.Name = GetColumnTypeName(ReportColumnType.TotalAttendance);
            column.Icon = TelneBex.Properties.Resources.horarios;
            columns.Add(column);

            OnAddTypeList(columns);
            return columns;
        }

        public virtual void LoadColumnsFromReport(string reportId)
        {
            // Stores the report id first because the parameterless overload reads m_reportId.
            m_reportId = reportId;
            LoadColumnsFromReport();
        }

        /// <summary>
        /// Lists stored non-Logic formulas as Formula columns; root users see every one, others
        /// only those listed for m_ownerId in FORMULAS_VISIBILIDAD.
        /// </summary>
        public virtual List<ReportColumn> LoadAllFormulasFromDatabase()
        {
            IDB dr = IDB.Create();
            string query;
            int i = 0;
            List<ReportColumn> formulaColumns = new List<ReportColumn>();
            if (ZallaTec.UserInfo.Root)
            {
                query = string.Format("SELECT * FROM LISTADOS_FOR{0} WHERE Tipo <> 'Logic'", m_companyId);
            }
            else
            {
                query = string.Format("SELECT * FROM LISTADOS_FOR{0} WHERE Tipo <> 'Logic' AND Id IN (SELECT IdConfiguracion FROM FORMULAS_VISIBILIDAD{0} WHERE IdUsuario = '{1}')", m_companyId, EscapeSql(m_ownerId));
            }
            dr.Query(query);
            // i counts rows, so the columns get orders 1, 2, 3 in read order; each CreateColumn
            // also runs the two formula queries in CreateFormula.
            for (; dr.Read(); i++)
                formulaColumns.Add(CreateColumn(dr.GetString("Nombre"), "Formula", dr.GetString("Id"), i + 1));

            dr.CloseReader();
            if (dr.HasErrors)
                throw new Exception("Error reading formulas from database");
            return formulaColumns;
        }

        /// <summary>
        /// Loads the stored layout of m_reportId into both the working list and the baseline, then
        /// raises onLoadColumnsFromDatabase.
        /// </summary>
        protected virtual void LoadColumnsFromReport()
        {
            IDB dr = IDB.Create();
            string query = string.Format("SELECT * FROM LISTADOS_COLUMNAS{0} WHERE IdListado = '{1}'", m_companyId, EscapeSql(m_reportId));

            dr.Query(query);

            // Lists are cleared only when the report has rows, so loading a report with no stored
            // columns keeps whatever columns were there before.
            if (dr.HasRows)
            {
                m_columnList.Clear();
                m_defaultColumnList.Clear();
            }

            for (; dr.Read(); )
            {
                // CreateColumn is called twice per row, so the working list and the baseline each
                // hold their own separately built column objects.
                m_columnList.Add(CreateColumn(dr.GetString("Nombre"), dr.GetString("Tipo"), dr.GetString("Valor"), dr.GetInt("Orden")));
                m_defaultColumnList.Add(CreateColumn(dr.GetString("Nombre"), dr.GetString("Tipo"), dr.GetString("Valor"), dr.GetInt("Orden")));
            }

            dr.CloseReader();
            // Errors throw after the reader closes; rows already added stay in both lists.
            if (dr.HasErrors)
                throw new Exception("Error reading data from database");

            OnLoadColumnsFromDatabase(m_columnList);
        }

        /// <summary>
        /// Re-raises onLoadColumnsFromDatabase with the current working list without reading the
        /// database, e.g. to refresh a newly attached view.
        /// </summary>
        public virtual void LoadColumns()
        {
            OnLoadColumnsFromDatabase(m_columnList);
        }

        public virtual void LoadCondition()
        {
            if (onAddedCondition != null)
                onAddedCondition(this, new UpdateReportConditionEventArgs(m_conditionalFormula));
        }

        /// <summary>
        /// Loads candidates for one type and passes them to subscribers; types without a loader,
        /// such as Employee or Workday, throw ArgumentException.
        /// </summary>
        public virtual void LoadColumnsFromType(ReportColumnType type)
        {
            switch (type)
            {
                case ReportColumnType.Accruals:
                    OnLoadColumnsFromType(LoadAccrualColumns());
                    break;
                case ReportColumnType.Payroll:
                    OnLoadColumnsFromType(LoadPayrollColumns());
                    break;
                case ReportColumnType.Balance:
                    OnLoadColumnsFromType(LoadBalanceColumns());
                    break;
                case ReportColumnType.StandardHours:
                    OnLoadColumnsFromType(LoadStandardHours());
                    break;
                case ReportColumnType.TotalAttendance:
                    OnLoadColumnsFromType(LoadTotalAttendanceColumns());
                    break;
                case ReportColumnType.Formula:
                    OnLoadColumnsFromType(LoadAllFormulasFromDatabase());
                    break;
                case ReportColumnType.All:
                    List<ReportColumn> groupedColumns = GetAllColumnTypeList();
                    OnLoadColumnsFromType(groupedColumns);
                    break;
                default:
                    throw new ArgumentException(TelneBex.Idioma.Texts.TypeNotContemplated);
            }            
        }

        /// <summary>
        /// Joins the candidates of every loadable type in fixed order; any loader that throws stops
        /// the whole list.
        /// </summary>
        protected virtual List<ReportColumn> GetAllColumnTypeList()
        {
            List<ReportColumn> groupedColumns = new List<ReportColumn>();
            groupedColumns.AddRange(LoadAccrualColumns());
            groupedColumns.AddRange(LoadPayrollColumns());
            groupedColumns.AddRange(LoadBalanceColumns());
            groupedColumns.AddRange(LoadStandardHours());
            groupedColumns.AddRange(LoadTotalAttendanceColumns());
            groupedColumns.AddRange(LoadAllFormulasFromDatabase());
            return groupedColumns;
        }

        public virtual void LoadConditionFromReport(string reportId)
        {
            // A fresh condition replaces the previous one even when the report has no filter rows.
            m_conditionalFormula = new ReportCondition();
            IDB dr = IDB.Create();
            string query = string.Format("SELECT * FROM LISTADOS_FILTROS{0} WHERE IdListado = '{1}'", m_companyId, EscapeSql(reportId));

            dr.Query(query);

            for (; dr.Read(); )
            {
                if (dr.GetString("Tipo") == "Condicion")
                    m_conditionalFormula.Formula = CreateFormula(dr.GetString("Valor"), string.Empty, ReportFormulaType.Logic);
                if (dr.GetString("Tipo") == "AplicarCondicion")
                    m_conditionalFormula.Range = (ReportConditionApplyRange)Enum.Parse(typeof(ReportConditionApplyRange), dr.GetString("Valor"));
            }

            dr.CloseReader();
            // Unlike the column loaders, database errors here show a message box instead of
            // throwing, and the event below is still raised.
            if (dr.HasErrors)
                MessageBox.Show(IDB.Err.Description, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

            if (onAddedCondition != null)
                onAddedCondition(this, new UpdateReportConditionEventArgs(m_conditionalFormula));
        }

        /// <summary>
        /// Appends a column at the end after checking the column limit and that its name is unique;
        /// a null working list makes this do nothing.
        /// </summary>
        public virtual void AddColumn(ReportColumn column)
        {
            if (m_columnList != null)
            {
                if (m_columnList.Count >= MaxColumns)
                    throw new MaximumColumnNumberException(TelneBex.Idioma.Texts.MaximumColumnNumberRaised);

                // A formula's name must also be unique among all visible stored formulas, except
                // the stored formula it already is (same FormulaId).
                if (column.Info.Type == ReportColumnType.Formula)
                {
                    List<ReportColumn> formulaColumns = LoadAllFormulasFromDatabase();
                    foreach (ReportColumn formula in formulaColumns)
                    {
                        if (column.Name == formula.Name && column.Formula.FormulaId != formula.Formula.FormulaId)
                            throw new NameExistException(string.Format(TelneBex.Idioma.Texts.ColumnNameExists, formula.Name));
                    }
                }

                foreach (ReportColumn c in m_columnList)
                    if (column.Name == c.Name)
                        throw new NameExistException(string.Format(TelneBex.Idioma.Texts.ColumnNameExists, c.Name));
                // The new Order is the next 1-based position, e.g. with three columns the new one
                // gets order 4.
                column.Order = m_columnList.Count + 1;
                m_columnList.Add(column);
                OnAddColumn(column);
            }
        }

        /// <summary>
        /// Replaces the column whose Order matches the given column's Order; the name may stay the
        /// same but must not belong to another position.
        /// </summary>
        public virtual void EditColumn(ReportColumn column)
        {
            bool found = false;
            int i = 0;
            if (m_columnList != null)
            {
                foreach (ReportColumn c in m_columnList)
                    if (column.Name == c.Name && column.Order != c.Order)
                        throw new NameExistException(string.Format(TelneBex.Idioma.Texts.ColumnNameExists, c.Name));

                for (i = 0; i < m_columnList.Count && !found; i++)
                    if (m_columnList[i].Order == column.Order)
                        found = true;
                if (found)
                {
                    // i was incremented once more after the match, so the matched column is at i -
                    // 1.
                    m_columnList[i - 1] = column;
                    OnEditColumn(column);
                }
                else
                    throw new ArgumentException(TelneBex.Idioma.Texts.ColumnNotFound);
            }
            else
                throw new ArgumentException(TelneBex.Idioma.Texts.ColumnNotFound);
        }

        /// <summary>
        /// Removes the column with the given Order and renumbers later columns so orders stay
        /// 1..Count with no gap; an unknown order changes nothing.
        /// </summary>
        public virtual void RemoveColumn(ReportColumn column)
        {
            int current;
            List<ReportColumn> columns = new List<ReportColumn>();
            columns.Add(column);
            if (m_columnList != null)
            {
                current = FindColumn(column.Order);
                if (current >= 0)
                {
                    m_columnList.RemoveAt(current);
                    RefactorPositions(column.Order);
                    OnSortedColumns(m_columnList);
                }
            }
        }

        /// <summary>
        /// position is the 1-based order of the column to move up; valid values are 2 to Count,
        /// since the first column cannot go higher.
        /// </summary>
        public virtual void SortUpColumn(int position)
        {
            if (position > m_columnList.Count || position < 2)
                throw new ArgumentException(string.Format(TelneBex.Idioma.Texts.ColumnCannotBeSorted,position));
            if (m_columnList == null || m_columnList.Count == 0)
                throw new ArgumentException(TelneBex.Idioma.Texts.NoColumnsToSort);
            // Assumes list index equals Order - 1; e.g. position 3 swaps indexes 2 and 1, giving
            // the moved column order 2 and the other order 3.
            ReportColumn downColumn = m_columnList[position - 1];
            downColumn.Order--;
            ReportColumn upColumn = m_columnList[position - 2];
            upColumn.Order++;
            m_columnList[position - 1] = upColumn;
            m_columnList[position - 2] = downColumn;
            OnSortedColumns(m_columnList);
        }

        /// <summary>
        /// Moves the column at 1-based position one step down; valid values are 1 to Count - 1,
        /// since the last column cannot go lower.
        /// </summary>
        public virtual void SortDownColumn(int position)
        {
            if (position >= m_columnList.Count || position < 1)
                throw new ArgumentException("that row cannot be sorted");
            if (m_columnList == null || m_columnList.Count == 0)
                throw new ArgumentException("There are no columns in model to sort");
            ReportColumn upColumn = m_columnList[position - 1];
            upColumn.Order++;
            ReportColumn downColumn = m_columnList[position];
            downColumn.Order--;
            m_columnList[position - 1] = downColumn;
            m_columnList[position] = upColumn;
            OnSortedColumns(m_columnList);
        }

        /// <summary>
        /// Empties both lists and installs an empty condition, which also meets SaveColumns' need
        /// for a non-null condition.
        /// </summary>
        public virtual void ClearAllData()
        {
            m_columnList.Clear();
            m_defaultColumnList.Clear();
            m_conditionalFormula = new ReportCondition();
        }
        #endregion

        /// <summary>
        /// Special method that handles condition case
        /// </summary>
        /// <param name="condition"></param>
        public void AddCondition(ReportCondition condition)
        {
            // Replaces the current condition without saving it; SaveColumns writes it later
            // through SaveCondition.
            m_conditionalFormula = condition;
            if (onAddedCondition != null)
                onAddedCondition(this, new UpdateReportConditionEventArgs(condition));
        }

        /// <summary>
        /// A formula is accepted only if the caller's pattern does not match it, it passes
        /// FormulaParser.ValidateExpression, and neither lowercase check below matches; the result
        /// also goes to onUpdateFormula.
        /// </summary>
        public virtual bool ParseFormula(string formula, string pattern)
        {
            bool result;
            Regex regex = new Regex(pattern);
            // && stops early, so ValidateExpression is not called when the caller's pattern
            // already matched.
            result = !regex.IsMatch(formula) && FormulaParser.ValidateExpression(formula);
            // Rejects any run of two or more lowercase letters or dots, e.g. "ab+1" fails because
            // of "ab".
            pattern = "([a-z.]){2,}?";
            regex = new Regex(pattern);
            result &= !regex.IsMatch(formula);
            // Rejects a lowercase letter or dot, a space, then a lowercase letter; e.g. "x y"
            // passes the previous check but fails here.
            pattern = "([a-z.][ ][a-z]){1,}?";
            regex = new Regex(pattern);
            result &= !regex.IsMatch(formula);
            if (onUpdateFormula != null)
                onUpdateFormula(this, result);
            return result;
        }

        /// <summary>
        /// Restores the baseline only when the working list differs from it.
        /// </summary>
        public void CancelIfUnsaved()
        {
            if(ChangesUnsaved)
                CancelChanges();
        }

        /// <summary>
        /// Rebuilds the working list from the baseline's entries in baseline order; does nothing
        /// when there are no unsaved changes.
        /// </summary>
        public void CancelChanges()
        {
            if(!ChangesUnsaved)
                return;
            
            m_columnList.Clear();
            foreach(ReportColumn c in m_defaultColumnList)
            {
                ReportColumn column = c;
                m_columnList.Add(column);
            }
        }

        /// <summary>
        /// Makes the working list the new baseline, so ChangesUnsaved reports false until the next
        /// edit.
        /// </summary>
        public void ApplyChanges()
        {
            m_defaultColumnList.Clear();
            foreach(ReportColumn c in m_columnList)
            {
                ReportColumn column = c;
                m_defaultColumnList.Add(column);
            }
        }
    }
}
