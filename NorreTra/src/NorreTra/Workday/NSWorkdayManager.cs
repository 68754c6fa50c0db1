/*
 * Caches a database's schedules and their per-schedule event time rules in memory, then answers
 * lookups by schedule code. StartManager runs LoadWorkdays and, only when that succeeds,
 * LoadEventAllowedTimes. Each load opens its own snapshot-isolation read, queries a table whose
 * name has the company id appended, maps every row into objects, and reports read errors through
 * the exception provider instead of throwing. PunchesSettings must be assigned first, because each
 * loaded schedule keeps that reference. GetWorkday and GetEventAllowedTimes then read only the two
 * dictionaries, and on a miss they return false with a fresh empty value.
 */
using System.Collections.Generic;

using BD;

using CommonData.Punches;

using NorreTra.Punches;
using NorreTra.Workday;
using ExtensionMethods;
using Shared.Exceptions;

namespace NorreTra.Workday
{
    /// <summary>
    /// Loads all schedules and their event time rules for a database once, at start-up. Lookups
    /// after that read only from memory.
    /// </summary>
    public class NSWorkdayManager : TraceableProcess
    {
        /// <summary>
        /// Schedules keyed by their Codigo value. The constructor creates it empty and LoadWorkdays
        /// refills it.
        /// </summary>
        private Dictionary<string, WorkdayData> m_workdays;
        /// <summary>
        /// Event time rules grouped by schedule id. Unlike m_workdays, the constructor does not
        /// create it.
        /// </summary>
        private Dictionary<string, List<EventAllowedTimes>> m_eventTimes;
        private ExceptionDataProvider<ClosureProviderInfo> m_exceptionProvider;
        /// <summary>
        /// Database id passed to every TELVORIAProvider.GetTELVORIA call. It is protected, so
        /// subclasses can see it.
        /// </summary>
        protected string m_dbId;

        public NSWorkdayManager(string dbId)
            : base()
        {
            m_workdays = new Dictionary<string, WorkdayData>();
            m_dbId = dbId;
            // The provider is configured with company info only when a load fails, just before the
            // exception is built.
            m_exceptionProvider = ExceptionDataProviderFactory.GetProvider<ClosureExceptionDataProvider, ClosureProviderInfo>(null);
        }

        /// <summary>
        /// Each loaded schedule gets this reference. If it is never assigned, every loaded schedule
        /// holds null.
        /// </summary>
        public PunchesSettingsInfo PunchesSettings { get; set; }

        /// <summary>
        /// Returns true only when both loads report no errors. A false result means at least one
        /// load passed an exception to CaptureException.
        /// </summary>
        public bool StartManager()
        {
            // Event times load only if schedules loaded; otherwise m_eventTimes stays null and
            // GetEventAllowedTimes throws.
            bool noErrors = LoadWorkdays();

            if (noErrors)
            {
                noErrors = LoadEventAllowedTimes();
            }
            return noErrors;
        }

