using CommonData.Devices;
using CommonData.Punches;
using Database.Enterprise.Punches;
using ExtensionMethods;
using Shared.Common.Extensions;
using Shared.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using Utils;

using BD;

using Communication;

using TelneBex.Database;
using TelneBex.Punches;

using NorreTra.EmployeeSpace;
using NorreTra.ExtensionMethods;
using NorreTra.Idioma;
using NorreTra.Workday;
using Shared.Common;
using EntryExitMode = CommonData.Enumerator.EntryExitMode;

namespace NorreTra.Punches
{
    /// <summary>
    /// Base para manejar los marcajes
    /// </summary>
    public abstract class NSPunchManagerBase : TraceableProcess, IDisposable
    {
        /// <summary>
        /// This is the event code returned by GetEvent for unknown codes. It must exist in the
        /// loaded events, or that fallback throws KeyNotFoundException.
        /// </summary>
        public const string WorkEvent = "0000";

        /// <summary>
        /// Instancia de acceso al servidor de base de datos
        /// </summary>
        protected DbManagerBase m_dbManager;

        /// <summary>
        /// La estructura en la que se almacenarán los eventos cargados de incidencias
        /// </summary>
        protected Dictionary<string, Event> m_events;
        protected TELVORIA transaction;
        protected Dictionary<string, global::Communication.Terminal> m_terminals;
        protected PunchesSettingsInfo m_punchesSettings;
        protected string m_dbId;
        protected IDictionary<string, bool> m_closures;
        protected QUAVEVIOCalendarManager m_calendarManager;
        protected QUAVEVIOEmployeeManager m_employeeManager;
        protected NSPunchSaverBase m_punchSaver;
        protected QUAVEVIOPunchClosure m_closure;

        /// <summary>
        /// El primer día del rango de la exportación del fichero SS.
        /// </summary>
        protected DateTime m_closureStart;

        /// <summary>
        /// El último día del rango de la exportación del fichero SS.
        /// </summary>
        protected DateTime m_closureEnding;

        protected List<MissingExit> m_missingExits;

        protected NSWorkdayManager m_workdayManager;

        protected ExceptionDataProvider<ClosureProviderInfo> m_exceptionProvider;

        protected bool m_isInitialized;

        /// <summary>
        /// Función que convierte un registro en un par en donde la clave es la asociación del código
        /// y la fecha del registro y la parte del valor si está cerrado o no
        /// </summary>
        protected static Func<string, string, bool, KeyValuePair<string, bool>> ProjectClosure
        {
            // This builds one entry of the closure lookup, keyed as "employeeId;date" through
            // ClosureKey. For example, ("E1", "2020-01-31", true) gives the key "E1;2020-01-31"
            // with the value true.
            get { return (employeeId, date, isClosed) => new KeyValuePair<string, bool>(ClosureKey(employeeId, date), isClosed); }
        }

        /// <summary>
        /// Función que convierte el código del empleado y la fecha de un registro en una clave
        /// </summary>
        protected static Func<string, string, string> ClosureKey
        {
            // The key joins the two parts with ';'. An employee id that contains ';' would make
            // ParseClosureEmployee and ParseClosureDate split it at the wrong place.
            get { return (employeeId, date) => employeeId + ";" + date; }
        }

        /// <summary>
        /// Función que dada una cadena la transforma en un arra de cadenas usando como separador el argumento pasado
        /// </summary>
        protected static Func<string, char, string[]> ParseClosureKey
        {
            get { return (cad, delim) => cad.Split(delim); }
        }

        /// <summary>
        /// Función que dada una cadena con formato (IdEmpleado;Fecha), la trasnforma y devuelve el identificador del empleado
        /// </summary>
        public static Func<string, string> ParseClosureEmployee
        {
            get { return cad => ParseClosureKey(cad, ';').ElementAt(0); }
        }

