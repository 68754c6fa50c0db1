using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BD;
using Shared.Exceptions;
using Shared.Common;
using NorreTra;
using NorreTra.Calendar;
using CommonData.CodeLenghts;
using CommonData.DayTypes;
using NorreTra.Punches;
using Utils;
using Shared.Common.Extensions;
using CommonData.EnterpriseRepository;
using ExtensionMethods;

namespace Utils
{
    /// <summary>
    /// Clase base para la generación y/o actualización de calendarios.
    /// </summary>
    public abstract class QUAVEVIOCalendarManager : TraceableProcess
    {
        /// <summary>
        /// Cache of day type code to working-day classification, filled by IsWorkingDay.
        /// </summary>
        protected Dictionary<string, DayType> isWorkingDay;
        protected Dictionary<string, string> employeeCalendar;
        /// <summary>
        /// Cache of day information keyed by the owner;date;flag strings built below.
        /// </summary>
        protected Dictionary<string, DayInfo> dayTypes;
        protected Dictionary<string, string> holidays;
        /// <summary>
        /// Attendance periods keyed by month number, with StartDate/EndDate as MMdd strings.
        /// </summary>
        protected Dictionary<int, AttendancePeriod> m_attendancePeriods;
        protected DateTime firstDay;
        protected List<DateEvent> events;
        protected List<DateVariant> variants;
        protected List<DayData> days;
        protected string m_dbId;
        private ExceptionDataProvider<ClosureProviderInfo> m_exceptionProvider;

        protected const bool Public = true;
        protected const bool Private = false;

        /// <summary>
        /// Cache keys have the form "owner;date", and the typed keys append the Public/Private
        /// flag. Private and public entries for the same owner and date therefore never collide in
        /// dayTypes.
        /// </summary>
        protected static Func<string, string, string> DayInfoKeyStr => (calOEmp, date) => $"{ calOEmp };{ date }";
        protected static Func<string, DateTime, Func<DateTime, string>, string> DayInfoKey => (calOEmp, date, dateParser) => DayInfoKeyStr(calOEmp, dateParser != null ? dateParser(date) : date.ToString());
        protected static Func<string, DateTime, Func<DateTime, string>, string> PublicCalendarKey => (calOEmp, date, dateParser) => $@"{DayInfoKey(calOEmp, date, dateParser)};{Public.ToStringExt()}";
        protected static Func<string, string, string> PublicCalendarKeyStr => (calOEmp, date) => $@"{DayInfoKeyStr(calOEmp, date)};{Public.ToStringExt()}";
        protected static Func<string, DateTime, Func<DateTime, string>, string> PrivateCalendarKey => (calOEmp, date, dateParser) => $@"{DayInfoKey(calOEmp, date, dateParser)};{Private.ToStringExt()}";
        protected static Func<string, string, string> PrivateCalendarKeyStr => (calOEmp, date) => $@"{DayInfoKeyStr(calOEmp, date)};{Private.ToStringExt()}";

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="QUAVEVIOCalendarManager"/>
        /// </summary>
        /// <param name="dbId">Identificador de base de datos</param>
        protected QUAVEVIOCalendarManager(string dbId)
        {
            dayTypes = new Dictionary<string, DayInfo>();
            isWorkingDay = new Dictionary<string, DayType>();
            employeeCalendar = new Dictionary<string, string>();
            m_attendancePeriods = new Dictionary<int, AttendancePeriod>();
            m_dbId = dbId;

            // A single provider is reused by every error report below and reconfigured before each
            // use.
            m_exceptionProvider = ExceptionDataProviderFactory.GetProvider<ClosureExceptionDataProvider, ClosureProviderInfo>(null);
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal. A null input
            // returns null.
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Obtiene el identificador del calendario del empleado.
        /// </summary>
        /// <param name="employeeId">Código del empleado</param>
        /// <param name="calendarId">Identificador del calendario</param>
        /// <returns>True si todo va bien, False en caso contrario</returns>
        public bool GetEmployeeCalendar(string employeeId, out string calendarId)
        {
            if (employeeCalendar.TryGetValue(employeeId, out calendarId))
            {
                return true;
            }

            return LoadEmployeeCalendarFromDb(employeeId, out calendarId);
        }

        private bool LoadEmployeeCalendarFromDb(string employeeId, out string calendarId)
        {
            bool isSuccess;
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(LoadEmployeeCalendarFromDb)))
            {
                // This is the all-zeros default, padded to the calendar id length. It is returned
                // when the employee is not found.
                calendarId = "00000".PadLeft(CodeLengths.CalendarId, '0');
                string sql = $@"SELECT IdCalendario FROM EMPLEADOS{telvoRia.CompanyId} WHERE Codigo = '{SqlText(employeeId)}'";

                telvoRia.Query(sql);
                isSuccess = !telvoRia.HasErrors;
                if (telvoRia.Read())
                {
                    calendarId = telvoRia.GetString("IdCalendario");
                    // Cached before the empty check, so an employee with no calendar keeps
                    // returning an empty id from the cache, and that later lookup returns true.
                    // This runs only after a cache miss, so Add cannot hit a duplicate.
                    employeeCalendar.Add(employeeId, calendarId);

                    // An employee row with an empty calendar is reported as a failure with the "no
                    // calendar assigned" text.
                    if (calendarId == string.Empty)
                    {
                        isSuccess = false;
                        telvoRia.Err.Description = NorreTra.Idioma.CalendarTexts.NoCalendarAssigned;
                    }
                }

                if (!isSuccess)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(telvoRia.DatabaseSettings.GetCompanyInfo(), employeeId: employeeId));
                    var exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(LoadEmployeeCalendarFromDb), telvoRia.DBException, telvoRia.Err);
                    CaptureException(exceptionData);
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// Obtiene la información del día
        /// </summary>
        /// <param name="date">fecha a comprobar si es laborable</param>
        /// <param name="calendarId">Identificador del calendario</param>
        /// <param name="result">Información del tipo del día</param>
        /// <returns>Devuelve True si todo va bien, False en caso contrario</returns>
        public virtual bool GetPublicDayInfo(DateTime date, string calendarId, out DayInfo result)
        {
            // The public key is built with a null parser, so the date part comes from
            // DateTime.ToString().
            string key = PublicCalendarKey(calendarId, date, null);

            if (dayTypes.TryGetValue(key, out result))
            {
                return true;
            }

            bool isSuccess = ReadPublicDayInfoFromDb(date, calendarId, ref result);
            // Only a day with a day type counts as valid, so public days with an empty IdTipoDia
            // stay out of the cache.
            if (string.IsNullOrEmpty(result.DayTypeId))
            {
                result.IsValid = false;
            }
            else
            {
                result.IsValid = true;
            }
            // Cached only when a day type was found.
            AddDayType(key, result);

            return isSuccess;
        }

