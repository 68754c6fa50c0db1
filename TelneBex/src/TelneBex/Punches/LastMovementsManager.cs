/*
 * Works out which event, if any, still applies to an employee on a given date by looking back at
 * the latest closed punch and the latest closure row before that date. GetLastEvent drives the
 * lookup: it calls GetLastClosure and GetLastPunch and prefers the punch when it is not older than
 * the closure. It then discards an extensible event whose extension limit has run out or that
 * another calendar event interrupts. Both lookups read the m_transaction field set by
 * GetLastEvent. They run inside the caller's transaction when one was given and on a fresh IDB
 * otherwise.
 */
using System;
using System.Text;
using BD;
using Utils;
using NorreTra.Punches;
using Database.Enterprise.Punches;

namespace TelneBex.Punches
{
    public class LastMovementsManager
    {
        string m_companyId;
        /// <summary>
        /// Set on each GetLastEvent call and left in place afterwards. A later direct call to
        /// GetLastPunch or GetLastClosure therefore reuses whichever transaction was last passed,
        /// or null.
        /// </summary>
        IDB m_transaction;

        PunchManager m_punchManager;

        public LastMovementsManager(string companyId, PunchManager punchManager)
        {
            m_companyId = companyId;
            m_punchManager = punchManager;
        }

        public GetInfoResult GetLastEvent(string employeeId, DateTime curDate, out string lastEventId)
        {
            // Passing null makes both lookups create their own IDB.
            return GetLastEvent(employeeId, curDate, null, out lastEventId);
        }

        public GetInfoResult GetLastEvent(string employeeId, DateTime curDate, IDB transaction, out string lastEventId)
        {
            ClosureInfo closureInfo;
            ISimplePunch punch;
            GetInfoResult result = GetInfoResult.Ok;
            m_transaction = transaction;
            lastEventId = null;

            // Only an Error from the closure lookup stops here; NoInfo carries on to the punch
            // lookup.
            if (GetLastClosure(employeeId, curDate, out closureInfo) == GetInfoResult.Error)
                return GetInfoResult.Error;

            GetInfoResult lastPunchResult = GetLastPunch(employeeId, curDate, out punch);
            
            DateTime lastEventDate;
            // A punch dated the same day as the closure wins over it. Any punch result other than
            // Ok falls through to the closure row.
            if (lastPunchResult == GetInfoResult.Ok && punch.Date >= closureInfo.Date)
            {
                lastEventId = punch.EventId;
                lastEventDate = punch.Date;
            }
            else
            {
                // Only closure rows of type "I" supply an event, and "D" rows are excluded by the
                // query. Every other type gives NoInfo with lastEventDate at DateTime.MinValue.
                switch (closureInfo.DayInfo)
                {
                    case ClosureDayType.Event:
                        lastEventId = closureInfo.Code;
                        lastEventDate = closureInfo.Date;
                        break;
                    default:
                        lastEventId = null;
                        result = GetInfoResult.NoInfo;
                        lastEventDate = DateTime.MinValue;
                        break;
                }
            }

            if (result == GetInfoResult.Ok)
            {
                // The extension checks run only for an id other than "0000" whose event is
                // extensible. A non-extensible event is returned as found.
                if (lastEventId != "0000"
                    && m_punchManager.GetEvent(lastEventId).IsExtensible)
                {
                    int extLimit = m_punchManager.GetEvent(lastEventId).ExtensionLimit;
                    // A limit of 0 skips the day count. Otherwise, take a limit of 3, an event on
                    // day 1 and curDate on day 5: the gap is 4 whole days, so the event is
                    // dropped.
                    if (extLimit != 0)
                    {
                        if (extLimit < (curDate - lastEventDate).Days)
                        {
                            lastEventId = null;
                            result = GetInfoResult.NoInfo;
                            return result;
                        }
                    }
                    string innerEvent;
                    // Looks only at the days strictly between the event date and curDate. An event
                    // found there means the earlier event no longer carries over.
                    m_punchManager.CalendarManager.IsEventInBetween(employeeId, lastEventDate.AddDays(1), curDate.AddDays(-1), out innerEvent);

                    if (innerEvent != string.Empty)
                    {
                        lastEventId = null;
                        result = GetInfoResult.NoInfo;
                    }
                }
            }
            return result;
        }

        public GetInfoResult GetLastPunch(string employeeId, DateTime date, out ISimplePunch punch)
        {
            string query = string.Empty;
            IDB transaction;
            bool useTransaction;

            if (m_transaction == null)
            {
                transaction = IDB.Create();
                useTransaction = false;
            }
            else
            {
                transaction = m_transaction;
                useTransaction = true;
            }

            // Single quotes are doubled before the id is placed inside the quoted literal.
            string escapedEmployeeId = (employeeId ?? string.Empty).Replace("'", "''");

            // Each branch builds the same query limited to one row in that server's syntax. It
            // reads only closed punches (Cerrado = 1) with FechaValor before the date, newest by
            // Fecha then Hora.
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    query = string.Format("SELECT TOP 1 f.IdEmpleado, f.Fecha, f.Hora, f.IdIncidencia, f.IdTerminal, f.FechaValor, f.Cerrado FROM FICHAJES{0} f WHERE (f.IdEmpleado = '{1}' AND Cerrado = 1 AND FechaValor < '{2}') ORDER BY f.Fecha DESC, f.Hora DESC", m_companyId, escapedEmployeeId, Conversor.DateToString(date));
                    break;
                case ServerType.MySql:
                    query = string.Format("SELECT f.IdEmpleado, f.Fecha, f.Hora, f.IdIncidencia, f.IdTerminal, f.FechaValor, f.Cerrado FROM FICHAJES{0} f WHERE (f.IdEmpleado = '{1}' AND Cerrado = 1 AND FechaValor < '{2}') ORDER BY f.Fecha DESC, f.Hora DESC LIMIT 0, 1", m_companyId, escapedEmployeeId, Conversor.DateToString(date));
                    break;
                case ServerType.Oracle:
                    query = string.Format("SELECT * FROM (SELECT f.IdEmpleado, f.Fecha, f.Hora, f.IdIncidencia, f.IdTerminal, f.FechaValor, f.Cerrado FROM FICHAJES{0} f WHERE (f.IdEmpleado = '{1}' AND Cerrado = 1 AND FechaValor < '{2}') ORDER BY f.Fecha DESC, f.Hora DESC) WHERE ROWNUM = 1", m_companyId, escapedEmployeeId, Conversor.DateToString(date));
                    break;
            }          

