/*
 * Calendar manager that reads the company's CALENDARIO tables: public and private days, date
 * variants and the generation pattern of day types, plus working-day and event-range checks built
 * on them. Every read opens its own TELVORIA from m_dbId and embeds values in the SQL text, quoted
 * with single quotes doubled. Success means the query raised no error, and that is kept apart from
 * whether a row was found, so a missing day returns true with IsValid false.
 */
using BD;
using System;

namespace Utils
{
   public class NSCalendarManager : QUAVEVIOCalendarManager
	{
		public NSCalendarManager(string dbId): base(dbId){}

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Reads the public row of calendarId for the date, using only the first row read. When
        /// there is no row, the fields of result keep what the caller passed in. The day type is
        /// taken as read, with no fallback.
        /// </summary>
        protected override bool ReadPublicDayInfoFromDb(DateTime date, string calendarId, ref DayInfo result)
        {
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                telvoRia.Query(string.Format("SELECT IdTipoDia, IdIncidencia, IdVariante, IdHorario, TipoVariante FROM CALENDARIO{0} WHERE IdCalendario = '{1}' AND Fecha = '{2}' AND Publico = 1", telvoRia.CompanyId, EscapeSql(calendarId), Conversor.DateToString(date)));
                if (telvoRia.Read())
                {
                    result.DayTypeId = telvoRia.GetString("IdTipoDia");
                    result.EventId = telvoRia.GetString("IdIncidencia");
                    result.VariantId = telvoRia.GetString("IdVariante");
                    // The stored int is cast straight to VariantType, so a number with no matching
                    // member still passes.
                    result.VariantType = (CommonData.EnterpriseRepository.VariantType)telvoRia.GetInt("TipoVariante");
                    result.WorkdayId = telvoRia.GetString("IdHorario");
                }

                result.IsValid = telvoRia.HasRows;
                return !telvoRia.HasErrors;
            }
        }

