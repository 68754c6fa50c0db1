/*
 * Keeps an in-memory cache of one company's employees, keyed by employee code and loaded from a
 * per-company EMPLEADOS table, and looks up workday codes related to a given workday. StartManager
 * applies the name format and fills the cache in one query. GetEmployee and GetEmployeeByCard fall
 * back to a single-row query on a cache miss and cache the row found, while the list and name
 * methods read only the cache. Display names are composed by ParseEmployeeName from a format held
 * in static fields, so every instance shares it. Table names are built by appending the company id
 * to a base name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BD;

using CommonData.CodeLenghts;

using ExtensionMethods;

using Shared.Common.Extensions;

using NorreTra.EmployeeSpace;
using NorreTra.Idioma;

namespace NorreTra
{
    public class IEmployeeManager
    {
        /// <summary>
        /// Both format strings take the first name as {0} and the last name as {1}.
        /// </summary>
        private const string NameFirstFormat = "{0} {1}";
        private const string LastNameFirstFormat = "{1}, {0}";

        /// <summary>
        /// The company id is appended straight after this text, so it ends the table name; WHERE
        /// clauses follow it.
        /// </summary>
        private const string EmployeeSelect = "SELECT Codigo, Nombre, Apellidos, Tarjeta, IdCentro, IdUbicacion, IdHorario, IdCalendario, TurnoNoche FROM EMPLEADOS";

        protected Dictionary<string, Employee> m_employees;
        /// <summary>
        /// Static: setting it on any instance changes the format for all instances and for the
        /// static ParseEmployeeName.
        /// </summary>
        private static NameFormat m_nameFormat;
        protected string m_companyId;
        private static string m_nameFormatString;
        private IDB m_transaction;

        public IEmployeeManager(string companyId)
        {
            m_companyId = companyId;
            m_employees = new Dictionary<string, Employee>();
            // Each new manager resets the shared format to last-name-first.
            this.NameFormat = NameFormat.LastNameFirst;
        }

        public NameFormat NameFormat
        {
            get
            {
                return m_nameFormat;
            }
            set
            {
                m_nameFormat = value;
                SetNameFormat();
            }
        }

        /// <summary>
        /// A value other than the two known formats leaves the previous format string unchanged.
        /// </summary>
        private static void SetNameFormat()
        {
            switch (m_nameFormat)
            {
                case NameFormat.NameFirst:
                    m_nameFormatString = NameFirstFormat;
                    break;
                case NameFormat.LastNameFirst:
                    m_nameFormatString = LastNameFirstFormat;
                    break;
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// LoadSettings always returns true, so the result depends on FillDictionary.
        /// </summary>
        public bool StartManager()
        {
            bool noErrors = LoadSettings();

            if (noErrors)
            {
                noErrors = FillDictionary();
            }
            return noErrors;
        }

        private bool LoadSettings()
        {
            SetNameFormat();
            return true;
        }

        /// <summary>
        /// Clears the cache first so a reload replaces entries rather than merging them; the error
        /// flag is read only after all rows are consumed.
        /// </summary>
        public bool FillDictionary()
        {
            bool noErrors = true;

            m_employees.Clear();

            using (IDB dr = IDB.Create())
            {
                dr.Query(EmployeeSelect + m_companyId);
                while (dr.Read())
                {
                    AddRecordToDictionary(dr);
                }
                noErrors = !dr.HasErrors;
            }

            return noErrors;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when the code is already a key. The method is
        /// virtual, so a derived class can change how rows are stored.
        /// </summary>
        protected virtual void AddRecordToDictionary(IDB dr)
        {
            Employee employee = CreateEmployeeFromRecord(dr);
            m_employees.Add(dr.GetString("Codigo"), employee);
        }

        private Employee CreateEmployeeFromRecord(IDB dr)
        {
            return new Employee
            {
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
        /// The code is converted with ToDatabaseField for the employee-code length before the
        /// lookup. If neither the cache nor the database has it, employee stays null and the result
        /// is still true unless the query reported errors.
        /// </summary>
        public bool GetEmployee(string employeeId, out Employee employee)
        {
            bool noErrors = true;

            employeeId = employeeId.ToDatabaseField(CodeLengths.EmployeeId);

            if (!m_employees.TryGetValue(employeeId, out employee))
            {
                using (IDB dr = IDB.Create())
                {
                    dr.Query(EmployeeSelect + m_companyId + " WHERE Codigo = '" + EscapeSql(employeeId) + "'");
                    if (dr.Read())
                    {
                        // The returned object and the cached one are built separately from the
                        // same row, so they are distinct instances with equal values.
                        employee = CreateEmployeeFromRecord(dr);
                        AddRecordToDictionary(dr);
                    }
                    noErrors = !dr.HasErrors;
                }
            }

            return noErrors;
        }

        /// <summary>
        /// The badge number is matched as given, with no conversion. A cached match returns the
        /// first employee with that card; otherwise a database row, if found, is cached under its
        /// code. When no row is found, employee is null and the result is true unless errors were
        /// reported.
        /// </summary>
        public bool GetEmployeeByCard(string badgeNumber, out Employee employee)
        {
            bool noErrors = true;
            employee = null;

            if (IsEmployeeCardInDictionary(badgeNumber))
            {
                employee = m_employees.Where(e => e.Value.Card == badgeNumber).Select(e => e.Value).First();
            }
            else
            {
                using (IDB dr = IDB.Create())
                {
                    dr.Query(EmployeeSelect + m_companyId + " WHERE Tarjeta = '" + EscapeSql(badgeNumber) + "'");
                    if (dr.Read())
                    {
                        employee = CreateEmployeeFromRecord(dr);
                        AddRecordToDictionary(dr);
                    }
                    noErrors = !dr.HasErrors;
                }
            }

            return noErrors;
        }

        public string[] GetAllEmployeeIds()
        {
            return m_employees.Select(employee => employee.Value.Code).ToArray();
        }

        public List<Employee> GetAllEmployeesList()
        {
            return m_employees.Select(employee => employee.Value).ToList();
        }

        /// <summary>
        /// A null department or center matches any. Null bounds default per employee: with no
        /// start, the lower bound is the employee's own code, and with no end, the upper bound
        /// equals the lower bound. For example, start 100 and end null tests 100..100 and keeps
        /// only code 100; both null tests each code against itself and keeps everyone. Codes and
        /// bounds go through long.Parse, which throws FormatException on non-numeric text.
        /// </summary>
        public List<Employee> GetEmployeesBy(string departmentId, string centerId, string employeeIdFrom, string employeeIdTo)
        {
            long? employeeFrom = employeeIdFrom != null ? long.Parse(employeeIdFrom) : (long?)null;
            long? employeeTo = employeeIdTo != null ? long.Parse(employeeIdTo) : (long?)null;

            return m_employees.Values.Where(employee =>
            {
                bool matchesDepartment = departmentId == null || employee.DepartmentId == departmentId;
                bool matchesCenter = centerId == null || employee.CenterId == centerId;
                long code = long.Parse(employee.Code);
                long from = employeeFrom.GetValueOrDefault(code);
                bool matchesRange = code.IsBetween(from, employeeTo.GetValueOrDefault(from), true, true);

                return matchesDepartment & matchesCenter & matchesRange;
            }).ToList();
        }

        /// <summary>
        /// Normalizes the code the same way GetEmployee does before checking the cache.
        /// </summary>
        public bool IsEmployeeInDictionary(string code)
        {
            return m_employees.ContainsKey(code.ToDatabaseField(CodeLengths.EmployeeId));
        }

        public bool IsEmployeeCardInDictionary(string badgeNumber)
        {
            return m_employees.Any(x => x.Value.Card == badgeNumber);
        }

        /// <summary>
        /// With last-name-first, name Ana and an empty last name give ", Ana", which is trimmed to
        /// "Ana". With name-first, an empty last name leaves a trailing space, "Ana ". A missing
        /// format string is first set from the current static NameFormat.
        /// </summary>
        public static string ParseEmployeeName(string Name, string LastName)
        {
            if (m_nameFormatString == null)
            {
                SetNameFormat();
            }

            string fullName = string.Format(m_nameFormatString, Name, LastName);

            if (fullName.StartsWith(", "))
            {
                fullName = fullName.Substring(2);
            }
            return fullName;
        }

        /// <summary>
        /// Reads only the cache, using the code as given; an unknown code returns the localized
        /// unknown-employee text.
        /// </summary>
        public string GetEmployeeName(string code)
        {
            if (m_employees.ContainsKey(code))
            {
                return m_employees[code].Name;
            }
            return GeneralTexts.UnknownEmployee;
        }

        /// <summary>
        /// The cache is set to null, so any cache-reading member called afterwards throws
        /// NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            m_employees.Clear();
            m_employees = null;
        }

        public bool GetEmployeeWorkdays(string employeeId, out List<string> workdays)
        {
            return GetEmployeeWorkdays(employeeId, RelatedWorkdays.AllWorkdays, out workdays);
        }

        /// <summary>
        /// Looks up the employee in the cache only, using the code as given; an unknown employee
        /// returns true with an empty list.
        /// </summary>
        public bool GetEmployeeWorkdays(string employeeId, RelatedWorkdays relatedWorkdays, out List<string> workdays)
        {
            if (m_employees.ContainsKey(employeeId))
            {
                return GetRelatedWorkdays(m_employees[employeeId].WorkdayId, relatedWorkdays, out workdays);
            }

            workdays = new List<string>();
            return true;
        }

        public bool GetRelatedWorkdays(string workdayId, out List<string> workdays)
        {
            return GetRelatedWorkdays(workdayId, RelatedWorkdays.AllWorkdays, out workdays);
        }

        /// <summary>
        /// The query returns the workday itself unless its TipoHorario is 2. Depending on
        /// relatedWorkdays, it also returns workdays listed with this one as parent in the variant
        /// table, the rotation table, or both. workdays is assigned before the switch because the
        /// out parameter must be set for the early return on an unrecognised value, which yields
        /// true and an empty list.
        /// </summary>
        public bool GetRelatedWorkdays(string workdayId, RelatedWorkdays relatedWorkdays, out List<string> workdays)
        {
            bool noErrors = true;

            using (IDB dr = IDB.Create())
            {
                workdays = new List<string>();

                string escapedId = EscapeSql(workdayId);
                string mainQuery = "SELECT h.Codigo FROM HORARIOS" + m_companyId + " h " +
                                   "WHERE (h.Codigo = '" + escapedId + "' AND  h.TipoHorario <> 2) ";
                string variantsFilter = "OR h.Codigo IN (SELECT IdHorario FROM HORARIO_VARIANTES" + m_companyId +
                                        " v WHERE v.IdHorarioPadre = '" + escapedId + "')";
                string rotationsFilter = "OR h.Codigo IN (SELECT IdHorario FROM HORARIO_ROTATIVOS" + m_companyId +
                                         " r WHERE r.IdHorarioPadre = '" + escapedId + "')";

                string query;
                switch (relatedWorkdays)
                {
                    case RelatedWorkdays.AllWorkdays:
                        query = mainQuery + variantsFilter + " " + rotationsFilter;
                        break;
                    case RelatedWorkdays.RotationWorkdays:
                        query = mainQuery + rotationsFilter;
                        break;
                    case RelatedWorkdays.VariantWorkdays:
                        query = mainQuery + variantsFilter + " ";
                        break;
                    default:
                        return true;
                }

                dr.Query(query);
                while (dr.Read())
                {
                    workdays.Add(dr.GetString("Codigo"));
                }
                noErrors = !dr.HasErrors;
                dr.CloseReader();
            }

            return noErrors;
        }
    }
}
