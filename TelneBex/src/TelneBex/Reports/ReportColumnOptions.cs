using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using BD;
using Library.ExtensionMethods;
using Utils;
using TelneBex.ChangeLog;
using System;

namespace TelneBex.Reports
{
    /// <summary>
    /// Defines if the column is returning one employees' values or the general total.
    /// Only valid when the column is returning employee values.
    /// </summary>
    public enum Breakdown
    {
        /// <summary>
        /// Retuns the total
        /// </summary>
        None,

        /// <summary>
        /// Retuns the total by day
        /// </summary>
        Daily,

        /// <summary>
        /// Retuns the total by week
        /// </summary>
        Weekly,

        /// <summary>
        /// Retuns the total by month
        /// </summary>
        Monthly,

        /// <summary>
        /// Retuns the total by year
        /// </summary>
        Yearly
    }

    /// <summary>
    /// Struct that specifies the data required for the column operations
    /// </summary>
    public struct CheckedColumn
    {
        /// <summary>
        /// Gets or sets the name of the column
        /// </summary>
        public string ColumnName;

        /// <summary>
        /// Gets or sets a value indicating if the colummn is checked
        /// </summary>
        public bool ColumnChecked;
    }

    /// <summary>
    /// Operation to perform over the columns
    /// </summary>
    public enum ColumnOperation
    {
        /// <summary>
        /// Editing a existing column
        /// </summary>
        Edit,

        /// <summary>
        /// Creating a new column
        /// </summary>
        New,

        /// <summary>
        /// Assigning a column
        /// </summary>
        Assign,

        /// <summary>
        /// Picking a column from the list, the same as Assign (the column choice form names it so)
        /// </summary>
        Selection = Assign
    }

    /// <summary>
    /// All employee custom column
    /// </summary>
    public static class EmployeeCustomColumns
    {
        /// <summary>
        /// None code
        /// </summary>
        public const string None = "00";

        /// <summary>
        /// Employee address
        /// </summary>
        public const string Address = "01";

        /// <summary>
        /// Employee adress town
        /// </summary>
        public const string Town = "02";

        /// <summary>
        /// Employee adress province
        /// </summary>
        public const string Province = "03";

        /// <summary>
        /// Employee adress zip code
        /// </summary>
        public const string ZipCode = "04";

        /// <summary>
        /// Employee private phone
        /// </summary>
        public const string Phone = "05";

        /// <summary>
        /// Employee document number (NIF)
        /// </summary>
        public const string DocNumber = "06";

        /// <summary>
        /// Employee birth date
        /// </summary>
        public const string BirthDate = "07";

        /// <summary>
        /// Employee mail
        /// </summary>
        public const string Mail = "08";

        /// <summary>
        /// Employee department
        /// </summary>
        public const string Department = "09";

        /// <summary>
        /// Employee center
        /// </summary>
        public const string Center = "10";

        /// <summary>
        /// Employee workday
        /// </summary>
        public const string Worday = "11";

        /// <summary>
        /// Employee calendar
        /// </summary>
        public const string Calendar = "12";

        /// <summary>
        /// Employee hiring date
        /// </summary>
        public const string HiringDate = "13";

        /// <summary>
        /// Employee dismissal date
        /// </summary>
        public const string DismissalDate = "14";

        /// <summary>
        /// Employee inactive
        /// </summary>
        public const string Inactive = "15";

        /// <summary>
        /// Employee in charge
        /// </summary>
        public const string EmployeeInCharge = "16";

        /// <summary>
        /// Employee card
        /// </summary>
        public const string Card = "17";

        /// <summary>
        /// Employee profile
        /// </summary>
        public const string ProfileId = "18";
    }

    /// <summary>
    /// Interface which defines all the actions that can be performed in report columns model.
    /// </summary>
    public interface IGeneralColumnModel
    {
        /// <summary>
        /// Event raised when a new column type list is added into the model
        /// </summary>
        event UpdateColumnTypeListHandler onAddTypeList;

        /// <summary>
        /// Event raised when a set of report columns is loaded from database
        /// </summary>
        event UpdateColumnListHandler onLoadColumnsFromDatabase;

        /// <summary>
        /// Event raised when a set of report columns is loaded from the report type
        /// </summary>
        event UpdateColumnListHandler onLoadColumnsFromType;

        /// <summary>
        /// Event raised when a new report column is added into the model
        /// </summary>
        event UpdateColumnHandler onAddColumn;