        /// <summary>
        /// Private days live in the same table with Publico = 0 and use the employee id as the
        /// calendar id.
        /// </summary>
        protected override bool ReadPrivateDayInfoFromDb(DateTime date, string employeeId, ref DayInfo day)
        {
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                telvoRia.Query("SELECT IdTipoDia, IdIncidencia, IdVariante, IdHorario, TipoVariante FROM CALENDARIO" + telvoRia.CompanyId + " WHERE IdCalendario ='" + EscapeSql(employeeId) + "' AND Fecha ='" + Conversor.DateToString(date) + "' AND Publico = 0");
                if (telvoRia.Read())
                {
                    // Whatever GetString returns, a null or empty day type ends up as "0", unlike
                    // in the public read.
                    day.DayTypeId = telvoRia.GetString("IdTipoDia", "0");
                    if (string.IsNullOrEmpty(day.DayTypeId))
                    {
                        day.DayTypeId = "0";
                    }
                    day.EventId = telvoRia.GetString("IdIncidencia");
                    day.VariantId = telvoRia.GetString("IdVariante");
                    day.WorkdayId = telvoRia.GetString("IdHorario");
                    day.VariantType = (CommonData.EnterpriseRepository.VariantType)telvoRia.GetInt("TipoVariante");
                }

                day.IsValid = telvoRia.HasRows;
                return !telvoRia.HasErrors;
            }
        }

        /// <summary>
        /// The employee's day type on the date and whether it is a working day.
        /// </summary>
        public bool GetIsWorkingDay(DateTime date, string employeeId, out string dayTypeId, out bool workingDay)
        {
            // dayTypeId is copied even when GetDayInfo fails, but workingDay is then false. A null
            // day type is tested as the empty string.
            bool result = GetDayInfo(date, employeeId, out DayInfo day);
            dayTypeId = day.DayTypeId;
            workingDay = result && IsWorkingDay(dayTypeId ?? string.Empty) == DayType.WorkingDay;
            return result;
        }

        /// <summary>
        /// Looks for an event on any date from dateFrom to dateTo, both inclusive. The employee's
        /// private rows count on every date; public rows of the employee's calendar count only on
        /// dates that have no private row. MAX returns a single IdIncidencia, the highest.
        /// </summary>
        public bool IsEventInBetween(string employeeId, DateTime dateFrom, DateTime dateTo, out string eventId)
        {
            bool result;
            string sid;
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                // sid is the employee's calendar. When it can't be found, the query is never sent
                // and false is returned.
                result = GetEmployeeCalendar(employeeId, out sid);

                string cmdSQL = string.Format(
                    "SELECT MAX(c.IdIncidencia) as IdIncidencia FROM CALENDARIO{0} c WHERE " +
                    "c.Fecha BETWEEN '{3}' AND '{4}' AND ((" +
                        "c.IdCalendario='{1}' " +
                        "AND c.Publico = 0" +
                    ") OR (" +
                        "c.IdCalendario = '{2}' " +
                        "AND c.Publico = 1 " +
                        "AND (c.Fecha NOT IN (" +
                            "SELECT Fecha " +
                            "FROM CALENDARIO{0} " +
                            "WHERE IdCalendario = '{1}' " +
                                "AND Publico = 0 " +
                                "AND Fecha BETWEEN '{3}' AND '{4}'" +
                            ")" +
                        ")" +
                    ")", telvoRia.CompanyId, EscapeSql(employeeId), EscapeSql(sid), Conversor.DateToString(dateFrom), Conversor.DateToString(dateTo));

                if (result)
                {
                    telvoRia.Query(cmdSQL);
                    result = !telvoRia.HasErrors;
                }

                // When the query ran, MAX without GROUP BY always yields one row, even with no
                // matching dates, so "" is set only when no row can be read.
                if (telvoRia.Read())
                {
                    eventId = telvoRia.GetString("IdIncidencia");
                }
                else
                {
                    eventId = "";
                }
            }

            return result;
        }

        /// <summary>
        /// Replaces variants with every date range of the calendar. The new list is created before
        /// the query, so after an error it holds only the rows already read and false is returned.
        /// </summary>
        protected override bool LoadVariants(string calendarId)
        {
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                variants = new System.Collections.Generic.List<DateVariant>();
                telvoRia.Query(string.Format(
                                          "SELECT FechaInicio, FechaFin, IdVariante, TipoVariante FROM CALENDARIO_VARIANTES{0} WHERE IdCalendario = '{1}'",
                                          telvoRia.CompanyId, EscapeSql(calendarId)));
                while (telvoRia.Read())
                {
                    DateVariant age = new DateVariant();
                    age.Start = Conversor.StringToDate(telvoRia.GetString("FechaInicio"));
                    age.Ending = Conversor.StringToDate(telvoRia.GetString("FechaFin"));
                    age.VariantId = telvoRia.GetString("IdVariante");
                    age.VariantType = (CommonData.EnterpriseRepository.VariantType)telvoRia.GetInt("TipoVariante");
                    variants.Add(age);
                }
                return !telvoRia.HasErrors;
            }
        }

        protected override bool LoadPeriods(string calendarId)
        {
            bool result;
            using (TELVORIA telvoRia = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                // days is replaced with the calendar's generation pattern in Posicion order.
                days = new System.Collections.Generic.List<DayData>();
                telvoRia.Query(string.Format(
                                          "SELECT IdTipoDia, IdVariante, TipoVariante FROM CALENDARIO_GENERACION{0} WHERE IdCalendario = '{1}' ORDER BY Posicion",
                                          telvoRia.CompanyId, EscapeSql(calendarId)));
                while (telvoRia.Read())
                {
                    DayData day = new DayData();
                    day.DayTypeId = telvoRia.GetString("IdTipoDia");
                    day.VariantId = telvoRia.GetString("IdVariante");
                    day.VariantType = (CommonData.EnterpriseRepository.VariantType)telvoRia.GetInt("TipoVariante");
                    days.Add(day);
                }
                result = !telvoRia.HasErrors;
            }

            // With no rows, including after a query error, a seven-entry default is used: five "1"
            // day types, then "3" and "4", all without a variant and of Workday type. The return
            // value still reports any query error.
            if (days.Count == 0)
            {
                // DayData is a struct, so each Add stores its own copy and later changes to this
                // local don't touch the entries already added.
                DayData day;
                // Si deja vacio Generacion de los periodos pongo por defecto los 5 periodos Laboral y los 2 festivos
                for (int j = 0; j < 5; j++)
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

            return result;
        }
    }
}
