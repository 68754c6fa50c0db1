/*
 * Base for the program's Stimulsoft reports. It holds a report's identity, owner, title and filter
 * settings, writes them to the company-specific LISTADOS and LISTADOS_FILTROS tables, reads them
 * back, and builds the SQL text that derived reports run against the closure tables. Saving writes
 * the report header and then rewrites the filters inside one IDB transaction, committing only when
 * both succeed. GetReport produces a report: it loads the layout, fills the data set, registers it
 * with the StiReport, sets localized texts, redraws and renders, and each step is a virtual hook a
 * derived report may replace. The query builders read dates, employee range, department, centre
 * and breakdown from m_settings, so settings must be loaded or added before any query is built.
 */
using System;
using Utils;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using NorreTra.Reports;
using BD;
using DB.Exceptions;
using ZallaTec;
using NorreTra;
using NorreTra.Idioma;

namespace TelneBex.Reports
{
    public partial class GeneralReport
    {
        #region protected attributes
        /// <summary>
        /// Page widths, in centimetres, within which the visible columns fit a portrait page.
        /// </summary>
        protected const double MinWidthLimit = 0d;
        protected const double MaxWidthLimit = 19d;
        protected const double MAX_WIDTH_WITHOUT_CHAR = 19d;
        /// <summary>
        /// Filter and option values keyed by name. SaveFilters stores them one row each, and every
        /// query builder reads them through GetSetting.
        /// </summary>
        protected ReportSettings m_settings;
        /// <summary>
        /// Returned by GetColumnModel and used by SaveColumns. It is never assigned here, so it
        /// stays null unless a derived report sets it.
        /// </summary>
        protected IGeneralColumnModel m_columns;
        /// <summary>
        /// Wraps the data set that ConnectDB registers with the report under the name "LISTADOS".
        /// Its HasRows decides whether GetReport renders at all.
        /// </summary>
        protected ReportDataSet m_reportDataSet;

        protected StiReport m_report;
        /// <summary>
        /// Key of the saved report. Null or empty means not yet saved, and SaveReport then
        /// generates one.
        /// </summary>
        protected string m_reportId;
        /// <summary>
        /// Appended to every table name, so company "01" reads and writes LISTADOS01, CIERRE01,
        /// EMPLEADOS01 and so on. The EMPRESAS lookup is the only query that uses it as a filter
        /// value instead.
        /// </summary>
        protected string m_companyId;
        protected string m_title;
        protected int nPunchesDisplayed;
        protected string m_ownerId;
        /// <summary>
        /// Written out through ReportType as a two-digit code.
        /// </summary>
        protected EnumReports m_reportType;
        protected string m_companyDescription;
        protected string m_departmentLabel;
        protected string m_centreLabel;
        protected bool m_enableOrientation;
        /// <summary>
        /// The default value selects the 19.0 page width and any other value selects 27.7.
        /// SetOrientation updates it.
        /// </summary>
        protected StiPageOrientation m_orientation;
        /// <summary>
        /// One visibility flag per column. LoadReportSettings recreates it with every flag set to
        /// true.
        /// </summary>
        protected bool[] m_viewCols;
        #endregion

        public ReportSettings Settings
        {
            get
            {
                return m_settings;
            }
        }
        
        public string ReportId
        {
            get
            {
                return m_reportId;
            }
            set
            {
                this.m_reportId = value;
            }
        }
        
        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        public string OwnerId
        {
            get
            {
                return m_ownerId;
            }
            set
            {
                this.m_ownerId = value;
            }
        }

        public string ReportType
        {
            get
            {
                // Casts the enum to int and left-pads it to two digits, so 3 gives "03" and 12
                // stays "12". This string is what SaveGeneralReportData stores in Tipo.
                return ((int)m_reportType).ToString().PadLeft(2, '0');
            }
        }

        public virtual bool HasRows
        {
            get
            {
                // Overridable, but GetReport reads m_reportDataSet.HasRows directly, so overriding
                // this property does not change whether rendering happens.
                return m_reportDataSet.HasRows;
            }
        }

        public DataSet DataSet
        {
            get
            {
                return m_reportDataSet.DataSet;
            }
        }

        public bool EnableOrientation
        {
            get { return m_enableOrientation; }
        }

        public double PageWidth
        {
            // Uses the same centimetre units as the width limits above. SetOrientation places
            // txtPage 3.0 in from this width and stretches page components to it.
            get { return m_orientation == default(StiPageOrientation) ? 19.0 : 27.7; }
        }

        public bool[] ViewCols
        {
            get { return m_viewCols; }
            set { m_viewCols = value; }
        }

        #region ctors
        /// <summary>
        /// Title, type, column model and orientation are left unset. The settings start empty until
        /// LoadReportSettings or the caller fills them, and the StiReport has no layout until
        /// InitializeReport loads one.
        /// </summary>
        protected GeneralReport(string companyId, string reportId, string ownerId)
        {
            m_reportId = reportId;
            m_companyId = companyId;
            m_settings = new ReportSettings();
            m_reportDataSet = new ReportDataSet();
            m_report = new StiReport();
            m_ownerId = ownerId;
        }
        #endregion

        protected static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal in the SQL
            // built below, e.g. it's becomes it''s. A null value comes back as null.
            return value == null ? null : value.Replace("'", "''");
        }

        public virtual IGeneralColumnModel GetColumnModel()
        {
            return m_columns;
        }

