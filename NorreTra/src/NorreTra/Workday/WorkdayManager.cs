/*
 * Loads every workday definition and its event allowed times for one company into dictionaries
 * keyed by workday code, then serves lookups from them. The constructor filters the company id
 * down to a table-name suffix. StartManager then reads the workday table and, only if that read
 * reports no errors, the event-times table. PunchesSettings must be set before StartManager,
 * because each workday takes it at load time. GetEventAllowedTimes needs the second load to have
 * run, since m_eventTimes is created there.
 */
using BD;
using ExtensionMethods;
using System.Collections.Generic;
using System.Linq;

namespace NorreTra.Workday
{
    public class WorkdayManager
    {
        public CommonData.Punches.PunchesSettingsInfo PunchesSettings { get; set; }

        #region Constructors
        public WorkdayManager(string companyId)
        {
            m_workdays = new Dictionary<string, WorkdayData>();
            m_companyId = SafeTableSuffix(companyId);
        }
        #endregion

        #region Methods

        public bool StartManager()
        {
            bool bReturn = LoadWorkdays();
            if (bReturn)
            {
                bReturn = LoadEventAllowedTimes();
            }
            return bReturn;
        }

        /// <summary>
        /// Keeps letters, digits, '_' and '$' so the id can be appended to a table name; e.g.
        /// 'AB-12' becomes 'AB12'. Null stays null, and appending null leaves the bare table name.
        /// </summary>
        private static string SafeTableSuffix(string value)
        {
            if (value == null)
            {
                return value;
            }
            return new string(value.Where(c => char.IsLetterOrDigit(c) || c == '_' || c == '$').ToArray());
        }

        private bool LoadWorkdays()
        {
            IDB db = IDB.Create();

            // Clearing first lets a repeat call reload instead of failing on keys already present.
            m_workdays.Clear();
            db.Query("SELECT * FROM HORARIOS" + m_companyId);
            while (db.Read())
            {
                WorkdayData wd = new WorkdayData();
                wd.Code = db.GetString("Codigo");
                wd.Description = db.GetString("Descripcion");
                // Appends '00' to From and '59' to To before FromSpan and ToSpan parse them as
                // times.
                wd.From = db.GetString("Desde") + "00";
                wd.To = db.GetString("Hasta") + "59";
                wd.JustifyIncidents = db.GetBool("JustificarIncidencias");
                wd.JustifyIncidentsValue = db.GetInt("JustificarIncidenciasValor").ParseEnum<JustifyIncidentsTypeValue>(1);
                wd.JustifyEntryEventIfNoExit = db.GetBool("JustificarIncidenciaEntrada");
                wd.JustifyEntryEventIfNoExitValue = db.GetInt("JustIncidenciaEntradaValor").ParseEnum<JustifyEntryEventTypeValue>(1);
                wd.Session1 = new Session()
                {
                    EarlyEntry = db.GetString("InicioEntrada1"),
                    EntryTime = db.GetString("EntradaTeorica1"),
                    LateEntry = db.GetString("FinEntrada1"),
                    EarlyExit = db.GetString("InicioSalida1"),
                    ExitTime = db.GetString("SalidaTeorica1"),
                    LateExit = db.GetString("FinSalida1"),
                    SessionTotal = db.GetInt("TotalPrimera"),
                    ObligatoryFrom = db.GetString("ObligatorioDesde1"),
                    ObligatoryTo = db.GetString("ObligatorioHasta1")
                };
                wd.Session2 = new Session()
                {
                    EarlyEntry = db.GetString("InicioEntrada2"),
                    EntryTime = db.GetString("EntradaTeorica2"),
                    LateEntry = db.GetString("FinEntrada2"),
                    EarlyExit = db.GetString("InicioSalida2"),
                    ExitTime = db.GetString("SalidaTeorica2"),
                    LateExit = db.GetString("FinSalida2"),
                    SessionTotal = db.GetInt("TotalSegunda"),
                    ObligatoryFrom = db.GetString("ObligatorioDesde2"),
                    ObligatoryTo = db.GetString("ObligatorioHasta2")
                };
                wd.WorkdayType = db.GetInt("TipoHorario").ParseEnum<WorkdayType>();
                wd.VariantControl = db.GetBool("ControlVariante");
                // A second session exists only when its theoretical exit column is non-empty;
                // Session2 values are loaded either way.
                wd.HasTwoSessions = db.GetString("SalidaTeorica2") != string.Empty;
                wd.JustifyLateEntryCalendar = db.GetBool("JustificarRetrasoCalendario");
                wd.JustifySessionTime = db.GetBool("JustificarTiempoSession");
                wd.ObligatoryIncidentId = db.GetString("ObligatorioIdIncidencia");
                wd.JustifyEventOutOfWorkday = db.GetBool("JustificarFueraHorario");
                wd.JustifyOnlyInsideSessionTime = db.GetBool("JustificarSoloSesion");
                wd.ForceMinimumTimeOnHolidays = db.GetBool("ForzarMinimoFestivo");
                wd.ExtendWorkday = db.GetBool("HorarioExtendido");
                wd.OutOfBoundsEvent = new OutOfBoundsEvent()
                {
                    StartEventOfBounds = db.GetInt("ModoInicioIncidenciaFuera").ParseEnum<StartEventOfBounds>(),
                    CloseEventOfBounds = db.GetInt("ModoFinIncidenciaFuera").ParseEnum<CloseEventOfBounds>(),
                    MaxOutOfBoundsTime = db.GetInt("TiempoFinIncidenciaFuera")
                };
                wd.BreakId = db.GetString("IdInterrupcion");

                // Each workday takes the manager's PunchesSettings as it is at load time; setting
                // it later does not reach workdays already loaded.
                wd.PunchesSettings = this.PunchesSettings;

                // Dictionary.Add throws on a repeated code, so the table must not repeat one.
                m_workdays.Add(db.GetString("Codigo"), wd);
            }
            // Success is judged by the db's HasErrors flag after the reader is closed.
            db.CloseReader();
            return !db.HasErrors;
        }

