using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Communications.Kernel;
using CommonData;
using CommonData.PushSDK;
using Shared.Common;
using Shared.Common.Delegates;
using Shared.Exceptions;
using Shared.Tasks.Core;
using Shared.Tasks.Enum;
using Shared.Tasks.Extensions;
using TaskStatus = Shared.Tasks.Enum.TaskStatus;

// --
// -- Devuelve una respuesta de tipo PushSDKRequestTask (que es un Task)
// -- el objetivo de esta clase es definir una forma generica de ejecutar una tarea se encargue de solicitar una nueva tarea para procesar los datos que llegan.
// -- esta clase se utiliza en el exesrver de http
namespace PushSDK
{
    // --
    // -- solicita la ejecucion de una nueva tarea de tipo  PushSDKRequestTask    a traves de un HttpListenerContext
    internal class PushSDKRequestManager : ContinuousTaskWithDefaultTaskManager
    {
        /// <summary>
        /// Static state shared by every instance: the factory is chosen once per process and the
        /// constructor overwrites the other statics, so the last manager built supplies the values
        /// used by all factories.
        /// </summary>
        static Func<HttpListenerContext, RequestInfo, PushSDKRequestTask> m_taskFactory;
        static DeviceHandler m_terminals;
        static IPushSDKEventLauncher m_eventLauncher;
        static float m_utc;
        static bool m_acceptUnknownConnections;
        static PetitionLogFiles m_petitionLogFiles;
        static GetStringArray m_companiesDeviceLogsEnabledLoader;
        static Delegates.CompanyDevicesLogEnabled m_companiesDeviceLogsEnabled;
        static Delegates.DeviceSNCompanyDataLoader m_deviceCompanyDataLoader;