        #region setting and reading settings
        /// <summary>
        /// Returns true only when both the LISTADOS row and all filter rows were written and
        /// committed. On failure everything is rolled back and a newly generated id is discarded.
        /// </summary>
        public virtual bool SaveReport()
        {
            bool boolResult;
            IDB dBIDBManager;
            bool newRecord;

            // An empty id means the header row is inserted. Otherwise the existing row with this
            // id is updated.
            newRecord = string.IsNullOrEmpty(m_reportId);

            if (newRecord)
            {
                // The current DateTime tick count, as a decimal string, becomes the key before any
                // row is written, because both the header and the filter rows store it.
                m_reportId = DateTime.Now.Ticks.ToString();
            }

            // One IDB instance carries both writes so they share the transaction that is committed
            // or rolled back below.
            dBIDBManager = IDB.Create();

            boolResult = SaveGeneralReportData(dBIDBManager, newRecord);

            if (boolResult)
            {
                // Filters are written only after the header write succeeded, so a failed header
                // never leaves filter rows to commit.
                boolResult = SaveFilters(dBIDBManager, newRecord);
            }

            if (boolResult)
            {
                dBIDBManager.CommitTransaction();
            }
            else
            {
                dBIDBManager.RollbackTransaction();
                if (newRecord)
                {
                    // Clearing the generated id makes a retry insert again, instead of updating a
                    // row that was never committed.
                    m_reportId = null;
                }
            }

            return boolResult;
        }

        /// <summary>
        /// Writes one LISTADOS row, pairing the seven fields with the seven values by position. A
        /// new record is inserted; an existing one is updated through the IdListado condition.
        /// </summary>
        protected bool SaveGeneralReportData(IDB dr, bool newRecord)
        {
            bool boolResult;
            string[] fields = { "IdListado", "Titulo", "OrientacionPapel", "Tipo", "IdUsuario", "Desde", "Hasta" };
            // The order must match fields exactly, because TransactionSave pairs them by index.
            // Paper orientation and the Desde/Hasta employee range come from the settings, and
            // Tipo comes from ReportType.
            string[] values = { m_reportId, m_title, m_settings.GetSetting("OrientacionPapel").Value, ReportType, m_ownerId, m_settings.GetSetting("Desde").Value, m_settings.GetSetting("Hasta").Value };

            if (newRecord)
            {
                boolResult = dr.TransactionSave(string.Format("LISTADOS{0}", m_companyId), fields, values);
            }
            else
            {
                boolResult = dr.TransactionSave(string.Format("LISTADOS{0}", m_companyId), fields, values, string.Format("IdListado = '{0}'", EscapeSql(m_reportId)));
            }

            return boolResult;
        }

        /// <summary>
        /// Replaces the report's filter rows: it deletes every row for the id, then inserts one row
        /// per setting (Tipo = setting field, Valor = setting value).
        /// </summary>
        protected bool SaveFilters(IDB dr, bool newRecord)
        {
            bool boolResult;
            string[] fields = { "IdListado", "Tipo", "Valor" };
            string[] values;
            string fullTableName;

            boolResult = true;
            fullTableName = string.Format("LISTADOS_FILTROS{0}", m_companyId);
            // Deleting first means settings removed since the last save do not linger. For a new
            // report, no rows carry the fresh id yet.
            boolResult = dr.TransactionDelete(fullTableName, string.Format("IdListado = '{0}'", EscapeSql(m_reportId)));

            // The loop stops at the first failed insert, so the false result reaches SaveReport,
            // which rolls back the delete as well.
            for (int i = 0; i < m_settings.Settings.Count && boolResult != false; i++)
            {
                values = new string[] { m_reportId, m_settings.Settings[i].Field, m_settings.Settings[i].Value };
                boolResult = dr.TransactionSave(fullTableName, fields, values);
            }

            return boolResult;
        }

        /// <summary>
        /// Hands column persistence to the column model with the current id and company. SaveReport
        /// does not call this, and it needs GetColumnModel to return a non-null model.
        /// </summary>
        protected bool SaveColumns(IDB dr, bool newRecord)
        {
            return this.GetColumnModel().SaveColumns(dr, m_reportId, m_companyId, newRecord);
        }

        /// <summary>
        /// Reads the LISTADOS row for m_reportId and, if one exists, resets the column flags,
        /// title, owner and the Desde/Hasta range, then loads the filter rows. When no row exists,
        /// nothing changes and no exception is thrown unless IDB recorded an error.
        /// </summary>
        public virtual void LoadReportSettings()
        {
            IDB idbManager;
            string sqlQuery = string.Format("SELECT * FROM LISTADOS{0} WHERE IdListado='{1}'", m_companyId, EscapeSql(m_reportId));
            idbManager = IDB.Create(sqlQuery);
            try
            {
                if (idbManager.Read())
                {
                    // After a load every column is visible, whatever m_viewCols held before.
                    m_viewCols = new bool[38];
                    for (int i = 0; i < m_viewCols.Length; i++)
                    {
                        m_viewCols[i] = true;
                    }

                    m_title = idbManager.GetString("Titulo");
                    // IdUsuario is read as a number and turned back into its decimal string form.
                    m_ownerId = idbManager.GetLong("IdUsuario").ToString();
                    // Desde and Hasta come from the header columns. LoadCustomSettings runs
                    // afterwards, so filter rows carrying these same Tipo names also go through
                    // AddSetting.
                    m_settings.AddSetting(new SingleReportSetting("Desde", idbManager.GetString("Desde")));
                    m_settings.AddSetting(new SingleReportSetting("Hasta", idbManager.GetString("Hasta")));

                    LoadCustomSettings();
                }
            }
            catch
            {
                // Closes the reader before rethrowing, so an exception from a getter or from
                // LoadCustomSettings does not leave it open. A bare throw keeps the original
                // stack.
                idbManager.CloseReader();
                throw;
            }

            idbManager.CloseReader();

            // Errors that IDB recorded without throwing are raised as LoadSettingsException,
            // carrying the shared IDB.Err description.
            if (idbManager.HasErrors)
            {
                throw new LoadSettingsException(IDB.Err.Description);
            }
        }

