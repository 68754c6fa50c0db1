using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BD;
using Utils;
using NorreTra.Punches;
using Database.Enterprise.Punches;

namespace TelneBex.Punches
{
    /// <summary>
    /// Clase encargada de buscar las interrupciones del empleado en el listado de fichajes y añadir los fichajes virtuales de salida e entrada.
    /// </summary>
    public class BreakFinder
    {
        /// <summary>
        /// Nombre que utilizaremos para almacenar el nombre de la interrupción de una jornada.
        /// </summary>
        readonly string WorkdayBreakId = "Workday";
        /// <summary>
        /// Format for rotation shift keys, e.g. shift 2 becomes "Shift2"; SearchBreaks matches
        /// these keys by the "Shift" prefix.
        /// </summary>
        readonly string RotationShiftId = "Shift{0}";
        /// <summary>
        /// Fecha del cálculo.
        /// </summary>
        DateTime m_valueDate;
        /// <summary>
        /// Identificador de la jornada.
        /// </summary>
        string m_workdayId;
        /// <summary>
        /// Identificador del empleado.
        /// </summary>
        string m_employeeId;
        /// <summary>
        /// Identificador de la empresa.
        /// </summary>
        string m_companyId;
        /// <summary>
        /// Interrupciones del empleado.
        /// </summary>
        Dictionary<string, AttendanceBreak> m_breaks;
        /// <summary>
        /// Todas las interrupciones de la empresa. No se inicializa en el constructor, sino al empezar a calcular.
        /// </summary>
        Dictionary<string, AttendanceBreak> m_possibleBreaks;

        /// <summary>
        /// Inicializa la clase.
        /// </summary>
        public BreakFinder()
        {

        }

        /// <summary>
        /// Carga todas las interrupciones existentes de BD.
        /// </summary>
        /// <returns>Resultado de la operación.</returns>
        bool LoadAllPossibleBreaks()
        {
            // The company break catalogue is loaded once per instance and reused by later
            // StartBreakList calls.
            if (m_possibleBreaks != null)
            {
                return true;
            }

            IDB transaction = IDB.Create();
            m_possibleBreaks = new Dictionary<string, AttendanceBreak>();
            transaction.Query(
                "SELECT Codigo, HoraInicio1, HoraFin1, Incidencia1, HoraInicio2, HoraFin2, Incidencia2 FROM INTERRUPCIONES" + m_companyId);

            while (transaction.Read())
            {
                // Dictionary.Add throws if two rows share the same Codigo.
                m_possibleBreaks.Add(transaction.GetString("Codigo"), new AttendanceBreak()
                {
                    StartTime1 = Conversor.StringToTime(transaction.GetString("HoraInicio1")),
                    EndTime1 = Conversor.StringToTime(transaction.GetString("HoraFin1")),
                    EventId1 = transaction.GetString("Incidencia1"),
                    StartTime2 = Conversor.StringToTime(transaction.GetString("HoraInicio2")),
                    EndTime2 = Conversor.StringToTime(transaction.GetString("HoraFin2")),
                    EventId2 = transaction.GetString("Incidencia2")
                });
            }

            transaction.CloseReader();

            return transaction.HasErrors == false;
        }

        /// <summary>
        /// Comienza la búsqueda de interrupciones.
        /// </summary>
        /// <param name="employeeId">Id del empleado.</param>
        /// <param name="workday">Jornada para la que se buscarán interrupciones.</param>
        /// <param name="valueDate">Fecha de cálculo.</param>
        /// <param name="companyId">Id de la empresa.</param>
        /// <returns>Resultado de la operación.</returns>
        public bool StartBreakList(string employeeId, NorreTra.Workday.WorkdayData workday, DateTime valueDate, string companyId)
        {
            m_employeeId = employeeId;
            m_workdayId = workday.Code;
            m_valueDate = valueDate;
            m_companyId = companyId;

            // The employee's break map is rebuilt on every start, while the company catalogue is
            // kept.
            m_breaks = new Dictionary<string, AttendanceBreak>();

            bool ok = LoadAllPossibleBreaks();

            if (ok == true)
                ok = LoadEmployeeBreaks();

            if (ok == true)
                ok = LoadShiftBreaks();

            // Runs even when loading failed, so the workday break can still be added; breakId must
            // not be null, since TryGetValue throws on a null key.
            GetWorkdayBreak(workday.BreakId);

            return ok;
        }

