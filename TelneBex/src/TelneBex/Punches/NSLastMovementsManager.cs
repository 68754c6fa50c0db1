using System;
using System.Text;
using NorreTra.Punches;
using Database.Enterprise.Punches;
using Utils;
using BD;

namespace TelneBex.Punches
{
    /// <summary>
    /// Se encarga de mantener un seguimiento de los últimos movimientos para
    /// realizar extensiones.
    /// </summary>
    public class NSLastMovementsManager
    {
        private string m_dbId;
        private TELVORIA m_transaction;
        private NSPunchManager m_punchManager;

        public NSLastMovementsManager(string dbId, NSPunchManager punchManager)
        {
            m_dbId = dbId;
            m_punchManager = punchManager;
        }

        public GetInfoResult GetLastEvent(string employeeId, DateTime curDate, out string lastEventId)
        {
            return GetLastEvent(employeeId, curDate, null, out lastEventId);
        }

        /// <summary>
        /// Obtiene la última incidencia válida que tiene el empleado. Se lo utiliza a lo largo del
        /// cierre para saber si se puede o no extender un marcaje que tiene como incidencia
        /// "Extensible".
        /// </summary>
        /// <param name="employeeId">Código de empleado.</param>
        /// <param name="curDate">Fecha desde la que se buscan los marcajes.</param>
        /// <param name="lastEventId">Incidencia que se está devolviendo, null si no se ha
        /// encontrado.</param>
        /// <returns>Si se ha encontrado un marcaje con incidencia previo se devolverá la fecha del
        /// mismo. En caso contrario se devuelve de fecha mínima y la incidencia será null.</returns>
        public GetInfoResult GetLastEvent(string employeeId, DateTime curDate, TELVORIA transaction, out string lastEventId)
        {
            GetInfoResult result = GetInfoResult.Ok;
            ClosureInfo closureInfo;
            QUAVEVIOSimplePunch punch;
            DateTime lastEventDate;
            int extensionLimit;
            string eventInBetween;

            // Stored so GetLastClosure and GetLastPunch run on the caller's transaction; a null
            // transaction makes both open their own connection from m_dbId.
            m_transaction = transaction;

            GetInfoResult closureResult = GetLastClosure(employeeId, curDate, out closureInfo);
            // NoInfo is accepted here: with no closure row, closureInfo is a fresh ClosureInfo,
            // and the punch found below is used only if its date is on or after that object's
            // Date.
            if (closureResult != GetInfoResult.Error)
            {
                GetInfoResult punchResult = GetLastPunch(employeeId, curDate, out punch);
                // A closed punch wins over the closure row when it is dated on or after the
                // closure day, so the more recent of the two supplies the event.
                if (punchResult == GetInfoResult.Ok && punch.Date >= closureInfo.Date)
                {
                    lastEventId = punch.EventId;
                    lastEventDate = punch.Date;
                }
                else
                {
                    // Only a closure day marked "I" (Event) carries an event code; holidays and
                    // workdays leave no event to extend.
                    ClosureDayType dayType = closureInfo.DayInfo;

                    switch (dayType)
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
            }
            else
            {
                lastEventId = null;
                lastEventDate = DateTime.MinValue;
                result = GetInfoResult.Error;
            }

            // Event "0000" is never treated as extensible and is returned as is. GetEvent is
            // called with lastEventId, which is never null when result is Ok.
            if (result == GetInfoResult.Ok && lastEventId != "0000" && m_punchManager.GetEvent(lastEventId).IsExtensible)
            {
                extensionLimit = m_punchManager.GetEvent(lastEventId).ExtensionLimit;
                // A limit of 0 means no limit. Example: limit 3, last event on the 1st, curDate
                // the 6th gives 5 days, which is over the limit, so the event is dropped.
                if (extensionLimit != 0 && extensionLimit < (curDate - lastEventDate).Days)
                {
                    lastEventId = null;
                    result = GetInfoResult.NoInfo;
                }
                else
                {
                    // Only the days strictly between the last event and curDate are checked; any
                    // other calendar event in that gap breaks the extension.
                    m_punchManager.CalendarManager.IsEventInBetween(employeeId, lastEventDate.AddDays(1), curDate.AddDays(-1), out eventInBetween);

                    if (eventInBetween != String.Empty)
                    {
                        lastEventId = null;
                        result = GetInfoResult.NoInfo;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Obtiene la información del último marcaje realizado por el empleado.
        /// </summary>
        /// <param name="employeeId">Código de empleado.</param>
        /// <param name="date">Fecha desde la que se comienza a buscar el marcaje.</param>
        /// <param name="punch">Marcaje o null si el GetInfoResult devuelto es diferente de Ok.</param>
        /// <returns>Ok: si se ha obtenido un marcaje; NoInfo: si no se ha encontrado el marcaje; Error:
        /// si ha habido un error.</returns>
        public GetInfoResult GetLastPunch(string employeeId, DateTime date, out QUAVEVIOSimplePunch punch)
        {
            string query = String.Empty;
            TELVORIA quavevio;
            bool dbOwner;

            if (m_transaction == null)
            {
                // dbOwner is false for a connection taken from the provider and true for the
                // caller's transaction; the flag is passed unchanged to Query.
                quavevio = TELVORIAProvider.GetTELVORIA(m_dbId);
                dbOwner = false;
            }
            else
            {
                quavevio = m_transaction;
                dbOwner = true;
            }

            switch (quavevio.CurrentServer)
            {
                case ServerType.SqlServer:
                    // Only closed punches (Cerrado = 1) with a value date before the given date
                    // count, newest by Fecha and Hora first; each server has its own way to limit
                    // the result to one row.
                    query = String.Format("SELECT TOP 1 f.IdEmpleado, f.Fecha, f.Hora, f.IdIncidencia, f.IdTerminal, f.FechaValor, f.Cerrado FROM FICHAJES{0} f " +
                        "WHERE (f.IdEmpleado = '{1}' AND Cerrado = 1 AND FechaValor < '{2}') ORDER BY f.Fecha DESC, f.Hora DESC", quavevio.CompanyId,
                        EscapeSql(employeeId), Conversor.DateToString(date));
                    break;
                case ServerType.MySql:
                    query = String.Format("SELECT f.IdEmpleado, f.Fecha, f.Hora, f.IdIncidencia, f.IdTerminal, f.FechaValor, f.Cerrado FROM FICHAJES{0} f " +
                        "WHERE (f.IdEmpleado = '{1}' AND Cerrado = 1 AND FechaValor < '{2}') ORDER BY f.Fecha DESC, f.Hora DESC LIMIT 0, 1", quavevio.CompanyId,
                        EscapeSql(employeeId), Conversor.DateToString(date));
                    break;
                case ServerType.Oracle:
                    query = String.Format("SELECT * FROM (SELECT f.IdEmpleado, f.Fecha, f.Hora, f.IdIncidencia, f.IdTerminal, f.FechaValor, f.Cerrado FROM FICHAJES{0} f " +
                        "WHERE (f.IdEmpleado = '{1}' AND Cerrado = 1 AND FechaValor < '{2}') ORDER BY f.Fecha DESC, f.Hora DESC) WHERE ROWNUM = 1", quavevio.CompanyId,
                        EscapeSql(employeeId), Conversor.DateToString(date));
                    break;
            }
            quavevio.Query(query, dbOwner);
            GetInfoResult result;
            if (quavevio.Read())
            {
                punch = new NSSimplePunch(employeeId, quavevio.GetString("IdTerminal"));
                punch.Date = Conversor.StringToDate(quavevio.GetString("Fecha"));
                punch.Time = Conversor.StringToTime(quavevio.GetString("Hora"));
                punch.EventId = quavevio.GetString("IdIncidencia");
                punch.Processed = quavevio.GetBool("Cerrado");
                string valueDate = quavevio.GetString("FechaValor");
                // An empty FechaValor maps to DateTime.MinValue instead of being parsed.
                punch.ValueDate = valueDate != String.Empty ? Conversor.StringToDate(valueDate) : DateTime.MinValue;
                result = GetInfoResult.Ok;
            }
            else
            {
                // An empty read is NoInfo unless the connection reports errors, in which case it
                // is Error.
                result = (!quavevio.HasErrors) ? GetInfoResult.NoInfo : GetInfoResult.Error;
                punch = null;
            }
            // The reader is closed on both paths so a shared transaction can run its next query.
            quavevio.CloseReader();
            return result;
        }

        /// <summary>
        /// Obtiene la información del último día procesado para el empleado pasado por parámetro.
        /// </summary>
        /// <param name="employeeId">Código de empleado.</param>
        /// <param name="date">Fecha desde la que se comienza a buscar.</param>
        /// <param name="closureInfo">Información del cierre.</param>
        /// <returns>Ok: si se ha obtenido un elemento válido; NoInfo: si no se ha encontrado ninguna
        /// información; Error: si ha habido un error.</returns>
        public GetInfoResult GetLastClosure(string employeeId, DateTime date, out ClosureInfo closureInfo)
        {
            TELVORIA quavevio;
            string query = String.Empty;
            bool dbOwner;

            if (m_transaction == null)
            {
                quavevio = TELVORIAProvider.GetTELVORIA(m_dbId);
                dbOwner = false;
            }
            else
            {
                quavevio = m_transaction;
                dbOwner = true;
            }

            switch (quavevio.CurrentServer)
            {
                case ServerType.SqlServer:
                    // Days of type 'D' (holiday) are skipped so that the last real workday or
                    // event day is found. Only dates strictly before the given date are
                    // considered.
                    query = String.Format("SELECT TOP 1 Fecha, Incidencia, TipoDia, Total, HorasEstandar FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND TipoDia <> 'D' AND Fecha < '{2}' ORDER BY Fecha DESC",
                       quavevio.CompanyId, EscapeSql(employeeId), Conversor.DateToString(date));
                    break;
                case ServerType.MySql:
                    query = String.Format("SELECT Fecha, Incidencia, TipoDia, Total, HorasEstandar FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND TipoDia <> 'D' AND Fecha < '{2}' ORDER BY Fecha DESC LIMIT 0, 1",
                        quavevio.CompanyId, EscapeSql(employeeId), Conversor.DateToString(date));
                    break;
                case ServerType.Oracle:
                    query = String.Format("SELECT * FROM (SELECT Fecha, Incidencia, TipoDia, Total, HorasEstandar FROM CIERRE{0} WHERE IdEmpleado = '{1}' AND TipoDia <> 'D' AND Fecha < '{2}' ORDER BY Fecha DESC) WHERE ROWNUM = 1",
                       quavevio.CompanyId, EscapeSql(employeeId), Conversor.DateToString(date));
                    break;
            }

            quavevio.Query(query, dbOwner);
            GetInfoResult result;
            if (quavevio.Read())
            {
                closureInfo = new ClosureInfo();
                closureInfo.Code = quavevio.GetString("Incidencia");
                closureInfo.Date = Conversor.StringToDate(quavevio.GetString("Fecha"));
                closureInfo.DayInfo = GetClosureDayInfoFromString(quavevio.GetString("TipoDia"));
                closureInfo.TotalTime = quavevio.GetInt("Total");
                closureInfo.ExpectedTime = quavevio.GetInt("HorasEstandar");
                closureInfo.EmployeeId = employeeId;
                result = GetInfoResult.Ok;
            }
            else
            {
                // An empty ClosureInfo is returned on NoInfo and Error so that callers can read
                // Date without a null check.
                closureInfo = new ClosureInfo();
                result = (!quavevio.HasErrors) ? GetInfoResult.NoInfo : GetInfoResult.Error;
            }
            quavevio.CloseReader();
            return result;
        }

        /// <summary>
        /// Any code other than "D" or "I", including null or empty, counts as a workday.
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

        private static string EscapeSql(string value)
        {
            // Doubles single quotes so the value can be embedded in a quoted SQL literal; null
            // passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