        /// <summary>
        /// Adds every LISTADOS_FILTROS row for the report as a setting, in Tipo order, and raises
        /// LoadSettingsException if IDB recorded an error.
        /// </summary>
        protected virtual void LoadCustomSettings()
        {
            IDB dBManager;

            string sqlQuery = string.Format("SELECT * FROM LISTADOS_FILTROS{0} WHERE IdListado = '{1}' ORDER BY Tipo", m_companyId, EscapeSql(m_reportId));
            dBManager = IDB.Create(sqlQuery);
            while (dBManager.Read())
            {
                // SeleccionBolsas may appear in several rows, so it goes through the
                // duplicate-tolerant add. Every other Tipo uses AddSetting.
                if (dBManager.GetString("Tipo") == "SeleccionBolsas")
                {
                    m_settings.AddSettingIgnoreDuplicates(new SingleReportSetting(dBManager.GetString("Tipo"), dBManager.GetString("Valor")));
                }
                else
                {
                    m_settings.AddSetting(new SingleReportSetting(dBManager.GetString("Tipo"), dBManager.GetString("Valor")));
                }
            }
            dBManager.CloseReader();

            if (dBManager.HasErrors)
            {
                throw new LoadSettingsException(IDB.Err.Description);
            }
        }
        #endregion

        #region queries
        /// <summary>
        /// Lists each employee with closure rows between FechaDesde and FechaHasta once, joined to
        /// EMPLEADOS and optionally UBICACIONES, ordered by employee id. The extra conditions from
        /// GetEmployeeSelection are appended after the date range.
        /// </summary>
        protected virtual string GetQueryEmployeesFromClosure()
        {
            string sqlEmployeeSelection = GetEmployeeSelection();

            string sqlQuery;
            SingleReportSetting showAllDays = m_settings.GetSetting("MostrarTodosLosDias");
            // When MostrarTodosLosDias is true, every day type is included. Otherwise closure days
            // with TipoDia 'D' are left out. The flag is read through Conversor.StringToBool,
            // whereas GetQueryClosure uses ToBool with its own empty check.
            if (Conversor.StringToBool(showAllDays.Value))
            {
                // Dates are compared as quoted strings, so the stored FechaDesde/FechaHasta values
                // must use the database format that GetReport(DateTime, DateTime) writes with
                // ToDatabaseString.
                sqlQuery = string.Format("SELECT DISTINCT c.IdEmpleado, e.NIF, e.Nombre, e.Apellidos, e.IdUbicacion, e.IdCentro, u.Descripcion Ubicacion FROM CIERRE{0} c INNER JOIN EMPLEADOS{0} e ON c.IdEmpleado = e.Codigo LEFT JOIN UBICACIONES{0} u ON e.IdUbicacion=u.Codigo WHERE c.Fecha >= '{1}' AND c.Fecha <= '{2}' {3} ORDER BY c.IdEmpleado ASC", m_companyId, EscapeSql(m_settings.GetSetting("FechaDesde").Value), EscapeSql(m_settings.GetSetting("FechaHasta").Value), sqlEmployeeSelection);
            }
            else
            {
                sqlQuery = string.Format("SELECT DISTINCT c.IdEmpleado, e.NIF, e.Nombre, e.Apellidos, e.IdUbicacion, e.IdCentro, u.Descripcion Ubicacion FROM CIERRE{0} c INNER JOIN EMPLEADOS{0} e ON c.IdEmpleado = e.Codigo LEFT JOIN UBICACIONES{0} u ON e.IdUbicacion=u.Codigo WHERE c.TipoDia <> 'D' AND c.Fecha >= '{1}' AND c.Fecha <= '{2}' {3} ORDER BY c.IdEmpleado ASC", m_companyId, EscapeSql(m_settings.GetSetting("FechaDesde").Value), EscapeSql(m_settings.GetSetting("FechaHasta").Value), sqlEmployeeSelection);
            }

            return sqlQuery;
        }