        /// <summary>
        /// Event raised when a new report column is edited in the model
        /// </summary>
        event UpdateColumnHandler onEditColumn;

        /// <summary>
        /// Event raised when a any report column name have been updated
        /// </summary>
        event UpdateFormula onUpdateFormula;

        /// <summary>
        /// Event raised when new order has been assigned to a set of report columns
        /// </summary>
        event UpdateColumnListHandler onSortedColumns;

        /// <summary>
        /// Event raised when a new condition is added into the model
        /// </summary>
        event AddedCondition onAddedCondition;

        /// <summary>
        /// Loads from database all available column types
        /// </summary>
        /// <returns>All available column types</returns>
        List<ViewColumnType> LoadColumnTypes();

        /// <summary>
        /// Loads a set of report columns from report
        /// </summary>
        /// <param name="reportId">Identifier of report</param>
        void LoadColumnsFromReport(string reportId);

        /// <summary>
        /// Loads a set of report columns from a column type
        /// </summary>
        /// <param name="type">Type of column</param>
        void LoadColumnsFromType(ReportColumnType type);

        /// <summary>
        /// Loads a set of conditionsd from report
        /// </summary>
        /// <param name="reportId">Identifier of report</param>
        void LoadConditionFromReport(string reportId);

        /// <summary>
        /// Loads a set of report columns which are formulas
        /// </summary>
        /// <returns>A set of report columns which are formulas</returns>
        List<ReportColumn> LoadAllFormulasFromDatabase();

        /// <summary>
        /// Saves the report columns in database
        /// </summary>
        /// <param name="dr">Connection to database</param>
        /// <param name="reportId">Identifier of report</param>
        /// <returns>True if the columns have been saved</returns>
        bool SaveColumns(IDB dr, string reportId, string companyId, bool newRecord);

        /// <summary>
        /// Gets the report column type name
        /// </summary>
        /// <param name="type">Report column type</param>
        /// <returns>Column type name</returns>
        string GetColumnTypeName(ReportColumnType type);

        /// <summary>
        /// Gets a report column by its position
        /// </summary>
        /// <param name="position">Position of column</param>
        /// <returns>A report column</returns>
        ReportColumn GetColumn(int position);

        /// <summary>
        /// Gets all report columns
        /// </summary>
        /// <returns>A set of report columns</returns>
        List<ReportColumn> GetColumns();

        /// <summary>
        /// Gets a set of report columns by its type
        /// </summary>
        /// <param name="type">Type of columns</param>
        /// <returns>A set of columns</returns>
        List<ReportColumn> GetColumnsByType(ReportColumnType type);

        /// <summary>
        /// Gets a condition
        /// </summary>
        /// <returns>The condition</returns>
        ReportCondition GetCondition();


        /// <summary>
        /// Parses the provided formula
        /// </summary>
        /// <param name="formula">Name of formula</param>
        /// <param name="pattern">Formula to parse</param>
        /// <returns>True if the formula have been parsed</returns>
        bool ParseFormula(string formula, string pattern);

        /// <summary>
        /// Edits a column in the model
        /// </summary>
        /// <param name="column">Column to edit</param>
        void EditColumn(ReportColumn column);

        /// <summary>
        /// Sorts up a report column
        /// </summary>
        /// <param name="position">Position of column</param>
        void SortUpColumn(int position);

        /// <summary>
        /// Sorts down a report column
        /// </summary>
        /// <param name="position">Position of column</param>
        void SortDownColumn(int position);

        /// <summary>
        /// Sets a condition to be added to the model
        /// </summary>
        /// <param name="condition">Condition to add</param>
        void AddCondition(ReportCondition condition);

        /// <summary>
        /// Adds a new column in the model
        /// </summary>
        /// <param name="column">Column to add</param>
        void AddColumn(ReportColumn column);

        /// <summary>
        /// Removes a column from the model
        /// </summary>
        /// <param name="column">Column to remove</param>
        void RemoveColumn(ReportColumn column);

        /// <summary>
        /// Cancels the changes in the model
        /// </summary>
        void CancelChanges();

        /// <summary>
        /// Cancels the changes in the model when the current columns is not saved
        /// </summary>
        void CancelIfUnsaved();

        /// <summary>
        /// Applies the changes of the model
        /// </summary>
        void ApplyChanges();