        /// <summary>
        /// Returns false when the reader reports errors after the loop. Any rows read before that
        /// stay in m_workdays.
        /// </summary>
        private bool LoadWorkdays()
        {
            bool noErrors = true;

            using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(m_dbId,
                   System.Data.IsolationLevel.Snapshot,
                   false,
                   true,
                   "LoadWorkdays"))
            {
                // Clearing first makes a repeated call replace the schedules rather than merge
                // them. If Add throws on a duplicate, the map holds only the rows read before it.
                m_workdays.Clear();

                // The company id is appended to the table name, so each company's schedules come
                // from its own table.
                dr.Query("SELECT * FROM HORARIOS" + dr.CompanyId);
                while (dr.Read())
                {
                    WorkdayData workdayData = new WorkdayData();
                    workdayData.Code = dr.GetString("Codigo");
                    workdayData.Description = dr.GetString("Descripcion");
                    // The "00" and "59" suffixes add seconds, making the range inclusive to the
                    // end of its last minute, e.g. "0800" to "080000" and "1730" to "173059".
                    workdayData.From = dr.GetString("Desde") + "00";
                    workdayData.To = dr.GetString("Hasta") + "59";

                    // Columns ending in 1 fill the first session and those ending in 2 fill the
                    // second. Both sessions are built for every row, even when HasTwoSessions ends
                    // up false.
                    Session session1 = new Session
                    {
                        EarlyEntry = dr.GetString("InicioEntrada1"),
                        EntryTime = dr.GetString("EntradaTeorica1"),
                        LateEntry = dr.GetString("FinEntrada1"),
                        EarlyExit = dr.GetString("InicioSalida1"),
                        ExitTime = dr.GetString("SalidaTeorica1"),
                        LateExit = dr.GetString("FinSalida1"),
                        SessionTotal = dr.GetInt("TotalPrimera"),
                        ObligatoryFrom = dr.GetString("ObligatorioDesde1"),
                        ObligatoryTo = dr.GetString("ObligatorioHasta1")
                    };
                    workdayData.Session1 = session1;

                    Session session2 = new Session
                    {
                        EarlyEntry = dr.GetString("InicioEntrada2"),
                        EntryTime = dr.GetString("EntradaTeorica2"),
                        LateEntry = dr.GetString("FinEntrada2"),
                        EarlyExit = dr.GetString("InicioSalida2"),
                        ExitTime = dr.GetString("SalidaTeorica2"),
                        LateExit = dr.GetString("FinSalida2"),
                        SessionTotal = dr.GetInt("TotalSegunda"),
                        ObligatoryFrom = dr.GetString("ObligatorioDesde2"),
                        ObligatoryTo = dr.GetString("ObligatorioHasta2")
                    };
                    workdayData.Session2 = session2;

                    // The int cast is not checked against WorkdayType's members, so an unexpected
                    // stored number gives an enum value with no name.
                    workdayData.WorkdayType = (WorkdayType)dr.GetInt("TipoHorario");
                    workdayData.VariantControl = dr.GetBool("ControlVariante");
                    // A schedule has a second session only when its second theoretical exit is
                    // non-empty.
                    workdayData.HasTwoSessions = dr.GetString("SalidaTeorica2") != string.Empty;
                    workdayData.JustifyIncidents = dr.GetBool("JustificarIncidencias");
                    workdayData.JustifyLateEntryCalendar = dr.GetBool("JustificarRetrasoCalendario");
                    workdayData.JustifyEntryEventIfNoExit = dr.GetBool("JustificarIncidenciaEntrada");
                    workdayData.ObligatoryIncidentId = dr.GetString("ObligatorioIdIncidencia");
                    workdayData.JustifyEventOutOfWorkday = dr.GetBool("JustificarFueraHorario");
                    workdayData.JustifyOnlyInsideSessionTime = dr.GetBool("JustificarSoloSesion");
                    workdayData.ForceMinimumTimeOnHolidays = dr.GetBool("ForzarMinimoFestivo");
                    workdayData.ExtendWorkday = dr.GetBool("HorarioExtendido");
                    workdayData.JustifySessionTime = dr.GetBool("JustificarTiempoSession");
                    workdayData.OutOfBoundsEvent = new OutOfBoundsEvent
                    {
                        StartEventOfBounds = (StartEventOfBounds)dr.GetInt("ModoInicioIncidenciaFuera"),
                        CloseEventOfBounds = (CloseEventOfBounds)dr.GetInt("ModoFinIncidenciaFuera"),
                        MaxOutOfBoundsTime = dr.GetInt("TiempoFinIncidenciaFuera")
                    };
                    workdayData.BreakId = dr.GetString("IdInterrupcion");

                    // The same settings object is shared by reference, so it must be set before
                    // StartManager.
                    workdayData.PunchesSettings = PunchesSettings;

                    // A duplicate schedule code throws here.
                    m_workdays.Add(dr.GetString("Codigo"), workdayData);
                }

                // Errors are checked once after the whole read, not per row.
                noErrors = !dr.HasErrors;

                if (!noErrors)
                {

                    // The exception info carries the class name, this method's name, and the
                    // reader's DBException and Err. It is passed to the base CaptureException, and
                    // this method then returns false.
                    m_exceptionProvider.Configure(new ClosureProviderInfo(dr.DatabaseSettings.GetCompanyInfo()));
                    var exception = m_exceptionProvider.GetExceptionInfo(this.GetType().Name, "LoadWorkdays", dr.DBException, dr.Err);
                    base.CaptureException(exception);
                
                }

            }