        /// <summary>
        /// Función que dada una cadena con formato (IdEmpleado;Fecha), la trasnforma y devuelve el convierte a fecha del segundo elemento
        /// </summary>
        public static Func<string, DateTime> ParseClosureDate
        {
            // This takes the second field of "id;date" and converts it with ToDate. A key without
            // ';' throws from ElementAt(1).
            get { return cad => ParseClosureKey(cad, ';').ElementAt(1).ToDate(); }
        }



        #region métodos abstractos

        public abstract void CreateClosure(out QUAVEVIOPunchClosure closureManager);

        public abstract bool GetProcessStartLimit();
        public abstract bool LoadClosureDates();

        /// <summary>
        /// Obtiene los marcajes que faltan por actualizar a partir del último cierre
        /// para todos los empleados
        /// </summary>
        /// <returns></returns>
        public abstract bool GetMissingPunches();

        /// <summary>
        /// Comprueba si un día  y empleado pueden ser cerrados
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public abstract bool CanDoClosure(string employeeId, DateTime date);

        #endregion

        protected NSPunchManagerBase(string dbId, DbManagerBase dbManager)
        {
            Initialize(dbId);
            m_dbManager = dbManager;
        }

        protected NSPunchManagerBase(QUAVEVIOPunchClosure punchClosure, string dbId)
        {
            Initialize(dbId);
            m_closure = punchClosure;
        }

        private void Initialize(string dbId)
        {
            m_events = new Dictionary<string, Event>();
            m_terminals = new Dictionary<string, global::Communication.Terminal>();
            m_dbId = dbId;
            // The constructor chain calls Initialize before m_closure is assigned, so m_closure is
            // always null at this point. Every instance therefore opens its own connection here.
            transaction = m_closure?.Transaction ?? TELVORIAProvider.GetTELVORIA(dbId, System.Data.IsolationLevel.Snapshot, false, true, "Initialize");
            m_exceptionProvider = ExceptionDataProviderFactory.GetProvider<ClosureExceptionDataProvider, ClosureProviderInfo>(null);
        }

        #region métodos de interfaz

        public void Dispose()
        {
            m_events = null;
            m_terminals = null;
            m_employeeManager = null;
            transaction?.Dispose();
            transaction = null;
            UnsubscribeEvents();
        }

        #endregion métodos de interfaz

        #region propiedades

        public TELVORIA Transaction { get { return transaction; } }

        public PunchesSettingsInfo PunchesSettings
        {
            get { return m_punchesSettings; }
            set { m_punchesSettings = value; }
        }

        /// <summary>
        /// El primer día del rango de la exportación del fichero SS.
        /// </summary>
        public DateTime ClosureStart
        {
            get { return m_closureStart; }
            set { m_closureStart = value; }
        }

        /// <summary>
        /// El último día del rango de la exportación del fichero SS.
        /// </summary>
        public DateTime ClosureEnding
        {
            get { return m_closureEnding; }
            set { m_closureEnding = value; }
        }

        /// <summary>
        /// Si el último proceso realizado detectó errores de olvido de fichada de salida.
        /// </summary>
        public bool HasMissingExits
        {
            get { return m_missingExits != null && m_missingExits.Count > 0; }
        }

        /// <summary>
        /// Los errores de olvido de fichada de salida del último proceso.
        /// </summary>
        public List<MissingExit> MissingExits
        {
            get { return m_missingExits; }
        }

        public IDictionary<string, bool> Closures
        {
            get { return m_closures; }
        }

        public QUAVEVIOEmployeeManager EmployeeManager
        {
            get { return m_employeeManager; }
        }

        public bool IsInitialized
        {
            get { return m_isInitialized; }
        }

        #endregion

        #region métodos