        /// <summary>
        /// Clears all data 
        /// </summary>
        void ClearAllData();

        /// <summary>
        /// Loads all the report columns from database and company type
        /// </summary>
        void LoadColumns();

        /// <summary>
        /// Loads all conditions from database
        /// </summary>
        void LoadCondition();
    }

    /// <summary>
    /// Structure which stores the position and value of a payroll item
    /// </summary>
    public struct PayrollValue
    {
        /// <summary>
        /// Identifier of payroll item
        /// </summary>
        public string ItemId;

        /// <summary>
        /// Identifier of employee
        /// </summary>
        public string EmployeeId;

        /// <summary>
        /// Type of report column
        /// </summary>
        public ReportColumnType Type;

        /// <summary>
        /// Value of item
        /// </summary>
        public decimal Value;
    }

    /// <summary>
    /// Structure with all the column options and values
    /// </summary>
    public struct ReportColumn
    {
        /// <summary>
        /// Name of column shown in ui
        /// </summary>
        public string Name;
        /// <summary>
        /// Order of column
        /// </summary>
        public int Order;
        /// <summary>
        /// Info of column
        /// </summary>
        public ReportColumnInfo Info;
        /// <summary>
        /// Icon of column shown in ui
        /// </summary>
        public Image Icon;
        /// <summary>
        /// Formula of column
        /// </summary>
        public ReportFormula Formula;
    }

    /// <summary>
    /// List of possible column types
    /// </summary>
    public enum ReportColumnType
    {
        /// <summary>
        /// None column
        /// </summary>
        None,
        /// <summary>
        /// Attendance column
        /// </summary>
        TotalAttendance,
        /// <summary>
        /// Standard hours column
        /// </summary>
        StandardHours,
        /// <summary>
        /// Payroll column
        /// </summary>
        Payroll,
        /// <summary>
        /// Accruals column
        /// </summary>
        Accruals,
        /// <summary>
        /// Balance column
        /// </summary>
        Balance,
        /// <summary>
        /// Formula column
        /// </summary>
        Formula,
        /// <summary>
        /// Employee column
        /// </summary>
        Employee,
        /// <summary>
        /// Workday column
        /// </summary>
        Workday,
        /// <summary>
        /// All column: every column of the model (the time check screens' lists, named there
        /// Croatian, Attendances and TimeChecks, are this one; types are stored by name, so no
        /// second name is given to a value)
        /// </summary>
        All,
        /// <summary>
        /// Balance initial
        /// </summary>
        InitialBalance,
        /// <summary>
        /// Daily break column
        /// </summary>
        DailyBreak,
        /// <summary>
        /// Weekly break column
        /// </summary>
        WeeklyBreak,
        /// <summary>
        /// Worked days
        /// </summary>
        WorkedDays,
        /// <summary>
        /// Basic column: one the time check report does not read data for
        /// </summary>
        Basic,
        /// <summary>
        /// Employee record field column (shown as its value and name; no model lists it yet)
        /// </summary>
        EmployeeFields,
        /// <summary>
        /// Department record field column (shown as its value and name; no model lists it yet)
        /// </summary>
        DepartmentsFields,
        /// <summary>
        /// Constant in a formula (shown as its value and name; no model lists it yet)
        /// </summary>
        Constant,
        /// <summary>
        /// Parameter given when the report runs, in a formula (shown as its value and name; no model lists it yet)
        /// </summary>
        DynamicParameter
    }

    /// <summary>
    /// Condition applied to the report
    /// </summary>
    public struct ReportCondition
    {
        /// <summary>
        /// Formula of condition
        /// </summary>
        public ReportFormula Formula;
        /// <summary>
        /// Range of condition of the records to apply
        /// </summary>
        public ReportConditionApplyRange Range;
    }

    /// <summary>
    /// Range of records the condition is applied to
    /// </summary>
    public enum ReportConditionApplyRange
    {
        /// <summary>
        /// Apply condition to every record of employee
        /// </summary>
        EveryRecord,
        /// <summary>
        /// Apply condition to at least one of the records
        /// </summary>
        AtLeastOneRecord,
        /// <summary>
        /// Apply the condition to the total column of the employee
        /// </summary>
        Total
    }

