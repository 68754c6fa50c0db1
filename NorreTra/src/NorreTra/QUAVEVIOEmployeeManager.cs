/*
 * Caches Employee records keyed by code. They are loaded from the company's EMPLEADOS table
 * through TELVORIA readers at Snapshot isolation, either all at once by FillDictionary or one at a
 * time when a lookup misses. Every query checks HasErrors after reading. On error it configures
 * the closure exception provider with the company info, hands the data to CaptureException and
 * returns false. The display-name format is static, so every instance and the static
 * ParseEmployeeName share it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BD;
using NorreTra.Workday;
using Shared.Common.Extensions;
using Shared.Exceptions;
using NorreTra.EmployeeSpace;
using NorreTra.Idioma;
using static Shared.Common.ImportanceLevel;

namespace NorreTra
{
    #region QUAVEVIOEmployeeManager class 

    public class QUAVEVIOEmployeeManager : TraceableProcess
    {
        #region Constants 
        // NAMES -----  (Predefined Format) format of employeeName
        private const string NameFirstFormat = "{0} {1}";
        /// <summary>
        /// {0} is the first name and {1} the last name. Example: "Ana","Ruiz" gives "Ruiz, Ana",
        /// while NameFirstFormat gives "Ana Ruiz".
        /// </summary>
        private const string LastNameFirstFormat = "{1}, {0}";
        #endregion

        #region Variables 
        /// <summary>
        /// Keyed by the Codigo column. Lookups by code or card add rows that were not cached.
        /// </summary>
        protected Dictionary<string, Employee> m_employees; 
        private static NameFormat m_nameFormat;
        protected string m_dbId;
        /// <summary>
        /// Composite format string chosen by SetNameFormat and used by ParseEmployeeName.
        /// </summary>
        private static string m_nameFormatString;
        /// <summary>
        /// Created with no info. Each error path calls Configure with fresh ClosureProviderInfo
        /// before GetExceptionInfo.
        /// </summary>
        protected ExceptionDataProvider<ClosureProviderInfo> m_exceptionProvider;
        #endregion

        #region Constructors 
        public QUAVEVIOEmployeeManager(string DBId)
        {
            m_dbId = DBId;
            m_employees = new Dictionary<string, Employee>();
            // The format is static, so building any manager resets it to NameFirst for all
            // instances.
            NameFormat = NameFormat.NameFirst;
            m_exceptionProvider = ExceptionDataProviderFactory.GetProvider<ClosureExceptionDataProvider, ClosureProviderInfo>(null);
        }
        #endregion

        #region Methods 
        public NameFormat NameFormat {
            get { return m_nameFormat; }
            set {
                m_nameFormat = value;
                SetNameFormat();
            }
        }

        /// <summary>
        /// An enum value that matches no case leaves the previous format string unchanged.
        /// </summary>
        private static void SetNameFormat() {
            switch (m_nameFormat) {
                case NameFormat.NameFirst:
                    m_nameFormatString = NameFirstFormat;
                    break;
                case NameFormat.LastNameFirst:
                    m_nameFormatString = LastNameFirstFormat;
                    break;
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal. Example:
        /// "O'Neil" becomes "O''Neil". Null stays null.
        /// </summary>
        private static string EscapeSqlValue(string value) {
            return value?.Replace("'", "''");
        }
       
        /// <summary>
        /// The dictionary is filled only if settings load. The result is false if either step
        /// fails.
        /// </summary>
        public bool StartManager()
        {
            var loadResult = LoadSettings();
            if (loadResult)
            {
                loadResult = FillDictionary();
            }
            return loadResult;
        }

        /// <summary>
        /// Only refreshes the format string, so it always returns true.
        /// </summary>
        private bool LoadSettings()
        {
            SetNameFormat();
            return true;
        }

        /// <summary>
        /// Clears the cache before querying. After a failed read, only the rows read before the
        /// error stay cached. The table name is EMPLEADOS with the company id appended.
        /// </summary>
        public bool FillDictionary() {
            this.m_employees.Clear();
            bool result;
            using (var telvoria = TELVORIAProvider.GetTELVORIA(this.m_dbId, IsolationLevel.Snapshot)) {
                telvoria.Query(String.Format("SELECT Codigo, Nombre, Apellidos, Tarjeta, IdCentro, IdUbicacion, IdHorario, IdCalendario, TurnoNoche FROM EMPLEADOS{0} ORDER BY Codigo", telvoria.CompanyId));

                while (telvoria.Read()) {
                    AddRecordToDictionary(telvoria);
                }
                result = telvoria.HasErrors==false;
                if (!result)
                {
                    // Only the company is given, so the captured data has a null TaskType.
                    m_exceptionProvider.Configure(new ClosureProviderInfo(TELVORIAProvider.GetDbSettings(m_dbId).GetCompanyInfo()));

                    var exceptionData = m_exceptionProvider.GetExceptionInfo(this.GetType().Name,
                        "FillDictionary", telvoria.DBException, telvoria.Err);

                    CaptureException(exceptionData);
                }
            }
            return result;
        }

        /// <summary>
        /// Derived classes can override how each row is stored.
        /// </summary>
        protected virtual void AddRecordToDictionary(TELVORIA dr) {
            var emp = CreateEmployeeFromRecord(dr);

            m_employees.AddOrUpdate(dr.GetString("Codigo"), emp);
        }

        /// <summary>
        /// The Name field is formatted with the static format in effect when the row is read.
        /// </summary>
        private Employee CreateEmployeeFromRecord(TELVORIA dr) {
            return new Employee {
                Code = dr.GetString("Codigo"),
                Card = dr.GetString("Tarjeta"),
                CenterId = dr.GetString("IdCentro"),
                DepartmentId = dr.GetString("IdUbicacion"),
                Name = ParseEmployeeName(dr.GetString("Nombre"), dr.GetString("Apellidos")),
                WorkdayId = dr.GetString("IdHorario"),
                CalendarId = dr.GetString("IdCalendario"),
                HasNightShift = dr.GetBool("TurnoNoche")
            };
        }

        /// <summary>
        /// A cache hit never touches the database. On a miss it queries that one code. It returns
        /// true with a null employee when the code does not exist, and false only on a database
        /// error.
        /// </summary>
        public bool GetEmployee(string employeeId,out Employee employee)
        {
            bool result = true;
            if (!this.m_employees.TryGetValue(employeeId, out employee)) {
                using (var telvoria = TELVORIAProvider.GetTELVORIA(this.m_dbId, IsolationLevel.Snapshot)) {
                    telvoria.Query(String.Format("SELECT Codigo, Nombre, Apellidos, Tarjeta, IdCentro, IdUbicacion, IdHorario, IdCalendario, TurnoNoche FROM EMPLEADOS{0} WHERE Codigo = '{1}'", telvoria.CompanyId, EscapeSqlValue(employeeId)));
                    if (telvoria.Read()) {
                        AddRecordToDictionary(telvoria);
                        // Reads back from the dictionary so the caller gets the instance that was
                        // stored.
                        m_employees.TryGetValue(employeeId, out employee);
                    }

                    result = telvoria.HasErrors==false;
                    if (!result)
                    {
                        // The employee id is added to the context so the exception header names
                        // the employee.
                        m_exceptionProvider.Configure(new ClosureProviderInfo(
                            TELVORIAProvider.GetDbSettings(m_dbId).GetCompanyInfo(),employeeId));

                        var exceptionData = m_exceptionProvider.GetExceptionInfo(this.GetType().Name,
                            "GetEmployee", telvoria.DBException, telvoria.Err);

                        CaptureException(exceptionData);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Checks cached employees by card first, then queries EMPLEADOS by Tarjeta. As with
        /// GetEmployee, true with null means not found.
        /// </summary>
        public bool GetEmployeeByCard(string badgeNumber,out Employee employee)
        {
            var result = true;
            employee = null;
            if (IsEmployeeCardInDictionary(badgeNumber))
            {
                // If several cached employees share a card, the first in enumeration order is
                // returned.
                employee = this.m_employees.Where(e => e.Value.Card == badgeNumber)
                                    .Select(e => e.Value)
                                    .First();
            }
            else
            {
                using (var telvoria = TELVORIAProvider.GetTELVORIA(m_dbId,IsolationLevel.Snapshot))
                {
                    telvoria.Query(String.Format("SELECT Codigo, Nombre, Apellidos, Tarjeta, IdCentro, IdUbicacion, IdHorario, IdCalendario, TurnoNoche FROM EMPLEADOS{0} WHERE Tarjeta = '{1}'", telvoria.CompanyId, EscapeSqlValue(badgeNumber)));
                    if (telvoria.Read())
                    {
                        employee = CreateEmployeeFromRecord(telvoria);
                        AddRecordToDictionary(telvoria);
                    }
                    result = telvoria.HasErrors==false;
                    if (!result)
                    {
                        m_exceptionProvider.Configure(new ClosureProviderInfo(TELVORIAProvider.GetDbSettings(m_dbId).GetCompanyInfo()));

                        var exceptionData = m_exceptionProvider.GetExceptionInfo(this.GetType().Name,
                            "GetEmployee", telvoria.DBException, telvoria.Err);

                        CaptureException(exceptionData);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only cached employees are included, in dictionary enumeration order.
        /// </summary>
        public string[] GetAllEmployeeIds()
        {
            return this.m_employees.Select(employee => employee.Value.Code).ToArray();
        }

        public List<Employee> GetAllEmployeesList()
        {
            return m_employees.Select(employee => employee.Value).ToList();
        }

        public bool IsEmployeeInDictionary(string code)
        {
            return m_employees.ContainsKey(code);
        }

        public bool IsEmployeeCardInDictionary(string badgeNumber)
        {
            return m_employees.Any(x => x.Value.Card == badgeNumber);
        }

        /// <summary>
        /// Static. If no manager has set the format string yet, it is initialised from the current
        /// static NameFormat.
        /// </summary>
        public static string ParseEmployeeName(string Name, string LastName)
        {
            if (m_nameFormatString == null) {
                SetNameFormat();
            }
            return string.Format(m_nameFormatString, Name, LastName);
        }

        /// <summary>
        /// Only the cache is checked. Codes that are not loaded give GeneralTexts.UnknownEmployee,
        /// even if they exist in the database.
        /// </summary>
        public string GetEmployeeName(string code) {
            return m_employees.ContainsKey(code) ? m_employees[code].Name : GeneralTexts.UnknownEmployee;
        }

        /// <summary>
        /// Uses RelatedWorkdays.AllWorkdays.
        /// </summary>
        public bool GetEmployeeWorkdays(string employeeId, 
                                        out List<string> workdays) 
        {
            return GetEmployeeWorkdays(employeeId, RelatedWorkdays.AllWorkdays, out workdays);
        }

        /// <summary>
        /// Only cached employees are resolved. An unknown code returns true with an empty list and
        /// runs no query.
        /// </summary>
        public virtual bool GetEmployeeWorkdays(string employeeId, 
                                                RelatedWorkdays relatedWorkdays, 
                                                out List<string> workdays) 
        {
            bool result;
            if (m_employees.ContainsKey(employeeId)) {
                result= GetRelatedWorkdays(m_employees[employeeId].WorkdayId, relatedWorkdays, out workdays);
            } else {
                result = true;
                workdays = new List<string>();
            }
            return result;
        }

        public virtual bool GetRelatedWorkdays(string workdayId, 
                                              out List<string> workdays) 
        {
            return GetRelatedWorkdays(workdayId, RelatedWorkdays.AllWorkdays, out workdays);
        }

        /// <summary>
        /// Returns the workday's own code unless its TipoHorario is Dynamic, plus the codes of its
        /// children in the variant and/or rotation tables. Example: company "01", workday "W1" and
        /// AllWorkdays select from HORARIOS01 where Codigo='W1' (non-dynamic), OR where Codigo is
        /// in the IdHorario values of HORARIO_VARIANTES01 or HORARIO_ROTATIVOS01 whose
        /// IdHorarioPadre='W1'.
        /// </summary>
        public bool GetRelatedWorkdays(string workdayId, 
                                              RelatedWorkdays relatedWorkdays, 
                                              out List<string> workdays) 
        {
            workdays = new List<string>();
            bool result;
            using (var telvoria = TELVORIAProvider.GetTELVORIA(m_dbId, IsolationLevel.Snapshot))
            {
                var query = string.Format("SELECT h.Codigo FROM HORARIOS{0} h " +
                                          "WHERE (h.Codigo = '{1}' AND "+
                                          " h.TipoHorario <> {2}) ",
                                              telvoria.CompanyId,
                                              EscapeSqlValue(workdayId),
                                              (int)WorkdayType.Dynamic);

                // Builds the subquery for one child table with the company suffix, filtered on the
                // parent workday.
                Func<string, string, string, string> generateTableQuery =
                    (table, company, workday) =>
                        "SELECT IdHorario FROM " + table + company + " v " +
                                           "WHERE v.IdHorarioPadre = '" + EscapeSqlValue(workdayId) + "'";

                switch (relatedWorkdays)
                {
                    case RelatedWorkdays.AllWorkdays:
                        query += " OR h.Codigo IN(" + generateTableQuery("HORARIO_VARIANTES", telvoria.CompanyId, workdayId) + ")" +
                                " OR h.Codigo IN(" + generateTableQuery("HORARIO_ROTATIVOS", telvoria.CompanyId, workdayId) + ")";
                        break;
                    case RelatedWorkdays.RotationWorkdays:
                        query += " OR h.Codigo IN(" + generateTableQuery("HORARIO_ROTATIVOS", telvoria.CompanyId, workdayId) + ")";
                        break;
                    case RelatedWorkdays.VariantWorkdays:
                        query += " OR h.Codigo IN(" + generateTableQuery("HORARIO_VARIANTES", telvoria.CompanyId, workdayId) + ")";
                        break;
                    // Any other RelatedWorkdays value returns true with an empty list and runs no
                    // query.
                    default:
                        return true;
                }
              
                telvoria.Query(query);
                while (telvoria.Read()) {
                    workdays.Add(telvoria.GetString("Codigo"));
                }
                // Codes read before an error stay in workdays, but the result is false.
                result = telvoria.HasErrors==false;
                if (!result)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(TELVORIAProvider.GetDbSettings(m_dbId).GetCompanyInfo()));

                    var exceptionData = m_exceptionProvider.GetExceptionInfo(this.GetType().Name,
                        "GetRelatedWorkdays", telvoria.DBException, telvoria.Err);

                    CaptureException(exceptionData);
                }
            }
            return result;
        }
        #endregion
    }

    #endregion
}
