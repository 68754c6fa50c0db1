/*
 * Defines column models for Croatian report layouts: a base model with 18 default slots, and two
 * variants with 10 lettered slots and 23 numbered slots that also offer daily and weekly break
 * columns. Each constructor fills both the working list and the default list with empty
 * placeholder columns of type None, taken from GetCroatianDefaultColumn for positions 1 to
 * MaxColumns. Both members are virtual, so the base constructor already uses a variant's values.
 * Columns are then filled by type through LoadColumnsFromType or from saved report rows through
 * LoadColumnsFromReport. RemoveColumn, SortUpColumn and SortDownColumn edit slots in place, and
 * each one ends by passing the list to OnSortedColumns.
 */
using System;
using System.Text;
using System.Data;
using TelneBex.Idioma;
using System.Collections.Generic;
using BD;
using TelneBex.Reports;

namespace TelneBex.Reports
{
    /// <summary>
    /// Croatian Report column model
    /// </summary>
    public class CroatianColumnModel : GeneralColumnModel
    {
        /// <summary>
        /// Number of placeholder slots that LoadCroatianDefaultColumns creates. The variants'
        /// overrides replace this value even while this class's constructor is running.
        /// </summary>
        protected override int MaxColumns { get { return 18; } }
        /// <summary>
        ///   Initializes a new instance of the CroatianColumnModel
        /// </summary>
        /// <param name = "companyId"></param>
        /// <param name = "ownerId"></param>
        public CroatianColumnModel(string companyId, string ownerId)
            : base(companyId, ownerId)
        {
            // Runs after the base constructor, so it adds to whatever the lists already hold.
            // GetCroatianDefaultColumn and MaxColumns resolve here to the most derived overrides.
            LoadCroatianDefaultColumns();
        }
        #region implemented members of IReportColumnModel
        /// <summary>
        /// Loads the columns from the type.
        /// </summary>
        /// <param name="type">The type.</param>
        public override void LoadColumnsFromType(ReportColumnType type)
        {
            // Maps a column type to its loader and passes the loader's result to
            // OnLoadColumnsFromType. Only the six listed types and All are accepted.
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
                    // All is built as one list: a None entry named and valued with Texts.None
                    // comes first, then the six type loaders in the same order as the cases above.
                    List<ReportColumn> all = new List<ReportColumn>();
                    all.Add(new ReportColumn() { Name = Texts.None, Info = new ReportColumnInfo() { Type = ReportColumnType.None, Value = Texts.None } });
                    all.AddRange(LoadAccrualColumns());
                    all.AddRange(LoadPayrollColumns());
                    all.AddRange(LoadBalanceColumns());
                    all.AddRange(LoadStandardHours());
                    all.AddRange(LoadTotalAttendanceColumns());
                    all.AddRange(LoadAllFormulasFromDatabase());
                    OnLoadColumnsFromType(all);
                    break;
                default:
                    // Any type not listed above ends here, including None itself.
                    throw new ArgumentException(Texts.TypeNotContemplated);
            }
        }

        /// <summary>
        /// Loads the columns from report.
        /// </summary>
        protected override void LoadColumnsFromReport()
        {
            // Reads the saved columns of the current report for this company and rebuilds both the
            // working list and the default list from them.
            IDB bd = IDB.Create();
            // Doubles single quotes because the id is placed between quotes in the SQL text; for
            // example, an id of ab'c becomes ab''c.
            string reportId = string.Format("{0}", m_reportId).Replace("'", "''");
            // The company id is appended to the table name, so company 01 reads from
            // LISTADOS_COLUMNAS01.
            string query = string.Format("SELECT * FROM LISTADOS_COLUMNAS{0} WHERE IdListado = '{1}'", m_companyId, reportId);
            bd.Query(query);
            // Both lists are cleared only when the report has saved rows. With no rows, the
            // default placeholder columns stay and are passed on unchanged.
            if (bd.HasRows)
            {
                m_columnList.Clear();
                m_defaultColumnList.Clear();
            }
            // Each row carries a slot's name, type text, value and order in the Nombre, Tipo,
            // Valor and Orden fields.
            while (bd.Read())
            {
                // CreateColumn is called once per list, so the working list and the default list
                // each get their own CreateColumn result for the same row.
                m_columnList.Add(CreateColumn(bd.GetString("Nombre"), bd.GetString("Tipo"), bd.GetString("Valor"), bd.GetInt("Orden")));
                m_defaultColumnList.Add(CreateColumn(bd.GetString("Nombre"), bd.GetString("Tipo"), bd.GetString("Valor"), bd.GetInt("Orden")));
            }
            bd.CloseReader();
            // Errors are checked only after the reader is closed, so rows read before a failure
            // are already in both lists when the exception is thrown.
            if (bd.HasErrors)
                throw new Exception(BD.IDB.Err.Description);
            // The loaded list is handed on only when no error was reported.
            OnLoadColumnsFromDatabase(m_columnList);
        }
        #endregion