    /// <summary>
    /// Static struct with all the report constants used in the engine
    /// </summary>
    public static class ReportConstants
    {
        /// <summary>
        /// Employee from value
        /// </summary>
        public const string EmployeeFrom = "Desde";
        /// <summary>
        /// Employee to value
        /// </summary>
        public const string EmployeeTo = "Hasta";
        /// <summary>
        /// Title value
        /// </summary>
        public const string Title = "Titulo";
        /// <summary>
        /// Center value
        /// </summary>
        public const string Centre = "Centro";
        /// <summary>
        /// Department value
        /// </summary>
        public const string Department = "Departamento";
        /// <summary>
        /// Breakdown value
        /// </summary>
        public const string BreakDown = "Desglose";
        /// <summary>
        /// Punch type value
        /// </summary>
        public const string PunchType = "VerFichajes";
        /// <summary>
        /// Payroll item valuation value
        /// </summary>
        public const string Valuation = "ValoracionCostes";
        /// <summary>
        /// Page per employee value
        /// </summary>
        public const string PagePerEmployee = "PaginaPorEmpleado";
        /// <summary>
        /// Weekly total value
        /// </summary>
        public const string WeeklyTotal = "TotalizarSemanalmente";
        /// <summary>
        /// Monthly total value
        /// </summary>
        public const string MonthlyTotal = "TotalizarMensualmente";
        /// <summary>
        /// Orientation of the paper value
        /// </summary>
        public const string PaperOrientation = "OrientacionPapel";
        /// <summary>
        /// Initial Date value
        /// </summary>
        public const string DateFrom = "FechaDesde";
        /// <summary>
        /// Final Date value
        /// </summary>
        public const string DateTo = "FechaHasta";
        /// <summary>
        /// Employee Total value
        /// </summary>
        public const string EmployeeTotal = "TotalEmpleado";
        /// <summary>
        /// Show Days that are not working value
        /// </summary>
        public const string ShowNonWorkingDays = "MostrarTodosLosDias";
        /// <summary>
        /// Last Month
        /// </summary>
        public const string MonthTo = "HastaMes";
        /// <summary>
        /// Initial Month
        /// </summary>
        public const string MonthFrom = "DesdeMes";
        /// <summary>
        /// Year of period
        /// </summary>
        public const string Year = "Anho";
        /// <summary>
        /// Initial Week
        /// </summary>
        public const string FromWeek = "DesdeSemana";
        /// <summary>
        /// Last week
        /// </summary>
        public const string ToWeek = "HastaSemana";
        /// <summary>
        /// Show When Events are bigger than 0
        /// </summary>
        public const string Excess = "SoloExcesos";
        /// <summary>
        /// Period value
        /// </summary>
        public const string Period = "Periodo";
        /// <summary>
        /// Group By
        /// </summary>
        public const string GroupBy = "AgruparPor";
        /// <summary>
        /// Month
        /// </summary>
        public const string Month = "Mes";
        /// <summary>
        /// Total
        /// </summary>
        public const string Total = "VerTotal";
        /// <summary>
        /// Accrual selection
        /// </summary>
        public const string AccrualSelection = "SeleccionBolsas";
        /// <summary>
        /// Constant from search
        /// </summary>
        public const string ViewAccruals = "SelecciónDeBolsas";
        /// <summary>
        /// Constant from search
        /// </summary>
        public const string ViewAccruals2 = "SelecciónDeBolsas2";
        /// <summary>
        /// Constant from search
        /// </summary>
        public const string ViewAccruals3 = "SelecciónDeBolsas3";
        /// <summary>
        /// Order Columns
        /// </summary>
        public const string OrderBy = "OrdenarPor";
        /// <summary>
        /// Event value
        /// </summary>
        public const string Event = "Incidencia";
        /// <summary>
        /// Terminal value
        /// </summary>
        public const string Terminal = "Terminal";
        /// <summary>
        /// Hour from
        /// </summary>
        public const string HourFrom = "HoraDesde";
        /// <summary>
        /// Hour to
        /// </summary>
        public const string HourTo = "HoraHasta";
        /// <summary>
        /// Filter
        /// </summary>
        public const string OnlyAbsent = "AlmenosConUnaAusencia";
        /// <summary>
        /// Totalize
        /// </summary>
        public const string Totalize = "Totalizar";
        /// <summary>
        /// Only hire
        /// </summary>
        public const string OnlyHired = "SoloAltas";
        /// <summary>
        /// Employee status
        /// </summary>
        public const string EmployeeStatus = "SituacionEmpleado";
        /// <summary>
        /// Constant
        /// </summary>
        public const string TypeReport = "TipoListado";
        /// <summary>
        /// Constant
        /// </summary>
        public const string YearlyView = "VistaAnual";
        /// <summary>
        /// Who value
        /// </summary>
        public const string Who = "Quien";
        /// <summary>
        /// PunchModified value
        /// </summary>
        public const string PunchModified = "VerFichajePorModificacion";
        /// <summary>
        /// Punch Modified value from date
        /// </summary>
        public const string PunchModifiedFrom = "ModificadoDesde";
        /// <summary>
        /// Punch Modified value to date
        /// </summary>
        public const string PunchModifiedFTo = "ModificadoHasta";
        /// <summary>
        /// PunchDate value
        /// </summary>
        public const string PunchDate = "VerFichajePorFecha";
        /// <summary>
        /// PunchDate from value
        /// </summary>
        public const string PunchDateFrom = "FichajeDesde";
        /// <summary>
        /// PunchDate to value
        /// </summary>
        public const string PunchDateTo = "FichajeHasta";
        /// <summary>
        /// Report Constants
        /// </summary>
        public const string DutyTime = "HorasEstandarMantenimiento";
        /// <summary>
        /// Calendar from value
        /// </summary>
        public const string CalendarFrom = "DesdeCalendario";
        /// <summary>
        /// Calendar to value
        /// </summary>
        public const string CalendarTo = "HastaCalendario";
        /// <summary>
        /// FromEvent
        /// </summary>
        public const string FromEvent = "DesdeIncidencia";
        /// <summary>
        /// ToEvent
        /// </summary>
        public const string ToEvent = "HastaIncidencia";
        /// <summary>
        /// FromPayroll
        /// </summary>
        public const string FromPayroll = "DesdeCostes";
        /// <summary>
        /// ToPayroll
        /// </summary>
        public const string ToPayroll = "HastaCostes";
        /// <summary>
        /// FromWorkday
        /// </summary>
        public const string FromWorkday = "DesdeHorario";
        /// <summary>
        /// ToWorkday
        /// </summary>
        public const string ToWorkday = "HastaHorario";
        /// <summary>
        /// IncludePunches
        /// </summary>
        public const string IncludePunches = "IncluirFichajes";
    }