            return noErrors;
        }

        private bool LoadEventAllowedTimes()
        {
            bool noErrors = true;

            using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(m_dbId,
                   System.Data.IsolationLevel.Snapshot,
                   false,
                   true,
                   "LoadEventAllowedTimes"))
            {
                // Uses the same per-company table naming as LoadWorkdays. Rows are not checked
                // against m_workdays, so rules may be stored for ids with no loaded schedule.
                dr.Query("SELECT * FROM HORARIO_INCIDENCIAS" + dr.CompanyId);

                // The dictionary is replaced, not cleared, so a reload discards earlier rules.
                // Rows are grouped by schedule id in read order.
                m_eventTimes = new Dictionary<string, List<EventAllowedTimes>>();

                while (dr.Read())
                {
                    List<EventAllowedTimes> list;

                    // Each new IdHorario gets its list created and stored before its first rule is
                    // added. For example, rows for A, B, A produce two keys, with lists of two
                    // rules and one rule.
                    if (!m_eventTimes.TryGetValue(dr.GetString("IdHorario"), out list))
                    {
                        list = new List<EventAllowedTimes>();
                        m_eventTimes.Add(dr.GetString("IdHorario"), list);
                    }

                    EventAllowedTimes time = new EventAllowedTimes();
                    time.ControlledEvent = dr.GetString("IdIncidenciaControlar");
                    time.EventToUpdate = dr.GetString("IdIncidenciaActualizar");
                    // Maximo is cast to Handles without range checking.
                    time.Mode = (Handles)dr.GetInt("Maximo");
                    // A null Tiempo column is read as "0".
                    time.Time = dr.GetString("Tiempo", "0").ToInt();
                    time.UseRealTime = dr.GetBool("TiempoReal");
                    time.ForceMinimum = dr.GetBool("ForzarMinimo");
                    // Total is not read from the table; every rule starts at 0.
                    time.Total = 0;

                    list.Add(time);
                }

                noErrors = !dr.HasErrors;
            
                if (!noErrors)
                {

                    m_exceptionProvider.Configure(new ClosureProviderInfo(dr.DatabaseSettings.GetCompanyInfo()));
                    var exception = m_exceptionProvider.GetExceptionInfo(this.GetType().Name, "LoadEventAllowedTimes", dr.DBException, dr.Err);
                    base.CaptureException(exception);

                }
            }
            return noErrors;
        }

        /// <summary>
        /// Obtiene la información del horario con código workdayId
        /// </summary>
        /// <param name="workdayId">Código del horario que se obtendrá</param>
        /// <param name="workdayData">Datos del horario</param>
        public bool GetWorkday(string workdayId, out WorkdayData workdayData)
        {
            // A null workdayId makes ContainsKey throw ArgumentNullException.
            if (m_workdays.ContainsKey(workdayId))
            {
                workdayData = m_workdays[workdayId];
                return true;
            }
            else
            {
                // A miss returns a default WorkdayData and false; the returned object is not
                // cached.
                workdayData = new WorkdayData();
                return false;
            }
        }

        public bool GetEventAllowedTimes(string workdayId, out List<EventAllowedTimes> eventAllowedTimes)
        {
            // A hit returns the cached list itself, so changes a caller makes to it alter what
            // later calls return. A miss returns a new list that is not stored. A null workdayId
            // throws ArgumentNullException.
            if (m_eventTimes.ContainsKey(workdayId))
            {
                eventAllowedTimes = m_eventTimes[workdayId];
                return true;
            }
            else
            {
                eventAllowedTimes = new List<EventAllowedTimes>();
                return false;
            }
        }
    }
}
