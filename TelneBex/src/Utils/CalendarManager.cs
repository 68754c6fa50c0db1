/*
 * Supplies the database reads behind ICalendarManager for one company, whose id is added to each
 * table name. A day is looked up in two ways: private rows (Publico = 0) keyed by the employee
 * code, and public rows (Publico = 1) keyed by the calendar id. Variants and the day-type
 * generation pattern are loaded into the base class's variants and days lists. Every read method
 * reports success as the absence of database errors, not as whether a row was found.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BD;
using ZallaTec;

namespace Utils
{
    public class CalendarManager : ICalendarManager
    {

        public CalendarManager(string company): base(company){}

        /// <summary>
        /// Doubles single quotes for use inside SQL string literals, e.g. "O'Neil" becomes
        /// "O''Neil"; null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected override bool ReadPublicDayInfoFromDb(DateTime date, string calendarId, ref DayInfo result)
        {
            IDB db = IDB.Create();
            db.Query(string.Format("SELECT IdTipoDia, IdIncidencia, IdVariante, IdHorario, TipoVariante FROM CALENDARIO{0} WHERE IdCalendario = '{1}' AND Fecha = '{2}' AND Publico = 1",
                                    companyId, EscapeSql(calendarId), Conversor.DateToString(date)));

            // When no row matches, the fields of result are left as they were, and only IsValid
            // becomes false.
            if (db.Read())
            {
                result.DayTypeId = db.GetString("IdTipoDia");
                result.EventId = db.GetString("IdIncidencia");
                result.VariantId = db.GetString("IdVariante");
                result.VariantType = (CommonData.EnterpriseRepository.VariantType)db.GetInt("TipoVariante");
                result.WorkdayId = db.GetString("IdHorario");
            }

            result.IsValid = db.HasRows;
            db.CloseReader();
            // Returns true even when no row exists; callers must check result.IsValid to tell
            // whether a public day was found.
            return !db.HasErrors;
        }

        protected override bool ReadPrivateDayInfoFromDb(DateTime date, string employeeId, ref DayInfo day)
        {
            IDB db = IDB.Create();
            db.Query("SELECT IdTipoDia, IdIncidencia, IdVariante, IdHorario, TipoVariante FROM CALENDARIO" + companyId + " WHERE IdCalendario ='"+EscapeSql(employeeId)+"' AND Fecha ='"+Conversor.DateToString(date)+"' AND Publico = 0");
            if (db.Read())
            {
                day.DayTypeId = db.GetString("IdTipoDia", "0");
                // A missing or empty day type defaults to "0", so a private row always yields a
                // non-empty DayTypeId.
                if (string.IsNullOrEmpty(day.DayTypeId)) day.DayTypeId = "0";
                day.EventId = db.GetString("IdIncidencia");
                day.VariantId = db.GetString("IdVariante");
                day.WorkdayId = db.GetString("IdHorario");
                day.VariantType = (CommonData.EnterpriseRepository.VariantType)db.GetInt("TipoVariante");
            }
            day.IsValid = db.HasRows;
            db.CloseReader();
            return !db.HasErrors;
        }


        /// <summary>
        /// Returns the Event Id assigned to an employee in a defined date period
        /// </summary>
        public bool IsEventInBetween(string employeeId, DateTime dateFrom, DateTime dateTo, out string eventId)
        {
            bool result;
            string calendarId;
            IDB db = IDB.Create();
            result = GetEmployeeCalendar(employeeId, out calendarId);
            // Picks the highest event id in the range from the employee's private rows, plus the
            // calendar's public rows on dates that have no private row, so a private entry
            // overrides the public day. The result is the maximum of the ids, not a list of all of
            // them.
            string sql = string.Format("SELECT MAX(c.IdIncidencia) as IdIncidencia FROM CALENDARIO{0} c "+
                                       "WHERE c.Fecha BETWEEN '{3}' AND '{4}' AND ((c.IdCalendario='{1}' AND c.Publico = 0) OR "+
                                       "(c.IdCalendario = '{2}' AND c.Publico = 1 AND (c.Fecha NOT IN (SELECT Fecha FROM CALENDARIO{0} WHERE IdCalendario = '{1}' AND Publico = 0 AND Fecha BETWEEN '{3}' AND '{4}'))))",
                                        companyId, EscapeSql(employeeId), EscapeSql(calendarId), Conversor.DateToString(dateFrom), Conversor.DateToString(dateTo));
            // The query only runs if the employee's calendar was found; otherwise the method
            // returns false.
            if (result)
            {
                db.Query(sql);
                result = !db.HasErrors;
            }
            // With no row read, eventId is set to an empty string, so the out value is never left
            // unassigned.
            if (db.Read()) eventId = db.GetString("IdIncidencia");
            else eventId = "";
            db.CloseReader();
            return result;
        }




        protected override bool LoadVariants(string calendarId)
        {
            IDB db = IDB.Create();
            // The list is replaced on every call, so variants always reflect only the calendar
            // loaded last.
            variants = new List<DateVariant>();
            db.Query(string.Format("SELECT FechaInicio, FechaFin, IdVariante, TipoVariante FROM CALENDARIO_VARIANTES{0} WHERE IdCalendario = '{1}'", companyId, EscapeSql(calendarId)));
            while (db.Read())
            {
                DateVariant variant;
                variant.Start = Conversor.StringToDate(db.GetString("FechaInicio"));
                variant.Ending = Conversor.StringToDate(db.GetString("FechaFin"));
                variant.VariantId = db.GetString("IdVariante");
                variant.VariantType = (CommonData.EnterpriseRepository.VariantType)db.GetInt("TipoVariante");
                variants.Add(variant);
            }
            db.CloseReader();
            return !db.HasErrors;
        }

        protected override bool LoadPeriods(string calendarId)
        {
            IDB db = IDB.Create();
            days = new List<DayData>();
            // Sorting by Posicion keeps the order of the pattern in the days list.
            db.Query(string.Format("SELECT IdTipoDia, IdVariante, TipoVariante FROM CALENDARIO_GENERACION{0} WHERE IdCalendario = '{1}' ORDER BY Posicion", companyId, EscapeSql(calendarId)));
            while (db.Read())
            {
                DayData day = new DayData();
                day.DayTypeId = db.GetString("IdTipoDia");
                day.VariantId = db.GetString("IdVariante");
                day.VariantType = (CommonData.EnterpriseRepository.VariantType)db.GetInt("TipoVariante");
                days.Add(day);
            }
            db.CloseReader();

            // When a calendar has no generation rows, a default pattern of seven entries is used:
            // five of day type "1", then one "3" and one "4", all with no variant.
            if (days.Count == 0)
            {
                DayData day = new DayData();
                for (int i = 0; i < 5; i++)
                {
                    day.DayTypeId = "1";
                    day.VariantId = string.Empty;
                    day.VariantType = CommonData.EnterpriseRepository.VariantType.WorkdayPlan;
                    days.Add(day);
                }
                day.DayTypeId = "3";
                day.VariantId = string.Empty;
                day.VariantType = CommonData.EnterpriseRepository.VariantType.WorkdayPlan;
                days.Add(day);

                day.DayTypeId = "4";
                day.VariantId = string.Empty;
                day.VariantType = CommonData.EnterpriseRepository.VariantType.WorkdayPlan;
                days.Add(day);
            }

            return !db.HasErrors;
        }
    }
}