        private bool LoadEventAllowedTimes()
        {
            IDB db = IDB.Create();

            db.Query("SELECT * FROM HORARIO_INCIDENCIAS" + m_companyId);

            // A new dictionary on each call, so entries from an earlier load are dropped.
            m_eventTimes = new Dictionary<string, List<EventAllowedTimes>>();

            while (db.Read())
            {
                // Rows are grouped by workday id; the first row for an id creates its list.
                if (!m_eventTimes.TryGetValue(db.GetString("IdHorario"), out List<EventAllowedTimes> eventToAdd))
                {
                    eventToAdd = new List<EventAllowedTimes>();
                    m_eventTimes.Add(db.GetString("IdHorario"), eventToAdd);
                }

                EventAllowedTimes e = new EventAllowedTimes();
                e.ControlledEvent = db.GetString("IdIncidenciaControlar");
                e.EventToUpdate = db.GetString("IdIncidenciaActualizar");
                e.Mode = (Handles)db.GetInt("Maximo");
                e.Time = db.GetInt("Tiempo");
                e.UseRealTime = db.GetBool("TiempoReal");
                e.ForceMinimum = db.GetBool("ForzarMinimo");
                // Each loaded entry starts with a running total of zero.
                e.Total = 0;

                eventToAdd.Add(e);
            }
            db.CloseReader();
            return !db.HasErrors;
        }

        /// <summary>
        /// Returns the cached instance, not a copy, so changes such as SetLimits made on it are
        /// seen by later lookups. A missing id yields a new empty WorkdayData and false.
        /// </summary>
        public bool GetWorkday(string workdayId, out WorkdayData workdayData)
        {
            if (m_workdays.ContainsKey(workdayId))
            {
                workdayData = m_workdays[workdayId];
                return true;
            }

            workdayData = new WorkdayData();
            return false;
        }

        /// <summary>
        /// A hit returns the cached list itself; a miss returns a fresh empty list and false.
        /// </summary>
        public bool GetEventAllowedTimes(string workdayId, out List<EventAllowedTimes> eventAllowedTimes)
        {
            if (m_eventTimes.ContainsKey(workdayId))
            {
                eventAllowedTimes = m_eventTimes[workdayId];
                return true;
            }

            eventAllowedTimes = new List<EventAllowedTimes>();
            return false;
        }
        #endregion

        #region Member Variables
        private Dictionary<string, WorkdayData> m_workdays;
        private Dictionary<string, List<EventAllowedTimes>> m_eventTimes;
        private string m_companyId;
        #endregion
    }
}
