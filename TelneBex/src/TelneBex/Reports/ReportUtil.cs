/*
 * Static helpers for report screens: formatting yyyyMMdd date text, checking whether a report
 * configuration exists, computing the first and last day of a numbered week, mapping period and
 * access codes to localized labels, and reading a terminal group's description. The week overloads
 * share one year-based calculation done with Visual Basic DateAndTime functions under the system
 * week settings; the other two overloads only trim its result. The database helpers build SQL text
 * with per-company table names and double single quotes in string values.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Utils;
using TelneBex.Idioma;
using IL = Library.ExtensionMethods;
using Miscelanea = ZallaTec.Idioma.Miscelanea;

namespace TelneBex.Reports
    {
    public class ReportUtil
    {
        /// <summary>
        /// Expects exactly eight characters: year at 0-3, month at 4-5 and day at 6-7. bReverse
        /// gives year/month/day, otherwise the order is day/month/year, and bWeekDay appends the
        /// day initial in brackets. Any other length returns today's date as dd/MM/yyyy and ignores
        /// both options.
        /// </summary>
        public static string DateStringFormat(string szDate, bool bReverse, bool bWeekDay)
            {
            string szResult = null;
            if (szDate != string.Empty && szDate.Length==8)
                {
                if (bReverse)
                    szResult = String.Join(@"/", szDate.Substring(0, 4), szDate.Substring(4, 2), szDate.Substring(6, 2));
                else
                    szResult = String.Join(@"/", szDate.Substring(6, 2), szDate.Substring(4, 2), szDate.Substring(0, 4));

                if (bWeekDay)
                    szResult += " " + "[" + CalendarFunctions.GetDayInitial(Conversor.StringToDate(szDate)) + "]";
                }
            else
                szResult = DateTime.Now.ToString("dd/MM/yyyy");

            return szResult;
            }

        private static string EscapeSql(string value)
            {
            return value == null ? null : value.Replace("'", "''");
            }

        /// <summary>
        /// Any count other than zero, duplicates included, yields true.
        /// </summary>
        public static bool ReportInDb(string szRepCode, string szRepClass, int nRepType, string szCompanyId)
            {
            long l = BD.IDB.Scalar("SELECT count(*) FROM LISTADOS_CONFIGURACION" + szCompanyId + " WHERE " +
                            "Codigo = '" + EscapeSql(szRepCode) + "' AND " +
                            "Clase = '" + EscapeSql(szRepClass) + "' AND " +
                            "Tipo = '" + nRepType +"'");

            return (l!=0);
            }

        /// <summary>
        /// Week 1 is anchored on the week holding January 8 when the system calendar puts that day
        /// in week 1, otherwise on January 1. start is then moved back to the first day of its
        /// week. For example, if start falls on weekday 4, it moves back 3 days, and week 3 runs
        /// from start plus 14 days to start plus 20.
        /// </summary>
        public static DateTime[] SetWeekLimits(int nWeek, int nYear)
            {
            DateTime start = new DateTime();
            DateTime[] limits = new DateTime[2];

            if (Microsoft.VisualBasic.DateAndTime.DatePart(Microsoft.VisualBasic.DateInterval.WeekOfYear, new DateTime(nYear, 1, 8), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System) == 1)
                {
                int count = Microsoft.VisualBasic.DateAndTime.Weekday(Microsoft.VisualBasic.DateAndTime.DateSerial(nYear, 1, 8), Microsoft.VisualBasic.FirstDayOfWeek.System) - 1;
                start = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, -count, Microsoft.VisualBasic.DateAndTime.DateSerial(nYear, 1, 8));
                }
            else
                start = Microsoft.VisualBasic.DateAndTime.DateSerial(nYear, 1, 1);
            start = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, -Microsoft.VisualBasic.DateAndTime.Weekday(start, Microsoft.VisualBasic.FirstDayOfWeek.System) + 1, start);
            limits[0] = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, (nWeek - 1) * 7, start);
            limits[1] = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, 6, limits[0]);
            return limits;
            }

        /// <summary>
        /// Trims a week that crosses a month boundary to its part inside nMonth. A week wholly
        /// inside or wholly outside nMonth comes back unchanged.
        /// </summary>
        public static DateTime[] SetWeekLimits(int nWeek, int nMonth, int nYear)
            {
            DateTime[] limits = SetWeekLimits(nWeek, nYear);

            // Subtracting the end's day number lands on the last day of the previous month, so an
            // end on day 3 moves back 3 days. The else branch moves the start to day 1 of the
            // end's month.
            if (limits[0].Month == nMonth && limits[1].Month != nMonth)
                limits[1] = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, -limits[1].Day, limits[1]);
            else
                if (limits[1].Month == nMonth && limits[0].Month != nMonth)
                limits[0] = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, -limits[1].Day + 1, limits[1]);

            return limits;
            }

        /// <summary>
        /// Clamps the year-based week to the given range: a later end becomes endDate and an
        /// earlier start becomes startDate.
        /// </summary>
        public static DateTime[] SetWeekLimits(int nWeek, int nMonth, int nYear, DateTime startDate,
                                        DateTime endDate)
            {
            DateTime[] limits = SetWeekLimits(nWeek, nYear);

            if (limits[1] > endDate)
                limits[1] = endDate;

            if (limits[0] < startDate)
                limits[0] = startDate;

            return limits;
            }
        /// <summary>
        /// Any Period other than Day, Month and Year yields an empty string.
        /// </summary>
        public static string SetTerm(Utils.Period term)
            {
            switch (term)
                {
                case Period.Day:
                    return Miscelanea.Weekly;

                case Period.Month:
                    return Miscelanea.Monthly;

                case Period.Year:
                    return Miscelanea.Annual;

                default:
                    return String.Empty;
                }
            }
        /// <summary>
        /// Without access the type is forced to 2, so the result is NoAccess whatever type was
        /// passed.
        /// </summary>
        public static string SetType(int type, bool access)
            {
            if (! access)
                type = 2;

            switch (type)
                {
                case 1:
                    return Miscelanea.TimeZones;

                case 0:
                    return Miscelanea.Groups;

                default:
                    return Miscelanea.NoAccess;
                }
            }

        /// <summary>
        /// Sets the Group for a terminal.
        /// </summary>
        /// <param name="type">Type of group.</param>
        /// <param name="idTerminal">Id of the IDTerminal.</param>
        /// <param name="id">Id of the Group.</param>
        /// <returns>False if there has been any error while reading the database.</returns>
        public static bool SetGroup(int type, string idTerminal, string id, ref string returnValue)
            {
            string table, equal;

            BD.IDB dbCon = BD.IDB.Create();

            // An empty id skips the query. Type 1 compares the code as quoted text and other types
            // compare it as a number; a non-numeric id becomes Codigo = NULL, which matches no row
            // in SQL.
            if (id != string.Empty)
                {
                if (type == 1)
                    {
                    table = "TERMINALES_FRANJAS[c]";
                    equal = $"Codigo = '{EscapeSql(id)}'";
                    }
                else
                    {
                    long code;
                    table = "TERMINALES_GRUPOS[c]";
                    equal = "Codigo = " + (long.TryParse(id, out code) ? code.ToString() : "NULL");
                    }

                dbCon.Query($"SELECT Descripcion FROM {table} WHERE IdTerminal = '{EscapeSql(idTerminal)}' AND {equal} ");
                // returnValue is written only when a row is found, so a missing group leaves the
                // caller's value as it was.
                if (dbCon.Read())
                    returnValue = id + "-" + dbCon.GetString("Descripcion");

                dbCon.CloseReader();
                }
            else                
                returnValue = Miscelanea.None;
            
            return ! dbCon.HasErrors;
            }
        }
    }
