/*
 * Answers calendar questions for employees and generates yearly public calendars, using
 * per-company tables whose names have companyId appended. A look-up goes from employee to calendar
 * id, then to day info. The employee's private rows are tried first and the calendar's public rows
 * after them. Results are cached in dictionaries keyed "id;date;0 or 1", and working-day status is
 * cached per day-type id. Generation first loads holidays, events, variants, the repeating day
 * pattern and the profile's first day into fields. It then saves one row per date of the year
 * through a transaction that is committed or rolled back at the end, and CheckNeedsGeneration
 * regenerates years found short. Attendance periods map a month number to MMDD start and end
 * limits, which are used to find the period a date falls in.
 */
using System;
using System.Collections.Generic;
using BD;
using CommonData.EnterpriseRepository;
using CommonData.DayTypes;
using NorreTra.Calendar;
using ExtensionMethods;
using System.IO;
using Shared.Common;
using System.Windows.Forms;
using Shared.Exceptions;

namespace Utils
{
    public abstract class ICalendarManager : IDisposable
    {
        /// <summary>
        /// Values of the Publico column and the third part of cache keys: 0 marks an employee's own
        /// rows, 1 a calendar's shared rows.
        /// </summary>
        protected const int Private = 0;
        protected const int Public = 1;
        /// <summary>
        /// Enum value outside the defined ones, returned when a day type cannot be determined
        /// because of a query error or an employee without a calendar. It is kept apart from
        /// DayType.Invalid, which means no day-type row was found.
        /// </summary>
        private const DayType InvalidDayType = (DayType)(-1);

        /// <summary>
        /// IsWorkingDay results keyed by day-type id; failed look-ups are stored too, so the same
        /// id is not queried again.
        /// </summary>
        protected Dictionary<string, DayType> isWorkingDay;
        /// <summary>
        /// Employee id to calendar id, added only when the employee row is found.
        /// </summary>
        protected Dictionary<string, string> employeeCalendar;
        /// <summary>
        /// Shared by private and public look-ups; keys are "id;date;Private" or "id;date;Public".
        /// </summary>
        protected Dictionary<string, DayInfo> dayTypes;
        /// <summary>
        /// These five are created by the load methods run for GenerateCalendar and read by its
        /// helpers (GetHoliday, SetIncident, SetPeriod); the constructor does not create them.
        /// </summary>
        protected Dictionary<string, string> holidays;
        protected Dictionary<int, AttendancePeriod> m_attendancePeriods;
        protected List<DateEvent> events;
        protected List<DateVariant> variants;
        protected List<DayData> days;

        /// <summary>
        /// Date at which the repeating day pattern is at position 0, read from the profile's
        /// PrimerDia.
        /// </summary>
        protected DateTime firstDay;
        protected String companyId;

        protected ICalendarManager(String company)
        {
            this.dayTypes = new Dictionary<string, DayInfo>();
            this.isWorkingDay = new Dictionary<string, DayType>();
            this.employeeCalendar = new Dictionary<string, string>();
            this.m_attendancePeriods = new Dictionary<int, AttendancePeriod>();

            this.companyId = company;
        }

        public void Dispose()
        {
            this.dayTypes.Clear();
            this.dayTypes = null;

            this.isWorkingDay.Clear();
            this.isWorkingDay = null;
        }

