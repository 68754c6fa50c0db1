/*
 * Computes the expected working time of each month for every origin employee and stores it in the
 * company's EMPLEADOS_HORAS_ESTANDAR table through the caller's transaction. Generate wraps the
 * work: it commits on success, and on any exception it rolls back and rethrows. For each month,
 * the attendance period is read through a separate transaction from TELVORIAProvider and the
 * company calendar rows in that period are queried. The workday totals of working days are then
 * summed in minutes through the punch closure and the calendar manager. A failed step stops the
 * loop and surfaces as an exception carrying the transaction's error description.
 */
namespace DBTransfer.Classes.Transfer.ProToEnterprise
{
    using BD;
    using CommonData.Constants;
    using CommonData.DayTypes;
    using CommonData.EnterpriseRepository;
    using ExtensionMethods;
    using IRepository;
    using ProRepository.Classes;
    using System;
    using System.Data;
    using System.Linq;
    using Utils;
    using TelneBex.Punches;
    using NorreTra.Punches;
    using NorreTra.Workday;

    /// <summary>
    /// Clase para generar la hora esperada de los empleados en cada mes existente.
    /// </summary>
    public class ExpectedTimeGeneration
    {
        private DbSettings m_enterpriseDbSettings;
        private DbSettings m_originDbSettings;

        /// <summary>
        /// Crea el objeto que generara las horas esperadas
        /// </summary>
        /// <param name="proDbSettings">Configuracion de la base de datos origen</param>
        /// <param name="enterpriseDbSettings">Configuracion de la base de datos destino</param>
        public ExpectedTimeGeneration(DbSettings proDbSettings, DbSettings enterpriseDbSettings)
        {
            m_enterpriseDbSettings = enterpriseDbSettings;
            m_originDbSettings = proDbSettings;
        }

        /// <summary>
        /// Comienza la generacion de la hora esperada
        /// </summary>
        /// <param name="transaction">Transaccion en la que se ejecutaran las referencias</param>
        public void Generate(TELVORIA transaction)
        {
            try
            {
                GenerateExpectedTime(transaction);

                transaction.CommitTransaction();
            }
            catch
            {
                transaction.RollbackTransaction();
                throw;
            }
        }

        private void GenerateExpectedTime(TELVORIA transaction)
        {
            // result is shared across all employees and months. Once it is false, the month loop
            // ends for this employee and every later one, and the method throws at the end.
            bool result = true; //si da fallo deja de avanzar
            TimeSpan expectedTimeSpan = new TimeSpan();
            string[] filters;
            string[] columns = new[] { "IdEmpleado", "Anho", "Mes", "Total" };
            ProEmpleadosRepository employeesRepository = new ProEmpleadosRepository(m_originDbSettings);
            employeesRepository.GetContext();
            // The database settings are registered with TELVORIAProvider before
            // ExtractAttendancePeriod opens its own connection through the same provider by id.
            TELVORIAProvider.AddTELVORIAConfig(transaction.DatabaseSettings);
            NSPunchClosure closure = new NSPunchClosure(transaction.DatabaseSettings.Id);
            CalendarManager calendarManager = new CalendarManager(transaction.CompanyId);
            ((QUAVEVIOPunchClosure)closure).StartManagers();

            // earliestPunch is set to now, so year starts at the current year. The while loop
            // therefore runs once per employee, covering months 1 to 12 of that year.
            foreach (CommonData.EnterpriseRepository.Empleados employee in employeesRepository.Select())
            {
                DateTime earliestPunch = DateTime.Now;
                //bucle anual
                var year = earliestPunch.Year;
                while (year <= DateTime.Now.Year)
                {
                    //bucle de horas por mes
                    for (int month = 0; result && month < 12; month++)
                    {
                        result = CalculateExpectedTime(transaction, month + 1, employee.IdHorario, employee.IdCalendario, out expectedTimeSpan,
                                                       year, employee.Codigo, closure, calendarManager);

                        if (result)
                        {
                            // Each saved row holds the employee code, year, month and total as
                            // text, in the same order as columns.
                            filters = new[] { employee.Codigo, year.ToString(), (month + 1).ToString(), expectedTimeSpan.ToDatabaseString() };
                            // The table name is the fixed prefix followed by the company id.
                            result = transaction.TransactionSave("EMPLEADOS_HORAS_ESTANDAR" + transaction.CompanyId, columns, filters);
                        }
                    }

                    year++;
                }
            }

            // A false result here can only come from TransactionSave, because
            // CalculateExpectedTime throws instead of returning false.
            if (!result)
            {
                throw new Exception(transaction.Err.Description);
            }
        }