        // --
        // -- Trae un manejador para la respuesta de tipo PushSDKRequestTask para ser utilizado por varios metodos
        static PushSDKRequestManager()
        {
            // An edition other than the two handled makes the type initializer throw, which
            // surfaces as TypeInitializationException on first use of this class.
            switch (ConditionalBehaviours.Software)
            {
                case SoftwareType.MelraVanCloud:
                    m_taskFactory = NewMelraVanCloudRequestTask;
                    break;
                case SoftwareType.PushSDK:
                    m_taskFactory = NewExtractorServiceRequestTask;
                    break;
                default:
                    throw new NotImplementedException(string.Format("PushDSK task factory not implemented for {0}", ConditionalBehaviours.Software));
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PushSDKRequestManager(CoreInterval intervals,
            DeviceHandler terminals,
            IPushSDKEventLauncher eventLauncher,
            float utc,
            bool acceptUnknownConnections,
            PetitionLogFiles petitionLogFiles,
            GetStringArray companiesDeviceLogsEnabledLoader,
            Delegates.CompanyDevicesLogEnabled companiesDeviceLogsEnabled,
            Delegates.DeviceSNCompanyDataLoader deviceCompanyDataLoader) : base(intervals)
        {
            // Trace flags are looked up by the concrete runtime type, so a subclass gets its own
            // settings.
            m_traceTasks = ConditionalBehaviours.TestingCommon.TraceContinuousTasks(GetType());
            m_traceScheduled = ConditionalBehaviours.TestingCommon.TraceScheduledTasks(GetType());
            m_terminals = terminals;
            m_eventLauncher = eventLauncher;
            m_utc = utc;
            m_acceptUnknownConnections = acceptUnknownConnections;
            m_petitionLogFiles = petitionLogFiles;
            m_companiesDeviceLogsEnabledLoader = companiesDeviceLogsEnabledLoader;
            m_companiesDeviceLogsEnabled = companiesDeviceLogsEnabled;
            m_deviceCompanyDataLoader = deviceCompanyDataLoader;
        }

        // -- trae el tipo de respuesta de tipo PushSDKRequestTask
        public override Enum TaskType { get { return CoreTaskType.PushSDKRequestManager; } }

        // --- trae el orden con el que se realizara la tarea
        public override int TaskOrder { get { return TaskType.Configuration<Enum, OrderAttribute>().Order; } }

        // -- trae la prioridad con el que se ejecutara la tarea
        public override ProcessImportance ProcessImportance { get { return ProcessImportance.Low; } }

        /// <summary>
        /// Número de peticiones HTTP en proceso actualmente
        /// </summary>
        public int CountRequests => this.CountSubtasks<PushSDKRequestTask>(t => true);

        /// <summary>
        /// Engendra una tarea para procesar la petición HTTP con un tipo de tarea especial para
        /// trabajar con la nube
        /// </summary>
        /// <param name="context">Contexto original de la petición HTTP recibida por el router de PushSDK</param>
        /// <param name="requestInfo">Todos los datos de la peticion HTTP ya recogidos y preparados para su procesado</param>
        static PushSDKRequestTask NewMelraVanCloudRequestTask(HttpListenerContext context, RequestInfo requestInfo)
        {
            return new MelraVanCloudPushSDKRequestTask(
                context,
                requestInfo,
                m_terminals,
                m_eventLauncher,
                m_utc,
                m_acceptUnknownConnections,
                m_petitionLogFiles,
                m_companiesDeviceLogsEnabledLoader,
                m_companiesDeviceLogsEnabled,
                m_deviceCompanyDataLoader);
        }

        /// <summary>
        /// Engendra una tarea para procesar la petición HTTP con un tipo de tarea especial para
        /// trabajar con el servicio extractor
        /// </summary>
        /// <param name="context">Contexto original de la petición HTTP recibida por el router de PushSDK</param>
        /// <param name="requestInfo">Todos los datos de la peticion HTTP ya recogidos y preparados para su procesado</param>
        static PushSDKRequestTask NewExtractorServiceRequestTask(HttpListenerContext context, RequestInfo requestInfo)
        {
            return new ExtractorServicePushSDKRequestTask(
                context,
                requestInfo,
                m_terminals,
                m_eventLauncher,
                m_utc,
                m_acceptUnknownConnections,
                m_petitionLogFiles,
                m_companiesDeviceLogsEnabledLoader,
                m_companiesDeviceLogsEnabled,
                m_deviceCompanyDataLoader);
        }

        // -- inicia el proceso de solicitar una tarea
        public void ProcessRequest(HttpListenerContext context)
        {
            // -- obtiene el request
            // -- obtiene la respuesta
            Task.Factory
                .StartNew(GetRequest, context, CancellationToken.None, TaskCreationOptions.LongRunning, m_taskScheduler)
                .ContinueWith(task => ProcessRequest(context, task), CancellationToken.None, TaskContinuationOptions.AttachedToParent, m_taskScheduler);
        }

        /// <summary>
        /// Runs on the task scheduler as a long-running task because reading the request body
        /// blocks on the network.
        /// </summary>
        private RequestInfo GetRequest(object ctx)
        {
            var context = (HttpListenerContext)ctx;
            RequestInfo request = RequestInfo.FromHttpListenerRequest(context.Request, m_deviceCompanyDataLoader);
            return request;
        }

        /// <summary>
        /// Continuation of GetRequest; each branch other than the last closes the response, so the
        /// terminal never waits on an unanswered connection.
        /// </summary>
        private void ProcessRequest(HttpListenerContext context, Task<RequestInfo> task)
        {
            if (task.IsCanceled)
            {
                CloseResponse(context);
            }
            else if (task.IsFaulted)
            {
                if (task.Exception != null)
                {
                    // On a faulted task, reading task.Result throws again; the error report uses
                    // only the captured exception and no request data.
                    ProcessAnalizeError(task.Exception, null, null);
                }
                CloseResponse(context);
            }
            else if (task.Result.HasErrors)
            {
                // Parsing errors are stored in the RequestInfo rather than thrown, so they are
                // reported here with the original source exception.
                ProcessAnalizeError(task.Result.Exception.SourceException, task.Result, null);
                CloseResponse(context);
            }
            else
            {
                // Ownership of the context passes to the subtask, which is then responsible for
                // writing and closing the response.
                AddSubthread(m_taskFactory(context, task.Result));
            }
        }

        /// <summary>
        /// Closing can fail if the client already disconnected; the failure is swallowed because
        /// there is nothing left to answer.
        /// </summary>
        private static void CloseResponse(HttpListenerContext context)
        {
            try
            {
                context.Response.Close();
            }
            catch
            {
            }
        }

        // -- envia el error encontrado al lanzador de eventos
        protected void ProcessAnalizeError(Exception exception, RequestInfo request, HTTPPetition petition)
        {
            // Provider is created once and reconfigured per branch with the same process, company
            // and device info.
            var exceptionProvider = ExceptionDataProviderFactory.GetProvider<CommunicationExceptionDataProvider, CommunicationProviderInfo>(null);
            string processId, deviceInfo, companyInfo;
            ICompanyDataJoiner companyContainer;
            ExceptionData exceptionInfo;

            // -- obtiene informacios para mostrar el error encontrado
            processId = petition?.Id?.ToString() ?? ProcessId;
            deviceInfo = petition?.GetDeviceInfo() ?? request?.GetDeviceInfo() ?? string.Empty;
            companyContainer = petition ?? (ICompanyDataJoiner)request;
            companyInfo = companyContainer?.GetCompanyInfo() ?? string.Empty;

            try
            {

                // -- si es una excepcion de Watch Dogge
                if (exception is WatchdogException watchdog)
                {
                    exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), processId, companyInfo, deviceInfo));
                    exceptionInfo = exceptionProvider.GetExceptionInfo(GetType().Name, "ProcessAnalizeError", watchdog);
                }

                // -- si es una excepcion de comunicaciones
                else if (exception is CommunicationException communicationException)
                {
                    exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), processId, companyInfo, deviceInfo));
                    exceptionInfo = exceptionProvider.GetExceptionInfo(GetType().Name, "ProcessAnalizeError", communicationException);
                }

                // -- sino es ninguna de esas dos entonces carga la excepcion generica
                else
                {
                    exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), processId, companyInfo, deviceInfo));
                    exceptionInfo = exceptionProvider.GetExceptionInfo(GetType().Name, "ProcessAnalizeError", exception);
                }

            }
            catch (Exception)
            {
                exceptionInfo = null;
            }

            // -- si se cargo la excepcion entonces ejecuta el evento de error
            if (exceptionInfo != null)
            {
                m_eventLauncher.LaunchNewError(this, exceptionInfo);
            }
        }

        /// <summary>
        /// Crea un identificador único para el proceso en proceso de ejecución
        /// </summary>
        /// <returns>Identificador único del proceso en ejecución</returns>
        protected override string CreateProcessId()
        {
            // Example: for edition PushSDK this yields "PushSDKPushSDKRequestManager.GLOBAL".
            return string.Format("{0}{1}.GLOBAL", ConditionalBehaviours.Software, this.GetType().Name);
        }

        protected override void CleanUpOnShutdown()
        {
        }

        protected override void ShutdownStrategy()
        {
            // Waits for every subtask to finish or be cancelled before the garbage collection
            // delay, so in-flight requests can still answer.
            m_taskManager.AwaitTasks(TaskStatus.RanToCompletion, TaskStatus.Canceled);
            Task.Delay(m_intervals.GarbageCollectionInterval()).Wait();
        }
    }

}
