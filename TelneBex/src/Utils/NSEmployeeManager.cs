/*
 * Loads employees with costs and miscellaneous profiles into the inherited m_employees cache and
 * lists codes flagged for deletion or update. FillExtendedDictionary rebuilds the whole cache in
 * two queries, while GetExtendedEmployee serves one employee from the cache or loads it on a miss,
 * then attaches its profile through GetProfile. Every query runs on a connection opened from
 * m_dbId and disposed when the method ends, with table names suffixed by the connection's company
 * id. The methods return false only on query errors, except GetExtendedEmployee, which also
 * returns false for an unknown code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using BD;
using NorreTra;
using NorreTra.EmployeeSpace;
using TelneBex.Employees;
using TelneBex.EmployeeSpace;


namespace Utils
{
    public class NSEmployeeManager : QUAVEVIOEmployeeManager
    {
        private ProfileManager profileManager;

        public NSEmployeeManager(string DBId)
            : base(DBId) 
        {
            profileManager = new ProfileManager(DBId);
        }

        /// <summary>
        /// Añade el empleado dr al diccionario de empleados.
        /// </summary>
        protected override void AddRecordToDictionary(TELVORIA dr)
        {
            ExtendedEmployee employee;

            // Uses ExtendedEmployee even for the basic load, so entries added here pass
            // GetExtendedEmployee's type check; costs stay 0 and the profile null.
            employee = new ExtendedEmployee
            {
                Code = dr.GetString("Codigo"),
                Card = dr.GetString("Tarjeta"),
                CenterId = dr.GetString("IdCentro"),
                DepartmentId = dr.GetString("IdUbicacion"),
                Name = QUAVEVIOEmployeeManager.ParseEmployeeName(dr.GetString("Nombre"), dr.GetString("Apellidos")),
                WorkdayId = dr.GetString("IdHorario"),
                CalendarId = dr.GetString("IdCalendario"),
                HasNightShift = dr.GetBool("TurnoNoche")
            };

            // Entries are keyed by Codigo, which later lookups match against employee codes and
            // profile ids.
            m_employees.Add(dr.GetString("Codigo"), employee);
        }

        /// <summary>
        /// Añade el empleado dr al diccionario de empleados con todos sus campos.
        /// </summary>
        protected void AddExtendedRecordToDictionary(TELVORIA dr)
        {
            ExtendedEmployee employee;

            // Same fields as the basic record plus the five Coste columns, which arrive as strings
            // and are converted with Conversor.StringToDouble.
            employee = new ExtendedEmployee
            {
                Code = dr.GetString("Codigo"),
                Card = dr.GetString("Tarjeta"),
                CenterId = dr.GetString("IdCentro"),
                DepartmentId = dr.GetString("IdUbicacion"),
                Name = QUAVEVIOEmployeeManager.ParseEmployeeName(dr.GetString("Nombre"), dr.GetString("Apellidos")),
                WorkdayId = dr.GetString("IdHorario"),
                CalendarId = dr.GetString("IdCalendario"),
                HasNightShift = dr.GetBool("TurnoNoche"),
                Cost1 = Conversor.StringToDouble(dr.GetString("Coste1")),
                Cost2 = Conversor.StringToDouble(dr.GetString("Coste2")),
                Cost3 = Conversor.StringToDouble(dr.GetString("Coste3")),
                Cost4 = Conversor.StringToDouble(dr.GetString("Coste4")),
                Cost5 = Conversor.StringToDouble(dr.GetString("Coste5"))
            };

            m_employees.Add(dr.GetString("Codigo"), employee);
        }

        public bool FillExtendedDictionary()
        {
            // Emptying the cache first means codes gone from EMPLEADOS do not survive a refill.
            m_employees.Clear();
            using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                // The column list has to cover every column AddExtendedRecordToDictionary reads,
                // including all five Coste fields.
                dr.Query(String.Format("SELECT Codigo, Nombre, Apellidos, Tarjeta, IdCentro, IdUbicacion, IdHorario, IdCalendario, Coste1, Coste2, Coste3, Coste4, Coste5, TurnoNoche FROM EMPLEADOS{0}", dr.CompanyId));
                while (dr.Read())
                {
                    this.AddExtendedRecordToDictionary(dr);
                }
                // The reader is closed before the next query because the same TELVORIA runs both.
                dr.CloseReader();

                dr.Query(String.Format("SELECT IdPerfil, AusenciaIncidencia, AsignacionCostes FROM PERFILES_VARIOS{0} WHERE Publico = 0 ORDER BY IdPerfil", dr.CompanyId));
                while (dr.Read())
                {
                    ProfileMiscellaneous profileMiscellaneous = new ProfileMiscellaneous();

                    profileMiscellaneous.Code = dr.GetString("IdPerfil");
                    profileMiscellaneous.IsPublic = false;
                    profileMiscellaneous.NoPunchEvent = dr.GetString("AusenciaIncidencia");
                    profileMiscellaneous.PayrollMethod = (TelneBex.Payroll.PayrollMethod)dr.GetInt("AsignacionCostes");

                    // Only private profiles are read, and one is attached only when its IdPerfil
                    // equals a loaded employee code; other rows are skipped.
                    if (m_employees.ContainsKey(profileMiscellaneous.Code))
                    {
                        ((ExtendedEmployee)m_employees[dr.GetString("IdPerfil")]).ProfileMiscellaneous = profileMiscellaneous;
                    }
                }
                dr.CloseReader();

                // True only reports query errors; an employee without a private profile keeps a
                // null profile, which GetExtendedEmployee later fills.
                return !dr.HasErrors;
            }
        }

        /// <summary>
        /// Always yields a profile: the stored private one, or a default when the employee has
        /// none.
        /// </summary>
        private bool GetProfile(string employeeId, out ProfileMiscellaneous profileMiscellaneous)
        {
            using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                dr.Query(String.Format("SELECT AusenciaIncidencia, AsignacionCostes FROM PERFILES_VARIOS{0} WHERE IdPerfil = '{1}' AND Publico = 0 ORDER BY IdPerfil", dr.CompanyId, (employeeId ?? String.Empty).Replace("'", "''")));
                if (dr.Read())
                {
                    profileMiscellaneous = new ProfileMiscellaneous();

                    profileMiscellaneous.Code = employeeId;
                    profileMiscellaneous.IsPublic = false;
                    profileMiscellaneous.NoPunchEvent = dr.GetString("AusenciaIncidencia");
                    profileMiscellaneous.PayrollMethod = (TelneBex.Payroll.PayrollMethod)dr.GetInt("AsignacionCostes");
                }
                else
                {
                    // Defaults used when no private row exists: NoPunchEvent "S004" and
                    // PayrollMethod EmployeeAndDayType.
                    profileMiscellaneous = new ProfileMiscellaneous();
                    profileMiscellaneous.Code = employeeId;
                    profileMiscellaneous.IsPublic = false;
                    profileMiscellaneous.NoPunchEvent = "S004";
                    profileMiscellaneous.PayrollMethod = TelneBex.Payroll.PayrollMethod.EmployeeAndDayType;
                }
                dr.CloseReader();

                // The out value is non-null even when the query reported errors.
                return !dr.HasErrors;
            }
        }

        /// <summary>
        /// Returns the cached or freshly loaded employee with its profile attached, loading the
        /// profile lazily while it is still null.
        /// </summary>
        public bool GetExtendedEmployee(string employeeId, out ExtendedEmployee employee)
        {
            bool result = false;
            employee = null;

            // A cached ExtendedEmployee is returned at once; the return is true whatever
            // GetProfile reports.
            if (m_employees.ContainsKey(employeeId))
            {
                if (m_employees[employeeId] is ExtendedEmployee)
                {
                    employee = (ExtendedEmployee)m_employees[employeeId];

                    if (employee.ProfileMiscellaneous == null)
                    {
                        ProfileMiscellaneous profileMiscellaneous;
                        result = GetProfile(employeeId, out profileMiscellaneous);

                        employee.ProfileMiscellaneous = profileMiscellaneous;
                    }

                    return true;
                }
                else
                {
                    // A cached entry of another Employee type is dropped so the code below reloads
                    // it as an ExtendedEmployee; this true is replaced by the query result.
                    m_employees.Remove(employeeId);
                    result = true;
                }
            }

            if (employee == null)
            {
                using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(m_dbId))
                {
                    // Reads one row by code with quotes doubled, adding it through the same method
                    // used by the full fill.
                    dr.Query(String.Format("SELECT Codigo, Nombre, Apellidos, Tarjeta, IdCentro, IdUbicacion, IdHorario, IdCalendario, Coste1, Coste2, Coste3, Coste4, Coste5, TurnoNoche FROM EMPLEADOS{0} WHERE Codigo = '{1}'", dr.CompanyId, (employeeId ?? String.Empty).Replace("'", "''")));
                    if (dr.Read())
                    {
                        this.AddExtendedRecordToDictionary(dr);
                    }
                    dr.CloseReader();

                    result = !dr.HasErrors;
                }

                // Only set when the row existed; an unknown code leaves employee null and result
                // false.
                if (m_employees.ContainsKey(employeeId))
                {
                    employee = (ExtendedEmployee)m_employees[employeeId];
                }
                else
                {
                    result = false;
                }

                // The profile is fetched only after a clean load, and its query status becomes the
                // final result.
                if (result && employee != null)
                {
                    if (employee.ProfileMiscellaneous == null)
                    {
                        ProfileMiscellaneous profileMiscellaneous;
                        result = GetProfile(employeeId, out profileMiscellaneous);

                        employee.ProfileMiscellaneous = profileMiscellaneous;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Lists codes whose EMPLEADOS_ESTADO row has the ELIMINADO state; the list exists even
        /// when the query fails.
        /// </summary>
        public bool GetEmployeesToDelete(out List<string> employees)
        {
            using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                employees = new List<string>();
                dr.Query(String.Format("SELECT Codigo FROM EMPLEADOS_ESTADO{0} WHERE Estado = {1}", dr.CompanyId, DbRowState.ELIMINADO));
                while (dr.Read())
                {
                    employees.Add(dr.GetString("Codigo"));
                }
                dr.CloseReader();

                return !dr.HasErrors;
            }
        }

        /// <summary>
        /// Same as GetEmployeesToDelete, but for rows in the MODIFICADO state.
        /// </summary>
        public bool GetEmployeesToUpdate(out List<string> employees)
        {
            using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                employees = new List<string>();
                dr.Query(String.Format("SELECT Codigo FROM EMPLEADOS_ESTADO{0} WHERE Estado = {1}", dr.CompanyId, DbRowState.MODIFICADO));
                while (dr.Read())
                {
                    employees.Add(dr.GetString("Codigo"));
                }
                dr.CloseReader();

                return !dr.HasErrors;
            }
        }
    }
}