        /// <summary>
        /// Gets the croatian default column.
        /// </summary>
        protected virtual ReportColumn GetCroatianDefaultColumn(int pos)
        {
            ReportColumn column;
            // Builds the empty placeholder for a 1-based position. Positions 1 to 5 are named 3,
            // 3a, 3b, 3c and 3d, and later positions are named pos - 2, so position 6 is 4 and
            // position 18 is 16. Order always equals pos, and the type is None with an empty
            // value.
            switch (pos)
            {
                case 1:
                    column = CreateColumn("3", ReportColumnType.None.ToString(), string.Empty, 1);
                    break;
                case 2:
                    column = CreateColumn("3a", ReportColumnType.None.ToString(), string.Empty, 2);
                    break;
                case 3:
                    column = CreateColumn("3b", ReportColumnType.None.ToString(), string.Empty, 3);
                    break;
                case 4:
                    column = CreateColumn("3c", ReportColumnType.None.ToString(), string.Empty, 4);
                    break;
                case 5:
                    column = CreateColumn("3d", ReportColumnType.None.ToString(), string.Empty, 5);
                    break;
                default:
                    // Covers positions 6 to 18 for this class; for example, position 10 becomes
                    // the column named 8 with Order 10.
                    column = CreateColumn((pos - 2).ToString(), ReportColumnType.None.ToString(), string.Empty, pos);
                    break;
            }
            return column;
        }

