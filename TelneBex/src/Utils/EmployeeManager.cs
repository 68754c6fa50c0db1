/*
 * Loads employees from the company-suffixed EMPLEADOS table into the inherited m_employees
 * dictionary, keyed by Codigo, as ExtendedEmployee objects. It also attaches miscellaneous
 * profiles from PERFILES_VARIOS by matching IdPerfil to the employee code. FillExtendedDictionary
 * reloads everything at once, while GetExtendedEmployee serves one employee, fetching the row and
 * profile on demand and caching them in the dictionary. Two further queries list EMPLEADOS_ESTADO
 * codes by row state. Each method reports success as the absence of IDB errors.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BD;
using TelneBex.EmployeeSpace;
using TelneBex.Employees;
using TelneBex.Payroll;
using NorreTra;

namespace Utils
{
    public class EmployeeManager : IEmployeeManager
    {
        private ProfileManager profileManager;

        #region Constructor
        public EmployeeManager(string companyId)
            : base (companyId)
        {
            this.profileManager = new ProfileManager(companyId);
        }
        #endregion

        /// <summary>
        /// Builds an ExtendedEmployee from the base columns only, so the five cost fields keep
        /// their defaults. The name comes from Nombre and Apellidos through ParseEmployeeName.
        /// </summary>
        protected override void AddRecordToDictionary(BD.IDB dr)
        {
            ExtendedEmployee employee = new ExtendedEmployee
            {
                Code = dr.GetString("Codigo"),
                Card = dr.GetString("Tarjeta"),
                CenterId = dr.GetString("IdCentro"),
                DepartmentId = dr.GetString("IdUbicacion"),
                Name = IEmployeeManager.ParseEmployeeName(dr.GetString("Nombre"), dr.GetString("Apellidos")),
                WorkdayId = dr.GetString("IdHorario"),
                CalendarId = dr.GetString("IdCalendario"),
                HasNightShift = dr.GetBool("TurnoNoche")
            };
            this.m_employees.Add(dr.GetString("Codigo"), employee);
        }

        /// <summary>
        /// Same mapping as AddRecordToDictionary, plus Coste1 to Coste5, which are read as text and
        /// converted to double by Conversor.
        /// </summary>
        protected void AddExtendedRecordToDictionary(BD.IDB dr)
        {
            ExtendedEmployee employee = new ExtendedEmployee
            {
                Code = dr.GetString("Codigo"),
                Card = dr.GetString("Tarjeta"),
                CenterId = dr.GetString("IdCentro"),
                DepartmentId = dr.GetString("IdUbicacion"),
                Name = IEmployeeManager.ParseEmployeeName(dr.GetString("Nombre"), dr.GetString("Apellidos")),
                WorkdayId = dr.GetString("IdHorario"),
                CalendarId = dr.GetString("IdCalendario"),
                HasNightShift = dr.GetBool("TurnoNoche"),
                Cost1 = Conversor.StringToDouble(dr.GetString("Coste1")),
                Cost2 = Conversor.StringToDouble(dr.GetString("Coste2")),
                Cost3 = Conversor.StringToDouble(dr.GetString("Coste3")),
                Cost4 = Conversor.StringToDouble(dr.GetString("Coste4")),
                Cost5 = Conversor.StringToDouble(dr.GetString("Coste5"))
            
            };
            this.m_employees.Add(dr.GetString("Codigo"), employee);
        }

        /// <summary>
        /// Clears the dictionary, loads every employee with costs, then attaches each non-public
        /// profile whose IdPerfil equals a loaded code. Employees without a match keep a null
        /// ProfileMiscellaneous, which GetExtendedEmployee later fills on demand.
        /// </summary>
        public bool FillExtendedDictionary()
        {
            // Borrar diccionario
            this.m_employees.Clear();

            // Rellenar diccionario
            IDB db = IDB.Create();
            // The table name is EMPLEADOS followed by the company id, so company 01 reads
            // EMPLEADOS01.
            db.Query(String.Format(@"SELECT Codigo, Nombre, Apellidos, Tarjeta, IdCentro, IdUbicacion, IdHorario, IdCalendario, Coste1, Coste2, Coste3, Coste4, Coste5, TurnoNoche FROM EMPLEADOS{0}", this.m_companyId));
            while (db.Read())
            {
                AddExtendedRecordToDictionary(db);
            }
            db.CloseReader();

            // Obtener perfiles
            db.Query(String.Format(@"SELECT IdPerfil, AusenciaIncidencia, AsignacionCostes FROM PERFILES_VARIOS{0} WHERE Publico = 0 ORDER BY IdPerfil", this.m_companyId));
            while (db.Read())
            {
                ProfileMiscellaneous pm = new ProfileMiscellaneous
                {
                    Code = db.GetString("IdPerfil"),
                    IsPublic = false,
                    NoPunchEvent = db.GetString("AusenciaIncidencia"),
                    PayrollMethod = (PayrollMethod)db.GetInt("AsignacionCostes")
                };
                // A profile whose code matches no loaded employee is read and then discarded.
                if (this.m_employees.ContainsKey(pm.Code))
                {
                    ((ExtendedEmployee)this.m_employees[db.GetString("IdPerfil")]).ProfileMiscellaneous = pm;
                }
            }
            db.CloseReader();

            return !db.HasErrors;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted literal: O'Neil becomes
        /// O''Neil. A null value is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Looks up the non-public profile for the employee code. When no row exists, it builds a
        /// default with NoPunchEvent S004 and PayrollMethod EmployeeAndDayType, so the out value is
        /// set on either branch. Returns true when the IDB reports no errors.
        /// </summary>
        private bool GetProfile(string employeeId, out ProfileMiscellaneous profileMiscellaneous)
        {
            IDB db = IDB.Create();

            // Obtener perfiles
            db.Query(String.Format(@"SELECT AusenciaIncidencia, AsignacionCostes FROM PERFILES_VARIOS{0} WHERE IdPerfil = '{1}' AND Publico = 0 ORDER BY IdPerfil", this.m_companyId, EscapeSql(employeeId)));
            try
            {
                if (db.Read())
                {
                    profileMiscellaneous = new ProfileMiscellaneous
                    {
                        Code = employeeId,
                        IsPublic = false,
                        NoPunchEvent = db.GetString("AusenciaIncidencia"),
                        PayrollMethod = (PayrollMethod)db.GetInt("AsignacionCostes")
                    };
                }
                else
                {
                    profileMiscellaneous = new ProfileMiscellaneous
                    {
                        Code = employeeId,
                        IsPublic = false,
                        NoPunchEvent = "S004",
                        PayrollMethod = PayrollMethod.EmployeeAndDayType
                    };
                }
                db.CloseReader();
            }
            catch (Exception)
            {
                throw;
            }

            return !db.HasErrors;
        }

        public bool GetExtendedEmployee(string employeeId, out ExtendedEmployee employee)
        {
            bool bValue = false;
            employee = null;
            ProfileMiscellaneous profileMiscellaneous;

            // A cached ExtendedEmployee is returned at once, after its profile is filled if
            // missing. An entry of any other type is removed and reloaded from the database below.
            if (this.m_employees.ContainsKey(employeeId))
            {
                if (this.m_employees[employeeId] is ExtendedEmployee)
                {
                    employee = (ExtendedEmployee)this.m_employees[employeeId];
                    if (employee.ProfileMiscellaneous == null)
                    {
                        bValue = this.GetProfile(employeeId, out profileMiscellaneous);
                        employee.ProfileMiscellaneous = profileMiscellaneous;
                    }
                    return true;
                }
                else
                {
                    this.m_employees.Remove(employeeId);
                    bValue = true;
                }
            }

            // Reached on a cache miss, or after a non-extended entry was dropped. Queries the
            // single row by escaped code and caches it through AddExtendedRecordToDictionary.
            if (employee == null)
            {
                IDB db = IDB.Create();
                db.Query(String.Format(@"SELECT Codigo, Nombre, Apellidos, Tarjeta, IdCentro, IdUbicacion, IdHorario, IdCalendario, Coste1, Coste2, Coste3, Coste4, Coste5, TurnoNoche FROM EMPLEADOS{0} WHERE Codigo = '{1}'", this.m_companyId, EscapeSql(employeeId)));
                if (db.Read())
                {
                    AddExtendedRecordToDictionary(db);
                }

                db.CloseReader();
                // Reflects only the query. For a code absent from EMPLEADOS, Read returns false
                // and nothing is cached, so the method returns true with employee null.
                bValue = !db.HasErrors;

                // Get profile
                if (this.m_employees.ContainsKey(employeeId))
                {
                    employee = (ExtendedEmployee)this.m_employees[employeeId];
                }
                // The profile is fetched only when the row loaded without errors and the employee
                // exists. The method result then takes GetProfile's outcome.
                if (bValue && employee != null && employee.ProfileMiscellaneous == null)
                {
                    bValue = this.GetProfile(employeeId, out profileMiscellaneous);
                    ((ExtendedEmployee)employee).ProfileMiscellaneous = profileMiscellaneous;
                }
            }

            return bValue;
        }
        
        /// <summary>
        /// Returns the codes whose Estado equals the integer value of DbRowState.Deleted. The list
        /// is empty, not null, when none match.
        /// </summary>
        public bool GetEmployeesToDelete(out List<string> employees)
        {
            IDB db = IDB.Create();
            employees = new List<string>();
            // The company id is concatenated into the table name before Format runs, so {0}
            // receives the state value here.
            db.Query(String.Format(@"SELECT Codigo FROM EMPLEADOS_ESTADO" + this.m_companyId + " WHERE Estado = {0}", (int)DbRowState.Deleted));
            while (db.Read())
            {
                employees.Add(db.GetString("Codigo"));
            }
            db.CloseReader();
            return !db.HasErrors;
        }

		/// <summary>
		/// Same query shape as GetEmployeesToDelete, filtered on DbRowState.Modified, with the
		/// company id passed through Format instead.
		/// </summary>
		public bool GetEmployeesToUpdate(out List<string> employees)
        {
            IDB db = IDB.Create();
            employees = new List<string>();
            db.Query(String.Format(@"SELECT Codigo FROM EMPLEADOS_ESTADO{0} WHERE Estado = {1}", m_companyId, (int)DbRowState.Modified));
            while (db.Read())
            {
                employees.Add(db.GetString("Codigo"));
            }
            db.CloseReader();
            return !db.HasErrors;
        }

    }
}