        /// <summary>
        /// Doubles single quotes so values can sit inside the quoted SQL literals built in this
        /// class; null passes through.
        /// </summary>
        private static String SqlText(String value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// A cached id returns true at once. Otherwise the employee table is queried. With no row,
        /// calendarId stays as a string of at least five zeros, padded to the calendar id length,
        /// and the result is true unless the query failed. A found row is cached even when its
        /// calendar id is empty; in that case false is returned and the error description is set.
        /// </summary>
        public bool GetEmployeeCalendar(String employeeId, out String calendarId)
        {
            //Check if employee exists in the memmory dictionary
            if (this.employeeCalendar.TryGetValue(employeeId, out calendarId))
                return true;

            Boolean bHasData;
            using (IDB tx = IDB.Create())
            {
                //Calendar Gen Code Does Not Ocupy it's full space, so let's adjust it
                calendarId = "00000".PadLeft(CommonData.CodeLenghts.CodeLengths.CalendarId, '0');

                String sql = String.Format("SELECT IdCalendario FROM EMPLEADOS{0} WHERE Codigo = '{1}'",
                    this.companyId, SqlText(employeeId));
                tx.Query(sql);
                bHasData = !tx.HasErrors;

                //If found, add the employee to the id dictionary, if not there is no calendar assigned
                if (tx.Read())
                {
                    calendarId = tx.GetString("IdCalendario");
                    this.employeeCalendar.Add(employeeId, calendarId);

                    if (calendarId == String.Empty)
                    {
                        bHasData = false;
                        IDB.Err.Description = NorreTra.Idioma.CalendarTexts.NoCalendarAssigned;
                    }
                }
            }
            return bHasData;
        }

        /// <summary>
        /// A result is cached even when no public row exists (IsValid false), so the next call for
        /// that calendar and date returns true from the cache. The key uses the DateTime's default
        /// string form, not the database date string that GetDayInfo's keys use.
        /// </summary>
        public virtual bool GetPublicDayInfo(DateTime date, String calendarId, out DayInfo result)
        {
            string key = String.Format("{0};{1};{2}", calendarId, date, ICalendarManager.Public);

            // Dictionary key: CalendarId; Date; Private(0) or Public(1)
            if (this.dayTypes.TryGetValue(key, out result))
                return true;

            bool success = ReadPublicDayInfoFromDb(date, calendarId, ref result);

            result.IsValid = !String.IsNullOrEmpty(result.DayTypeId);
            this.dayTypes.Add(key, result);

            return success;
        }
        /// <summary>
        /// Fills result only when a public row exists; otherwise its fields keep what was passed
        /// in. Returns false only on a query error.
        /// </summary>
        protected virtual bool ReadPublicDayInfoFromDb(DateTime date, String calendarId, ref DayInfo result)
        {
            IDB tx = IDB.Create();
            string sql = string.Format(
                "SELECT IdTipoDia, IdIncidencia, IdVariante, IdHorario FROM CALENDARIO{0} WHERE IdCalendario = '{1}' AND Fecha = '{2}' AND Publico = {3}",
                this.companyId, SqlText(calendarId), Conversor.DateToString(date), Public);

            tx.Query(sql);

            if (tx.Read())
            {
                result.DayTypeId = tx.GetString("IdTipoDia");
                result.EventId = tx.GetString("IdIncidencia");
                result.VariantId = tx.GetString("IdVariante");
                result.VariantType = CommonData.EnterpriseRepository.VariantType.Employee;
                result.WorkdayId = tx.GetString("IdHorario");
            }
            tx.CloseReader();

            return !tx.HasErrors;
        }

        /// <summary>
        /// Checks the private cache using the database date string, then resolves the employee's
        /// calendar and passes on to the overload that takes it. Returns false when the calendar
        /// look-up fails.
        /// </summary>
        public bool GetDayInfo(DateTime date, String employeeId, out DayInfo day)
        {
            string key = string.Format("{0};{1};{2}", employeeId, Conversor.DateToString(date), Private);

            if (this.dayTypes.TryGetValue(key, out day))
            {
                return true;
            }
            String calendarId;
            bool bResult = GetEmployeeCalendar(employeeId, out calendarId);
            if (bResult)
            {
                bResult = GetDayInfo(date, employeeId, calendarId, out day);
            }
            return bResult;
        }

        /// <summary>
        /// Returns true from the cache, or whenever the query runs without error, even if no row
        /// exists; day.IsValid tells whether a private row was found.
        /// </summary>
        public bool GetPrivateDayInfo(DateTime date, String employeeId, out DayInfo day)
        {
            if (this.dayTypes.TryGetValue(string.Format("{0};{1};{2}", employeeId, date, Private), out day))
            {
                return true;
            }

            bool success = ReadPrivateDayInfoFromDb(date, employeeId, ref day);

            // Only valid results are cached, so a miss is read from the database again next time.
            // The key here uses the raw DateTime, as the lookup above does.
            if (day.IsValid) this.dayTypes.Add(string.Format("{0};{1};{2}", employeeId, date, ICalendarManager.Private), day);

            return success;
        }
        /// <summary>
        /// Private rows are stored under the employee id in IdCalendario with Publico 0. An empty
        /// day type is read as "0", and IsValid reflects whether the query returned any row.
        /// </summary>
        protected virtual bool ReadPrivateDayInfoFromDb(DateTime date, String employeeId, ref DayInfo day)
        {
            bool bHasData;
            IDB tx = IDB.Create();
            String sql = "SELECT IdTipoDia, IdIncidencia, IdVariante, IdHorario FROM " +
                "CALENDARIO" + this.companyId + " " +
                string.Format("WHERE IdCalendario ='{0}' AND Fecha ='{1}' AND Publico = {2}",
                          SqlText(employeeId), Conversor.DateToString(date), Private);

            tx.Query(sql);

            if (tx.Read())
            {
                day.DayTypeId = tx.GetString("IdTipoDia", "0"); //ID 0 IS DEFAULT -- NEVER DELETE!!!
                if (String.IsNullOrEmpty(day.DayTypeId))
                     day.DayTypeId = "0";

                day.EventId = tx.GetString("IdIncidencia");
                day.VariantId = tx.GetString("IdVariante");
                day.WorkdayId = tx.GetString("IdHorario");
                day.VariantType = CommonData.EnterpriseRepository.VariantType.Employee;
            }
            day.IsValid = tx.HasRows;
            tx.CloseReader();

            bHasData = !tx.HasErrors;
            return bHasData;
        }

        public bool GetDayInfo(DateTime date, String employeeId, String calendarId, out DayInfo result)
        {
            return GetDayInfo(Conversor.DateToString(date), employeeId, calendarId, out result);
        }
        /// <summary>
        /// Order: cached private entry, then the private row from the database, then the public
        /// calendar (cache first, then database), but only when the private query succeeded and
        /// found nothing. A valid result is also cached under this employee's private key, so later
        /// calls for the same date skip the public step. Returns true only when a valid day was
        /// found; for example, no private row and a public row with day type "2" returns true with
        /// the public info.
        /// </summary>
        public bool GetDayInfo(String date, String employeeId, String calendarId, out DayInfo result)
        {
            if (this.dayTypes.TryGetValue(String.Format("{0};{1};{2}", employeeId, date, ICalendarManager.Private), out result))
            {
                return true;
            }

            bool queriedPublic = false;
            bool success = GetPrivateDayInfo(Conversor.StringToDate(date), employeeId, out result);

            // A failed private query skips the public fallback, and the call then returns false.
            if (success && !result.IsValid)
            {
                queriedPublic = true;
                if (this.dayTypes.TryGetValue(String.Format("{0};{1};{2}", calendarId, date, ICalendarManager.Public), out result))
                {
                    // A cached public entry returns here without being stored under the employee's
                    // private key.
                    return result.IsValid;

                }
                success = GetPublicDayInfo(Conversor.StringToDate(date), calendarId, out result);
            }

            if (result.IsValid) this.dayTypes.Add(String.Format("{0};{1};{2}", employeeId, date, ICalendarManager.Private), result);
            // The public key here uses the date string, while GetPublicDayInfo stores under the
            // raw DateTime; the check just above ensures this key is not already present.
            if (queriedPublic) this.dayTypes.Add(String.Format("{0};{1};{2}", calendarId, date, ICalendarManager.Public), result);

            return success && result.IsValid;
        }

        /// <summary>
        /// Converts the day type's Laborable value to a DayType. An id with no row gives
        /// DayType.Invalid and a query error gives InvalidDayType, and either outcome is cached
        /// like a found value.
        /// </summary>
        public DayType IsWorkingDay(String dayTypeId)
        {
            bool wasFound;
            DayType wasWorkingDay;
            //get from memmory dictionary if exists
            wasFound = isWorkingDay.TryGetValue(dayTypeId, out wasWorkingDay);
            if (!wasFound)
            {
                IDB tx = IDB.Create(String.Format("SELECT Laborable FROM TIPO_DIA{0} WHERE Codigo = '{1}'",
                    this.companyId, SqlText(dayTypeId)));
                if (tx.Read())
                    wasWorkingDay = tx.GetInt("Laborable").ParseEnum<DayType>();
                else
                    wasWorkingDay = tx.HasErrors ? InvalidDayType : DayType.Invalid;
                tx.CloseReader();

                this.isWorkingDay.Add(dayTypeId, wasWorkingDay);
            }
            return wasWorkingDay;
        }
        public DayType IsWorkingDay(String employeeId, String calendarId, DateTime date)
        {
            DayInfo dayInfo;
            this.GetDayInfo(date, employeeId, calendarId, out dayInfo);
            // Any failure from GetDayInfo is ignored; the day type of whatever result came back is
            // looked up (none, for a date in no calendar row: undefined).
            return this.IsWorkingDay(dayInfo.DayTypeId ?? String.Empty);
        }
        /// <summary>
        /// date is a database-format string converted with StringToDate; when the calendar look-up
        /// fails the result is InvalidDayType.
        /// </summary>
        public DayType IsWorkingDay(String employeeId, String date)
        {
            DayType wasWorkingDay;
            string calendarId;
            if (this.GetEmployeeCalendar(employeeId, out calendarId))
            {
                wasWorkingDay = this.IsWorkingDay(employeeId, calendarId, Conversor.StringToDate(date));
            }
            else
            {
                wasWorkingDay = InvalidDayType;
            }
            return wasWorkingDay;
        }

        /// <summary>
        /// Finds each calendar's latest public date, compared as YYYYMMDD strings. A last date
        /// before 31 December of this year has this year's public rows deleted and regenerated. A
        /// last date before 31 December of next year has next year redone as well, so a last date
        /// in November of this year triggers both. Calendars with no public rows are not visited,
        /// and the loop stops at the first failure.
        /// </summary>
        public bool CheckNeedsGeneration()
        {
            #region Required variables

            bool allSuccessfull;
            String calendarId;
            DateTime currentTime;

            IDB tx = IDB.Create();
            currentTime = DateTime.Now;

            int currentYear = currentTime.Year;
            int nextYear = currentYear + 1;

            String thisYear = currentYear + "1231";
            String nextYearDate = nextYear + "1231";
            #endregion

            //Get all profiles and how far they've been generated
            String sql =
                "SELECT IdCalendario, Max(Fecha) As Fecha FROM CALENDARIO" + this.companyId + " " +
                string.Format("WHERE Publico = {0} ", ICalendarManager.Public) +
                "GROUP BY IdCalendario";

            tx.Query(sql);
            allSuccessfull = !tx.HasErrors;
            while (allSuccessfull && tx.Read())
            {
                String lastDate = tx.GetString("Fecha");
                calendarId = tx.GetString("IdCalendario");

                //Check if current year needs generation
                if (String.CompareOrdinal(lastDate, thisYear) < 0)
                {
                    allSuccessfull = IDB.Delete("CALENDARIO" + this.companyId,
                        String.Format("Publico = {0} AND IdCalendario = '{1}' AND Fecha LIKE '{2}%'",
                                ICalendarManager.Public, SqlText(calendarId), currentYear));
                    if (allSuccessfull) allSuccessfull = GenerateCalendar(calendarId, currentYear);
                }

                //Check if next year needs generation
                if (String.CompareOrdinal(lastDate, nextYearDate) < 0)
                {
                    // Runs only when the current-year step succeeded, so its failure is kept.
                    if (allSuccessfull) allSuccessfull = IDB.Delete("CALENDARIO" + this.companyId,
                        String.Format("Publico = {0} AND IdCalendario = '{1}' AND Fecha LIKE '{2}%'",
                                ICalendarManager.Public, SqlText(calendarId), nextYear));
                    if (allSuccessfull) allSuccessfull = GenerateCalendar(calendarId, nextYear);
                }
            }
            tx.CloseReader();

            return allSuccessfull;
        }
        /// <summary>
        /// An empty calendar id returns true without touching the database. Otherwise the result
        /// tells whether the check, and any regeneration, succeeded, not whether generation was
        /// needed.
        /// </summary>
        public bool CheckNeedsGeneration(String calendarId, int year)
        {
            if (calendarId == String.Empty)
                return true;

            return YearNotGenerated(calendarId, year);
        }

        /// <summary>
        /// Counts the year's public rows that have an empty day type. With GROUP BY, no such rows
        /// means no result row and a count of 0. Fewer than 365 deletes the year's public rows and
        /// generates it again.
        /// </summary>
        private bool BlankDaysGenerated(String calendarId, int year)
        {
            bool localResult;
            int generatedDays;

            IDB tx = IDB.Create();

            //Count how many days were generated (WITH blank/invalid days)
            tx.Query(string.Format("SELECT COUNT(Fecha) As Dias FROM CALENDARIO{0} WHERE IdCalendario = '{1}' AND Publico = 1 AND IdTipoDia = '' AND Fecha LIKE '{2}%' GROUP BY IdCalendario",
                    this.companyId, SqlText(calendarId), year));
            localResult = !tx.HasErrors;
            generatedDays = 0;
            if (localResult && tx.Read())
            {
                generatedDays = tx.GetInt("Dias");
            }
            tx.CloseReader();

            //if less days were generated tahn declared, then some days were not marked as blanks
            if (localResult & generatedDays < 365)
            {
                localResult = IDB.Delete("CALENDARIO" + this.companyId,
                    String.Format("Publico = {0} AND IdCalendario = '{1}' AND Fecha LIKE '{2}%'",
                        ICalendarManager.Public, SqlText(calendarId), year));
                if (localResult) localResult = GenerateCalendar(calendarId, year);
            }

            return localResult;
        }
        /// <summary>
        /// Counts the year's public rows for the calendar; a year with no rows returns no result
        /// row, so the count stays 0. Any count below 365 (for example 200 or 0) deletes the year
        /// and generates it again, while 365 or 366 counts as generated.
        /// </summary>
        private bool YearNotGenerated(String calendarId, int year)
        {
            String sql;
            int generatedDays;
            bool dbSuccess;

            IDB tx = IDB.Create();

            generatedDays = 0;

            sql =
                "SELECT COUNT(Fecha) As Dias FROM CALENDARIO" + this.companyId + " " +
                "WHERE IdCalendario = '" + SqlText(calendarId) + "' AND " +
                          string.Format("Publico = {0} AND ", ICalendarManager.Public) +
                          string.Format("Fecha LIKE '{0}%' ", year) +
                "GROUP BY IdCalendario";

            tx.Query(sql);
            dbSuccess = !tx.HasErrors;
            if (dbSuccess && tx.Read())
            {
                generatedDays = tx.GetInt("Dias");
            }
            tx.CloseReader();

            if (dbSuccess & generatedDays < 365)
            {
                dbSuccess = IDB.Delete("CALENDARIO" + this.companyId,
                    String.Format("Publico = {0} AND IdCalendario = '{1}' AND Fecha LIKE '{2}%'",
                        ICalendarManager.Public, SqlText(calendarId), year));
                if (dbSuccess) dbSuccess = GenerateCalendar(calendarId, year);
            }

            return dbSuccess;
        }

        /// <summary>
        /// Saves one public row per date of the year. A holiday date gets the holiday's day type
        /// with blank variant and event. Other dates take the day type and variant of the pattern
        /// entry at period, plus any event that applies. period starts where SetPeriod places 1
        /// January and wraps after the last entry. Existing rows are not removed here; the callers
        /// above delete the year first.
        /// </summary>
        public bool GenerateCalendar(String calendarId, int year)
        {
            String holiday;
            String incidentId;
            int period = 0;
            bool success;
            String[] columns;
            String[] values;

            string blank = String.Empty;

            IDB tx = IDB.Create();
            // The VelsaFenLitePlus product's table has no IdHorario column, so it gets one fewer
            // column and value.
            if (Application.ProductName == "VelsaFenLitePlus")
            columns = new string[] { 
                "IdCalendario", 
                "Publico", 
                "Fecha", 
                "IdTipoDia", 
                "IdVariante", 
                "IdIncidencia"};
            else
            columns = new string[] { 
                "IdCalendario", 
                "Publico", 
                "Fecha", 
                "IdTipoDia", 
                "IdVariante", 
                "IdIncidencia",
                "IdHorario"};

            // If settings fail to load, nothing is generated and the failure is returned.
            success = LoadGenerationSettings(calendarId);
            if (success)
            {
                period = SetPeriod(year);
            }
            if (!success) return false;

            var yearRange = DateTimeRange.Create(new DateTime(year, 1, 1), new DateTime(year, 12, 31));
            foreach (DateTime date in yearRange.DatesAsc)
            {
                String dateString = date.ToDatabaseString();
                holiday = GetHoliday(date);
                if (holiday != String.Empty)
                {
                    if (Application.ProductName == "VelsaFenLitePlus")
                    values = new string[] { 
                        calendarId, 
                        String.Format("{0}", ICalendarManager.Public), 
                        dateString,
                        holiday, 
                        blank, 
                        blank };
                    else
                    values = new string[] { 
                        calendarId, 
                        String.Format("{0}", ICalendarManager.Public),  
                        dateString,
                        holiday,
                        blank,
                        blank, 
                        blank };
                }
                else
                {
                    // The event check uses the pattern's day type, since holiday dates take the
                    // other branch.
                    incidentId = SetIncident(date, this.days[period].DayTypeId);
                    if (Application.ProductName == "VelsaFenLitePlus")
                    values = new string[] { 
                        calendarId, 
                        String.Format("{0}", ICalendarManager.Public), 
                        dateString,
                        this.days[period].DayTypeId, 
                        this.days[period].VariantId, 
                        incidentId };
                    else
                    values = new string[] { 
                        calendarId, 
                        String.Format("{0}", ICalendarManager.Public), 
                        dateString,
                        this.days[period].DayTypeId, 
                        this.days[period].VariantId, 
                        incidentId, 
                        blank};
                }
                // Once a save fails, no further row is saved, and the year is rolled back below.
                if (success) success = tx.TransactionSave("CALENDARIO" + this.companyId, columns, values, false);
                // With a 7-entry pattern, position 6 is followed by 0.
                if (period == this.days.Count - 1)
                    period = 0;
                else
                    ++period;
            }
            // Commit runs only when every save succeeded; any failure rolls the whole year back.
            if (success) success = tx.CommitTransaction();
            if (!success) tx.RollbackTransaction();
            return success;
        }

        /// <summary>
        /// Returns the first event whose inclusive range contains the date and whose ApplyTo
        /// accepts the day. AllDays accepts any day, IgnoreHolidays any day type except a holiday,
        /// and OnlyWorkingDays only a working day. An event that covers the date but rejects it
        /// lets later events be tried; with no match the result is an empty string.
        /// </summary>
        private String SetIncident(DateTime date, String dayTypeId)
        {
            DayType wasWorkingDay;
            for (int i = 0; i < this.events.Count; i++)
            {
                DateEvent dtEvent = this.events[i];

                DateTimeRange where = DateTimeRange.Create(dtEvent.Start, dtEvent.Ending);

                if (date.IsInRange(where, true, true))
                {
                    // Looked up only for events that cover the date; after the first database read
                    // the value comes from the isWorkingDay cache.
                    wasWorkingDay = this.IsWorkingDay(dayTypeId);
                    switch (dtEvent.ApplyTo)
                    {
                        case EventDays.AllDays:
                            return dtEvent.EventId;
                        case EventDays.IgnoreHolidays:
                            if (wasWorkingDay != DayType.Holiday)
                                return dtEvent.EventId;
                            break;
                        case EventDays.OnlyWorkingDays:
                            if (wasWorkingDay == DayType.WorkingDay)
                                return dtEvent.EventId;
                            break;
                        default:
                            break;
                    }
                }
            }

            return String.Empty;
        }
        /// <summary>
        /// Holidays never get a variant; otherwise the first variant whose range covers the date
        /// wins. Nothing calls this method.
        /// </summary>
        private String SetVariant(DateTime date, String dayTypeId)
        {
            DayType wasWorkingDay = this.IsWorkingDay(dayTypeId);
            for (int i = 0; (wasWorkingDay != DayType.Holiday) && i < this.variants.Count; i++)
            {
                DateVariant varianteFecha = this.variants[i];
                DateTimeRange where = DateTimeRange.Create(varianteFecha.Start, varianteFecha.Ending);

                if (date.IsInRange(where, true, true))
                {
                    return varianteFecha.VariantId;
                }
            }

            return String.Empty;
        }
        /// <summary>
        /// Gives the pattern position of 1 January, with firstDay at position 0. With d whole days
        /// from 1 January to firstDay and n entries, the start is (n - d mod n) mod n. For example,
        /// n = 7 and d = 10 gives 10 mod 7 = 3 and a start of 4, so ten days later the pattern is
        /// back at 0. For a negative d, C#'s % keeps the sign: d = -3 gives |7 + 3| mod 7 = 3.
        /// LoadPeriods leaves at least 7 entries, so n is never zero after settings have loaded.
        /// </summary>
        private int SetPeriod(int year)
        {
            int startPosition;
            TimeSpan timeDifference;

            timeDifference = this.firstDay - new DateTime(year, 1, 1);
            startPosition = ((int)timeDifference.TotalDays) % this.days.Count;

            if (startPosition != 0)
            {
                startPosition = Math.Abs(this.days.Count - startPosition) % this.days.Count;
            }

            return startPosition;
        }
        /// <summary>
        /// Holidays are looked up by month and day (MMdd), so one entry matches that day in every
        /// year generated.
        /// </summary>
        private String GetHoliday(DateTime date)
        {
            String holidayValue;

            if (this.holidays.TryGetValue(date.ToString("MMdd"), out holidayValue))
            {
                return holidayValue;
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// firstDay changes only when the profile row exists; a missing row still returns true and
        /// leaves firstDay at its earlier or default value.
        /// </summary>
        private Boolean SetFirstDay(String calendarId)
        {
            bool success;
            string sql;

            IDB tx = IDB.Create();

            sql =
                "SELECT PrimerDia " +
                "FROM CALENDARIO_PERFIL" + this.companyId + " " +
                "WHERE Codigo = '" + SqlText(calendarId) + "'";
            tx.Query(sql);
            if (tx.Read())
            {
                firstDay = Conversor.StringToDate(tx.GetString("PrimerDia"));
            }
            tx.CloseReader();
            success = !tx.HasErrors;

            return success;
        }
        /// <summary>
        /// Each load runs only after the previous one succeeded; the first failure stops the rest
        /// and is returned, and each load replaces its field.
        /// </summary>
        private bool LoadGenerationSettings(string calendarId)
        {
            bool loaded = LoadHolidays(calendarId);
            if (loaded)
                loaded = LoadEvents(calendarId);
            if (loaded)
                loaded = LoadVariants(calendarId);
            if (loaded)
                loaded = LoadPeriods(calendarId);
            if (loaded)
                loaded = this.SetFirstDay(calendarId);

            return loaded;
        }
        /// <summary>
        /// Fecha must be unique per calendar, because Dictionary.Add throws on a repeated key.
        /// </summary>
        private bool LoadHolidays(string calendarId)
        {
            IDB tx = IDB.Create();

            this.holidays = new Dictionary<string, string>();
            String sql =
                "SELECT Fecha, IdTipoDia " +
                "FROM CALENDARIO_FESTIVOS" + this.companyId + " " +
                "WHERE IdCalendario = '" + SqlText(calendarId) + "'";

            tx.Query(sql);
            while (tx.Read())
            {
                holidays.Add(tx.GetString("Fecha"), tx.GetString("IdTipoDia"));
            }
            tx.CloseReader();

            return !tx.HasErrors;
        }
        /// <summary>
        /// Events are kept in the order the query returns them, and that order decides which one
        /// SetIncident picks when ranges overlap.
        /// </summary>
        private bool LoadEvents(string calendarId)
        {
            string sql = "";
            IDB tx = IDB.Create();

            this.events = new List<DateEvent>();

            sql =
                "SELECT FechaInicio, FechaFin, AplicarDias, IdIncidencia " +
                "FROM CALENDARIO_INCIDENCIAS" + this.companyId + " " +
                "WHERE IdCalendario = '" + SqlText(calendarId) + "'";

            tx.Query(sql);
            while (tx.Read())
            {
                DateEvent dtEvent;
                dtEvent.Start = Conversor.StringToDate(tx.GetString("FechaInicio"));
                dtEvent.Ending = Conversor.StringToDate(tx.GetString("FechaFin"));
                dtEvent.EventId = tx.GetString("IdIncidencia");
                dtEvent.ApplyTo = tx.GetInt("AplicarDias").ParseEnum<EventDays>();
                events.Add(dtEvent);
            }
            tx.CloseReader();

            return !tx.HasErrors;
        }
        protected virtual bool LoadVariants(string calendarId)
        {
            IDB tx = IDB.Create();

            this.variants = new List<DateVariant>();

            String sql =
                "SELECT FechaInicio, FechaFin, IdVariante " +
                "FROM CALENDARIO_VARIANTES" + this.companyId + " " +
                "WHERE IdCalendario = '" + SqlText(calendarId) + "'";

            tx.Query(sql);
            while (tx.Read())
            {
                DateVariant dateVariant;
                dateVariant.Start = Conversor.StringToDate(tx.GetString("FechaInicio"));
                dateVariant.Ending = Conversor.StringToDate(tx.GetString("FechaFin"));
                dateVariant.VariantId = tx.GetString("IdVariante");
                dateVariant.VariantType = CommonData.EnterpriseRepository.VariantType.Employee;
                variants.Add(dateVariant);
            }
            tx.CloseReader();

            return !tx.HasErrors;
        }

        /// <summary>
        /// Builds the repeating pattern in Posicion order, one entry per generated date. Without
        /// rows a default seven-entry pattern is added, so days.Count is at least 7 after this
        /// method.
        /// </summary>
        protected virtual bool LoadPeriods(string calendarId)
        {
            IDB tx = IDB.Create();

            this.days = new List<DayData>();

            String sql =
                "SELECT IdTipoDia, IdVariante " +
                "FROM CALENDARIO_GENERACION" + this.companyId + " " +
                "WHERE IdCalendario = '" + SqlText(calendarId) +
                "' ORDER BY Posicion";

            tx.Query(sql);
            while (tx.Read())
            {
                DayData dayData;
                dayData = new DayData
                {
                    DayTypeId = tx.GetString("IdTipoDia"),
                    VariantId = tx.GetString("IdVariante"),
                    VariantType = CommonData.EnterpriseRepository.VariantType.Employee
                };
                this.days.Add(dayData);
            }
            tx.CloseReader();

            //Guarantees that the calendar is generated properly even if there is a profile missing or empty
            if (this.days.Count == 0)
            {
                DayData dayData;
                for (int i = 0; i < 5; i++)
                {
                    dayData.DayTypeId = "1"; /*WORK DAY*/
                    dayData.VariantId = String.Empty;
                    dayData.VariantType = CommonData.EnterpriseRepository.VariantType.Employee;
                    days.Add(dayData);
                }
                dayData.DayTypeId = "3"; /*NON WORK DAY*/
                dayData.VariantId = String.Empty;
                dayData.VariantType = CommonData.EnterpriseRepository.VariantType.Employee;
                days.Add(dayData);
                dayData.DayTypeId = "4"; /*FREE DAY*/
                dayData.VariantId = String.Empty;
                dayData.VariantType = CommonData.EnterpriseRepository.VariantType.Employee;
                days.Add(dayData);
            }

            return !tx.HasErrors;
        }

        /// <summary>
        /// Adds one entry per Mes, so a second call while entries exist would hit Dictionary.Add's
        /// duplicate-key exception; GetMonthPeriod loads only when the dictionary is empty.
        /// </summary>
        public Boolean LoadAllAttendancePeriods()
        {
            IDB tx = IDB.Create();
            string sql = "SELECT * FROM PERIODOS_PRESENCIA" + this.companyId;
            tx.Query(sql);
            while (tx.Read())
            {
                this.m_attendancePeriods.Add(
                    tx.GetInt("Mes"),
                    new AttendancePeriod
                    {
                        Month = tx.GetInt("Mes"),
                        StartDate = tx.GetString("Desde"),
                        EndDate = tx.GetString("Hasta")
                    });
            }
            tx.CloseReader();

            return !tx.HasErrors;
        }

        /// <summary>
        /// Wraps the string overload and converts its month code with ToInt, so "3" becomes 3.
        /// </summary>
        public bool GetMonthPeriod(ref int valueDateMonth, string realDateMonth, string realDateDay)
        {
            string valueStrDateMonth = String.Empty;

            var result = this.GetMonthPeriod(ref valueStrDateMonth, realDateMonth, realDateDay);

            valueDateMonth = valueStrDateMonth.ToInt();

            return result;
        }
        /// <summary>
        /// realDate is MMDD and is compared as a string with each period's MMDD limits. The first
        /// matching period in the dictionary's enumeration order wins. No match leaves "12", and
        /// the result is always true.
        /// </summary>
        public bool GetMonthPeriod(ref string valueDateMonth, string realDateMonth, string realDateDay)
        {
            string realDate = realDateMonth + realDateDay;

            //IN THE EVENT THE ATTENDANCEPERIODS DICTIONARY IS EMPTY, LOAD THEM FROM THE DATABASE
            if (this.m_attendancePeriods.Count == 0) LoadAllAttendancePeriods();

            //Set the month value to December, and then try and find the current month
            valueDateMonth = "12";

            foreach (KeyValuePair<int, AttendancePeriod> item in m_attendancePeriods)
            {
                //THIS PERIOD SPANS TWO YEARS
                if (String.CompareOrdinal(item.Value.StartDate, item.Value.EndDate) > 0)
                {
                    //SO CHECK IF THE REAL DATE IS BETWEEN THE PERIOD LIMITIS
                    var startComparison = String.CompareOrdinal(realDate, item.Value.StartDate);
                    var endComparison = String.CompareOrdinal(realDate, item.Value.EndDate);
                    // A wrapping period contains the date unless the date lies strictly between
                    // end and start. For a period from 1221 to 0120, 0105 gives two negative
                    // comparisons (product positive, match), 1225 two positive ones (match), and
                    // 0601 opposite signs (skipped). A date equal to either limit gives 0 and
                    // matches.
                    if ((startComparison * endComparison) < 0)
                        continue;
                    else
                    {
                        valueDateMonth = item.Key.ToString();
                        break;
                    }
                }
                //THIS PERIOD IS CONTAINED WITHIN A SINGLE YEAR
                else
                {
                    if (String.CompareOrdinal(realDate, item.Value.StartDate) >= 0 &&
                        String.CompareOrdinal(realDate, item.Value.EndDate) <= 0)
                    {
                        valueDateMonth = item.Key.ToString();
                        break;
                    }
                }
            }

            return true;
        }

        public bool GetPeriodLimits(DateTime date, out DateTime periodStart, out DateTime periodEnding)
        {
            int monthCode = 1;
            bool result = this.GetMonthPeriod(ref monthCode, date.ToString("MM"), date.ToString("dd"));

            // monthCode must have an entry, or the indexer throws. A December start with a January
            // date puts the start in last year, and a January end with a December date puts the
            // end in next year. For a period from 1221 to 0120 and a January date, this gives 21
            // December of the previous year to 20 January of this year.
            if (this.m_attendancePeriods[monthCode].StartDate.Substring(0, 2).ToInt() == 12 && date.Month == 1)
            {
                int year = date.Year - 1;
                periodStart = GetDateFromPeriodLimits(year, this.m_attendancePeriods[monthCode].StartDate);
                periodEnding = GetDateFromPeriodLimits(date.Year, this.m_attendancePeriods[monthCode].EndDate);
                return result;
            }
            if (this.m_attendancePeriods[monthCode].EndDate.Substring(0, 2).ToInt() == 1 && date.Month == 12)
            {
                int year = date.Year + 1;
                periodStart = GetDateFromPeriodLimits(date.Year, this.m_attendancePeriods[monthCode].StartDate);
                periodEnding = GetDateFromPeriodLimits(year, this.m_attendancePeriods[monthCode].EndDate);
                return result;
            }
            periodStart = GetDateFromPeriodLimits(date.Year, this.m_attendancePeriods[monthCode].StartDate);
            periodEnding = GetDateFromPeriodLimits(date.Year, this.m_attendancePeriods[monthCode].EndDate);
            return result;
        }

        /// <summary>
        /// Builds YYYYMMDD from year and MMDD; 0229 becomes 0228 in a non-leap year so the string
        /// can be converted.
        /// </summary>
        private DateTime GetDateFromPeriodLimits(int year, string date)
        {
            if (!DateTime.IsLeapYear(year) && date == "0229")
                date = "0228";
            return String.Format("{0}{1}", year, date).ToDate();
        }

        /// <summary>
        /// The month is zero-padded, so "3" becomes "03". Desde and Hasta are MMDD and are split
        /// into month and day. With no row the ref values are left unchanged.
        /// </summary>
        public Boolean GetMonthPeriod(String valueMonth,
            ref string startDay, ref string startMonth, ref string endDay, ref string endMonth)
        {
            IDB tx = IDB.Create();

            string sql = "SELECT * FROM PERIODOS_PRESENCIA" + this.companyId + " WHERE " +
                    "Mes = '" + SqlText(valueMonth.PadLeft(2, '0')) + "'";
            tx.Query(sql);
            if (tx.Read())
            {
                startMonth = tx.GetString("Desde").Substring(0, 2);
                startDay = tx.GetString("Desde").Substring(2, 2);
                endMonth = tx.GetString("Hasta").Substring(0, 2);
                endDay = tx.GetString("Hasta").Substring(2, 2);
            }
            tx.CloseReader();

            return !tx.HasErrors;
        }
        /// <summary>
        /// The year runs from the start of period 01 to the end of period 12. The second query runs
        /// only when the first had no error, and a missing row leaves its ref values unchanged.
        /// </summary>
        public Boolean GetYearPeriod(ref string startDay, ref string startMonth, ref string endDay, ref string endMonth)
        {
            IDB tx = IDB.Create();

            tx.Query("SELECT * FROM PERIODOS_PRESENCIA" + this.companyId + " WHERE " +
                    "Mes = '01'");
            if (tx.Read())
            {
                startMonth = tx.GetString("Desde").Substring(0, 2);
                startDay = tx.GetString("Desde").Substring(2, 2);
            }
            tx.CloseReader();

            if (!tx.HasErrors)
            {
                tx.Query("SELECT * FROM PERIODOS_PRESENCIA" + this.companyId + " WHERE " +
                        "Mes = '12'");
                if (tx.Read())
                {
                    endMonth = tx.GetString("Hasta").Substring(0, 2);
                    endDay = tx.GetString("Hasta").Substring(2, 2);
                }
                tx.CloseReader();
            }

            return !tx.HasErrors;
        }
    }
}