    /// <summary>
    /// Structure with the details of a formula
    /// </summary>
    public struct ReportFormula
    {
        /// <summary>
        /// Type of formula
        /// </summary>
        public ReportFormulaType FormulaType;

        /// <summary>
        /// Formula identifier
        /// </summary>
        public long FormulaId;

        /// <summary>
        /// Formula value
        /// </summary>
        public string Value;

        /// <summary>
        /// Formula name
        /// </summary>
        public string Name;

        /// <summary>
        /// User identifier
        /// </summary>
        public string UserId;

        /// <summary>
        /// Set of columns which contains the formula
        /// </summary>
        public List<ReportFormulaColumn> FormulaColumns;
    }

    /// <summary>
    /// Structure with the details of a formula columns
    /// </summary>
    public struct ReportFormulaColumn
    {
        /// <summary>
        /// Formula value to replace
        /// </summary>
        public string value;
        /// <summary>
        /// Alias name of column to replace in value
        /// </summary>
        public string Alias;
        /// <summary>
        /// Column name to replace
        /// </summary>
        public string Name;
        /// <summary>
        /// Column type
        /// </summary>
        public ReportColumnType type;
    }

    /// <summary>
    /// Logic is 0 and Arithmetic is 1, so a ReportFormula left with its default FormulaType reads
    /// as Logic.
    /// </summary>
    public enum ReportFormulaType
    {
        Logic,
        Arithmetic
    }

    /// <summary>
    /// Delegate to define event to update a report column
    /// </summary>
    public delegate void UpdateColumnHandler(object sender, UpdateReportColumnEventArgs column);
    /// <summary>
    /// Delegate to define event to update a set of report columns
    /// </summary>
    /// <param name="sender">Object that raises the event</param>
    /// <param name="columns">Updated columns</param>
    public delegate void UpdateColumnListHandler(object sender, UpdateReportColumnListEventArgs columns);
    /// <summary>
    /// Delegate to define event to update a report column formula
    /// </summary>
    /// <param name="sender">Object that raises the event</param>
    /// <param name="parsed">Value to indicate if the formula have been parsed</param>
    public delegate void UpdateFormula(object sender, bool parsed);
    /// <summary>
    /// Delegate to define event to update added condition
    /// </summary>
    /// <param name="sender">Object that raises the event</param>
    /// <param name="args">Added condition</param>
    public delegate void AddedCondition(object sender, UpdateReportConditionEventArgs args);