        /// <summary>
        /// Carga las interrupciones a las que está asociado el empleado.
        /// </summary>
        /// <returns>Resultado de la operación.</returns>
        bool LoadEmployeeBreaks()
        {
            IDB transaction = IDB.Create();
            string query = string.Format("SELECT p.IdTipoDia, p.IdInterrupcion FROM PERFILES_INTERRUPCIONES{0} p WHERE p.IdPerfil = '{1}' AND Publico = 0", m_companyId, (m_employeeId ?? string.Empty).Replace("'", "''"));

            transaction.Query(query);
            // Keys are "dayType-breakId"; calendar lookups in SearchBreaks match them by the
            // day-type prefix.
            m_breaks.Clear();

            while (transaction.Read())
            {
                AttendanceBreak attendanceBreak = default(AttendanceBreak);

                // Breaks not found in the company catalogue are silently skipped.
                if (m_possibleBreaks.TryGetValue(transaction.GetString("IdInterrupcion"), out attendanceBreak))
                    m_breaks.Add(transaction.GetString("IdTipoDia") + "-" + transaction.GetString("IdInterrupcion"), attendanceBreak);
            }

            transaction.CloseReader();

            return transaction.HasErrors == false;
        }

        bool LoadShiftBreaks()
        {
            IDB transaction = IDB.Create();
            transaction.Query(string.Format("SELECT IdInterrupcion, Turno FROM HORARIO_ROTATIVOS{0} WHERE IdHorarioPadre = '{1}'", m_companyId, (m_workdayId ?? string.Empty).Replace("'", "''")));

            while (transaction.Read())
            {
                AttendanceBreak attendanceBreak;
                if (m_possibleBreaks.TryGetValue(transaction.GetString("IdInterrupcion"), out attendanceBreak))
                {
                    m_breaks.Add(string.Format(RotationShiftId, transaction.GetInt("Turno")), attendanceBreak);
                }
            }

            transaction.CloseReader();

            return transaction.HasErrors == false;
        }

        void GetWorkdayBreak(string breakId)
        {
            AttendanceBreak attendanceBreak;
            if (m_possibleBreaks.TryGetValue(breakId, out attendanceBreak))
            {
                // Throws if called twice without m_breaks being rebuilt, because the "Workday" key
                // would already exist.
                m_breaks.Add(WorkdayBreakId, attendanceBreak);
            }
        }

        /// <summary>
        /// Comprueba si un fichaje de entrada y uno de salida son una interrupción o no.
        /// </summary>
        /// <param name="entryPunch">Fichaje de entrada.</param>
        /// <param name="exitPunch">Fichaje de salida.</param>
        /// <param name="employeeBreak">Interrupción del empleado.</param>
        /// <param name="breakStart">Fecha de inicio de la interrupción</param>
        /// <param name="breakEnding">Fecha de fin de la interrupción.</param>
        /// <param name="eventId">Incidencia de la interrupción.</param>
        /// <returns>Si es una interrupción o no.</returns>
        bool CheckBreak(ISimplePunch entryPunch, ISimplePunch exitPunch, AttendanceBreak employeeBreak, out DateTime breakStart, out DateTime breakEnding, out string eventId)
        {
            DateTime breakStartTime;
            DateTime breakEndingTime;

            bool updatedBreak = false;
            breakStart = DateTime.MinValue;
            breakEnding = DateTime.MinValue;
            eventId = String.Empty;

            // A start later than the end means the break crosses midnight; the end is placed on
            // the day after the value date.
            if (TimeSpan.Compare(employeeBreak.StartTime1, employeeBreak.EndTime1) > 0)
                breakEndingTime = Conversor.MergeDateTime(m_valueDate.AddDays(1), employeeBreak.EndTime1);
            else
                breakEndingTime = Conversor.MergeDateTime(m_valueDate, employeeBreak.EndTime1);

            breakStartTime = Conversor.MergeDateTime(m_valueDate, employeeBreak.StartTime1);

            // The pair counts as a break only if it fully covers the window: entry strictly before
            // the start and exit strictly after the end. For example, 08:00 in and 17:00 out cover
            // a 14:00 to 15:00 break.
            if (Conversor.MergeDateTime(exitPunch.Date, exitPunch.Time) > breakEndingTime && Conversor.MergeDateTime(entryPunch.Date, entryPunch.Time) < breakStartTime)
            {
                breakEnding = breakEndingTime;
                breakStart = breakStartTime;
                eventId = employeeBreak.EventId1;
                updatedBreak = true;
            }

            // The second window is only tried when the first did not match and a second incident
            // is set.
            if (!updatedBreak && !string.IsNullOrEmpty(employeeBreak.EventId2))
            {
                if (TimeSpan.Compare(employeeBreak.StartTime2, employeeBreak.EndTime2) > 0)
                    breakEndingTime = Conversor.MergeDateTime(m_valueDate.AddDays(1), employeeBreak.EndTime2);
                else
                    breakEndingTime = Conversor.MergeDateTime(m_valueDate, employeeBreak.EndTime2);

                breakStartTime = Conversor.MergeDateTime(m_valueDate, employeeBreak.StartTime2);

                if (Conversor.MergeDateTime(exitPunch.Date, exitPunch.Time) > breakEndingTime && Conversor.MergeDateTime(entryPunch.Date, entryPunch.Time) < breakStartTime)
                {
                    breakEnding = breakEndingTime;
                    breakStart = breakStartTime;
                    eventId = employeeBreak.EventId2;
                    updatedBreak = true;
                }
            }

            return updatedBreak;
        }