        public virtual bool StartManager()
        {
            // The load steps are chained, and each runs only if all the earlier ones succeeded.
            // The first failure stops the rest, and IsInitialized stays false.
            bool result = LoadPunchesSettings();
            if (result)
            {
                result = LoadEmployees();
            }

            if (result)
            {
                result = LoadEvents();
            }

            if (result)
            {
                result = LoadDevices();
            }

            if (result)
            {
                // This requires m_closure to be set, which only the constructor that takes a
                // closure guarantees. Events are subscribed even when StartManagers returns false.
                result = m_closure.StartManagers();
                m_closure.SubscribeEvents();
            }

            if (result)
            {
                m_isInitialized = true;
            }

            return result;
        }

        /// <summary>
        /// Carga los empleados referenciados por los marcajes realizados
        /// </summary>
        /// <returns></returns>
        protected virtual bool LoadEmployees()
        {
            return m_employeeManager.FillDictionary();
        }

        /// <summary>
        /// Carga la información de los eventos
        /// </summary>
        protected virtual bool LoadEvents()
        {
            bool result;

            using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, "LoadEvents"))
            {
                m_events.Clear();
                transaction.Query(string.Format("SELECT * FROM INCIDENCIAS{0}", transaction.CompanyId));
                while (transaction.Read())
                {
                    Event evento = Event.New(transaction);
                    // AddOrUpdate makes a duplicate event code keep the last row read.
                    m_events.AddOrUpdate(evento.Code, evento);
                }

                if (transaction.HasErrors)
                {
                    return false;
                }

                transaction.Query(string.Format("SELECT * FROM INCIDENCIAS_ACUMULADORES{0} a ", transaction.CompanyId));
                while (transaction.Read())
                {
                    // Accrual rows whose event was not loaded are skipped.
                    if (m_events.TryGetValue(transaction.GetString("IdIncidencia"), out Event evento))
                    {
                        evento.Accruals.Add(Accrual.New(transaction.GetString("IdAcumulador"), transaction.GetInt("Operacion").ParseEnum<AccrualOperations>()));
                    }
                }

                result = !transaction.HasErrors;
            }