        /// <summary>
        /// Loads the croatian default columns.
        /// </summary>
        protected void LoadCroatianDefaultColumns()
        {
            // For positions 1 to MaxColumns, inserts the placeholder at index pos - 1 unless that
            // list already has a column of the same name; each list is checked on its own. When a
            // name is missing, Insert needs the list to hold at least i items, or it throws
            // ArgumentOutOfRangeException. Starting from an empty list, each insert adds one item,
            // so indexes 0 to 17 fill in order. Running the loop again adds nothing, because every
            // name is then found.
            for (int i = 0; i < MaxColumns; i++)
            {
                ReportColumn aux = GetCroatianDefaultColumn(i + 1);                
                // The match is by Name only, so a saved column that carries a default name keeps
                // its place and its content.
                if (m_columnList.FindIndex((x) => x.Name == aux.Name) == -1)                
                    m_columnList.Insert(i, aux);
                if (m_defaultColumnList.FindIndex((x) => x.Name == aux.Name) == -1)                
                    m_defaultColumnList.Insert(i, aux);
            }
        }
        /// <summary>
        /// Clears all data.
        /// </summary>
        public override void ClearAllData()
        {
            base.ClearAllData();
            // Reinserts any default placeholders whose names are missing after the base clear, at
            // their slot indexes.
            LoadCroatianDefaultColumns();
        }
        /// <summary>
        /// Removes the column.
        /// </summary>
        /// <param name="column">The column.</param>
        public override void RemoveColumn(ReportColumn column)
        {
            if (m_columnList != null)
            {
                // Blanks the slot whose Order matches the given column instead of deleting it: the
                // formula becomes a new ReportFormula, the type becomes None and the value is
                // emptied, so the list keeps its length and orders. If no slot has that Order,
                // nothing changes and OnSortedColumns is not called.
                int pos = FindColumn(column.Order);
                if (pos >= 0)
                {
                    ReportColumn aux = m_columnList[pos];
                    aux.Formula = new ReportFormula();
                    aux.Info.Type = ReportColumnType.None;
                    aux.Info.Value = string.Empty;
                    // The edited column is written back into the list before the change is
                    // reported.
                    m_columnList[pos] = aux;
                    OnSortedColumns(m_columnList);
                }
            }
        }
        /// <summary>
        /// Sorts up columns.
        /// </summary>
        /// <param name="position">The position.</param>
        public override void SortUpColumn(int position)
        {
            // position is 1-based. Moving up is allowed for positions 2 to Count, because position
            // 1 has no column above it.
            if (position > m_columnList.Count || position < 2)
                throw new ArgumentException(string.Format(TelneBex.Idioma.Texts.ColumnCannotBeSorted, position));
            if (m_columnList == null || m_columnList.Count == 0)
                throw new ArgumentException(TelneBex.Idioma.Texts.NoColumnsToSort);
            // Swaps indexes position - 1 and position - 2 and shifts each Order by one. With
            // position 3, the column at index 2 gets Order - 1 and moves to index 1, and the
            // column at index 1 gets Order + 1 and moves to index 2. Orders stay matched to
            // indexes only while neighbouring orders differ by exactly one.
            ReportColumn temp = m_columnList[position - 1];
            temp.Order = temp.Order -1;
            ReportColumn column = m_columnList[position - 2];
            column.Order = column.Order + 1;
            m_columnList[position - 1] = column;
            m_columnList[position - 2] = temp;
            OnSortedColumns(m_columnList);
        }
        /// <summary>
        /// Sorts down columns.
        /// </summary>
        /// <param name="position">The position.</param>
        public override void SortDownColumn(int position)
        {
            // Moving down is allowed for positions 1 to Count - 1, because the last column has
            // nothing below it.
            if (position >= m_columnList.Count || position < 1)
                throw new ArgumentException(string.Format(TelneBex.Idioma.Texts.ColumnCannotBeSorted, position));
            if (m_columnList == null || m_columnList.Count == 0)
                throw new ArgumentException(TelneBex.Idioma.Texts.NoColumnsToSort);
            // Mirrors SortUpColumn by swapping indexes position - 1 and position. With position 1,
            // index 0 gets Order + 1 and moves to index 1, and the former index 1 gets Order - 1
            // and moves to index 0.
            ReportColumn temp = m_columnList[position - 1];
            temp.Order = temp.Order + 1;
            ReportColumn column = m_columnList[position];
            column.Order = column.Order - 1;
            m_columnList[position - 1] = column;
            m_columnList[position] = temp;
            OnSortedColumns(m_columnList);
        }
    }

    /// <summary>
    /// Croatian Report column model 4
    /// </summary>
    public class CroatianColumnModel4 : CroatianColumnModel
    {
        /// <summary>
        /// Ten lettered slots. The CroatianColumnModel constructor already uses this value and this
        /// class's GetCroatianDefaultColumn, so both lists hold A to J before this constructor's
        /// body runs.
        /// </summary>
        protected override int MaxColumns { get { return 10; } }
        /// <summary>
        ///   Initializes a new instance of the CroatianColumnModel4
        /// </summary>
        /// <param name = "companyId"></param>
        /// <param name = "ownerId"></param>
        public CroatianColumnModel4(string companyId, string ownerId)
            : base(companyId, ownerId)
        {
            // This second call finds every name from A to J already present and inserts nothing.
            LoadCroatianDefaultColumns();
        }
        /// <summary>
        /// Gets the type of the column.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns> </returns>
        public override string GetColumnTypeName(ReportColumnType type)
        {
            // Returns the localized display name for a column type. Types not listed, such as
            // None, All or WorkedDays, yield string.Empty.
            string res;
            switch (type)
            {
                case ReportColumnType.Accruals:
                    res = TelneBex.Idioma.ColumnTypeTexts.Acrrual;
                    break;
                case ReportColumnType.Balance:
                    res = TelneBex.Idioma.ColumnTypeTexts.Balance;
                    break;
                case ReportColumnType.InitialBalance:
                    res = TelneBex.Idioma.ColumnTypeTexts.InitialBalance;
                    break;
                case ReportColumnType.Payroll:
                    res = TelneBex.Idioma.ColumnTypeTexts.Payroll;
                    break;
                case ReportColumnType.StandardHours:
                    res = TelneBex.Idioma.ColumnTypeTexts.StdHours;
                    break;
                case ReportColumnType.TotalAttendance:
                    res = TelneBex.Idioma.ColumnTypeTexts.TotalPresence;
                    break;
                case ReportColumnType.Formula:
                    res =TelneBex.Idioma.ColumnTypeTexts.Formula;
                    break;
                case ReportColumnType.Employee:
                    res = TelneBex.Idioma.ColumnTypeTexts.Employee;
                    break;
                case ReportColumnType.Workday:
                    res = TelneBex.Idioma.ColumnTypeTexts.Workday;
                    break;
                case ReportColumnType.DailyBreak:
                    res = TelneBex.Idioma.ColumnTypeTexts.DailyBreak;
                    break;
                case ReportColumnType.WeeklyBreak:
                    res = TelneBex.Idioma.ColumnTypeTexts.WeeklyBreak;
                    break;
                default:
                    res = string.Empty;
                    break;
            }
            return res;
        }

        #region implemented members of IReportColumnModel
        /// <summary>
        /// Loads the columns from the type.
        /// </summary>
        /// <param name="type">The type.</param>
        public override void LoadColumnsFromType(ReportColumnType type)
        {
            // Uses the same dispatch as the base model plus the daily and weekly break loaders.
            // All still gathers only the None entry and the six general loaders, without the break
            // columns.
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
                case ReportColumnType.DailyBreak:
                    OnLoadColumnsFromType(LoadDailyBreakColumns());
                    break;
                case ReportColumnType.WeeklyBreak:
                    OnLoadColumnsFromType(LoadWeeklyBreakColumns());
                    break;
                case ReportColumnType.All:
                    List<ReportColumn> all = new List<ReportColumn>();
                    all.Add(new ReportColumn() { Name = Texts.None, Info = new ReportColumnInfo() { Type = ReportColumnType.None, Value = Texts.None } });
                    all.AddRange(LoadAccrualColumns());
                    all.AddRange(LoadPayrollColumns());
                    all.AddRange(LoadBalanceColumns());
                    all.AddRange(LoadStandardHours());
                    all.AddRange(LoadTotalAttendanceColumns());
                    all.AddRange(LoadAllFormulasFromDatabase());
                    OnLoadColumnsFromType(all);
                    break;
                default:
                    throw new ArgumentException(Texts.TypeNotContemplated);
            }
        }
        #endregion

        /// <summary>
        /// Returns a one-item list holding the daily break column. Its value is the code in
        /// m_dailyBreakDef, its type is DailyBreak and its Order is -1.
        /// </summary>
        private List<ReportColumn> LoadDailyBreakColumns()
        {
            List<ReportColumn> columnList = new List<ReportColumn>();
            ReportColumn column = new ReportColumn();
            column.Name = Reporte.DailyBreak;
            column.Info.Value = CroatianColumnModel4.m_dailyBreakDef;
            column.Info.Type = ReportColumnType.DailyBreak;
            column.Order = -1;
            columnList.Add(column);
            return columnList;
        }

        /// <summary>
        /// Weekly counterpart of LoadDailyBreakColumns, using m_weeklyBreakDef and the WeeklyBreak
        /// type.
        /// </summary>
        private List<ReportColumn> LoadWeeklyBreakColumns()
        {
            List<ReportColumn> columnList = new List<ReportColumn>();
            ReportColumn column = new ReportColumn();
            column.Name = Reporte.WeeklyBreak;
            column.Info.Value = CroatianColumnModel4.m_weeklyBreakDef;
            column.Info.Type = ReportColumnType.WeeklyBreak;
            column.Order = -1;
            columnList.Add(column);
            return columnList;
        }

        /// <summary>
        /// Lists the eight types this model offers, each with its display name from
        /// GetColumnTypeName and an icon from the project resources; the two break types use the
        /// same horarios icon as TotalAttendance. OnAddTypeList receives the full list before it is
        /// returned.
        /// </summary>
        public override List<ViewColumnType> LoadColumnTypes()
        {
            List<ViewColumnType> columnTypeList = new List<ViewColumnType>();
            ViewColumnType aux;
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.Accruals;
            aux.Name = GetColumnTypeName(ReportColumnType.Accruals);
            aux.Icon = Properties.Resources.acumuladores;
            columnTypeList.Add(aux);
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.Balance;
            aux.Name = GetColumnTypeName(ReportColumnType.Balance);
            aux.Icon = Properties.Resources.acumuladores;
            columnTypeList.Add(aux);
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.Formula;
            aux.Name = GetColumnTypeName(ReportColumnType.Formula);
            aux.Icon = Properties.Resources.formula;
            columnTypeList.Add(aux);
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.Payroll;
            aux.Name = GetColumnTypeName(ReportColumnType.Payroll);
            aux.Icon = Properties.Resources.costes;
            columnTypeList.Add(aux);
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.StandardHours;
            aux.Name = GetColumnTypeName(ReportColumnType.StandardHours);
            aux.Icon = Properties.Resources.interrogacion;
            columnTypeList.Add(aux);
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.TotalAttendance;
            aux.Name = GetColumnTypeName(ReportColumnType.TotalAttendance);
            aux.Icon = Properties.Resources.horarios;
            columnTypeList.Add(aux);
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.DailyBreak;
            aux.Name = GetColumnTypeName(ReportColumnType.DailyBreak);
            aux.Icon = Properties.Resources.horarios;
            columnTypeList.Add(aux);
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.WeeklyBreak;
            aux.Name = GetColumnTypeName(ReportColumnType.WeeklyBreak);
            aux.Icon = Properties.Resources.horarios;
            columnTypeList.Add(aux);
            OnAddTypeList(columnTypeList);
            return columnTypeList;
        }
        /// <summary>
        /// Codes stored as the value of the break columns. CroatianColumnModel3 declares separate
        /// fields with the same names and text, because it derives from CroatianColumnModel rather
        /// than from this class.
        /// </summary>
        protected static string m_dailyBreakDef = "DAYBREAK";
        protected static string m_weeklyBreakDef = "WEEKBREAK";
        protected override ReportColumn GetCroatianDefaultColumn(int pos)
        {
            ReportColumn column;
            // Names positions 1 to 10 with the letters A to J, with Order equal to pos. Beyond 10
            // it falls back to pos - 2 as the base does, so position 11 would be named 9.
            switch (pos)
            {
                case 1:
                    column = CreateColumn("A", ReportColumnType.None.ToString(), string.Empty, 1);
                    break;
                case 2:
                    column = CreateColumn("B", ReportColumnType.None.ToString(), string.Empty, 2);
                    break;
                case 3:
                    column = CreateColumn("C", ReportColumnType.None.ToString(), string.Empty, 3);
                    break;
                case 4:
                    column = CreateColumn("D", ReportColumnType.None.ToString(), string.Empty, 4);
                    break;
                case 5:
                    column = CreateColumn("E", ReportColumnType.None.ToString(), string.Empty, 5);
                    break;
                case 6:
                    column = CreateColumn("F", ReportColumnType.None.ToString(), string.Empty, 6);
                    break;
                case 7:
                    column = CreateColumn("G", ReportColumnType.None.ToString(), string.Empty, 7);
                    break;
                case 8:
                    column = CreateColumn("H", ReportColumnType.None.ToString(), string.Empty, 8);
                    break;
                case 9:
                    column = CreateColumn("I", ReportColumnType.None.ToString(), string.Empty, 9);
                    break;
                case 10:
                    column = CreateColumn("J", ReportColumnType.None.ToString(), string.Empty, 10);
                    break;
                default:
                    column = CreateColumn((pos - 2).ToString(), ReportColumnType.None.ToString(), string.Empty, pos);
                    break;
            }
            return column;
        }
    }


    /// <summary>
    /// Croatian Report column model 3
    /// </summary>
    public class CroatianColumnModel3 : CroatianColumnModel
    {
        /// <summary>
        /// Twenty-three numbered slots, which the CroatianColumnModel constructor also uses through
        /// the overrides.
        /// </summary>
        protected override int MaxColumns { get { return 23; } }
        /// <summary>
        ///   Initializes a new instance of the CroatianColumnModel3
        /// </summary>
        /// <param name = "companyId"></param>
        /// <param name = "ownerId"></param>
        public CroatianColumnModel3(string companyId, string ownerId)
            : base(companyId, ownerId)
        {
            // Repeats the default load; every name is already present, so nothing is inserted.
            LoadCroatianDefaultColumns();
        }
        #region implemented members of IReportColumnModel
        protected override ReportColumn GetCroatianDefaultColumn(int pos)
        {
            // Every position is named pos + 2 with Order pos, so position 1 is named 3 and
            // position 23 is named 25.
            return CreateColumn((pos + 2).ToString(), ReportColumnType.None.ToString(), string.Empty, pos);
        }

        /// <summary>
        /// Gets the type of the column.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns> </returns>
        public override string GetColumnTypeName(ReportColumnType type)
        {
            // Same mapping as in CroatianColumnModel4; types not listed yield string.Empty.
            string res;
            switch (type)
            {
                case ReportColumnType.Accruals:
                    res = TelneBex.Idioma.ColumnTypeTexts.Acrrual;
                    break;
                case ReportColumnType.Balance:
                    res = TelneBex.Idioma.ColumnTypeTexts.Balance;
                    break;
                case ReportColumnType.InitialBalance:
                    res = TelneBex.Idioma.ColumnTypeTexts.InitialBalance;
                    break;
                case ReportColumnType.Payroll:
                    res = TelneBex.Idioma.ColumnTypeTexts.Payroll;
                    break;
                case ReportColumnType.StandardHours:
                    res = TelneBex.Idioma.ColumnTypeTexts.StdHours;
                    break;
                case ReportColumnType.TotalAttendance:
                    res = TelneBex.Idioma.ColumnTypeTexts.TotalPresence;
                    break;
                case ReportColumnType.Formula:
                    res = TelneBex.Idioma.ColumnTypeTexts.Formula;
                    break;
                case ReportColumnType.Employee:
                    res = TelneBex.Idioma.ColumnTypeTexts.Employee;
                    break;
                case ReportColumnType.Workday:
                    res = TelneBex.Idioma.ColumnTypeTexts.Workday;
                    break;
                case ReportColumnType.DailyBreak:
                    res = TelneBex.Idioma.ColumnTypeTexts.DailyBreak;
                    break;
                case ReportColumnType.WeeklyBreak:
                    res = TelneBex.Idioma.ColumnTypeTexts.WeeklyBreak;
                    break;
                default:
                    res = string.Empty;
                    break;
            }
            return res;
        }

        /// <summary>
        /// Loads the columns from the type.
        /// </summary>
        /// <param name="type">The type.</param>
        public override void LoadColumnsFromType(ReportColumnType type)
        {
            // Same dispatch as in CroatianColumnModel4, but using this class's own break loaders;
            // All again leaves out the break columns.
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
                case ReportColumnType.DailyBreak:
                    OnLoadColumnsFromType(LoadDailyBreakColumns());
                    break;
                case ReportColumnType.WeeklyBreak:
                    OnLoadColumnsFromType(LoadWeeklyBreakColumns());
                    break;
                case ReportColumnType.All:
                    List<ReportColumn> all = new List<ReportColumn>();
                    all.Add(new ReportColumn() { Name = Texts.None, Info = new ReportColumnInfo() { Type = ReportColumnType.None, Value = Texts.None } });
                    all.AddRange(LoadAccrualColumns());
                    all.AddRange(LoadPayrollColumns());
                    all.AddRange(LoadBalanceColumns());
                    all.AddRange(LoadStandardHours());
                    all.AddRange(LoadTotalAttendanceColumns());
                    all.AddRange(LoadAllFormulasFromDatabase());
                    OnLoadColumnsFromType(all);
                    break;
                default:
                    throw new ArgumentException(Texts.TypeNotContemplated);
            }
        }
        #endregion

        /// <summary>
        /// Returns a one-item daily break list built from this class's m_dailyBreakDef, with Order
        /// -1.
        /// </summary>
        private List<ReportColumn> LoadDailyBreakColumns()
        {
            List<ReportColumn> columnList = new List<ReportColumn>();
            ReportColumn column = new ReportColumn();
            column.Name = Reporte.DailyBreak;
            column.Info.Value = CroatianColumnModel3.m_dailyBreakDef;
            column.Info.Type = ReportColumnType.DailyBreak;
            column.Order = -1;
            columnList.Add(column);
            return columnList;
        }

        /// <summary>
        /// Weekly counterpart, built from this class's m_weeklyBreakDef.
        /// </summary>
        private List<ReportColumn> LoadWeeklyBreakColumns()
        {
            List<ReportColumn> columnList = new List<ReportColumn>();
            ReportColumn column = new ReportColumn();
            column.Name = Reporte.WeeklyBreak;
            column.Info.Value = CroatianColumnModel3.m_weeklyBreakDef;
            column.Info.Type = ReportColumnType.WeeklyBreak;
            column.Order = -1;
            columnList.Add(column);
            return columnList;
        }

        public override List<ViewColumnType> LoadColumnTypes()
        {
            // Offers the same eight types and icons as CroatianColumnModel4 and passes the list to
            // OnAddTypeList before returning it.
            List<ViewColumnType> columnTypeList = new List<ViewColumnType>();
            ViewColumnType aux;
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.Accruals;
            aux.Name = GetColumnTypeName(ReportColumnType.Accruals);
            aux.Icon = Properties.Resources.acumuladores;
            columnTypeList.Add(aux);
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.Balance;
            aux.Name = GetColumnTypeName(ReportColumnType.Balance);
            aux.Icon = Properties.Resources.acumuladores;
            columnTypeList.Add(aux);
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.Formula;
            aux.Name = GetColumnTypeName(ReportColumnType.Formula);
            aux.Icon = Properties.Resources.formula;
            columnTypeList.Add(aux);
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.Payroll;
            aux.Name = GetColumnTypeName(ReportColumnType.Payroll);
            aux.Icon = Properties.Resources.costes;
            columnTypeList.Add(aux);
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.StandardHours;
            aux.Name = GetColumnTypeName(ReportColumnType.StandardHours);
            aux.Icon = Properties.Resources.interrogacion;
            columnTypeList.Add(aux);
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.TotalAttendance;
            aux.Name = GetColumnTypeName(ReportColumnType.TotalAttendance);
            aux.Icon = Properties.Resources.horarios;
            columnTypeList.Add(aux);
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.DailyBreak;
            aux.Name = GetColumnTypeName(ReportColumnType.DailyBreak);
            aux.Icon = Properties.Resources.horarios;
            columnTypeList.Add(aux);
            aux = new ViewColumnType();
            aux.Type = ReportColumnType.WeeklyBreak;
            aux.Name = GetColumnTypeName(ReportColumnType.WeeklyBreak);
            aux.Icon = Properties.Resources.horarios;
            columnTypeList.Add(aux);
            OnAddTypeList(columnTypeList);
            return columnTypeList;
        }
        /// <summary>
        /// This class's own copies of the break codes, read by the loaders above through the class
        /// name.
        /// </summary>
        protected static string m_dailyBreakDef = "DAYBREAK";
        protected static string m_weeklyBreakDef = "WEEKBREAK";
    }
}