        /// <summary>
        /// Se recorre el listado de fichajes y se comprueban las interrupciones del empleado añadiendo finalmente las interrupciones ya limpias de fichajes.
        /// </summary>
        /// <param name="punches">Fichajes del empleado.</param>
        /// <returns>Resultado de la operación.</returns>
        public bool SearchBreaks(List<ISimplePunch> punches, BreakType type, string dayTypeId)
        {
            int punchPosition = 0;
            bool ok = true;
            IEnumerable<AttendanceBreak> breaks;

            // Walks entry/exit pairs; as virtual punches are added and the list re-sorted, later
            // positions refer to the updated list.
            while (ok && punchPosition < punches.Count - 1)
            {
                switch (type)
                {
                    case BreakType.RotationBreak:
                        // Rotation keys are matched by the literal "Shift" prefix from
                        // RotationShiftId.
                        breaks = m_breaks.Where(item => item.Key.StartsWith("Shift")).Select(item => item.Value);
                        break;
                    case BreakType.WorkdayBreak:
                        breaks = m_breaks.Where(item => item.Key == WorkdayBreakId).Select(item => item.Value);
                        break;
                    case BreakType.CalendarBreak:
                    default:
                        // Keys are matched by the day type id followed by the "-" separator.
                        breaks = m_breaks.Where(item => item.Key.StartsWith(dayTypeId + "-")).Select(item => item.Value);
                        break;
                }

                foreach (AttendanceBreak employeeBreak in breaks)
                {
                    DateTime breakStart;
                    DateTime breakEnding;
                    string eventId;
                    if (CheckBreak(punches[punchPosition], punches[punchPosition + 1], employeeBreak, out breakStart, out breakEnding, out eventId))
                    {
                        // The virtual exit at the break start carries the break incident, and the
                        // virtual entry at the break end returns to "0000".
                        SimplePunch sp = new SimplePunch(m_employeeId, CommonData.Constants.Constants.DefaultValues.ManualCheck);
                        sp.DateTime = breakStart;
                        sp.EventId = eventId;
                        sp.Virtual = true;
                        punches.Add(sp);

                        SimplePunch ep = new SimplePunch(m_employeeId, CommonData.Constants.Constants.DefaultValues.ManualCheck);
                        ep.DateTime = breakEnding;
                        ep.EventId = "0000";
                        ep.Virtual = true;
                        punches.Add(ep);

                        // Re-sorting by time places the two virtual punches between the original
                        // pair, so that pair becomes exit/entry pairs around the break.
                        punches.Sort((x, y) => DateTime.Compare(x.DateTime, y.DateTime));
                    }
                }

                punchPosition += 2;
            }

            return ok;
        }
    }
}