        /// <summary>
        /// Builds the extra WHERE conditions for the employee range, department and centre. Each
        /// filter is skipped when its setting is empty or "All".
        /// </summary>
        protected virtual string GetEmployeeSelection()
        {
            List<string> sqlEmployeeSelection = new List<string>();
            string employeeFrom, employeeTo, departmentId, centerId;

            SingleReportSetting from = m_settings.GetSetting("Desde");
            employeeFrom = from.Value;

            SingleReportSetting to = m_settings.GetSetting("Hasta");
            employeeTo = to.Value;

            SingleReportSetting department = m_settings.GetSetting("Departamento");
            departmentId = department.Value;

            SingleReportSetting centre = m_settings.GetSetting("Centro");
            centerId = centre.Value;

            if ((!(string.IsNullOrEmpty(employeeFrom))) && (employeeFrom != "All"))
            {
                // "None" in Hasta means a single employee. Desde 1001 with Hasta None gives
                // e.Codigo = '1001'; Desde 1001 with Hasta 1050 gives the inclusive range,
                // compared as strings.
                if (employeeTo == "None")
                {
                    sqlEmployeeSelection.Add("e.Codigo = '" + EscapeSql(m_settings.GetSetting("Desde").Value) + "'");
                }
                else
                {
                    sqlEmployeeSelection.Add("e.Codigo >= '" + EscapeSql(m_settings.GetSetting("Desde").Value) + "' AND e.Codigo <= '" + EscapeSql(m_settings.GetSetting("Hasta").Value) + "'");
                }
            }

            // The department setting filters on e.IdUbicacion, the same column that
            // GetQueryEmployeesFromClosure joins to UBICACIONES.
            if ((!(string.IsNullOrEmpty(departmentId))) && (departmentId != "All"))
            {
                sqlEmployeeSelection.Add("e.IdUbicacion = '" + EscapeSql(m_settings.GetSetting("Departamento").Value) + "'");
            }

            if ((!(string.IsNullOrEmpty(centerId))) && (centerId != "All"))
            {
                sqlEmployeeSelection.Add("e.IdCentro = '" + EscapeSql(m_settings.GetSetting("Centro").Value) + "'");
            }

            // The leading AND lets the caller paste the text straight after its date conditions.
            // Department D1 and centre C2 give "AND e.IdUbicacion = 'D1' AND e.IdCentro = 'C2'";
            // no filters give an empty string.
            if (sqlEmployeeSelection.Count > 0)
            {
                return "AND " + string.Join(" AND ", sqlEmployeeSelection.ToArray());
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Produces a comma-separated list of quoted ids for an IN (...) clause: ids 7 and 9 give
        /// '7','9'. An empty list gives an empty string, which callers treat as "no employee
        /// filter".
        /// </summary>
        protected virtual string GetWhereClauseEmployeeId(List<ReportEmployee> employees)
        {
            string sqlEmployees = string.Empty;
            foreach (ReportEmployee re in employees)
            {
                sqlEmployees += string.Format("'{0}',", EscapeSql(re.EmployeeId));
            }

            if (!string.IsNullOrEmpty(sqlEmployees))
            {
                // Drops the trailing comma left by the loop.
                sqlEmployees = sqlEmployees.Substring(0, sqlEmployees.Length - 1);
            }
            return sqlEmployees;
        }

        /// <summary>
        /// Like GetWhereClauseEmployeeId, but for column ids. Balance columns contribute only the
        /// text before the first ';' of their value, so "A12;x" becomes 'A12'. An empty list
        /// returns an empty string.
        /// </summary>
        protected virtual string GetWhereClauseColumnId(List<ReportColumnInfo> columns)
        {
            if (columns.Count == 0)
            {
                return string.Empty;
            }

            string sqlAccrualSelection = string.Empty;

            foreach (ReportColumnInfo rci in columns)
            {
                if (rci.Type == ReportColumnType.Balance)
                {
                    sqlAccrualSelection += string.Format("'{0}',", EscapeSql(rci.Value.Split(';')[0]));
                }
                else
                {
                    sqlAccrualSelection += string.Format("'{0}',", EscapeSql(rci.Value));
                }
            }
            // At least one column was appended, so there is always a trailing comma to drop here.
            sqlAccrualSelection = sqlAccrualSelection.Substring(0, sqlAccrualSelection.Length - 1);

            return sqlAccrualSelection;
        }

        /// <summary>
        /// Builds the CIERRE_ACUMULADORES query that sums TotalTiempo for the given accumulators
        /// and employees over FechaDesde..FechaHasta. The Desglose setting chooses the totals
        /// shape: one total per employee and accumulator, or one per day, week or month.
        /// </summary>
        protected virtual string GetQueryAccrualSelection(List<ReportColumnInfo> columns, List<ReportEmployee> employees)
        {
            string sqlQuery;
            string IdAcc;
            string sqlEmployees;

            IdAcc = GetWhereClauseColumnId(columns);
            sqlEmployees = GetWhereClauseEmployeeId(employees);

            // Always empty here, so the {5} slot in each query adds nothing.
            string breakdownGroupBy = string.Empty;
            string sqlEmployeeSelection;
            
                Breakdown breakdown;
                SingleReportSetting breakdownSetting = m_settings.GetSetting("Desglose");
                // Desglose is parsed as an integer and cast to Breakdown. A value matching no case
                // produces an empty query string.
                breakdown = (Breakdown)Conversor.StringToInt(breakdownSetting.Value);

                // With no employees, no IdEmpleado filter is added and every employee in the range
                // is included.
                if (string.IsNullOrEmpty(sqlEmployees))
                {
                    sqlEmployeeSelection = string.Empty;
                }
                else
                {
                    sqlEmployeeSelection = string.Format(" AND IdEmpleado IN ({0})", sqlEmployees);
                }

                switch (breakdown)
                {
                    case Breakdown.None:
                        sqlQuery = string.Format("SELECT DISTINCT IdEmpleado, IdAcumulador, SUM(TotalTiempo) AS Tiempo, Anho FROM CIERRE_ACUMULADORES{0} WHERE Fecha >= '{1}' AND Fecha <= '{2}'{3} AND IdAcumulador IN ({4}){5} GROUP BY IdEmpleado, IdAcumulador", this.m_companyId, EscapeSql(m_settings.GetSetting("FechaDesde").Value), EscapeSql(m_settings.GetSetting("FechaHasta").Value), sqlEmployeeSelection, IdAcc, breakdownGroupBy);
                        break;
                    case Breakdown.Daily:
                        // The daily shape also groups by TotalTiempo, so rows with the same date
                        // but different times stay separate rows, not one summed row.
                        sqlQuery = string.Format("SELECT DISTINCT IdEmpleado, SUM(TotalTiempo) AS Tiempo, Semana, Mes, Anho, IdAcumulador, Fecha FROM CIERRE_ACUMULADORES{0} WHERE Fecha >= '{1}' AND Fecha <= '{2}'{3} AND IdAcumulador IN ({4}){5} GROUP BY Fecha, Semana, Mes, Anho, IdEmpleado, IdAcumulador, TotalTiempo ORDER BY IdEmpleado, Fecha ASC", this.m_companyId, EscapeSql(m_settings.GetSetting("FechaDesde").Value), EscapeSql(m_settings.GetSetting("FechaHasta").Value), sqlEmployeeSelection, IdAcc, breakdownGroupBy);
                        break;
                    case Breakdown.Weekly:
                        // Grouping by Mes as well as Semana means a week whose dates fall in two
                        // months yields two rows, one per month.
                        sqlQuery = string.Format("SELECT DISTINCT IdEmpleado, SUM(TotalTiempo) AS Tiempo, Semana, Mes, Anho, IdAcumulador FROM CIERRE_ACUMULADORES{0} WHERE Fecha >= '{1}' AND Fecha <= '{2}'{3} AND IdAcumulador IN ({4}){5} GROUP BY Semana, Mes, Anho, IdEmpleado, IdAcumulador ORDER BY IdEmpleado, Semana, Mes", this.m_companyId, EscapeSql(m_settings.GetSetting("FechaDesde").Value), EscapeSql(m_settings.GetSetting("FechaHasta").Value), sqlEmployeeSelection, IdAcc, breakdownGroupBy);
                        break;
                    case Breakdown.Monthly:
                        sqlQuery = string.Format("SELECT DISTINCT IdEmpleado, SUM(TotalTiempo) AS Tiempo, Mes, Anho, IdAcumulador FROM CIERRE_ACUMULADORES{0} WHERE Fecha >= '{1}' AND Fecha <= '{2}'{3} AND IdAcumulador IN ({4}){5} GROUP BY Mes, Anho, IdEmpleado, IdAcumulador ORDER BY IdEmpleado, Mes", this.m_companyId, EscapeSql(m_settings.GetSetting("FechaDesde").Value), EscapeSql(m_settings.GetSetting("FechaHasta").Value), sqlEmployeeSelection, IdAcc, breakdownGroupBy);
                        break;
                    default:
                        sqlQuery = string.Empty;
                        break;
                }
            return sqlQuery;
        }

        /// <summary>
        /// Same structure as GetQueryAccrualSelection, but over CIERRE_COSTES and cost concepts
        /// (IdCosteConcepto), summing Tiempo. An unknown Desglose value gives an empty string.
        /// </summary>
        protected virtual string GetQueryPayrollSelection(List<ReportColumnInfo> columns, List<ReportEmployee> employees)
        {
            string sqlQuery;
            string sqlFilter = GetWhereClauseColumnId(columns);
            string sqlEmployees = GetWhereClauseEmployeeId(employees);

            string sqlEmployeeSelection;
            string groupBy;

            Breakdown breakdown;
            SingleReportSetting breakdownSetting = m_settings.GetSetting("Desglose");
            breakdown = (Breakdown)Conversor.StringToInt(breakdownSetting.Value);
            groupBy = string.Empty;

            if (string.IsNullOrEmpty(sqlEmployees))
            {
                sqlEmployeeSelection = string.Empty;
            }
            else
            {
                sqlEmployeeSelection = string.Format(" AND IdEmpleado IN ({0})", sqlEmployees);
            }

            switch (breakdown)
            {
                case Breakdown.None:
                    sqlQuery = string.Format("SELECT IdEmpleado, IdCosteConcepto, SUM(Tiempo) AS Tiempo FROM CIERRE_COSTES{0} WHERE Fecha >= '{1}' AND Fecha <= '{2}'{3} AND IdCosteConcepto IN ({4}){5} GROUP BY IdEmpleado, IdCosteConcepto", this.m_companyId, EscapeSql(m_settings.GetSetting("FechaDesde").Value), EscapeSql(m_settings.GetSetting("FechaHasta").Value), sqlEmployeeSelection, sqlFilter, groupBy);
                    break;
                case Breakdown.Daily:
                    // The daily shape selects Tiempo itself rather than a SUM and also groups by
                    // it, so each distinct time per day and concept is its own row.
                    sqlQuery = string.Format("SELECT IdEmpleado, Fecha, IdCosteConcepto, Tiempo, Semana, Mes, Anho FROM CIERRE_COSTES{0} WHERE Fecha >= '{1}' AND Fecha <= '{2}'{3} AND IdCosteConcepto IN ({4}){5} GROUP BY Fecha, Semana, Mes, Anho, IdEmpleado, IdCosteConcepto, Tiempo ORDER BY IdEmpleado, Fecha ASC", this.m_companyId, EscapeSql(m_settings.GetSetting("FechaDesde").Value), EscapeSql(m_settings.GetSetting("FechaHasta").Value), sqlEmployeeSelection, sqlFilter, groupBy);
                    break;
                case Breakdown.Weekly:
                    sqlQuery = string.Format("SELECT IdEmpleado, IdCosteConcepto, SUM(Tiempo) AS Tiempo, Semana, Mes, Anho FROM CIERRE_COSTES{0} WHERE Fecha >= '{1}' AND Fecha <= '{2}'{3} AND IdCosteConcepto IN ({4}){5} GROUP BY Semana, Mes, Anho, IdEmpleado, IdCosteConcepto ORDER BY IdEmpleado, Semana ASC", this.m_companyId, EscapeSql(m_settings.GetSetting("FechaDesde").Value), EscapeSql(m_settings.GetSetting("FechaHasta").Value), sqlEmployeeSelection, sqlFilter, groupBy);
                    break;
                case Breakdown.Monthly:
                    sqlQuery = string.Format("SELECT IdEmpleado, IdCosteConcepto, SUM(Tiempo) AS Tiempo, Mes, Anho FROM CIERRE_COSTES{0} WHERE Fecha >= '{1}' AND Fecha <= '{2}'{3} AND IdCosteConcepto IN ({4}){5} GROUP BY Mes, Anho, IdEmpleado, IdCosteConcepto ORDER BY IdEmpleado, Mes ASC", this.m_companyId, EscapeSql(m_settings.GetSetting("FechaDesde").Value), EscapeSql(m_settings.GetSetting("FechaHasta").Value), sqlEmployeeSelection, sqlFilter, groupBy);
                    break;
                default:
                    sqlQuery = string.Empty;
                    break;
            }

            return sqlQuery;

            
        }

        /// <summary>
        /// Builds the CIERRE query for day totals: Total and HorasEstandar (returned as Tiempo) per
        /// employee, either summed over the range or per day, week or month, depending on Desglose.
        /// </summary>
        protected virtual string GetQueryClosure(List<ReportEmployee> employees)
        {
            string sqlQuery;
            string sqlEmployees;
            string showAllDaysSql;
            string sqlEmployeeSelection;

            Breakdown breakdown;
            SingleReportSetting breakdownSetting = m_settings.GetSetting("Desglose");
            breakdown = (Breakdown)Conversor.StringToInt(breakdownSetting.Value);

            sqlEmployees = GetWhereClauseEmployeeId(employees);
            
            SingleReportSetting showAllDays = m_settings.GetSetting("MostrarTodosLosDias");
            // Rest days are excluded unless MostrarTodosLosDias is set and true. An empty setting
            // counts as false, so " AND TipoDia <> 'D'" is added.
            if (string.IsNullOrEmpty(showAllDays.Value) || !showAllDays.Value.ToBool())
            {
                showAllDaysSql = " AND TipoDia <> 'D'";
            }
            else
            {
                showAllDaysSql = string.Empty;
            }

            if (string.IsNullOrEmpty(sqlEmployees))
            {
                sqlEmployeeSelection = string.Empty;
            }
            else
            {
                sqlEmployeeSelection = string.Format(" AND IdEmpleado IN ({0})", sqlEmployees);
            }

            switch (breakdown)
            {
                case Breakdown.None:
                    sqlQuery = string.Format("SELECT IdEmpleado, SUM(Total) Total, SUM(HorasEstandar) as Tiempo FROM CIERRE{0} WHERE Fecha >= '{1}' AND Fecha <= '{2}'{3}{4} GROUP BY IdEmpleado", this.m_companyId, EscapeSql(m_settings.GetSetting("FechaDesde").Value), EscapeSql(m_settings.GetSetting("FechaHasta").Value), sqlEmployeeSelection, showAllDaysSql);
                    break;
                case Breakdown.Daily:
                    // The daily shape returns the raw closure rows, including TipoDia, with no
                    // aggregation.
                    sqlQuery = string.Format("SELECT IdEmpleado, Fecha, Semana, Mes, Anho, Total, HorasEstandar as Tiempo, TipoDia FROM CIERRE{0} WHERE Fecha >= '{1}' AND Fecha <= '{2}'{3}{4} ORDER BY IdEmpleado, Fecha", this.m_companyId, EscapeSql(m_settings.GetSetting("FechaDesde").Value), EscapeSql(m_settings.GetSetting("FechaHasta").Value), sqlEmployeeSelection, showAllDaysSql);
                    break;
                case Breakdown.Weekly:
                    sqlQuery = string.Format("SELECT IdEmpleado, Semana, Mes, Anho, SUM(Total) Total, SUM(HorasEstandar) as Tiempo FROM CIERRE{0} WHERE Fecha >= '{1}' AND Fecha <= '{2}'{3}{4} GROUP BY IdEmpleado, Semana, Mes, Anho ORDER BY IdEmpleado, Semana", this.m_companyId, EscapeSql(m_settings.GetSetting("FechaDesde").Value), EscapeSql(m_settings.GetSetting("FechaHasta").Value), sqlEmployeeSelection, showAllDaysSql);
                    break;
                case Breakdown.Monthly:
                    sqlQuery = string.Format("SELECT IdEmpleado, Mes, Anho, SUM(Total) Total, SUM(HorasEstandar) as Tiempo FROM CIERRE{0} WHERE Fecha >= '{1}' AND Fecha <= '{2}'{3}{4} GROUP BY IdEmpleado, Mes, Anho ORDER BY IdEmpleado, Mes", this.m_companyId, EscapeSql(m_settings.GetSetting("FechaDesde").Value), EscapeSql(m_settings.GetSetting("FechaHasta").Value), sqlEmployeeSelection, showAllDaysSql);
                    break;
                default:
                    sqlQuery = string.Empty;
                    break;
            }

            return sqlQuery;
        }

        /// <summary>
        /// Sums Precio as Total per employee and cost concept over the whole date range. Desglose
        /// is ignored. groupBy is passed, but the format string has no {5} slot for it.
        /// </summary>
        protected virtual string GetQueryPayrollValues(List<ReportColumnInfo> columns, List<ReportEmployee> employees)
        {
            string sqlQuery;
            string sqlFilter = GetWhereClauseColumnId(columns);
            string sqlEmployees = GetWhereClauseEmployeeId(employees);


            string sqlEmployeeSelection;

            if (string.IsNullOrEmpty(sqlEmployees))
            {
                sqlEmployeeSelection = string.Empty;
            }
            else
            {
                sqlEmployeeSelection = string.Format(" AND IdEmpleado IN ({0})", sqlEmployees);
            }
            
            string groupBy = string.Empty;
            
            sqlQuery = string.Format("SELECT IdEmpleado, IdCosteConcepto, SUM(Precio) as Total FROM CIERRE_COSTES{0} WHERE Fecha >= '{1}' AND Fecha <= '{2}'{3} AND IdCosteConcepto IN ({4}) GROUP BY IdEmpleado, IdCosteConcepto", this.m_companyId, EscapeSql(m_settings.GetSetting("FechaDesde").Value), EscapeSql(m_settings.GetSetting("FechaHasta").Value), sqlEmployeeSelection, sqlFilter, groupBy);

            return sqlQuery;
        }

        /// <summary>
        /// Runs GetQueryEmployeesFromClosure and returns, in query order, only the employees the
        /// current user may see, each with an empty breakdown list.
        /// </summary>
        protected virtual List<ReportEmployee> GetInitialEmployeeSelection()
        {
            string sqlQuery;
            List<ReportEmployee> employees;
            ReportEmployee re;

            IDB dBIDBManager = IDB.Create();

            employees = new List<ReportEmployee>();

            sqlQuery = this.GetQueryEmployeesFromClosure();
            dBIDBManager.Query(sqlQuery);

            while (dBIDBManager.Read())
            {
                // Visibility is decided per row from the employee, location and centre ids, so the
                // department and centre filters in SQL are not the only restriction.
                if (Privileges.CanSeeEmployee(dBIDBManager.GetString("IdEmpleado"), dBIDBManager.GetString("IdUbicacion"), dBIDBManager.GetString("IdCentro")))
                {
                    re = new ReportEmployee();
                    re.Surname = dBIDBManager.GetString("Apellidos");
                    re.Name = dBIDBManager.GetString("Nombre");
                    re.EmployeeId = dBIDBManager.GetString("IdEmpleado");
                    re.NIF = dBIDBManager.GetString("NIF");
                    // Each employee starts with an empty breakdown list, ready to be filled.
                    re.EmployeeBreakDown = new List<ReportEmployeeBreakDown>();

                    employees.Add(re);
                }
            }
            dBIDBManager.CloseReader();

            return employees;
        }
        #endregion

        #region report
        /// <summary>
        /// Loads the report's layout; each report type loads its own.
        /// </summary>
        public virtual void InitializeReport()
        {
        }

        /// <summary>
        /// Fills the report's data set; false stops the report. A report whose layout runs its own
        /// query has nothing to prepare.
        /// </summary>
        protected virtual bool PrepareReportData()
        {
            return true;
        }

        /// <summary>
        /// Lays out the visible columns and returns the page width they need.
        /// </summary>
        public virtual double RedrawReport()
        {
            // The base layout moves nothing and reports the current orientation's width.
            return PageWidth;
        }

        /// <summary>
        /// Called by SetOrientation after the page and its direct components have been resized, so
        /// derived reports can move their own controls.
        /// </summary>
        protected virtual void RelocateControlsWithOrientation()
        {
        }

        /// <summary>
        /// Builds and renders the report in a fixed order: layout, data, data registration and
        /// compile, texts, redraw, render. If preparation fails or the data set has no rows, the
        /// report comes back unrendered.
        /// </summary>
        public virtual StiReport GetReport()
        {
            // Creates or empties an empty file in the temp directory and closes it at once. If
            // that directory cannot be written, the exception stops here, before any layout or
            // query work.
            File.CreateText(Path.GetTempPath() + "\\tempdirhaswritepermissions").Close();

            InitializeReport();

            bool dataPreparationComplete;

            dataPreparationComplete = PrepareReportData();

            // Both conditions must hold. With no rows, texts are not set and nothing is compiled
            // or rendered.
            if (dataPreparationComplete && m_reportDataSet.HasRows)
            {
                // ConnectDB registers the data and compiles. SetOrientation works on
                // CompiledReport, so it can only be used after this step.
                this.ConnectDB();
                this.SetLocalizedText();
                this.RedrawReport();
                m_report.Render(false);
            }

            return m_report;
        }
        
        /// <summary>
        /// Stores the new date range as the FechaDesde and FechaHasta filter rows in one
        /// transaction, then builds the report with it. Any failed write rolls back both and throws
        /// DatabaseConnectionErrorException.
        /// </summary>
        public virtual StiReport GetReport(DateTime ini, DateTime end)
        {
            IDB dBIDBManager;
            bool boolResult;
            string[] fields = { "IdListado", "Tipo", "Valor" };
            string[] values = { m_reportId, "FechaDesde", ini.ToDatabaseString() };

            dBIDBManager = IDB.Create();
            // The condition on IdListado and Tipo makes this save target the existing FechaDesde
            // row for the report.
            boolResult = dBIDBManager.TransactionSave("LISTADOS_FILTROS" + m_companyId, fields, values, string.Format("IdListado='{0}' AND Tipo='{1}'", EscapeSql(m_reportId), "FechaDesde"));

            if (boolResult)
            {
                values = new string[] { m_reportId, "FechaHasta", end.ToDatabaseString() };
                boolResult = dBIDBManager.TransactionSave("LISTADOS_FILTROS" + m_companyId, fields, values, string.Format("IdListado='{0}' AND Tipo='{1}'", EscapeSql(m_reportId), "FechaHasta"));
            }

            if (boolResult)
            {
                dBIDBManager.CommitTransaction();
            }
            else
            {
                dBIDBManager.RollbackTransaction();
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }

            // The in-memory settings change only after the commit, so the queries built in
            // GetReport see the same range that was stored.
            m_settings.AddSetting(new SingleReportSetting("FechaDesde", ini.ToDatabaseString()));
            m_settings.AddSetting(new SingleReportSetting("FechaHasta", end.ToDatabaseString()));

            return this.GetReport();
        }

        /// <summary>
        /// The layout's data sources refer to the name "LISTADOS", so the data set is registered
        /// under it before compiling.
        /// </summary>
        protected virtual void ConnectDB()
        {
            m_report.RegData("LISTADOS", DataSet);
            m_report.Compile();
        }

        /// <summary>
        /// Loads the company description and labels before filling the report variables that the
        /// layout shows in its header and footer.
        /// </summary>
        protected virtual void SetLocalizedText()
        {
            GetCompanyDescriptionFromDatabase();

            m_report["PrintDate"] = ReportTexts.PrintDate;
            m_report["PrintTime"] = ReportTexts.PrintTime;
            m_report["Title"] = Title;
            m_report["Page"] = ReportTexts.Pag;
            m_report["Of"] = ReportTexts.Of;
        }
        
        /// <summary>
        /// Returns "Nombre Apellidos" for a known employee code. "All" and "None" return localized
        /// texts without a query, and an unknown code returns the code itself.
        /// </summary>
        protected virtual string GetEmployeeNameFromDatabase(string employeeId)
        {
            string sqlQuery;
            IDB dBIDBManagers;
            string employeeName;

            switch (employeeId)
            {
                case "All":
                    return NoneTexts.EmployeeAll;
                case "None":
                    return NoneTexts.EmployeeNone;
            }

            sqlQuery = string.Format("SELECT Nombre, Apellidos FROM EMPLEADOS{0} WHERE Codigo='{1}'", m_companyId, EscapeSql(employeeId));
            dBIDBManagers = IDB.Create(sqlQuery);

            employeeName = employeeId;
            // Should not be no entries to read here. Return Id if no entries.
            if (dBIDBManagers.Read())
            {
                employeeName = string.Format("{0} {1}", dBIDBManagers.GetString("Nombre"), dBIDBManagers.GetString("Apellidos"));
            }

            dBIDBManagers.CloseReader();

            if (dBIDBManagers.HasErrors)
            {
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }

            return employeeName;
        }

        /// <summary>
        /// Reads the company's description and its custom labels for department and centre. If no
        /// row exists, the previous values stay.
        /// </summary>
        protected virtual void GetCompanyDescriptionFromDatabase()
        {
            string sqlQuery = string.Format("SELECT Descripcion, EtiquetaCentro, EtiquetaUbicacion FROM EMPRESAS WHERE Codigo='{0}'", m_companyId);
            IDB dBIDBManagers = IDB.Create(sqlQuery);
            if (dBIDBManagers.Read())
            {
                m_companyDescription = dBIDBManagers.GetString("Descripcion");
                m_departmentLabel = dBIDBManagers.GetString("EtiquetaUbicacion");
                m_centreLabel = dBIDBManagers.GetString("EtiquetaCentro");
            }

            dBIDBManagers.CloseReader();

            if (dBIDBManagers.HasErrors)
            {
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }
        }

        /// <summary>
        /// Returns the UBICACIONES description for a department code. "All" returns the localized
        /// text, and an unknown code returns the code itself.
        /// </summary>
        protected virtual string GetDepartmentLabelFromDatabase(string departmentId)
        {
            string returnVal;

            if (departmentId == "All")
            {
                return TelneBex.Idioma.Reporte.All;
            }

            returnVal = departmentId;

            string sqlQuery = string.Format("SELECT Descripcion FROM UBICACIONES{0} WHERE Codigo='{1}'", m_companyId, EscapeSql(departmentId));
            IDB dBIDBManagers = IDB.Create(sqlQuery);

            if (dBIDBManagers.Read())
            {
                returnVal = dBIDBManagers.GetString("Descripcion");
            }

            dBIDBManagers.CloseReader();

            if (dBIDBManagers.HasErrors)
            {
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }

            return returnVal;
        }

        /// <summary>
        /// Same as GetDepartmentLabelFromDatabase, but against CENTROS.
        /// </summary>
        protected virtual string GetCenterLabelFromDatabase(string centerId)
        {
            string returnVal;

            if (centerId == "All")
            {
                return TelneBex.Idioma.Reporte.All;
            }

            returnVal = centerId;

            string sqlQuery = string.Format("SELECT Descripcion FROM CENTROS{0} WHERE Codigo = '{1}'", m_companyId, EscapeSql(centerId));
            IDB dBIDBManagers = IDB.Create(sqlQuery);

            if (dBIDBManagers.Read())
            {
                returnVal = dBIDBManagers.GetString("Descripcion");
            }

            dBIDBManagers.CloseReader();

            if (dBIDBManagers.HasErrors)
            {
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }

            return returnVal;
        }

        /// <summary>
        /// Returns the INCIDENCIAS description. Unlike the department and centre lookups, an
        /// unknown code gives an empty string, not the code.
        /// </summary>
        protected virtual string GetIncidentDescriptionFromDatabase(string incidentId)
        {
            IDB dBIDBManagers;
            string incidentDescription = string.Empty;

            string sqlQuery = string.Format("SELECT Descripcion FROM INCIDENCIAS{0} WHERE Codigo='{1}'", m_companyId, EscapeSql(incidentId));
            dBIDBManagers = IDB.Create(sqlQuery);
            if (dBIDBManagers.Read())
            {
                incidentDescription = dBIDBManagers.GetString("Descripcion");
            }

            dBIDBManagers.CloseReader();

            if (dBIDBManagers.HasErrors)
            {
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }

            return incidentDescription;
        }

        /// <summary>
        /// Returns the COSTES description as an object, or an empty string when the code is not
        /// found.
        /// </summary>
        protected virtual object GetPayRollDescriptionFromDatabase(string payRollId)
        {
            IDB dBIDBManagers;
            string payRollDescription = string.Empty;

            string sqlString = string.Format("SELECT Descripcion FROM COSTES{0} WHERE Codigo='{1}'", m_companyId, EscapeSql(payRollId));

            dBIDBManagers = IDB.Create(sqlString);

            if (dBIDBManagers.Read())
            {
                payRollDescription = dBIDBManagers.GetString("Descripcion");
            }

            dBIDBManagers.CloseReader();

            if (dBIDBManagers.HasErrors)
            {
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }

            return payRollDescription;
        }

        /// <summary>
        /// Returns the HORARIOS description as an object, or an empty string when the code is not
        /// found.
        /// </summary>
        protected virtual object GetWorkdayDescriptionFromDatabase(string workdayId)
        {
            IDB dBIDBManagers;
            string workdayDescription = string.Empty;

            string sqlString = string.Format("SELECT Descripcion FROM HORARIOS{0} WHERE Codigo='{1}'", this.m_companyId, EscapeSql(workdayId));

            dBIDBManagers = IDB.Create(sqlString);

            if (dBIDBManagers.Read())
            {
                workdayDescription = dBIDBManagers.GetString("Descripcion");
            }

            dBIDBManagers.CloseReader();

            if (dBIDBManagers.HasErrors)
            {
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }

            return workdayDescription;
        }
        
        /// <summary>
        /// Always records the orientation. When the first compiled page differs, it also turns that
        /// page, puts txtPage 3.0 in from the new width, stretches the page's components to it and
        /// calls RelocateControlsWithOrientation. For the non-default orientation the width is
        /// 27.7, so txtPage moves to Left 24.7. It needs a compiled report, so it must follow
        /// GetReport.
        /// </summary>
        public virtual void SetOrientation(StiPageOrientation newOrientation)
        {
            m_orientation = newOrientation;
            if (m_report.CompiledReport.Pages[0].Orientation != newOrientation)
            {
                m_report.CompiledReport.Pages[0].Orientation = newOrientation;
                m_report.CompiledReport.GetComponentByName("txtPage").Left = this.PageWidth - 3.0;
                // Only the page's direct children are stretched. Components nested inside them
                // keep their widths unless the relocation hook moves them.
                foreach (StiComponent iEndPeriod in ((StiContainer)(m_report.CompiledReport.Pages[0])).Components)
                {
                    iEndPeriod.Width = this.PageWidth;
                }
                this.RelocateControlsWithOrientation();
            }
        }

        #endregion
        
    }
}