    /// <summary>
    /// Delegate to define event to update a report column types
    /// </summary>
    /// <param name="sender">Object that raises the event</param>
    /// <param name="types">Report column types</param>
    public delegate void UpdateColumnTypeListHandler(object sender, UpdateColumnTypeListEventArgs types);

    /// <summary>
    /// Column type
    /// </summary>
    public struct ViewColumnType
    {
        /// <summary>
        /// Column name
        /// </summary>
        public string Name;

        /// <summary>
        /// Column type
        /// </summary>
        public ReportColumnType Type;

        /// <summary>
        /// Icon of column type
        /// </summary>
        public Image Icon;
    }

    /// <summary>
    /// All workday custom column
    /// </summary>
    public static class WorkdayCustomColumns
    {
        /// <summary>
        /// None code
        /// </summary>
        public const string None = "00";

        /// <summary>
        /// Workday beginning
        /// </summary>
        public const string WorkdayBegining = "01";

        /// <summary>
        /// Workday ending
        /// </summary>
        public const string WorkdayEnding = "02";

        /// <summary>
        /// First entry 1
        /// </summary>
        public const string EarlyEntry1 = "03";

        /// <summary>
        /// First entry 2
        /// </summary>
        public const string LateEntry1 = "04";

        /// <summary>
        /// First exit 1
        /// </summary>
        public const string EarlyExit1 = "05";

        /// <summary>
        /// First exit 2
        /// </summary>
        public const string LateExit1 = "06";

        /// <summary>
        /// First session total time
        /// </summary>
        public const string SessionTotalTime1 = "07";

        /// <summary>
        /// Second entry 1
        /// </summary>
        public const string EarlyEntry2 = "08";

        /// <summary>
        /// Second entry 2
        /// </summary>
        public const string LateEntry2 = "09";

        /// <summary>
        /// Second exit 1
        /// </summary>
        public const string EarlyExit2 = "10";

        /// <summary>
        /// Second exit 2
        /// </summary>
        public const string LateExit2 = "11";

        /// <summary>
        /// Second session total time
        /// </summary>
        public const string SessionTotalTime2 = "12";

        /// <summary>
        /// Day total time
        /// </summary>
        public const string DayTotalTime = "13";

        /// <summary>
        /// Variant Control
        /// </summary>
        public const string VariantControl = "14";

        /// <summary>
        /// Shift 1
        /// </summary>
        public const string Shift1 = "15";

        /// <summary>
        /// Shift 2
        /// </summary>
        public const string Shift2 = "16";

        /// <summary>
        /// Shift 3
        /// </summary>
        public const string Shift3 = "17";

        /// <summary>
        /// First normal entry
        /// </summary>
        public const string NormalEntry1 = "18";

        /// <summary>
        /// First normal exit
        /// </summary>
        public const string NormalExit1 = "19";

        /// <summary>
        /// Second normal entry
        /// </summary>
        public const string NormalEntry2 = "20";

        /// <summary>
        /// Second normal exit
        /// </summary>
        public const string NormalExit2 = "21";

        /// <summary>
        /// Break identifier
        /// </summary>
        public const string BreakId = "23";

        /// <summary>
        /// Variant 1
        /// </summary>
        public const string Variant1 = "24";

        /// <summary>
        /// Variant 2
        /// </summary>
        public const string Variant2 = "25";
        
        /// <summary>
        /// Variant 3
        /// </summary>
        public const string Variant3 = "26";

        /// <summary>
        /// Variant 4
        /// </summary>
        public const string Variant4 = "27";

        /// <summary>
        /// Variant 5
        /// </summary>
        public const string Variant5 = "28";

        /// <summary>
        /// Variant 6
        /// </summary>
        public const string Variant6 = "29";

        /// <summary>
        /// Variant 7
        /// </summary>
        public const string Variant7 = "30";

        /// <summary>
        /// Variant 8
        /// </summary>
        public const string Variant8 = "31";

        /// <summary>
        /// Variant 9
        /// </summary>
        public const string Variant9 = "32";
    }
}