        /// <summary>
        /// Obtiene la información del día indicado de un calendario privado
        /// </summary>
        /// <param name="date">Fecha para la que obtener el tipo de día</param>
        /// <param name="employeeId">Identificador del empleado</param>
        /// <param name="day">Información del día del calendario</param>
        /// <returns>True si todo va bien, False en caso contrario</returns>
        public bool GetPrivateDayInfo(DateTime date, string employeeId, out DayInfo day)
        {
            // Private keys format the date with ToDatabaseString, and the string overload of
            // GetDayInfo relies on the caller passing the date in that same form.
            string key = PrivateCalendarKey(employeeId, date, dt => dt.ToDatabaseString());
            if (dayTypes.TryGetValue(key, out day))
            {
                return true;
            }

            bool isSuccess = ReadPrivateDayInfoFromDb(date, employeeId, ref day);

            // Stored under the same private key that GetDayInfo checks first.
            AddDayType(key, day);
            return isSuccess;
        }

        protected virtual bool ReadDayInfoFromDb(DateTime date, string calendarId, string employeeId, ref DayInfo result)
        {
            bool isSuccess;
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(ReadDayInfoFromDb)))
            {
                // AND binds tighter than OR, so this matches either the employee's private row or
                // the calendar's public row for the date. Only the first row read is used.
                string sql = $@"SELECT IdTipoDia, IdIncidencia, IdVariante, IdHorario FROM CALENDARIO{telvoRia.CompanyId} WHERE (IdCalendario = '{SqlText(employeeId)}' AND Publico = 0 OR IdCalendario = '{SqlText(calendarId)}' AND Publico = 1)AND Fecha = '{date.ToDatabaseString()}'";
                telvoRia.Query(sql);
                if (telvoRia.Read())
                {
                    result.DayTypeId = telvoRia.GetString("IdTipoDia");
                    result.EventId = telvoRia.GetString("IdIncidencia");
                    result.VariantId = telvoRia.GetString("IdVariante");
                    result.VariantType = (CommonData.EnterpriseRepository.VariantType)telvoRia.GetInt("TipoVariante");
                    result.WorkdayId = telvoRia.GetString("IdHorario");
                }
                result.IsValid = telvoRia.HasRows;
                isSuccess = !telvoRia.HasErrors;

                if (!isSuccess)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(telvoRia.DatabaseSettings.GetCompanyInfo(), employeeId, date));
                    var exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(ReadDayInfoFromDb), telvoRia.DBException, telvoRia.Err);
                    CaptureException(exceptionData);
                }
            }

            return isSuccess;
        }

        protected virtual bool ReadPublicDayInfoFromDb(DateTime date, string calendarId, ref DayInfo result)
        {
            bool isSuccess;
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(ReadPublicDayInfoFromDb)))
            {
                string sql = $@"SELECT IdTipoDia, IdIncidencia, IdVariante, IdHorario FROM CALENDARIO{telvoRia.CompanyId} WHERE IdCalendario = '{SqlText(calendarId)}' AND Fecha = '{date.ToDatabaseString()}' AND Publico = 1";
                telvoRia.Query(sql);
                if (telvoRia.Read())
                {
                    result.DayTypeId = telvoRia.GetString("IdTipoDia");
                    result.EventId = telvoRia.GetString("IdIncidencia");
                    result.VariantId = telvoRia.GetString("IdVariante");
                    result.VariantType = CommonData.EnterpriseRepository.VariantType.Workday;
                    result.WorkdayId = telvoRia.GetString("IdHorario");
                }
                isSuccess = !telvoRia.HasErrors;

                if (!isSuccess)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(telvoRia.DatabaseSettings.GetCompanyInfo(), null, date));
                    var exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(ReadDayInfoFromDb), telvoRia.DBException, telvoRia.Err);
                    CaptureException(exceptionData);
                }
            }

            return isSuccess;
        }

        protected virtual bool ReadPrivateDayInfoFromDb(DateTime date, string employeeId, ref DayInfo day)
        {
            bool isSuccess;
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(ReadPrivateDayInfoFromDb)))
            {
                string sql = $@"SELECT IdTipoDia, IdIncidencia, IdVariante, IdHorario FROM CALENDARIO{telvoRia.CompanyId}" +
                    $@" WHERE IdCalendario ='{SqlText(employeeId)}' AND Fecha ='{date.ToDatabaseString()}' AND Publico = 0";
                telvoRia.Query(sql);

                if (telvoRia.Read())
                {
                    // A private row with a null or empty day type is normalised to "0".
                    day.DayTypeId = telvoRia.GetString("IdTipoDia", "0");
                    if (string.IsNullOrEmpty(day.DayTypeId))
                    {
                        day.DayTypeId = "0";
                    }
                    day.EventId = telvoRia.GetString("IdIncidencia");
                    day.VariantId = telvoRia.GetString("IdVariante");
                    day.WorkdayId = telvoRia.GetString("IdHorario");
                    day.VariantType = CommonData.EnterpriseRepository.VariantType.Workday;
                }
                day.IsValid = telvoRia.HasRows;
                isSuccess = !telvoRia.HasErrors;

                if (!isSuccess)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(telvoRia.DatabaseSettings.GetCompanyInfo(), employeeId, date));
                    var exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(ReadPrivateDayInfoFromDb), telvoRia.DBException, telvoRia.Err);
                    CaptureException(exceptionData);
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// Obtiene el tipo de día del calendario indicado
        /// </summary>
        /// <param name="date">Fecha a comprobar</param>
        /// <param name="employeeId">Identificador del empleado</param>
        /// <param name="day">Información del tipo de día</param>
        /// <returns>True si todo va bien, False en caso contrario</returns>
        public bool GetDayInfo(DateTime date, string employeeId, out DayInfo day)
        {
            bool isSuccess;
            string calendarId;
            string key = PrivateCalendarKey(employeeId, date, dt => dt.ToDatabaseString());

            // Answers from the cache before resolving the employee's calendar, avoiding a query
            // when the day is already known.
            if (dayTypes.TryGetValue(key, out day))
            {
                return true;
            }

            // Failure to resolve the calendar propagates as false and leaves day unset by the
            // lookup.
            isSuccess = GetEmployeeCalendar(employeeId, out calendarId);
            if (isSuccess)
            {
                isSuccess = GetDayInfo(date, employeeId, calendarId, out day);
            }
            return isSuccess;
        }

        /// <summary>
        /// Obtiene el tipo de día del calendario indicado
        /// </summary>
        /// <param name="date">Fecha a comprobar</param>
        /// <param name="employeeId">Identificador del empleado</param>
        /// <param name="calendarId">Identificador del calendario privado</param>
        /// <param name="result">Información del tipo de día</param>
        /// <returns>True si todo va bien, False en caso contrario</returns>
        public bool GetDayInfo(DateTime date, string employeeId, string calendarId, out DayInfo result)
        {
            string stringDate = date.ToDatabaseString();
            return GetDayInfo(stringDate, employeeId, calendarId, out result);
        }

        /// <summary>
        /// Obtiene el tipo de día del calendario indicado
        /// </summary>
        /// <param name="date">Fecha a comprobar</param>
        /// <param name="employeeId">Identificador del empleado</param>
        /// <param name="calendarId">Identificador del calendario privado</param>
        /// <param name="result">Información del tipo de día</param>
        /// <returns>True si todo va bien, False en caso contrario</returns>
        public bool GetDayInfo(string date, string employeeId, string calendarId, out DayInfo result)
        {
            // The result is cached under the private key even when it came from the public
            // calendar, so later lookups for this employee and date skip both queries.
            string privateKey = PrivateCalendarKeyStr(employeeId, date);
            if (dayTypes.TryGetValue(privateKey, out result))
            {
                return true;
            }

            bool isSuccess = GetPrivateDayInfo(date.ToDate(), employeeId, out result);

            string publicKey = PublicCalendarKeyStr(calendarId, date);
            // A missing private row (IsValid false) falls back to the employee's public calendar
            // for the same date.
            if (isSuccess && !result.IsValid)
            {
                if (dayTypes.TryGetValue(publicKey, out result))
                {
                    return true;
                }

                isSuccess = GetPublicDayInfo(date.ToDate(), calendarId, out result);
            }

            AddDayType(privateKey, result);
            return isSuccess;
        }

        private void AddDayType(string key, DayInfo dayInfo, bool checkIsValid=true)
        {
            // Invalid entries are never cached, so a date with no row is queried again on every
            // call.
            bool isValid = true;
            if (checkIsValid && !dayInfo.IsValid)
            {
                isValid = false;
            }

            if (!isValid)
            {
                return;
            }

            dayTypes.AddOrUpdate(key, dayInfo);
        }

        /// <summary>
        /// Obtiene si un día es laborable
        /// </summary>
        /// <param name="dayTypeId">Identificador del tipo de día a comprobar si es laborable</param>
        /// <returns>-1 Error, 0 Festivo, 1 Laborable, 2 No Laborable, 3 Indefinido</returns>
        public DayType IsWorkingDay(string dayTypeId)
        {
            DayType dayType;
            if (!isWorkingDay.TryGetValue(dayTypeId, out dayType))
            {
                using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(IsWorkingDay)))
                {
                    string sql = $"SELECT Laborable FROM TIPO_DIA{telvoRia.CompanyId} WHERE Codigo = '{SqlText(dayTypeId)}'";
                    telvoRia.Query(sql);

                    if (telvoRia.Read())
                    {
                        dayType = (DayType)telvoRia.GetInt("Laborable");
                    }
                    else
                    {
                        // If there is no row and no error, the day type is Invalid (undefined); a database
                        // error gives Error.
                        dayType = telvoRia.HasErrors ? DayType.Error : DayType.Invalid;
                    }

                    if (dayType == DayType.Error)
                    {
                        m_exceptionProvider.Configure(new ClosureProviderInfo(telvoRia.DatabaseSettings.GetCompanyInfo()));
                        var exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(ReadPrivateDayInfoFromDb), telvoRia.DBException, telvoRia.Err);
                        CaptureException(exceptionData);
                    }
                }
                // Error and Invalid results are cached as well, so a failed lookup is not
                // retried for the lifetime of this instance.
                isWorkingDay.Add(dayTypeId, dayType);
            }
            return dayType;
        }

        /// <summary>
        /// Comprueba si una fecha concreta de un empleado es un día laborable o no
        /// </summary>
        /// <param name="employeeId">Identificador del empleado</param>
        /// <param name="calendarId">Identificador del calendario público</param>
        /// <param name="date">Día a comprobar su validez</param>
        /// <returns>-1 Error, 0 Festivo, 1 Laborable, 2 No Laborable, 3 Indefinido</returns>
        public DayType IsWorkingDay(string employeeId, string calendarId, DateTime date)
        {
            DayInfo day;
            // The success flag is ignored here. A failed or empty lookup leads to classifying the
            // resulting DayTypeId; a date in no calendar row has none, and is undefined.
            GetDayInfo(date, employeeId, calendarId, out day);
            return IsWorkingDay(day.DayTypeId ?? string.Empty);
        }

        /// <summary>
        /// Comprueba si una fecha concreta de un empleado es un día laborable o no
        /// </summary>
        /// <param name="employeeId">Identificador del empleado</param>
        /// <param name="date">Día a comprobar su validez</param>
        /// <returns>-1 Error, 0 Festivo, 1 Laborable, 2 No Laborable, 3 Indefinido</returns>
        public DayType IsWorkingDay(string employeeId, string date)
        {
            DayType result;
            string calendarId;
            if (GetEmployeeCalendar(employeeId, out calendarId))
            {
                // The date text must be in the format Conversor.StringToDate parses.
                result = IsWorkingDay(employeeId, calendarId, Conversor.StringToDate(date));
            }
            else
            {
                // Error is returned when the employee's calendar cannot be resolved.
                result = DayType.Error;
            }

            return result;
        }

        /// <summary>
        /// Chequea si es necesaria la generación de los calendarios
        /// </summary>
        /// <returns>True si todo ha ido bien, False en caso contrario</returns>
        public bool CheckNeedsGeneration()
        {
            // Limits are yyyyMMdd strings, so they compare ordinally against Fecha only when Fecha
            // uses that format.
            string currentLimit = DateTime.Now.Year.ToString() + "1231";
            string nextLimit = (DateTime.Now.Year + 1).ToString() + "1231";
            bool isSuccess;
            using (TELVORIA checkTELVORIA = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(CheckNeedsGeneration)))
            {
                string sql = $@"SELECT IdCalendario, Max(Fecha) As Fecha FROM CALENDARIO{checkTELVORIA.CompanyId} WHERE Publico = 1 GROUP BY IdCalendario";
                checkTELVORIA.Query(sql);

                isSuccess = !checkTELVORIA.HasErrors;
                // Any failed delete or generation stops processing the remaining calendars.
                while (isSuccess && checkTELVORIA.Read())
                {
                    // The latest public date falls before the end of the current year, so the
                    // current year is rebuilt: its rows are deleted, then it is generated again.
                    if (string.Compare(checkTELVORIA.GetString("Fecha"), currentLimit) < 0)
                    {
                        using (TELVORIA deleteTELVORIA = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(CheckNeedsGeneration)))
                        {
                            // The public rows for this year are deleted before regenerating,
                            // because GenerateCalendar only inserts.
                            isSuccess = deleteTELVORIA.Delete(
                                $"CALENDARIO{checkTELVORIA.CompanyId}",
                                $"Publico = 1 AND IdCalendario = '{SqlText(checkTELVORIA.GetString("IdCalendario"))}' AND Fecha LIKE '{DateTime.Now.Year}%'"
                            );

                            if (isSuccess)
                            {
                                isSuccess = GenerateCalendar(checkTELVORIA.GetString("IdCalendario"), DateTime.Now.Year);
                            }
                        }
                    }

                    // Checked independently of the first branch. A calendar ending before next 31
                    // December also gets next year rebuilt, so both years can be regenerated in
                    // one pass.
                    if (string.Compare(checkTELVORIA.GetString("Fecha"), nextLimit) < 0)
                    {
                        using (TELVORIA deleteTELVORIA = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(CheckNeedsGeneration)))
                        {
                            isSuccess = deleteTELVORIA.Delete(
                                $"CALENDARIO{checkTELVORIA.CompanyId}",
                                $"Publico = 1 AND IdCalendario = '{SqlText(checkTELVORIA.GetString("IdCalendario"))}' AND Fecha LIKE '{DateTime.Now.Year + 1}%'"
                            );

                            if (isSuccess)
                            {
                                isSuccess = GenerateCalendar(checkTELVORIA.GetString("IdCalendario"), DateTime.Now.Year + 1);
                            }
                        }
                    }
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// Chequea si para el año indicado hace falta generar el calendario
        /// </summary>
        /// <param name="calendarId">Identificador del calendario</param>
        /// <param name="year">Año a comprobar si hay que regenerar</param>
        /// <returns>True si es necesario generar, False en caso contrario</returns>
        public bool CheckNeedsGeneration(string calendarId, int year)
        {
            // An empty calendar id returns true without touching the database.
            if (calendarId == string.Empty)
            {
                return true;
            }

            return YearNotGenerated(calendarId, year);
        }

        private bool BlankDaysGenerated(string calendarId, int year)
        {
            bool isSuccess;
            int count = 0;
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(BlankDaysGenerated)))
            {
                // GROUP BY returns no row when nothing matches, which leaves count at 0.
                telvoRia.Query(string.Format("SELECT COUNT(Fecha) As Dias FROM CALENDARIO{0} WHERE IdCalendario = '{1}' AND Publico = 1 AND IdTipoDia = '' AND Fecha LIKE '{2}%' GROUP BY IdCalendario", telvoRia.CompanyId, SqlText(calendarId), year));
                isSuccess = !telvoRia.HasErrors;

                if (isSuccess && telvoRia.Read())
                {
                    count = telvoRia.GetInt("Dias");
                }
            }

            // Same threshold as YearNotGenerated, but only rows with an empty IdTipoDia are
            // counted.
            if (isSuccess && count < 365)
            {
                using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(BlankDaysGenerated)))
                {
                    isSuccess = telvoRia.Delete(
                        $"CALENDARIO{telvoRia.CompanyId}",
                        $"Publico = 1 AND IdCalendario = '{SqlText(calendarId)}' AND Fecha LIKE '{year}%'"
                    );

                    if (isSuccess)
                    {
                        isSuccess = GenerateCalendar(calendarId, year);
                    }
                }
            }

            return isSuccess;
        }

        private bool YearNotGenerated(string calendarId, int year)
        {
            bool isSuccess;
            int count = 0;
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(YearNotGenerated)))
            {
                // GROUP BY returns no row for an ungenerated year, which leaves count at 0 and
                // triggers generation.
                telvoRia.Query(string.Format("SELECT COUNT(Fecha) As Dias FROM CALENDARIO{0} WHERE IdCalendario = '{1}' AND Publico = 1 AND Fecha LIKE '{2}%' GROUP BY IdCalendario", telvoRia.CompanyId, SqlText(calendarId), year));
                isSuccess = !telvoRia.HasErrors;

                if (isSuccess && telvoRia.Read())
                {
                    count = telvoRia.GetInt("Dias");
                }
            }

            // Fewer than 365 public rows means the year is incomplete; no rows at all leaves count
            // at 0. Both leap and non-leap years that are complete pass this check. Existing rows
            // for the year are deleted first so that regeneration does not collide with them.
            if (isSuccess && count < 365)
            {
                using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(YearNotGenerated)))
                {
                    isSuccess = telvoRia.Delete(
                        $"CALENDARIO{telvoRia.CompanyId}",
                        $"Publico = 1 AND IdCalendario = '{SqlText(calendarId)}' AND Fecha LIKE '{year}%'"
                    );

                    if (isSuccess)
                    {
                        isSuccess = GenerateCalendar(calendarId, year);
                    }
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// Genera el calendario para el año y calendario indicados
        /// </summary>
        /// <param name="calendarId">Identificador del calendario público</param>
        /// <param name="year">Año a generar</param>
        /// <returns>True si todo ha ido bien, False en caso contrario</returns>
        public bool GenerateCalendar(string calendarId, int year)
        {
            string variant;
            int period = 0;
            DateTime day;
            bool isSuccess;
            string[] fields, fieldNames;
            TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(GenerateCalendar));

            // This product's CALENDARIO table has no IdHorario column. Each fields array must
            // match fieldNames in length and order.
            if (Application.ProductName == "VelsaFenLitePlus")
            {
                fieldNames = new string[] { "IdCalendario", "Publico", "Fecha", "IdTipoDia", "IdVariante", "IdIncidencia" };
            }
            else
            {
                fieldNames = new string[] { "IdCalendario", "Publico", "Fecha", "IdTipoDia", "IdVariante", "IdIncidencia", "IdHorario" };
            }

            // Holidays, events, variants, the rotation and firstDay must all be loaded before
            // SetPeriod and the loop use them.
            isSuccess = LoadGenerationSettings(calendarId);
            if (isSuccess)
            {
                // The start slot is computed only after the rotation and firstDay have loaded
                // successfully.
                period = SetPeriod(year);
            }

            // One row per calendar day of the year, 365 or 366. The loop stops at the first failed
            // save, and everything is saved in a single transaction that is committed or rolled
            // back below.
            for (day = new DateTime(year, 1, 1); isSuccess && day <= new DateTime(year, 12, 31); day = day.AddDays(1))
            {
                // A holiday keyed by MMdd replaces the rotation day type and clears the variant
                // and event. Keys are looked up as MMdd, so CALENDARIO_FESTIVOS.Fecha must be
                // stored that way.
                variant = GetHoliday(day);
                if (variant != string.Empty)
                {
                    if (Application.ProductName == "VelsaFenLitePlus")
                    {
                        fields = new string[] { calendarId, "1", Conversor.DateToString(day), variant, string.Empty, string.Empty };
                    }
                    else
                    {
                        fields = new string[] { calendarId, "1", Conversor.DateToString(day), variant, string.Empty, string.Empty, string.Empty };
                    }
                }
                else
                {
                    if (Application.ProductName == "VelsaFenLitePlus")
                    {
                        // Rotation days take their variant from the pattern slot, and the incident
                        // is chosen from the events loaded for this calendar.
                        fields = new string[] { calendarId, "1", Conversor.DateToString(day), days[period].DayTypeId, days[period].VariantId, SetIncident(day, days[period].DayTypeId) };
                    }
                    else
                    {
                        fields = new string[] { calendarId, "1", Conversor.DateToString(day), days[period].DayTypeId, days[period].VariantId, SetIncident(day, days[period].DayTypeId), string.Empty };
                    }
                }

                isSuccess = telvoRia.TransactionSave("CALENDARIO" + telvoRia.CompanyId, fieldNames, fields);
                // The rotation advances on holidays too, so a holiday does not shift the pattern
                // of the following days.
                if (period == days.Count - 1)
                {
                    period = 0;
                }
                else
                {
                    period++;
                }
            }

            if (isSuccess)
            {
                isSuccess = telvoRia.CommitTransaction();
            }

            if (!isSuccess)
            {
                m_exceptionProvider.Configure(new ClosureProviderInfo(telvoRia.DatabaseSettings.GetCompanyInfo()));
                var exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(GenerateCalendar), telvoRia.DBException, telvoRia.Err);
                CaptureException(exceptionData);
                // Rollback discards every row saved in this run, so a failed generation leaves the
                // year as it was before this call.
                telvoRia.RollbackTransaction();
            }

            return isSuccess;
        }

        private string SetIncident(DateTime date, string dayTypeId)
        {
            int incident;
            // Events are checked in load order, so overlapping events resolve to the earliest one
            // loaded.
            for (incident = 0; incident < events.Count; incident++)
            {
                if (events[incident].Start <= date && events[incident].Ending >= date)
                {
                    // The first event whose inclusive date range covers the day and whose ApplyTo
                    // condition holds supplies the incident. IgnoreHolidays accepts any day type that
                    // is not Holiday, including Invalid (undefined) and Error.
                    var type = IsWorkingDay(dayTypeId);
                    switch (events[incident].ApplyTo)
                    {
                        case EventDays.AllDays:
                            return events[incident].EventId;

                        case EventDays.IgnoreHolidays:
                            if (type != DayType.Holiday)
                            {
                                return events[incident].EventId;
                            }
                            break;

                        case EventDays.OnlyWorkingDays:
                            if (type == DayType.WorkingDay)
                            {
                                return events[incident].EventId;
                            }
                            break;
                    }
                }
            }

            return string.Empty;
        }

        private string SetVariant(DateTime date, string dayTypeId)
        {
            DayType type = IsWorkingDay(dayTypeId);
            // Holidays never get a variant. Otherwise the first variant whose inclusive range
            // covers the date wins.
            for (int variant = 0; type != DayType.Holiday && variant < variants.Count; variant++)
            {
                if (variants[variant].Start <= date && variants[variant].Ending >= date)
                {
                    return variants[variant].VariantId;
                }
            }

            return string.Empty;
        }

        private int SetPeriod(int year)
        {
            // Works out which rotation slot falls on 1 January, so the pattern stays aligned with
            // firstDay across years. With a 7-day rotation and firstDay on 3 January, the
            // difference is -2 days, so the result is 5: 1 January takes slot 5 and 3 January
            // wraps to slot 0. With firstDay on 30 December of the previous year, the difference
            // is 2 and 1 January takes slot 2. C# % keeps the sign of the dividend, which is why
            // the non-zero case goes through Math.Abs before the second modulo.
            int result = (int)(firstDay - new DateTime(year, 1, 1)).TotalDays % days.Count;
            if (result != 0)
            {
                return Math.Abs(days.Count - result) % days.Count;
            }
            return 0;
        }

        private string GetHoliday(DateTime date)
        {
            string result;
            // The lookup key is the month and day only, so a holiday recurs in every generated
            // year.
            if (holidays.TryGetValue(date.ToString("MMdd"), out result))
            {
                return result;
            }
            return string.Empty;
        }

        private bool SetFirstDay(string calendarId)
        {
            bool isSuccess;
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(SetFirstDay)))
            {
                telvoRia.Query(string.Format("SELECT PrimerDia FROM CALENDARIO_PERFIL{0} WHERE Codigo = '{1}'", telvoRia.CompanyId, SqlText(calendarId)));
                // If the calendar has no profile row, firstDay keeps its previous value, which is
                // DateTime.MinValue on a new instance.
                if (telvoRia.Read())
                {
                    firstDay = Conversor.StringToDate(telvoRia.GetString("PrimerDia"));
                }
                isSuccess = !telvoRia.HasErrors;

                if (!isSuccess)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(telvoRia.DatabaseSettings.GetCompanyInfo()));
                    var exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(SetFirstDay), telvoRia.DBException, telvoRia.Err);
                    CaptureException(exceptionData);
                }
            }

            return isSuccess;
        }

        private bool LoadGenerationSettings(string calendarId)
        {
            // Each step runs only if the previous ones succeeded, so a failure leaves later
            // settings from the previous calendar in place.
            bool isSuccess = LoadHolidays(calendarId);
            if (isSuccess)
            {
                isSuccess = LoadEvents(calendarId);
            }

            if (isSuccess)
            {
                isSuccess = LoadVariants(calendarId);
            }
            if (isSuccess)
            {
                isSuccess = LoadPeriods(calendarId);
            }

            if (isSuccess)
            {
                isSuccess = SetFirstDay(calendarId);
            }

            return isSuccess;
        }

        private bool LoadHolidays(string calendarId)
        {
            bool isSuccess;
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(LoadHolidays)))
            {
                // The dictionary is rebuilt on each generation. A duplicate Fecha for the calendar
                // makes Add throw.
                holidays = new Dictionary<string, string>();
                telvoRia.Query(string.Format("SELECT Fecha, IdTipoDia FROM CALENDARIO_FESTIVOS{0} WHERE IdCalendario = '{1}'", telvoRia.CompanyId, SqlText(calendarId)));
                while (telvoRia.Read())
                {
                    holidays.Add(telvoRia.GetString("Fecha"), telvoRia.GetString("IdTipoDia"));
                }
                isSuccess = !telvoRia.HasErrors;

                if (!isSuccess)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(telvoRia.DatabaseSettings.GetCompanyInfo()));
                    var exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(LoadHolidays), telvoRia.DBException, telvoRia.Err);
                    CaptureException(exceptionData);
                }
            }

            return isSuccess;
        }

        private bool LoadEvents(string calendarId)
        {
            bool isSuccess;
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(LoadEvents)))
            {
                // Rebuilt for each calendar so that events from a previously generated calendar do
                // not carry over.
                events = new List<DateEvent>();
                telvoRia.Query(string.Format("SELECT FechaInicio, FechaFin, AplicarDias, IdIncidencia FROM CALENDARIO_INCIDENCIAS{0} WHERE IdCalendario = '{1}'", telvoRia.CompanyId, SqlText(calendarId)));
                while (telvoRia.Read())
                {
                    DateEvent even;
                    even.Start = Conversor.StringToDate(telvoRia.GetString("FechaInicio"));
                    even.Ending = Conversor.StringToDate(telvoRia.GetString("FechaFin"));
                    even.EventId = telvoRia.GetString("IdIncidencia");
                    even.ApplyTo = (EventDays)telvoRia.GetInt("AplicarDias");
                    events.Add(even);
                }
                isSuccess = !telvoRia.HasErrors;

                if (!isSuccess)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(telvoRia.DatabaseSettings.GetCompanyInfo()));
                    var exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(LoadEvents), telvoRia.DBException, telvoRia.Err);
                    CaptureException(exceptionData);
                }
            }

            return isSuccess;
        }

        protected virtual bool LoadVariants(string calendarId)
        {
            bool isSuccess;
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(LoadVariants)))
            {
                // Rebuilt for each calendar; every variant is loaded as Generic.
                variants = new List<DateVariant>();
                telvoRia.Query(string.Format("SELECT FechaInicio, FechaFin, IdVariante FROM CALENDARIO_VARIANTES{0} WHERE IdCalendario = '{1}'", telvoRia.CompanyId, SqlText(calendarId)));
                while (telvoRia.Read())
                {
                    DateVariant variant;
                    variant.Start = Conversor.StringToDate(telvoRia.GetString("FechaInicio"));
                    variant.Ending = Conversor.StringToDate(telvoRia.GetString("FechaFin"));
                    variant.VariantId = telvoRia.GetString("IdVariante");
                    variant.VariantType = CommonData.EnterpriseRepository.VariantType.Workday;
                    variants.Add(variant);
                }
                isSuccess = !telvoRia.HasErrors;

                if (!isSuccess)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(telvoRia.DatabaseSettings.GetCompanyInfo()));
                    var exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(LoadVariants), telvoRia.DBException, telvoRia.Err);
                    CaptureException(exceptionData);
                }
            }

            return isSuccess;
        }

        protected virtual bool LoadPeriods(string calendarId)
        {
            bool isSuccess;
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(LoadPeriods)))
            {
                days = new List<DayData>();
                // Rotation order follows Posicion, and slot 0 is the day that falls on firstDay.
                telvoRia.Query(string.Format("SELECT IdTipoDia, IdVariante FROM CALENDARIO_GENERACION{0} WHERE IdCalendario = '{1}' ORDER BY Posicion", telvoRia.CompanyId, SqlText(calendarId)));
                while (telvoRia.Read())
                {
                    DayData day;
                    day.DayTypeId = telvoRia.GetString("IdTipoDia");
                    day.VariantId = telvoRia.GetString("IdVariante");
                    day.VariantType = CommonData.EnterpriseRepository.VariantType.Workday;
                    days.Add(day);
                }
                isSuccess = !telvoRia.HasErrors;

                if (!isSuccess)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(telvoRia.DatabaseSettings.GetCompanyInfo()));
                    var exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(LoadPeriods), telvoRia.DBException, telvoRia.Err);
                    CaptureException(exceptionData);
                }
            }

            // With no rotation defined, a 7-slot default is used: five "1" days, then "3", then
            // "4". This also keeps days.Count non-zero for SetPeriod's modulo.
            if (days.Count == 0)
            {
                DayData day;
                for (int i = 0; i < 5; i++)
                {
                    day.DayTypeId = "1";
                    day.VariantId = string.Empty;
                    day.VariantType = CommonData.EnterpriseRepository.VariantType.Workday;
                    days.Add(day);
                }
                day.DayTypeId = "3";
                day.VariantId = string.Empty;
                day.VariantType = CommonData.EnterpriseRepository.VariantType.Workday;
                days.Add(day);

                day.DayTypeId = "4";
                day.VariantId = string.Empty;
                day.VariantType = CommonData.EnterpriseRepository.VariantType.Workday;
                days.Add(day);
            }

            return isSuccess;
        }

        /// <summary>
        /// Carga los días de inicio y fin de un periodo de presencia determinado
        /// </summary>
        /// <returns>True si todo ha ido bien, False si ha habido error</returns>
        public bool LoadAllAttendancePeriods()
        {
            bool isSuccess;
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(LoadAllAttendancePeriods)))
            {
                // Call only while m_attendancePeriods is empty. A second load, or a duplicate Mes,
                // makes Add throw on the existing key.
                telvoRia.Query("SELECT * FROM PERIODOS_PRESENCIA" + telvoRia.CompanyId);

                while (telvoRia.Read())
                {
                    // The Mes text becomes the dictionary key. A null Mes falls back to "0".
                    int month = telvoRia.GetString("Mes", "0").ToInt();
                    m_attendancePeriods.Add(
                        month,
                        new AttendancePeriod()
                        {
                            Month = month,
                            StartDate = telvoRia.GetString("Desde"),
                            EndDate = telvoRia.GetString("Hasta")
                        }
                    );
                }

                isSuccess = !telvoRia.HasErrors;

                if (!isSuccess)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(telvoRia.DatabaseSettings.GetCompanyInfo()));
                    var exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(LoadAllAttendancePeriods), telvoRia.DBException, telvoRia.Err);
                    CaptureException(exceptionData);
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// Calcula la fecha de cierre para un determinado registro teniendo en cuenta los
        /// periodos de presencia definidos
        /// </summary>
        /// <remarks>Atención es aquí donde pueden dar problemas los días de finalización de
        /// periodo de 29, 30 o 31 para meses con 28 días.
        /// Ejemplo:
        /// Del 1 al 28 de Cada mes, entonces un registro del 30 Diciembre del 2006 se considerará
        /// que pertenece a Enero de 2007 en vez de Diciembre de 2006 porque el 31 de Diciembre del
        /// 2006 ya se considerará parte del periodo de Enero del 2007 y toda la lógica sigue a partir
        /// de ahí.
        /// La solución implica:
        /// 01) Contemplar el fin del periodo ajustado a 28 para meses con menos días. (P.Ej. 1 al 30 de
        /// Noviembre ajustado a 28 Noviembre para el mes de Febrero).Entonces el 30 de Diciembre 2006 ya
        /// caería fuera de periodo y rompería la lógica tal como está construida.
        /// 02) Intentar un cambio sobre la lógica contemplando los posibles días de los periodos.
        /// 03) Imponer que solo se usen los días [1..28] como posibles para un periodo. De modo que no
        /// haya problemas con Febrero de 28 días. La ventaja es que no lia más de lo que ya está.</remarks>
        /// <param name="logDate">Fecha de cierre calculado</param>
        /// <param name="date">Instante de Fichaje a partir del cual se loga el cierre</param>
        /// <returns>True si todo ha ido bien, False en caso contrario</returns>
        public bool GetLogDate(DateTime date, out ClosureDate logDate)
        {
            // Month and year are filled even when the period lookup fails, using the fallback
            // month.
            logDate = new ClosureDate();
            string periodMonth = "01";
            // periodMonth stays "01" only if GetMonthPeriod does not assign it; that method always
            // sets at least "12".
            bool isSuccess = GetMonthPeriod(ref periodMonth, date.ToString("MM"), date.ToString("dd"));
            logDate.Month = Conversor.StringToInt(periodMonth);
            // The year depends on the computed month, so it must be set after Month.
            logDate.Year = GetYearPeriod(date, logDate);
            return isSuccess;
        }

        /// <summary>
        /// Obtiene el periodo de presencia que le corresponde a una fecha.
        /// </summary>
        /// <param name="valueDateMonth">Mes del periodo a imputar la fecha</param>
        /// <param name="realDateMonth">Mes de la fecha real a imputar</param>
        /// <param name="realDateDay">Día ded la fecha real a imputar</param>
        /// <returns>True si ha ido bien, False en caso contrario</returns>
        public bool GetMonthPeriod(ref int valueDateMonth, string realDateMonth, string realDateDay)
        {
            string periodLimit = string.Empty;
            bool success = GetMonthPeriod(ref periodLimit, realDateMonth, realDateDay);

            // A non-numeric or empty limit converts through ToInt.
            valueDateMonth = periodLimit.ToInt();

            return success;
        }

        /// <summary>
        /// Obtiene el periodo de presencia que le corresponde a una fecha.
        /// </summary>
        /// <param name="valueDateMonth">Mes del periodo a imputar la fecha</param>
        /// <param name="realDateMonth">Mes de la fecha real a imputar</param>
        /// <param name="realDateDay">Día ded la fecha real a imputar</param>
        /// <returns>True si ha ido bien, False en caso contrario</returns>
        public bool GetMonthPeriod(ref string valueDateMonth, string realDateMonth, string realDateDay)
        {
            bool isSuccess;
            // realDate is MMdd. Callers must pass zero-padded two-digit month and day, or the
            // ordinal comparisons against Desde/Hasta break.
            string realDate = realDateMonth + realDateDay;
            // The periods are loaded lazily on first use. If loading fails, the dictionary stays
            // empty and the result is "12".
            if (m_attendancePeriods.Count == 0)
            {
                LoadAllAttendancePeriods();
            }

            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(GetMonthPeriod)))
            {
                // This is the month returned when no loaded period covers the date. The first
                // matching entry in enumeration order wins, so overlapping periods resolve to
                // whichever was loaded first.
                valueDateMonth = "12";
                foreach (KeyValuePair<int, AttendancePeriod> entry in m_attendancePeriods)
                {
                    var period = entry.Value;

                    // Comprueba si el periodo va de un año a otro
                    if (string.CompareOrdinal(period.StartDate, period.EndDate) > 0)
                    {
                        // In a wrapping period a date belongs when it is at or after the start or
                        // at or before the end. For "1221" to "0120", "1225" gives +,+ and "0110"
                        // gives -,- (both products are positive, so both match), while "0601"
                        // gives -,+ and is skipped. A zero product, meaning the date is exactly on
                        // a limit, also matches.
                        int start = string.CompareOrdinal(realDate, period.StartDate);
                        int end = string.CompareOrdinal(realDate, period.EndDate);

                        if (start * end < 0)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // Non-wrapping period: the limits are inclusive on both ends.
                        if (string.CompareOrdinal(realDate, period.StartDate) < 0 ||
                            string.CompareOrdinal(realDate, period.EndDate) > 0)
                        {
                            continue;
                        }
                    }

                    valueDateMonth = entry.Key.ToString();
                    break;
                }
                
                // No query runs on this connection, so the flag reflects only its opening state.
                isSuccess = !telvoRia.HasErrors;
            }

            return isSuccess;
        }

        /// <summary>
        /// Obtiene el rango de fechas al cual pertenece la fecha
        /// </summary>
        /// <param name="date">Fecha a comprobar</param>
        /// <param name="periodStart">Fecha del inicio del periodo</param>
        /// <param name="periodEnding">Fecha del final del periodo</param>
        /// <returns>True si todo es correcto, False en caso contrario</returns>
        public bool GetPeriodLimits(DateTime date, out DateTime periodStart, out DateTime periodEnding)
        {
            if (m_attendancePeriods.Count == 0)
            {
                LoadAllAttendancePeriods();
            }

            int monthPeriod = 1;
            // If no period matches, GetMonthPeriod returns 12. That key must exist in
            // m_attendancePeriods or the lookups below throw.
            bool isSuccess = GetMonthPeriod(ref monthPeriod, date.ToString("MM"), date.ToString("dd"));
            // A period that starts in December but contains a January date began in the previous
            // year. For example, date 2007-01-10 with period "1221"-"0120" gives the range
            // 2006-12-21 to 2007-01-20.
            if (m_attendancePeriods[monthPeriod].StartDate.Substring(0, 2).ToInt() == 12 && date.Month == 1)
            {
                // The period started in December of the previous year.
                int year = date.Year - 1;
                periodStart = (year.ToString() + m_attendancePeriods[monthPeriod].StartDate).ToDate();
                periodEnding = (date.Year.ToString() + m_attendancePeriods[monthPeriod].EndDate).ToDate();

                return isSuccess;
            }
            else if (m_attendancePeriods[monthPeriod].EndDate.Substring(0, 2).ToInt() == 1 && date.Month == 12)
            {
                int year = date.Year + 1;
                periodStart = (date.Year.ToString() + m_attendancePeriods[monthPeriod].StartDate).ToDate();
                periodEnding = (year.ToString() + m_attendancePeriods[monthPeriod].EndDate).ToDate();
                return isSuccess;
            }
            else
            {
                // Period contained within a single year.
                periodStart = (date.Year.ToString() + m_attendancePeriods[monthPeriod].StartDate).ToDate();
                periodEnding = (date.Year.ToString() + m_attendancePeriods[monthPeriod].EndDate).ToDate();
                return isSuccess;
            }
        }

        /// <summary>
        /// Obtiene el periodo de presencia que le corresponde a una fecha.
        /// </summary>
        /// <param name="valueMonth">Mes del periodo a imputar la fecha</param>
        /// <param name="startDay">Día inicio de día del periodo</param>
        /// <param name="startMonth">Mes de inicio del periodo</param>
        /// <param name="endDay">Día de fin de periodo</param>
        /// <param name="endMonth">Mes de fin de periodo</param>
        /// <returns>True si ha ido bien, False en caso contrario</returns>
        public bool GetMonthPeriod(string valueMonth, ref string startDay, ref string startMonth, ref string endDay, ref string endMonth)
        {
            bool isSuccess;
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(GetMonthPeriod)))
            {
                // Mes is stored as two digits, so "3" is padded to "03". Desde/Hasta are MMdd,
                // split here into month (first two characters) and day (last two).
                telvoRia.Query("SELECT * FROM PERIODOS_PRESENCIA" + telvoRia.CompanyId + " WHERE Mes = '" + SqlText(valueMonth.PadLeft(2, '0')) + "'");

                if (telvoRia.Read())
                {
                    // The ref values are left untouched when no period exists for the month.
                    startMonth = telvoRia.GetString("Desde").Substring(0, 2);
                    startDay = telvoRia.GetString("Desde").Substring(2, 2);
                    endMonth = telvoRia.GetString("Hasta").Substring(0, 2);
                    endDay = telvoRia.GetString("Hasta").Substring(2, 2);
                }

                isSuccess = !telvoRia.HasErrors;

                if (!isSuccess)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(telvoRia.DatabaseSettings.GetCompanyInfo()));
                    var exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(GetMonthPeriod), telvoRia.DBException, telvoRia.Err);
                    CaptureException(exceptionData);
                }
            }

            return isSuccess;
        }

        //Encuentra el año al que pertenece la fecha (tiene en cuenta periodos que abarcan dos años)
        private static int GetYearPeriod(DateTime date, ClosureDate logDate)
        {
            // Resolves the closure year for periods that span two years.
            int year;

            //Si es Diciembre imputamos al año anterior
            if (logDate.Month == 12 && date.Month == 1)
            {
                year = date.Year - 1;
            }
            //Si es Enero imputamos al año siguiente (en caso de que en Diciembre usemos el mismo periodo, por ejemplo si decidimos que sean ambos periodos del día 1 al 31)
            else if (logDate.Month == 1 && date.Month == 12)
            {
                year = date.Year + 1;
            }
            else
            {
                year = date.Year;
            }

            return year;
        }

        /// <summary>
        /// Obtiene el periodo de presencia que le corresponde a un año.
        /// </summary>
        /// <param name="startDay">Día inicio de día del periodo</param>
        /// <param name="startMonth">Mes de inicio del periodo</param>
        /// <param name="endDay">Día de fin de periodo</param>
        /// <param name="endMonth">Mes de fin de periodo</param>
        /// <returns>True si ha ido bien, False en caso contrario</returns>
        public bool GetYearPeriod(ref string startDay, ref string startMonth, ref string endDay, ref string endMonth)
        {
            bool isSuccess;
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, nameof(GetYearPeriod)))
            {
                // The year runs from the start of the January period to the end of the December
                // period. Either half stays unchanged if its row is missing.
                telvoRia.Query("SELECT * FROM PERIODOS_PRESENCIA" + telvoRia.CompanyId + " WHERE Mes = '01'");

                if (telvoRia.Read())
                {
                    startMonth = telvoRia.GetString("Desde").Substring(0, 2);
                    startDay = telvoRia.GetString("Desde").Substring(2, 2);
                }

                if (!telvoRia.HasErrors)
                {
                    // The December period is read only if the January query succeeded.
                    telvoRia.Query("SELECT * FROM PERIODOS_PRESENCIA" + telvoRia.CompanyId + " WHERE Mes = '12'");

                    if (telvoRia.Read())
                    {
                        endMonth = telvoRia.GetString("Hasta").Substring(0, 2);
                        endDay = telvoRia.GetString("Hasta").Substring(2, 2);
                    }
                }

                isSuccess = !telvoRia.HasErrors;

                if (!isSuccess)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(telvoRia.DatabaseSettings.GetCompanyInfo()));
                    var exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(GetYearPeriod), telvoRia.DBException, telvoRia.Err);
                    CaptureException(exceptionData);
                }
            }

            return isSuccess;
        }
    }
}