            return result;
        }

        /// <summary>
        /// Carga la información de los terminales
        /// </summary>
        protected virtual bool LoadDevices()
        {
            bool result = true;

            using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_dbId, System.Data.IsolationLevel.Snapshot, false, true, "LoadDevices"))
            {
                m_terminals.Clear();

                string query = string.Format(@"SELECT * FROM TERMINALES{0}", transaction.CompanyId);
                transaction.Query(query);
                while (transaction.Read())
                {
                    global::Communication.Terminal terminal;
                    terminal.Code = transaction.GetString("Codigo");
                    terminal.Description = transaction.GetString("Descripcion");
                    terminal.Ethernet = transaction.GetInt("Ethernet");
                    terminal.ExitEntryMode = transaction.GetInt("ModoEntradaSalida").ParseEnum<EntryExitMode>();
                    terminal.Ip = transaction.GetString("IP");
                    terminal.Model = transaction.GetInt("Modelo").ParseEnum<DeviceModel>();
                    // A null port is read as "0" before it is converted to a number.
                    terminal.Port = transaction.GetString("Puerto", "0").ToInt();
                    terminal.Type = transaction.GetInt("Tipo").ParseEnum<DeviceType>();
                    terminal.Workcode = transaction.GetInt("Workcode").ParseEnum<EventPunchType>();
                    terminal.PushSDKEnabled = transaction.GetBool("EnablePush");
                    // The UTC and DST offset columns are optional (TERMINALES has no DST offset), and
                    // default to 0 when the table lacks them.
                    terminal.UTC = transaction.HasField("UTC") ? transaction.GetFloat("UTC") : 0;
                    terminal.Offset = transaction.HasField("DesplazamientoDST") ? transaction.GetFloat("DesplazamientoDST") : 0;
                    terminal.AlwaysConnected = false;

                    // Add throws on a duplicate terminal code, unlike the AddOrUpdate used for
                    // events.
                    m_terminals.Add(terminal.Code, terminal);
                }

                result = !transaction.HasErrors;
                if (!result)
                {
                    m_exceptionProvider.Configure(new ClosureProviderInfo(transaction.DatabaseSettings.GetCompanyInfo()));
                    var eData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(LoadDevices), transaction.DBException, transaction.Err);
                    CaptureException(eData);
                }
            }

            return result;
        }

        /// <summary>
        /// Obtiene las características generales de los marcajes de empleado
        /// guardados en la tabla de configuración de empresa
        /// </summary>
        /// <returns></returns>
        protected internal virtual bool LoadPunchesSettings()
        {
            PunchesSettingsInfo settings = PunchesSettingsInfoProvider.CreateNS(m_dbId, EnterpriseDbManager.CreateDbManager(Shared.Common.SoftwareType.Enterprise), null, transaction);
            // Here result means "settings missing", so the method returns its negation.
            bool result = settings == null;
            if (settings != null)
            {
                m_punchesSettings = settings;
            }
            else
            {
                m_exceptionProvider.Configure(new ClosureProviderInfo(transaction.DatabaseSettings.GetCompanyInfo()));
                var eData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(LoadPunchesSettings), transaction.DBException, transaction.Err);
                CaptureException(eData);
            }

            return !result;
        }

        /// <summary>
        /// Procesa los marcajes
        /// </summary>
        /// <returns>Resultado del proceso</returns>
        public bool ProcessPunches()
        {
            bool result = true;
            string[] ids = m_employeeManager.GetAllEmployeeIds();
            result = GetProcessStartLimit();

            // The loop stops at the first employee whose processing fails, and returns false for
            // that one. An empty id list returns the result of GetProcessStartLimit.
            for (int i = 0; result && i < ids.Length; result = ProcessPunches(ids[i]), i++) ;

            return result;
        }

        public bool ProcessPunches(string employeeId)
        {
            // An inverted range, with start after end, is treated as nothing to do and counts as
            // success.
            if (m_closureStart > m_closureEnding)
            {
                return true;
            }

            // Automatic processing always uses Preserve, so closures that already exist are not
            // overwritten. Compensation is applied.
            return m_closure.ProcessPunches(ClosureOverwrite.Preserve, employeeId, DateTimeRange.Create(m_closureStart, m_closureEnding), null, true, null);
        }

        public bool ProcessPunches(DateTime fromDate, DateTime toDate, string employeeId)
        {
            return m_closure.ProcessPunches(ClosureOverwrite.Preserve, employeeId, DateTimeRange.Create(fromDate, toDate), null, true, null);
        }

        /// <summary>
        /// Devuelve la información de un empleado
        /// </summary>
        /// <param name="code">Código del empleado buscado</param>
        /// <returns></returns>
        public Employee GetEmployee(string code)
        {
            m_employeeManager.GetEmployee(code, out Employee employee);
            return employee;
        }

        /// <summary>
        /// Devuelve la información de un evento
        /// </summary>
        /// <param name="code">Identificador del evento solicitado</param>
        /// <returns></returns>
        public Event GetEvent(string code)
        {
            if (m_events.ContainsKey(code))
            {
                return m_events[code];
            }
            return m_events[WorkEvent];
        }

        /// <summary>
        /// Devuelve la información de un terminal
        /// </summary>
        /// <param name="code">Identificador del terminal solicitado</param>
        /// <returns></returns>
        public global::Communication.Terminal GetTerminal(string code)
        {
            if (m_terminals.ContainsKey(code))
            {
                return m_terminals[code];
            }
            // An unknown terminal code returns a placeholder that carries the code and an "unknown
            // terminal" description, instead of failing.
            return new global::Communication.Terminal() { Code = code, Description = GeneralTexts.UnknownTerminal };
        }

        /// <summary>
        /// Devuelve la información del horario especificado.
        /// </summary>
        /// <param name="code">Identificador del horario.</param>
        /// <param name="workday">Horario buscado..</param>
        /// <returns></returns>
        public bool GetWorkday(string code, out WorkdayData workday)
        {
            return m_closure.GetWorkday(code, out workday);
        }

        #endregion métodos
    }
}