            transaction.Query(query, useTransaction);

            if (transaction.Read())
            {
                punch = new SimplePunch(employeeId, transaction.GetString("IdTerminal"));
                punch.Date = Conversor.StringToDate(transaction.GetString("Fecha"));
                punch.Time = Conversor.StringToTime(transaction.GetString("Hora"));
                punch.EventId = transaction.GetString("IdIncidencia");
                punch.Processed = transaction.GetBool("Cerrado");
                // An empty FechaValor becomes DateTime.MinValue instead of being parsed.
                punch.ValueDate = transaction.GetString("FechaValor") != string.Empty ? Conversor.StringToDate(transaction.GetString("FechaValor")) : DateTime.MinValue;

                transaction.CloseReader();
                return GetInfoResult.Ok;
            }
            else
            {
                // A missing row is reported as Error only when the transaction recorded errors,
                // otherwise as NoInfo. In both cases punch is null.
                GetInfoResult result = transaction.HasErrors ? GetInfoResult.Error : GetInfoResult.NoInfo;
                punch = null;
                transaction.CloseReader();
                return result;
            }
        }

        public GetInfoResult GetLastClosure(string employeeId, DateTime date, out ClosureInfo closureInfo)
        {
            IDB transaction;
            bool useTransaction;
            GetInfoResult result;
            string query = string.Empty;
            string escapedEmployeeId = (employeeId ?? string.Empty).Replace("'", "''");
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    // Rows with TipoDia 'D' are skipped, so the result is the newest closure
                    // before the date that is not of that type.
                    query = string.Format("SELECT TOP 1 Fecha, Incidencia, TipoDia, Total, HorasEstandar FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND TipoDia <> 'D' AND Fecha < '{2}' ORDER BY Fecha DESC", m_companyId, escapedEmployeeId, Conversor.DateToString(date));
                    break;
                case ServerType.MySql:
                    query = string.Format("SELECT Fecha, Incidencia, TipoDia, Total, HorasEstandar FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND TipoDia <> 'D' AND Fecha < '{2}' ORDER BY Fecha DESC LIMIT 0, 1", m_companyId, escapedEmployeeId, Conversor.DateToString(date));
                    break;
                case ServerType.Oracle:
                    query = string.Format("SELECT * FROM (SELECT Fecha, Incidencia, TipoDia, Total, HorasEstandar FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND TipoDia <> 'D' AND Fecha < '{2}' ORDER BY Fecha DESC) WHERE ROWNUM = 1", m_companyId, escapedEmployeeId, Conversor.DateToString(date));
                    break;
            }

            if (m_transaction == null)
            {
                transaction = IDB.Create();
                useTransaction = false;
            }
            else
            {
                transaction = m_transaction;
                useTransaction = true;
            }

            transaction.Query(query, useTransaction);

            if (transaction.Read())
            {
                closureInfo = new ClosureInfo()
                {
                    Code = transaction.GetString("Incidencia"),
                    Date = Conversor.StringToDate(transaction.GetString("Fecha")),
                    DayInfo = GetClosureDayInfoFromString(transaction.GetString("TipoDia")),
                    TotalTime = transaction.GetInt("Total"),
                    ExpectedTime = transaction.GetInt("HorasEstandar"),
                    EmployeeId = employeeId
                };
                result = GetInfoResult.Ok;
            }
            else
            {
                // With no row, closureInfo is default(ClosureInfo), and Error versus NoInfo again
                // comes from HasErrors.
                closureInfo = default(ClosureInfo);
                result = transaction.HasErrors ? GetInfoResult.Error : GetInfoResult.NoInfo;
            }

            transaction.CloseReader();
            return result;
        }

        /// <summary>
        /// Maps "D" to Holiday and "I" to Event; any other value, null included, becomes Workday.
        /// </summary>
        public static ClosureDayType GetClosureDayInfoFromString(string s)
        {
            switch (s)
            {
                case "D":
                    return ClosureDayType.Holiday;
                case "I":
                    return ClosureDayType.Event;
                default:
                    return ClosureDayType.Workday;
            }
        }
    }

    /// <summary>
    /// Read-only pairing of a start, an end and an event. A default instance has DateTime.MinValue
    /// for both dates and a null event.
    /// </summary>
    public struct AttendanceTuples
    {
        DateTime m_startDate;

        DateTime m_endDate;

        NorreTra.Event m_event;

        public AttendanceTuples(DateTime startDate, DateTime endDate, NorreTra.Event @event)
        {
            m_startDate = startDate;
            m_endDate = endDate;
            m_event = @event;
        }

        public DateTime StartDate
        {
            get
            {
                return m_startDate;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return m_endDate;
            }
        }

        public NorreTra.Event Event
        {
            get
            {
                return m_event;
            }
        }
    }
}