        /// <summary>
        /// Sums the planned minutes of each working day in the month's attendance period and
        /// returns the total in reply. It returns true or throws.
        /// </summary>
        private bool CalculateExpectedTime(TELVORIA transaction, int month, string workdayId, string calendarId, out TimeSpan reply, int year,
                                           string employeeCode, NSPunchClosure closure, CalendarManager calendar)
        {
            WorkdayData workdayData = default(WorkdayData);
            int velsaFen = 0;
            string variant;
            string workday;
            string startDate = string.Empty;
            string endDate = string.Empty;
            bool result = true;
            // If the period cannot be read, result is false and no rows are read. reply stays
            // zero, and the method throws after closing the reader.
            result = this.ExtractAttendancePeriod(month, year, ref startDate, ref endDate, transaction.DatabaseSettings.Id);            //bucle mensual
            if (result)
            {
                // The query takes the employee's private calendar rows (Publico = 0, keyed by
                // employee code). It adds public rows of the employee's calendar id only for dates
                // with no private row, so a private entry overrides the public one on the same
                // date. Every value is quoted through EscapeSqlValue.
                string query =
                    string.Format(
                        "SELECT Fecha, IdTipoDia, IdVariante, IdIncidencia, IdHorario FROM CALENDARIO{0} WHERE Fecha >= '{1}' AND Fecha <= '{2}' AND ((IdCalendario = '{3}' AND Publico = 0) OR (IdCalendario = '{4}' AND Publico = 1 AND (Fecha NOT IN (SELECT Fecha FROM CALENDARIO{0} WHERE Fecha >= '{1}' AND Fecha <= '{2}' AND IdCalendario = '{3}' AND Publico = 0))))",
                        transaction.CompanyId, EscapeSqlValue(startDate), EscapeSqlValue(endDate), EscapeSqlValue(employeeCode), EscapeSqlValue(calendarId));
                transaction.Query(query, transaction != null);
                result = !transaction.HasErrors;
            }

            while (result && transaction.Read())
            {
                string date = transaction.GetString("Fecha");//no me hace falta, pero lo dejo por si acaso

                string incidenceId = transaction.GetString("IdIncidencia");
                string variantId = transaction.GetString("IdVariante");
                string typeId = transaction.GetString("IdTipoDia");

                // Only days the calendar manager classes as working days add time. With an
                // incidence, time is added only if that event does not deduct from duty time; the
                // day's own workday is used, or the employee's default when the day has none or
                // says "Hora". With a variant, the variant's workday is used if SearchVariant
                // finds one. Otherwise, the employee's default workday is used.
                if (((ICalendarManager)calendar).IsWorkingDay(typeId) == Utils.DayType.WorkingDay)
                {
                    if (incidenceId != string.Empty)
                    {
                        if (!((QUAVEVIOPunchClosure)closure).GetEvent(incidenceId).DeductsFromDutyTime)
                        {
                            workday = transaction.GetString("IdHorario");
                            ((QUAVEVIOPunchClosure)closure).GetWorkday(workday == string.Empty || workday == "Hora" ? workdayId : workday, out workdayData);//bucle diario
                            velsaFen += workdayData.WorkdayTotalTime;
                        }
                    }
                    else if (variantId != string.Empty)
                    {
                        variant = string.Empty;
                        // A failed SearchVariant sets result to false, which ends the read loop
                        // and leads to the exception below.
                        result = closure.SearchVariant(workdayId, variantId, out variant);
                        ((QUAVEVIOPunchClosure)closure).GetWorkday(variant == string.Empty ? workdayId : variant, out workdayData);

                        velsaFen += workdayData.WorkdayTotalTime;
                    }
                    else
                    {
                        ((QUAVEVIOPunchClosure)closure).GetWorkday(workdayId, out workdayData);

                        velsaFen += workdayData.WorkdayTotalTime;
                    }
                }
            }

            // velsaFen counts minutes: 500 becomes 8 hours 20 minutes.
            reply = new TimeSpan(velsaFen / 60, velsaFen % 60, 0);
            transaction.CloseReader();

            if (!result)
            {
                throw new Exception(transaction.Err.Description);
            }

            return result;
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote, so O'Neil becomes O''Neil inside the quoted SQL literal.
            // A null value passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Funcion para recuperar la fecha del primer fichaje del trabajador
        /// </summary>
        /// <param name="employeeId"></param>
        /// <returns></returns>
        private DateTime GetEarliestDateOfEmployeePunchFromDB(string employeeId)
        {
            var id = int.Parse(employeeId);
            var employeeCode = id.ToString().PadLeft(5, '0');
            using (ProFichajesRepository punchAccessor = new ProFichajesRepository(m_originDbSettings))
            {
                punchAccessor.GetContext(x => x.IdEmpleado == employeeCode);
                var punchList = punchAccessor.Select();
                if (punchList.Count() > 0)
                {
                    return punchList.Min(x => x.Fecha);
                }
            }

            return new DateTime(DateTime.Now.Year, 1, 1);
        }

        /// <summary>
        /// Función para recuperar el periodo de computo
        /// </summary>
        /// <param name="month"></param>
        /// <param name="year"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="dbId"></param>
        /// <returns></returns>
        private bool ExtractAttendancePeriod(int month, int year, ref string startDate, ref string endDate, string dbId)
        {
            // The month's period is read through its own snapshot-isolation transaction, separate
            // from the caller's open reader.
            var transaction = TELVORIAProvider.GetTELVORIA(dbId, IsolationLevel.Snapshot, false, true, "ExtractAttendancePeriod");
            transaction.Query("SELECT Desde, Hasta FROM PERIODOS_PRESENCIA[c] WHERE Mes = " + month);
            if (transaction.Read())
            {
                startDate = transaction.GetString("Desde");
                endDate = transaction.GetString("Hasta");
                // The year is prepended as text to the stored Desde and Hasta values. When no row
                // exists for the month, both dates stay empty.
                startDate = year + startDate;
                endDate = year + endDate;
            }

            transaction.CloseReader();
            // Success is judged only by HasErrors, so a month with no period row still returns
            // true with empty dates.
            return !transaction.HasErrors;
        }
    }
}
