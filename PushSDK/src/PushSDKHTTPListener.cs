/*
 * Serves push-protocol terminals over HTTP and offers a command API that forwards work to a
 * device's handler. A constructor builds the HttpListener, whose prefixes all end in iclock/, and
 * the DeviceHandler of known terminals. StartListening starts the listener and a
 * PushSDKRequestManager, and the Listen loop hands each accepted context to that manager. The
 * analysis methods parse a request into a petition, find or register its device, run the device
 * handler with its events relayed to this class's events, write the reply and drop sent commands
 * from the queue. StopListening cancels the shared token and signals m_stopEvent, so the loop
 * calls StopListener.
 */
using CommonData.Communications.FunctionKeys;
using CommonData.Constants;
using CommonData.Devices;
using CommonData.Exceptions;
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using Communications.Kernel;
using Shared.Common;
using Shared.Common.Delegates;
using Shared.Common.Extensions;
using Shared.Exceptions;
using Shared.Tasks;
using Shared.Tasks.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using D = CommonData.PushSDK.BioData.BioDataType;

namespace PushSDK
{
    /// <summary>
    /// Wrapper class around HttpListener to capture Iclock events from the ADMS push SDK.
    /// </summary>
    public class PushSDKHTTPListener : TraceableProcess, IPushSDKListener, IPushSDKEventLauncher, IPushSDKEvents
    {
        #region Attributes
        /// <summary>
        /// Created anew by InitializeRequestManager on every start and stopped in StopListener. It
        /// receives each accepted context from ListenerCallbackAsync and supplies CountRequests to
        /// the per-minute log line.
        /// </summary>
        private PushSDKRequestManager m_requestManager;
        /// <summary>
        /// Zombie-detection and garbage-collection intervals, handed unchanged to each new
        /// PushSDKRequestManager when listening starts.
        /// </summary>
        private CoreInterval m_intervals;
        /// <summary>
        /// Per-minute request-count timer. It is non-null only between StartRequestCountTimer and
        /// StopRequestTimeTimer, and only for MelraVanCloud software.
        /// </summary>
        private System.Timers.Timer m_timer;
        /// <summary>
        /// Scheduler used for every task this class starts through Task.Factory. It falls back to
        /// TaskScheduler.Default when TaskSchedulers has none registered for this type.
        /// </summary>
        private TaskScheduler m_taskScheduler;

        /// <summary>
        /// Accesses the Http.sys driver to monitor the http port (80 under normal conditions)
        /// </summary>
        private HttpListener m_httpListener;
        /// <summary>
        /// Handler for gently stopping the http listener
        /// </summary>
        private CancellationTokenSource m_cancellationTokenSource;
        private Thread m_listenerThread;
        /// <summary>
        /// hh is the 12-hour hour and the pattern has no AM/PM marker, so a time of 14:05:09 is
        /// written as 02:05:09 in the error entries.
        /// </summary>
        private const string m_logDateFormat = "yyyy/MM/dd hh:mm:ss";
        /// <summary>
        /// Manual-reset event that Listen waits on together with the per-request event; a wake-up
        /// at index 1 of that wait means stop. It stays set until the next StartListening resets
        /// it.
        /// </summary>
        private ManualResetEvent m_stopEvent = new ManualResetEvent(false);
        /// <summary>
        /// Manages all the terminals found or added to the listener
        /// </summary>
        private DeviceHandler m_terminals;
        /// <summary>
        /// Logs progress of the per-connection data interchange
        /// </summary>
        private LogData m_logData;
        /// <summary>
        /// Invoked once per request in CreateParser to obtain the list of companies whose device
        /// logs are enabled; also passed to the request manager.
        /// </summary>
        private GetStringArray m_companiesDeviceLogsEnabledLoader;
        private Delegates.CompanyDevicesLogEnabled m_companiesDeviceLogsEnabled;
        /// <summary>
        /// Passed to RequestInfo.FromHttpListenerRequest for every request and to the request
        /// manager, so company data can be attached by serial number.
        /// </summary>
        private Delegates.DeviceSNCompanyDataLoader m_deviceCompanyDataLoader;
        /// <summary>
        /// Passed as the last AddDevice argument when an unregistered serial is auto-registered, so
        /// the new entry is marked as unknown.
        /// </summary>
        private const bool DEVICEISUNKNOWN = true;
        /// <summary>
        /// TRUE if the device not yet inserted in the database must be accepted by the listener
        /// </summary>
        private bool m_acceptUnknownConnections;
        /// <summary>
        /// Parsed from the utc string with the current thread culture. It is given to AddDevice for
        /// auto-registered devices and to every request manager.
        /// </summary>
        private float m_utc;
        /// <summary>
        /// Stores the value of the timeout to be configured on the connection
        /// </summary>
        /// <value> A number in milliseconds </value>
        private int m_timeout;
        /// <summary>
        /// Serialises the cloning and loading in GetDeviceStatus; no other method in this class
        /// takes it.
        /// </summary>
        private object m_deviceCollectionsLock;
        private PetitionLogFiles m_petitionLogFiles;
        
        /// <summary>
        /// Chooses between the synchronous and task-based start, whether the request-count timer
        /// runs, and which company-log source the parser gets.
        /// </summary>
        private SoftwareType m_softwareType;
        /// <summary>
        /// Configured afresh for every failure in ProcessAnalizeError and then asked for the
        /// ExceptionData that is raised as an error event.
        /// </summary>
        private ExceptionDataProvider<CommunicationProviderInfo> m_exceptionProvider;
        #endregion

        #region Behaviours

        /// <summary>
        /// Read again on each StartListening, StartRequestCountTimer and CreateParser call, so a
        /// change takes effect at the next start or the next request. The DeviceHandler keeps the
        /// value it was built with.
        /// </summary>
        public SoftwareType Software
        {
            get => m_softwareType;
            set => m_softwareType = value;
        }

        #endregion Behaviours

        /// <summary>
        /// Hides the constructor by making it private. Now use
        /// the static method instead.
        /// </summary>
        private PushSDKHTTPListener(SoftwareType software, IEnumerable<string> prefixes, string utc, bool acceptUnknownConnections, CultureInfo language, GetIntValue maxCommandThresholdLoader, GetStringArray companiesDeviceLogsEnabledLoader, Delegates.CompanyDevicesLogEnabled companiesDeviceLogsEnabled, Delegates.DeviceSNCompanyDataLoader deviceCompanyDataLoader, CoreInterval intervals, TimeSpan? timeout = null)
        {
            m_intervals = intervals;
            // Created with a null argument; the provider only gets its per-failure context later,
            // through Configure in ProcessAnalizeError.
            m_exceptionProvider = ExceptionDataProviderFactory.GetProvider<CommunicationExceptionDataProvider, CommunicationProviderInfo>(null);
            Software = software;
            m_companiesDeviceLogsEnabledLoader = companiesDeviceLogsEnabledLoader;
            m_companiesDeviceLogsEnabled = companiesDeviceLogsEnabled;
            m_deviceCompanyDataLoader = deviceCompanyDataLoader;
            // Runs after Software is assigned because it builds the DeviceHandler for that
            // software. It throws CommunicationException when HttpListener is unsupported or a
            // prefix is rejected, and ArgumentNullException for a null language.
            this.CreateListener(Software, prefixes, acceptUnknownConnections, language, maxCommandThresholdLoader, timeout);
            // Parsed with the current culture after the listener exists, so a non-numeric utc
            // throws FormatException from the constructor with the HttpListener built but not
            // started.
            m_utc = float.Parse(utc);
            // Here GetScheduler is called with its default argument, whereas the public test
            // constructor passes false.
            m_taskScheduler = TaskSchedulers.GetScheduler<PushSDKHTTPListener>() ?? TaskScheduler.Default;
        }

        #region Public members

        /// <summary>
        /// Gets a new listener for capturing TCP Iclock connections on localhost port 80 (default).
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static PushSDKHTTPListener CreateListener(SoftwareType software, IEnumerable<string> prefixes, string utc, bool acceptUnknownConnections, CultureInfo language, GetIntValue maxCommandThresholdLoader, GetStringArray companiesDeviceLogsEnabledLoader, Delegates.CompanyDevicesLogEnabled companiesDeviceLogsEnabled, Delegates.DeviceSNCompanyDataLoader deviceCompanyDataLoader, GetTimeInterval zombieTimeInterval, GetTimeInterval garbageCollectionInterval, TimeSpan? timeout = null)
            => new PushSDKHTTPListener(software, prefixes, utc, acceptUnknownConnections, language, maxCommandThresholdLoader, companiesDeviceLogsEnabledLoader, companiesDeviceLogsEnabled, deviceCompanyDataLoader, new CoreInterval(zombieTimeInterval, garbageCollectionInterval), timeout);

        /// <summary>
        /// Test TCP communication between bS+ and ADMS SDK push
        /// </summary>
        public PushSDKHTTPListener(IEnumerable<string> prefixes, bool acceptUnknownConnections, DeviceInfo info, string utc, CultureInfo language)
        {
            m_exceptionProvider = ExceptionDataProviderFactory.GetProvider<CommunicationExceptionDataProvider, CommunicationProviderInfo>(null);
            // The listener serves the software of the device it is given. A request task still
            // running after a minute is a zombie, and the collector looks for them every minute.
            Software = info.Software;
            m_intervals = new CoreInterval(() => TimeSpan.FromMinutes(1), () => TimeSpan.FromMinutes(1));
            // No command-threshold loader and no idle timeout are given, so the DeviceHandler gets
            // a null loader and the HttpListener keeps its default connection timeouts.
            this.CreateListener(Software, prefixes, acceptUnknownConnections, language, null);
            // The given device (its locator, then the terminal) is registered before any request
            // arrives, so it is treated as a known device.
            DeviceLocator.AddLocator(DeviceLocator.CreateDevice(info));
            m_terminals.AddOrUpdateDevice(info.DeviceSN);
            m_utc = float.Parse(utc);
            // The same scheduler lookup as the private constructor but with false passed, again
            // falling back to TaskScheduler.Default.
            m_taskScheduler = TaskSchedulers.GetScheduler<PushSDKHTTPListener>(false) ?? TaskScheduler.Default;
        }

        /// <summary>
        /// Builds the device handler and the HttpListener but does not start it; StartListener does
        /// that. The idle-connection timeout is applied only when timeOut has a value.
        /// </summary>
        private void CreateListener(SoftwareType software, IEnumerable<string> prefixes, bool acceptUnknownConnections, CultureInfo language, GetIntValue maxCommandThresholdLoader, TimeSpan? timeOut = null)
        {
            //requires administrator privileges
            if (!HttpListener.IsSupported)
            {
                // Thrown before any field is set, so a failed construction leaves neither a
                // handler nor a listener behind.
                throw new CommunicationException("Please, check minimum requirements");
            }

            // The handler is built before the HttpListener, so the handler exists even when adding
            // a prefix fails afterwards.
            m_terminals = new DeviceHandler(software, m_petitionLogFiles, maxCommandThresholdLoader);
            // Protocol events from the handler are relayed outward through
            // bwPushProtocolEventHandler to NewPushProtocolEvent.
            m_terminals.NewPushProtocolEvent += bwPushProtocolEventHandler;

            //determines if the unknown devices can auto-register 
            this.m_acceptUnknownConnections = acceptUnknownConnections;

            // Created once per construction and used only by GetDeviceStatus.
            this.m_deviceCollectionsLock = new object();

            string prefixRejected;

            try
            {
                /*=====Initialization=====*/
                if (timeOut.HasValue)
                {
                    // IgnoreWriteExceptions stops a failed write to a terminal that has gone away
                    // from raising out of the response stream. IdleConnection is the only timeout
                    // derived from timeOut.
                    m_httpListener = new HttpListener
                    {
                        IgnoreWriteExceptions = true,
                        TimeoutManager = { IdleConnection = timeOut.Value }
                    };
                }
                else
                {
                    m_httpListener = new HttpListener
                    {
                        IgnoreWriteExceptions = true,
                    };
                }

                foreach (string prefix in prefixes)
                {
                    string prefixItem;
                    if (!prefix.EndsWith("/"))
                    {
                        prefixItem = prefix + "/iclock/";
                    }
                    else
                    {
                        prefixItem = prefix + "iclock/";
                    }
                    // Adding only records the prefix; nothing is bound to the port until Start is
                    // called in StartListener.
                    m_httpListener.Prefixes.Add(prefixItem);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                // Only ArgumentOutOfRangeException is translated here; it is wrapped with the
                // localized creation message and the inner message on a second line.
                prefixRejected = String.Format("{0}\n{1}", Texts.ErrorMessages.ErrorCreatingListener, ex.Message);
                throw new CommunicationException(prefixRejected, ex);
            }

            // Checked last, so a null language throws ArgumentNullException after the handler and
            // listener objects have been created.
            if (language == null)
            {
                throw new ArgumentNullException("language");
            }
            // Sets the UI culture of the thread running the constructor, which the localized error
            // texts on that thread then use.
            Thread.CurrentThread.CurrentUICulture = language;

            m_timeout = 0;
        }

        /// <summary>
        /// Always returns true without touching the listener or any device.
        /// </summary>
        public bool Test()
        {
            return true;
        }

        /// <summary>
        /// Starts the http listener in an asynchronous way.
        /// </summary>
        public void StartListening()
        {
            // A fresh token source per start, because StopListening and StopListener cancel the
            // previous one and a cancelled source cannot be reset. The stop event is cleared so
            // the new Listen loop does not stop at once.
            m_cancellationTokenSource = new CancellationTokenSource();
            m_stopEvent.Reset();

            // MelraVanCloud runs DoWork on the caller's thread. DoWork returns once the Listen
            // task is queued, so even this path hands control back after the listener has started.
            switch (Software)
            {
                case SoftwareType.MelraVanCloud:
                    //Se ejecuta síncronamente, pues en asíncrono el cliente MelraVan Cloud se queda colgado
                    //mientras se está procesando algún login.
                    DoWork();
                    break;
                case SoftwareType.gDMS30:
                default:
                    // The continuation reports a faulted DoWork through RunWorkerCompleted. It
                    // uses the same token, so a cancellation before it is scheduled means that
                    // report is not made.
                    Task.Factory.StartNew(DoWork, m_cancellationTokenSource.Token, TaskCreationOptions.LongRunning, m_taskScheduler)
                    .ContinueWith(ant => RunWorkerCompleted(null, new RunWorkerCompletedEventArgs(null, ant.Exception, ant.IsCanceled)), m_cancellationTokenSource.Token, TaskContinuationOptions.AttachedToParent, m_taskScheduler);
                    break;
            }
        }

        /// <summary>
        /// Starts a secondary task to manage the http listeners request.
        /// </summary>
        private void StartListener()
        {
            // Returns early when already listening, so a second start does not build another
            // request manager or raise the success event again.
            if (m_httpListener.IsListening)
            {
                return;
            }
            // The request manager is created and started before the listener accepts connections,
            // so it exists when the first context reaches ListenerCallbackAsync.
            InitializeRequestManager();
            // Start can throw HttpListenerException, for example when the prefix is already in use
            // or not permitted; in the task-based start that exception reaches RunWorkerCompleted
            // as the antecedent's error.
            m_httpListener.Start();
            LogExtensions.LogInfo(CommonStringExtensions.HighlightedListeners(string.Format("LISTENING DEVICES on {0}", string.Join(",", m_httpListener.Prefixes))));

            // Raises InitializationSuccessEvent with IsListening, which is true here unless the
            // token was cancelled before the listener started.
            LaunchInitializationSuccess();
        }

        private void InitializeRequestManager()
        {
            // A new manager per start, sharing the DeviceHandler, intervals, utc, acceptance flag
            // and company delegates held by this listener.
            m_requestManager = new PushSDKRequestManager(m_intervals, m_terminals, this, m_utc, m_acceptUnknownConnections, m_petitionLogFiles, m_companiesDeviceLogsEnabledLoader, m_companiesDeviceLogsEnabled, m_deviceCompanyDataLoader);
            m_requestManager.StartContinuousTask();
        }

        /// <summary>
        /// Stop listening calling the dedicated method
        /// </summary>
        public void StopListening()
        {
            // Null-conditional because StopListening may be called before any start created a
            // token source.
            m_cancellationTokenSource?.Cancel();
            // m_stopEvent is a manual-reset event; StartListening resets it before a new Listen
            // loop runs.
            m_stopEvent.Set();
        }

        /// <summary>
        /// Stops listening
        /// </summary>
        private void StopListener()
        {
            // Returns when the listener is already stopped, so a repeated stop signal raises no
            // second InitializationSuccessEvent.
            if (!m_httpListener.IsListening)
            {
                return;
            }
            m_httpListener.Stop();
            LogExtensions.LogInfo(CommonStringExtensions.HighlightedListeners("STOP LISTENING DEVICES"));
            // Cancelled here as well because the loop can end through m_stopEvent alone;
            // cancelling makes IsListening and ServerIsUp report false from now on.
            m_cancellationTokenSource.Cancel();
            // The request manager may be null when the listener was started by another route; the
            // null-conditional allows that.
            m_requestManager?.StopContinuousTask();
            StopRequestTimeTimer();
            // The same event as on start, now carrying IsListening as false.
            LaunchInitializationSuccess();
        }

        #endregion Public members

        #region Http connections analize

        /// <summary>
        /// Raised with Interlocked.Increment each time a context is obtained by the counting accept
        /// paths and lowered in their finally blocks.
        /// </summary>
        int m_requestCounter = 0;

        /// <summary>
        /// Starts analizing Http connections
        /// </summary>
        private void DoWork()
        {
            // The listener must be started first: the Listen loop queued by RunWorker runs only
            // while ServerIsUp, which is false until the HttpListener is listening.
            StartListener();
            RunWorker();
        }

        /// <summary>
        /// Used when connections are listened asynchronously.
        /// Necessary to report any exceptions that might ocurred
        /// during the asynchronous operation of the listener.
        /// </summary>
        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only faults are reported; a cancelled or clean completion produces nothing. The
            // entry carries Medium importance, unlike the High importance of per-request accept
            // failures.
            if (e.Error != null)
            {
                // The date uses m_logDateFormat, the type name is the short Name, and the message
                // comes from GetDeeperMessage on the error.
                LogData logData = new LogData(DateTime.Now.ToString(m_logDateFormat), string.Empty, string.Empty, string.Empty, e.Error.GetType().Name, e.Error.GetDeeperMessage(), e.Error.StackTrace, string.Empty, string.Empty, ImportanceLevel.Medium);
                LaunchNewError(this, logData);
            }
        }

        //https://msdn.microsoft.com/en-us/library/system.net.httplistenercontext.httplistenercontext.aspx
        //https://msdn.microsoft.com/en-us/library/system.net.httplistenerrequest.httplistenerrequest.aspx
        //https://msdn.microsoft.com/en-us/library/system.net.httplistenerresponse.aspx

        private void RunWorker()
        {
            // One state object per loop: it carries the listener and the auto-reset event that
            // each accept callback sets.
            var state = new HttpListenerCallbackState(m_httpListener);
            // Not awaited, so RunWorker returns as soon as the loop task is queued on the shared
            // scheduler with the start's token.
            Task.Factory
                .StartNew(Listen, state, m_cancellationTokenSource.Token, TaskCreationOptions.LongRunning, m_taskScheduler);
        }

        private void Listen(object state)
        {
            // The per-minute request count timer is created only for MelraVanCloud; for other
            // software StartRequestCountTimer does nothing.
            StartRequestCountTimer();

            HttpListenerCallbackState listenerState = (HttpListenerCallbackState)state;
            // Each pass issues one BeginGetContext and blocks until that callback signals, so at
            // most one accept is pending at a time while earlier requests are still being
            // processed by the manager.
            while (ServerIsUp())
            {
                listenerState.Listener.BeginGetContext(new AsyncCallback(ListenerCallbackAsync), listenerState);

                // Index 0 is the per-request auto-reset event, which resets itself when it
                // releases this wait; index 1 is the manual-reset stop event.
                var eventId = WaitHandle.WaitAny(new WaitHandle[] { listenerState.ListenForNextRequest, m_stopEvent });
                // Only index 1 stops here; a wake-up at index 0 loops round, and ServerIsUp then
                // ends the loop if the token was cancelled without the stop event being set.
                if (eventId == 1)
                {
                    // StopListener runs on this loop task, after which the task ends and
                    // StartListening's continuation can run.
                    StopListener();
                    return;
                }
            }
        }

        private void ListenerCallbackAsync(IAsyncResult ar)
        {
            HttpListenerCallbackState hlcs = (HttpListenerCallbackState)ar.AsyncState;

            HttpListenerContext hlc = null;
            try
            {
                // EndGetContext throws when the accept could not complete, for example after the
                // listener was stopped; the failure is raised as a High error and the callback
                // ends without a context.
                hlc = hlcs.Listener.EndGetContext(ar);
            }
            catch (Exception ex)
            {
                string empty = string.Empty;
                LogData logData = new LogData(DateTime.Now.ToString(m_logDateFormat), empty, empty, empty, ex.GetType().ToString(), ex.GetDeeperMessage(), ex.StackTrace, empty, empty, ImportanceLevel.High);
                LaunchNewError(this, logData);
            }
            finally
            {
                // Set in finally so Listen always moves on, even when EndGetContext threw. It is
                // set before processing starts, so the next accept overlaps the handling of this
                // request.
                hlcs.ListenForNextRequest.Set();
            }

            if (hlc == null)
            {
                return;
            }

            // Processing runs on the callback's thread; the request manager owns answering and
            // closing the context from here on.
            m_requestManager.ProcessRequest(hlc);
        }

        /// <summary>
        /// Same accept handling as ListenerCallbackAsync, but it counts the request and analyses it
        /// inline with MelraVanCloudAnalize instead of the request manager.
        /// </summary>
        private void ListenerCallback(IAsyncResult ar)
        {
            HttpListenerCallbackState hlcs = (HttpListenerCallbackState)ar.AsyncState;

            HttpListenerContext hlc = null;
            var count = Interlocked.Increment(ref m_requestCounter);
            try
            {
                hlc = hlcs.Listener.EndGetContext(ar);
            }
            catch (Exception ex)
            {
                string empty = string.Empty;
                LogData logData = new LogData(DateTime.Now.ToString(m_logDateFormat), empty, empty, empty, ex.GetType().ToString(), ex.GetDeeperMessage(), ex.StackTrace, empty, empty, ImportanceLevel.High);
                LaunchNewError(this, logData);
            }
            finally
            {
                hlcs.ListenForNextRequest.Set();
            }

            if (hlc == null)
            {
                return;
            }
            else MelraVanCloudAnalize(hlc);
        }

        /// <summary>
        /// Creates the timer disabled and then starts it, so it first fires one interval after
        /// Listen begins and repeats because AutoReset is true.
        /// </summary>
        private void StartRequestCountTimer()
        {
            if (Software == SoftwareType.MelraVanCloud)
            {
                // TimeSpan.FromMinutes(1) gives an Interval of 60000 milliseconds.
                var millisecondsMinute = TimeSpan.FromMinutes(1);

                m_timer = new System.Timers.Timer
                {
                    AutoReset = true,
                    Enabled = false,
                    Interval = millisecondsMinute.TotalMilliseconds
                };
                // Elapsed is raised on a thread-pool thread, so NotifyRequestsCount runs alongside
                // the listener tasks.
                m_timer.Elapsed += NotifyRequestsCount;

                m_timer.Start();
            }
        }

        private void StopRequestTimeTimer()
        {
            // The null-conditional calls allow stopping when the timer was never created
            // (non-MelraVanCloud) or was already disposed.
            m_timer?.Stop();
            m_timer?.Dispose();
            // Cleared so a later start creates a new timer and a later stop finds nothing to stop.
            m_timer = null;
        }

        /// <summary>
        /// Logs the current time converted by TimeZoneCore and the manager's CountRequests padded
        /// to width 3, e.g. a count of 7 appears as "Requests :   7".
        /// </summary>
        private void NotifyRequestsCount(object sender, ElapsedEventArgs e)
        {
            var message = DateTimeUtils.ToStringDefault(TimeZoneCore.Convert(DateTimeOffset.UtcNow));
            LogExtensions.LogInfo(string.Format("{0} - Requests : {1,3}", message, m_requestManager.CountRequests).HighlightedRequests());
        }

        /// <summary>
        /// Picks the callback-based accept loop by ProcessRequestsAsync and, once that loop ends
        /// because ServerIsUp turned false, stops the listener.
        /// </summary>
        private void MelraVanCloudWorkerAsync()
        {
            if (CommonData.ConditionalBehaviours.MelraVanCloud.ProcessRequestsAsync)
            {
                MelraVanCloudAsyncLaunchRequestProcessorAsync();
            }
            else
            {
                MelraVanCloudAsyncLaunchRequestProcessor();
            }

            StopListener();
        }

        /// <summary>
        /// Each pass waits on the BeginGetContext wait handle, so a new accept is issued only after
        /// the previous one completes; the callback queues the analysis as a task.
        /// </summary>
        private void MelraVanCloudAsyncLaunchRequestProcessorAsync()
        {
            while (ServerIsUp())
            {
                try
                {
                    m_httpListener.BeginGetContext(new AsyncCallback(MelraVanCloudAnalizeCallbackAsync), null).AsyncWaitHandle.WaitOne();
                }
                catch (Exception ex)
                {
                    string empty = string.Empty;
                    // Failures are stored in m_logData, a field shared by all the accept loops,
                    // and then raised as a High error.
                    m_logData = new LogData(DateTime.Now.ToString(m_logDateFormat), empty, empty, empty, ex.GetType().ToString(), ex.GetDeeperMessage(), ex.StackTrace, empty, empty, ImportanceLevel.High);
                    LaunchNewError(this, m_logData);
                }
            }
        }

        /// <summary>
        /// Same loop shape as the variant above, but its callback analyses the request on the
        /// completion thread before returning.
        /// </summary>
        private void MelraVanCloudAsyncLaunchRequestProcessor()
        {
            while (ServerIsUp())
            {
                try
                {
                    m_httpListener.BeginGetContext(new AsyncCallback(MelraVanCloudAnalizeCallback), null).AsyncWaitHandle.WaitOne();
                }
                catch (Exception ex)
                {
                    string empty = string.Empty;
                    m_logData = new LogData(DateTime.Now.ToString(m_logDateFormat), empty, empty, empty, ex.GetType().ToString(), ex.GetDeeperMessage(), ex.StackTrace, empty, empty, ImportanceLevel.High);
                    LaunchNewError(this, m_logData);
                }
            }
        }

        /// <summary>
        /// Starts the request-count timer, runs the GetContext loop chosen by ProcessRequestsAsync
        /// until ServerIsUp is false, then stops the listener.
        /// </summary>
        private void MelraVanCloudWorker()
        {
            StartRequestCountTimer();

            if (CommonData.ConditionalBehaviours.MelraVanCloud.ProcessRequestsAsync)
            {
                MelraVanCloudLaunchRequestProcessorAsync();
            }
            else
            {
                MelraVanCloudLaunchRequestProcessor();
            }

            StopListener();
        }

        /// <summary>
        /// GetContext blocks until a terminal connects; each context is then analysed on its own
        /// task, so the loop goes straight back to accepting.
        /// </summary>
        private void MelraVanCloudLaunchRequestProcessorAsync()
        {
            while (ServerIsUp())
            {
                try
                {
                    var hlc = m_httpListener.GetContext();
                    // The counter is raised after a context is obtained and lowered in finally. In
                    // this variant that happens once the task is queued, not when
                    // MelraVanCloudAnalize finishes.
                    var count = Interlocked.Increment(ref m_requestCounter);
                    // The context is passed as the task state and reaches MelraVanCloudAnalize
                    // typed as object.
                    Task.Factory.StartNew(MelraVanCloudAnalize, hlc, m_cancellationTokenSource.Token, TaskCreationOptions.None, m_taskScheduler);
                }
                catch (Exception ex)
                {
                    string empty = string.Empty;
                    m_logData = new LogData(DateTime.Now.ToString(m_logDateFormat), empty, empty, empty, ex.GetType().ToString(), ex.GetDeeperMessage(), ex.StackTrace, empty, empty, ImportanceLevel.High);
                    LaunchNewError(this, m_logData);
                }
                finally
                {
                    Interlocked.Decrement(ref m_requestCounter);
                }
            }
        }

        /// <summary>
        /// Analyses each request inline, so the next GetContext is not issued until the previous
        /// reply has been written and its response closed.
        /// </summary>
        private void MelraVanCloudLaunchRequestProcessor()
        {
            while (ServerIsUp())
            {
                try
                {
                    var hlc = m_httpListener.GetContext();
                    // The increment and the finally decrement bracket the whole analysis in this
                    // variant, so the counter reads 1 while a request is in progress.
                    var count = Interlocked.Increment(ref m_requestCounter);
                    MelraVanCloudAnalize(hlc);
                }
                catch (Exception ex)
                {
                    string empty = string.Empty;
                    m_logData = new LogData(DateTime.Now.ToString(m_logDateFormat), empty, empty, empty, ex.GetType().ToString(), ex.GetDeeperMessage(), ex.StackTrace, empty, empty, ImportanceLevel.High);
                    LaunchNewError(this, m_logData);
                }
                finally
                {
                    Interlocked.Decrement(ref m_requestCounter);
                }
            }
        }

        /// <summary>
        /// async void, so nothing awaits this callback; awaiting the analysis task only delays the
        /// end of this method.
        /// </summary>
        private async void MelraVanCloudAnalizeCallbackAsync(IAsyncResult ar)
        {
            // Checked before EndGetContext, so once the server is down the completed accept is not
            // collected or analysed.
            if (!ServerIsUp())
                return;

            await Task.Factory.StartNew(MelraVanCloudAnalize, m_httpListener.EndGetContext(ar), m_cancellationTokenSource.Token, TaskCreationOptions.None, m_taskScheduler);
        }

        private void MelraVanCloudAnalizeCallback(IAsyncResult ar)
        {
            if (!ServerIsUp())
                return;

            MelraVanCloudAnalize(m_httpListener.EndGetContext(ar));
        }

        /// <summary>
        /// When the listener never started, IsListening is already false and the still-null token
        /// source is not read.
        /// </summary>
        private bool ServerIsUp()
        {
            if (!IsListening || m_cancellationTokenSource.IsCancellationRequested)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Queues the analysis on the default thread pool through Task.Run, not on m_taskScheduler.
        /// </summary>
        private void MelraVanCloudAnalizeAsync(object context)
        {
            Task.Run(() => MelraVanCloudAnalize(context));
        }

        /// <summary>
        /// <para> This function analizes the request of every terminal connected </para>
        /// <para> 1) Creates a new device in case the required device is not found
        ///    2) If the device was created previously it sends the data to be handled
        ///       by PushHandler.
        /// </para>
        /// </summary>
        private void MelraVanCloudAnalize(object context)
        {
            // Nothing to close without a context, so the method returns before the try and the
            // final ResponseAndDispose.
            if (context == null)
            {
                return;
            }
            /*We process each httpListenerRequest comming from devices connection*/
            HttpListenerContext httpListenerContext = (HttpListenerContext)context;
            // Declared before the try so the catch and finally can use whatever was built before a
            // failure; each may still be null there.
            RequestInfo request = null;
            HTTPPetitionParser parser = null;
            HTTPPetition petition = null;
            Device device = null;
            IPushSDKHandler pusher = null;
            HTTPPetitionResult reply = null;

            // Starts true; the catch replaces it with the exception's WasResponseDelivered, and a
            // false value later stops the reply's sent commands from being removed.
            bool wasResponseDelivered = true;

            try
            {
                // A failure recorded in the RequestInfo is rethrown through
                // request.Exception.Throw so it reaches the same catch as every other failure.
                request = ParseRequestInfo(httpListenerContext);
                if (request.HasErrors)
                {
                    request.Exception.Throw();
                }
                if (CommonData.ConditionalBehaviours.MelraVanCloud.DebugRequests)
                {
                    LogExtensions.LogInfo(request.ToFriendlyString().HighlightedFull());
                }
                // CreateParser chooses the company-log source; the parser's Petition is what the
                // rest of this method works on.
                parser = CreateParser(request);
                petition = parser.Petition;
                // Returning here still runs the outer finally; reply stays null, so no commands
                // are removed for this request.
                if (!petition.CanProcess)
                {
                    /*If it will not be mapped return inmidietly*/
                    try
                    {
                        httpListenerContext.Response.Close();
                        parser.Dispose();
                        return;
                    }
                    catch
                    {
                        return;
                    }
                }
                // A petition without a serial is rejected with BadDataReceivedException carrying
                // the IP, the quoted URL and the body; the catch turns it into an error event.
                if (String.IsNullOrEmpty(petition.DeviceSN))
                {
                    throw new BadDataReceivedException(petition.DeviceIP, petition.RawUrl.IfNullAndQuoted() + " " + petition.Body.IfNullAndQuoted());
                }
                try
                {
                    // ArgumentNullException from the lookup is treated the same as a device that
                    // is not found.
                    device = m_terminals.GetDevice(petition);
                }
                catch (ArgumentNullException)
                {
                    device = null;
                }

                // For an unknown serial NewTerminalEvent is raised either way. Without acceptance
                // the terminal gets a 403 and device stays null, so the handler block below is
                // skipped.
                if (device == null)
                {
                    this.LaunchNewTerminal(this, new NewDeviceEventArgs(petition.DeviceSN, request.RemoteEndPoint?.Address));
                    if (!m_acceptUnknownConnections)
                    {
                        // The Forbidden reply is written at once; reply stays null, so
                        // DisposeStuff removes no commands for this request.
                        this.MelraVanCloudSendReply(null, HTTPPetitionResult.Forbidden(petition), httpListenerContext, HttpStatusCode.Forbidden, petition);
                    }
                    else
                    {
                        // Registered as unknown with the listener's utc, then fetched again by
                        // serial and the software version number that DeviceVersionLocator holds
                        // for it.
                        m_terminals.AddDevice(petition.DeviceSN, m_utc, DEVICEISUNKNOWN);
                        device = m_terminals.GetDevice(petition.DeviceSN, DeviceVersionLocator.GetDeviceVersions(petition.DeviceSN)[CommonData.Devices.VersionType.SW].Number);
                    }
                }
                // A device with push disabled gets no handler call and no body, only the response
                // closed in the finally.
                if ((device != null) && device.PushEnabled)
                {
                    // Creates a handler.
                    pusher = device.Handler;

                    // A null handler throws NoHandlerImplementedException, which the outer catch
                    // reports.
                    if (pusher != null)
                    {
                        // Handlers are attached only for the length of Handle, so events raised
                        // while this petition is processed reach this listener's events; the
                        // finally detaches them even when Handle throws.
                        try
                        {
                            // Adds event handlers, so the handler can talk to the bS+ server.
                            RegisterEventHandlers(pusher);

                            // Handle produces the reply; UpdateInfo runs only when Handle returns
                            // normally.
                            reply = pusher.Handle(petition);

                            device.UpdateInfo();

                            // Any log entries the result reports for the petition are raised one
                            // by one as error events; reply may be null, hence the
                            // null-conditionals.
                            reply?.GetLogData(petition)?.ForEach((LogData logData) => this.LaunchNewError(this, logData));
                        }
                        catch (Exception ex)
                        {
                            // On failure a NotImplemented result with the text OK replaces reply
                            // and the exception is rethrown; the finally still writes that reply
                            // before the outer catch reports the error.
                            reply = HTTPPetitionResult.Error("OK", ex, HttpStatusCode.NotImplemented, petition);
                            throw;
                        }
                        finally
                        {
                            // Detaches first, then writes; a write failure is wrapped in
                            // CommunicationException and reaches the outer catch like a handler
                            // failure.
                            DeregisterEventHandlers(pusher);
                            this.MelraVanCloudSendReply(device, reply, httpListenerContext, HttpStatusCode.OK, petition);
                        }
                    }
                    else
                    {
                        throw new NoHandlerImplementedException();
                    }
                }
            }
            catch (Exception ex)
            {
                /*Busines logic of command sending*/
                wasResponseDelivered = ex.WasResponseDelivered();
                // Reported after wasResponseDelivered is read from the exception; an error event
                // is raised only when the provider yields exception data.
                ProcessAnalizeError(ex, request, petition);
            }
            finally
            {
                // Runs for every non-null context: the response is closed, the parser disposed and
                // the reply logged, stripped of sent commands and disposed.
                ResponseAndDispose(httpListenerContext, parser, reply, petition, wasResponseDelivered);
            }
        }

        /// <summary>
        /// Closing can fail when the terminal has gone; either failure marks the response as not
        /// sent, which keeps the reply's commands in the queue.
        /// </summary>
        private void ResponseAndDispose(HttpListenerContext hlc, HTTPPetitionParser parser, HTTPPetitionResult reply, HTTPPetition petition, bool wasResponseDelivered)
        {
            var responseWasSent = wasResponseDelivered;
            try
            {
                //ALWAYS CLOSE THE RESPONSE!!
                hlc.Response.Close();
            }
            catch (HttpListenerException)
            {
                responseWasSent = false;
            }
            catch (Exception)
            {
                responseWasSent = false;
            }
            finally
            {
                DisposeStuff(parser, reply, petition, responseWasSent);
            }
        }

        /// <summary>
        /// The petition log entry and the command removal happen only when a reply exists; removal
        /// also needs removeSentCommands, so commands whose reply may not have reached the terminal
        /// stay queued.
        /// </summary>
        private void DisposeStuff(HTTPPetitionParser parser, HTTPPetitionResult reply, HTTPPetition petition, bool removeSentCommands)
        {
            if (parser != null)
            {
                parser.Dispose();
            }
            if (reply != null)
            {
                m_petitionLogFiles?.SafeLogFile(new PetitionLogFile(petition, false));
                if (removeSentCommands)
                {
                    MelraVanCloudRemoveSentCommands(reply);
                }
                reply.Dispose();
            }
        }

        private static void MelraVanCloudRemoveSentCommands(HTTPPetitionResult reply)
        {
            // ! applies to the nullable Any result and ?? then defaults it: a null list gives
            // null, then true, and an empty list gives !false, true, so both return; only a
            // non-empty list goes on.
            if (!reply.CommandIdsSent?.Any() ?? true)
            {
                return;
            }
            var quantity = 0;

            // The queue size is read before removal only for the log line, e.g.
            // "[RemoveSentCommands for SN] : 3 of 5" after removing 3 of 5 queued commands.
            if (CommonData.ConditionalBehaviours.MelraVanCloud.LogDeviceCMDS)
            {
                quantity = CommonData.PushSDK.CommandsToSendLocator.GetCommandsToSend(reply.DeviceSN).Count;
            }

            // The count returned by RemoveSentCommands is what the log line reports as sent.
            var sent = CommonData.PushSDK.CommandsToSendLocator.RemoveSentCommands(reply.DeviceSN, reply.CommandIdsSent);

            if (CommonData.ConditionalBehaviours.MelraVanCloud.LogDeviceCMDS)
            {
                LogExtensions.LogInfo($"[RemoveSentCommands for {reply.DeviceSN}] : {sent} of {quantity}");
            }
        }

        /// <summary>
        /// Puts the resulting data in the HTTP response to the terminal
        /// </summary>
        /// <param name="device"> Device to whom reply data is to be sent in response of it&#39;s earlier connection </param>
        /// <param name="result"> Data to be sent </param>
        /// <param name="hlc"> Task that launched the http response </param>
        private void MelraVanCloudSendReply(Device device, HTTPPetitionResult result, HttpListenerContext hlc, HttpStatusCode statusCode, HTTPPetition petition)
        {
            // Nothing is written when the reply text is null or empty or the stream cannot be
            // written; the caller's finally then only closes the response.
            try
            {
                /*io chk: nel doc di ADMS viene detto che la risposta puo' avere HEADER e CONTENT separati
           *esempio: DATA UPDATE... \nCONTENT
           */
                if (!String.IsNullOrEmpty(result?.Reply) && hlc.Response.OutputStream.CanWrite)
                {
                    m_petitionLogFiles?.SafeLogFile(new PetitionLogFile(petition, true, "REPLY"));

                    // Encoding, content type, headers and status are set before the output stream
                    // is written, since a response's headers cannot change once its body has
                    // started.
                    this.PrepareResponse(device, petition, result, statusCode, hlc);
                    using (Stream output = hlc.Response.OutputStream)
                    {
                        // Serialised once here; ContentLength64 is set from its length, so a
                        // 12-byte reply is sent with a length of 12.
                        byte[] buffer = result.ToByteArray(null);
                        hlc.Response.ContentLength64 = buffer.Length;
                        output.Write(buffer, 0, buffer.Length);
                        output.Flush();
                        // Disposing the output stream ends the body; the response itself is closed
                        // afterwards by ResponseAndDispose.
                        output.Close();
                    }

                    // ResponseTime runs from the petition's creation to the end of the write, so
                    // it includes parsing, handler and write time.
                    result.ResponseTime = DateTime.UtcNow - petition.CreationDate;
                    // NewConnectionEvent is raised only after the reply reached the stream; a
                    // failed write skips it.
                    this.LaunchNewConnectionPetition(this, device, GetLocator(petition.DeviceSN), petition, result);
                    m_petitionLogFiles?.SafeLogFile(new PetitionLogFile(petition, false, "REPLY"));
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown by an event subscriber, is rewrapped as
                // CommunicationException with the IP, serial, quoted request and the reply text.
                throw new CommunicationException(ex.Message, petition.DeviceIP, petition.DeviceSN, string.Empty, $"{petition.RawUrl.IfNullAndQuoted()} {petition.Body.IfNullAndQuoted()}", result?.Reply, ex);
            }
        }

        /// <summary>
        /// This is the non-MelraVanCloud request path. Unlike MelraVanCloudAnalize, it serialises work
        /// per device through device.IsBusy.
        /// </summary>
        private void CommonAnalize(object context)
        {
            HttpListenerContext hlc = (HttpListenerContext)context;

            RequestInfo request = RequestInfo.FromHttpListenerRequest(hlc.Request, m_deviceCompanyDataLoader);

            HTTPPetitionParser parser = null;
            HTTPPetitionResult result = null;

            HTTPPetition petition = null;

            try
            {
                // Same parsing as MelraVanCloudAnalize, but the RequestInfo is built before the
                // try from the same loader.
                parser = CreateParser(request);

                petition = parser.Petition;

                bool canProcess = petition.CanProcess;

                if (!canProcess)
                {
                    // The finally below still runs after this return and disposes the parser.
                    hlc.Response.Close();
                    return;
                }

                if (String.IsNullOrEmpty(petition.DeviceSN))
                {
                    throw new BadDataReceivedException(petition.DeviceIP, petition.RawUrl.IfNullAndQuoted() + " " + petition.Body.IfNullAndQuoted());
                }

                Device device;

                try
                {
                    device = m_terminals.GetDevice(petition);
                }
                catch (ArgumentNullException)
                {
                    device = null;
                }

                // Unknown-device handling matches MelraVanCloudAnalize: NewTerminalEvent, then
                // either a 403 or auto-registration.
                if (device == null)
                {
                    this.LaunchNewTerminal(this, new NewDeviceEventArgs(petition.DeviceSN, request.RemoteEndPoint?.Address));
                    if (!m_acceptUnknownConnections)
                    {
                        this.CommonSendReply(null, HTTPPetitionResult.Forbidden(petition), hlc, HttpStatusCode.Forbidden, petition, false);
                    }
                    else
                    {
                        m_terminals.AddDevice(petition.DeviceSN, m_utc, DEVICEISUNKNOWN);
                        device = m_terminals.GetDevice(petition.DeviceSN, DeviceVersionLocator.GetDeviceVersions(petition.DeviceSN)[CommonData.Devices.VersionType.SW].Number);
                    }
                }
                if ((device != null) && device.PushEnabled)
                {
                    // A device that CanProcess refuses gets a plain Ok reply. Passing
                    // device.IsBusy tells CommonSendReply whether the flag was already set by
                    // another request, so it is not cleared here.
                    if (!device.CanProcess(petition))
                    {
                        this.CommonSendReply(device, HTTPPetitionResult.Ok(petition), hlc, HttpStatusCode.OK, petition, device.IsBusy);
                    }
                    else
                    {
                        // Set before the handler runs; CommonSendReply in the finally clears it
                        // because deviceIsBusy is false there, so the flag lasts for one Handle
                        // call and its reply.
                        device.IsBusy = true;
                        // Creates a handler.
                        var pusher = device.Handler;

                        if (pusher != null)
                        {
                            try
                            {
                                // Adds event handlers, so the handler can talk to the bS+ server.
                                RegisterEventHandlers(pusher);

                                // On success the result carries the reply text and the command ids
                                // that the finally removes from the queue.
                                result = pusher.Handle(petition);

                                device.UpdateInfo();

                                result.GetLogData(petition)?.ForEach((LogData logData) => this.LaunchNewError(this, logData));
                            }
                            catch (Exception ex)
                            {
                                // A failed Handle becomes a NotImplemented result, written in the
                                // finally, and the exception is rethrown to the outer catch.
                                result = HTTPPetitionResult.Error("OK", ex, HttpStatusCode.NotImplemented, petition);
                                throw;
                            }
                            finally
                            {
                                DeregisterEventHandlers(pusher);
                                this.CommonSendReply(device, result, hlc, HttpStatusCode.OK, petition, false);
                            }
                        }
                        else
                        {
                            throw new NoHandlerImplementedException();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                /*Busines logic of command sending*/
                ProcessAnalizeError(ex, request, petition);
            }
            finally
            {
                // Closes the response and disposes the parser, which may be null; a non-null
                // result is logged, stripped of its sent command ids and disposed.
                hlc.Response.Close();
                parser?.Dispose();
                if (result != null)
                {
                    m_petitionLogFiles?.SafeLogFile(new PetitionLogFile(petition, false));
                    // Here queued commands are removed whenever the result lists sent ids, without
                    // checking delivery as the MelraVanCloud path does.
                    if (result.CommandIdsSent != null && result.CommandIdsSent.Any())
                    {
                        // Counts go to the console before and after removal, e.g. 4 commands
                        // listed and 4 removed.
                        System.Console.WriteLine($"{result.CommandIdsSent.Count} commands to removed");
                        int sent = CommonData.PushSDK.CommandsToSendLocator.RemoveSentCommands(result.DeviceSN, result.CommandIdsSent);
                        System.Console.WriteLine($"{sent} commands removed");
                    }
                    result.Dispose();
                }
            }
        }

        /// <summary>
        /// Puts the resulting data in the HTTP response to the terminal
        /// </summary>
        /// <param name="device"> Device to whom reply data is to be sent in response of it&#39;s earlier connection </param>
        /// <param name="result"> Data to be sent </param>
        /// <param name="hlc"> Task that launched the http response </param>
        private void CommonSendReply(Device device, HTTPPetitionResult result, HttpListenerContext hlc, HttpStatusCode statusCode, HTTPPetition petition, bool deviceIsBusy)
        {
            // Same write sequence as MelraVanCloudSendReply, without ResponseTime; a null result
            // throws inside the try and surfaces as CommunicationException.
            try
            {
                /*io chk: nel doc di ADMS viene detto che la risposta puo' avere HEADER e CONTENT separati
                 *esempio: DATA UPDATE... \nCONTENT
                 */
                if (!String.IsNullOrEmpty(result.Reply) && hlc.Response.OutputStream.CanWrite)
                {
                    m_petitionLogFiles?.SafeLogFile(new PetitionLogFile(petition, true, "REPLY"));

                    this.PrepareResponse(device, petition, result, statusCode, hlc);
                    using (Stream output = hlc.Response.OutputStream)
                    {
                        byte[] buffer = result.ToByteArray(null);
                        hlc.Response.ContentLength64 = buffer.Length;
                        output.Write(buffer, 0, buffer.Length);
                        output.Flush();
                        output.Close();
                    }

                    this.LaunchNewConnectionPetition(this, device, GetLocator(petition.DeviceSN), petition, result);
                    m_petitionLogFiles?.SafeLogFile(new PetitionLogFile(petition, false, "REPLY"));
                }
            }
            catch (Exception ex)
            {
                throw new CommunicationException(ex.Message, petition.DeviceIP, petition.DeviceSN, string.Empty, $"{petition.RawUrl.IfNullAndQuoted()} {petition.Body.IfNullAndQuoted()}", result?.Reply, ex);
            }
            finally
            {
                // The busy flag is cleared even when the write failed, unless the caller reported
                // the device as already busy, as the CanProcess-refused path does, so another
                // request's flag survives.
                if (device != null && !deviceIsBusy)
                {
                    device.IsBusy = false;
                }
            }
        }
        #endregion Http connections analize

        #region Http Petition Parsing

        /// <summary>
        /// Builds the RequestInfo from the raw request and the company-data loader; the caller
        /// checks HasErrors on the result.
        /// </summary>
        private RequestInfo ParseRequestInfo(HttpListenerContext hlc)
        {
            RequestInfo request = RequestInfo.FromHttpListenerRequest(hlc.Request, m_deviceCompanyDataLoader);
            return request;
        }

        private HTTPPetitionParser CreateParser(RequestInfo request)
        {
            HTTPPetitionParser parser;
            // MelraVanCloud takes the company log list from the loader only when local device-log
            // settings are enabled; otherwise it passes the per-company delegate.
            if (Software != SoftwareType.MelraVanCloud || CommonData.ConditionalBehaviours.MelraVanCloud.UseDeviceLogLocalSettings)
            {
                // Invoke is null-conditional, so a missing loader passes a null company list to
                // the parser.
                parser = new HTTPPetitionParser(m_petitionLogFiles, request, m_companiesDeviceLogsEnabledLoader?.Invoke());
            }
            else
            {
                parser = new HTTPPetitionParser(m_petitionLogFiles, request, m_companiesDeviceLogsEnabled);
            }
            return parser;
        }

        /// <summary>
        /// Order: encoding, content type, then headers; every header now on the response is copied
        /// into result.ResponseHeaders and its cookies into ResponseCookies, so the result records
        /// what was sent.
        /// </summary>
        private void PrepareResponse(Device device, HTTPPetition petition, HTTPPetitionResult result, HttpStatusCode statusCode, HttpListenerContext hlc)
        {
            hlc.Response.ContentEncoding = GetResponseEncoding(device, petition, result);
            this.SetResponseContentType(petition, hlc);

            this.SetResponseHeaders(device, petition, result, hlc);

            // The copy includes the Server header and, for non-gDMS devices, Accept-Ranges and
            // Content-Length added just above.
            hlc.Response.Headers.AllKeys.ForEach((string key) => result.ResponseHeaders.Add(key, hlc.Response.Headers[key]));

            result.ResponseCookies.Add(hlc.Response.Cookies);

            // The status comes from result, so a reply built by HTTPPetitionResult.Error is sent
            // with the code given there, e.g. NotImplemented, whatever status the caller passed.
            hlc.Response.StatusCode = (int)result.StatusCode;
            hlc.Response.StatusDescription = result.StatusDescription;
        }

        /// <summary>
        /// Only gDMS devices asking on the CDATARequest path get application/push; every other path
        /// and device type gets text/plain.
        /// </summary>
        private void SetResponseContentType(HTTPPetition petition, HttpListenerContext hlc)
        {
            switch (petition.DeviceMode)
            {
                case CommonData.Devices.DeviceType.gDMS:
                    switch (petition.Path)
                    {
                        case CommonData.PushSDK.LocalPath.CDATARequest:
                            hlc.Response.ContentType = "application/push";
                            break;
                        case CommonData.PushSDK.LocalPath.GetRequest:
                        case CommonData.PushSDK.LocalPath.InfoRequest:
                        case CommonData.PushSDK.LocalPath.CDATAResult:
                        case CommonData.PushSDK.LocalPath.INFOResult:
                        case CommonData.PushSDK.LocalPath.GetResult:
                        case CommonData.PushSDK.LocalPath.POSTResult:
                        default:
                            hlc.Response.ContentType = "text/plain";
                            break;
                    }
                    break;
                case CommonData.Devices.DeviceType.Ingresstar:
                case CommonData.Devices.DeviceType.MelraVan:
                default:
                    hlc.Response.ContentType = "text/plain";
                    break;
            }
        }

        /// <summary>
        /// gDMS devices get a Date header from HttpProtocolConstants; others get Accept-Ranges:
        /// bytes and an explicit Content-Length from a second serialisation of the result, e.g.
        /// "12" for a 12-byte reply.
        /// </summary>
        private void SetResponseHeaders(Device device, HTTPPetition petition, HTTPPetitionResult result, HttpListenerContext hlc)
        {
            hlc.Response.AddHeader("Server", "cx1193719-b");

            switch (petition.DeviceMode)
            {
                case CommonData.Devices.DeviceType.gDMS:
                    hlc.Response.AddHeader("Date", HttpProtocolConstants.Date);
                    break;
                case CommonData.Devices.DeviceType.Ingresstar:
                case CommonData.Devices.DeviceType.MelraVan:
                default:
                    hlc.Response.AddHeader("Accept-Ranges", "bytes");
                    hlc.Response.AddHeader("Content-Length", result.ToByteArray(null).Length.ToString());
                    break;
            }
        }

        /// <summary>
        /// Echoes the petition's encoding: both the response and the result use the encoding the
        /// terminal's request arrived in.
        /// </summary>
        private Encoding GetResponseEncoding(Device device, HTTPPetition petition, HTTPPetitionResult result)
        {
            result.ResponseEncoding = petition.PetitionEncoding;
            return petition.PetitionEncoding;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised with IsListening on each successful start and each stop.
        /// </summary>
        public event InitializationSuccess InitializationSuccessEvent;

        /// <summary>
        /// Raised after a reply is written, and only for petitions whose MustLog is set.
        /// </summary>
        public event Delegates.NewConnection NewConnectionEvent;
        public event Delegates.NewPunch NewPunchEvent;
        public event Delegates.NewOperation NewOperationEvent;
        public event Delegates.NewPhoto NewPhotoEvent;
        public event Delegates.NewEmployee NewEmployeeEvent;
        public event Delegates.NewFingerprint NewFingerprintEvent;
        public event Delegates.NewBiometry NewBiometryEvent;
        public event Delegates.NewConfiguration NewConfigurationEvent;
        public event Delegates.NewDevice NewTerminalEvent;
        /// <summary>
        /// Receives both LogData and ExceptionData objects, since the error argument passed through
        /// LaunchNewError is typed object.
        /// </summary>
        public event Delegates.NewErrorOcurred NewErrorOcurredEvent;
        public event Delegates.NewGetRequest GetRequestEvent;

        /// <summary>
        /// Relays the DeviceHandler's protocol events, subscribed in CreateListener.
        /// </summary>
        public event Delegates.NewPushProtocol NewPushProtocolEvent;

        public event Delegates.NewOption DeviceConfiguration;

        public event Delegates.NewEmployeePhoto NewEmployeePhotoEvent;
        public event Delegates.NewEmployeeFace NewEmployeeFaceEvent;

        public event Delegates.NewOption NewDeviceConfigurationEvent;

        #endregion

        #region Listener private Events

        /// <summary>
        /// Takes trace id, device and company text from the petition when one was parsed, else from
        /// the request, else empty strings, so an error before parsing still reports what the
        /// request knew.
        /// </summary>
        private void ProcessAnalizeError(Exception exception, RequestInfo request, HTTPPetition petition)
        {
            var traceableId = petition?.Id?.ToString();
            var deviceInfo = petition?.GetDeviceInfo() ?? request?.GetDeviceInfo() ?? string.Empty;
            // The cast lets either object serve as ICompanyDataJoiner; when both are null the
            // company text is an empty string.
            var companyInfo = (petition ?? (CommonData.ICompanyDataJoiner)request)?.GetCompanyInfo() ?? string.Empty;
            ExceptionData exceptionInfo;
            try
            {
                // All three cases configure and query the provider the same way; the pattern only
                // fixes the static type passed to GetExceptionInfo, which can select a different
                // overload.
                switch (exception)
                {
                    case WatchdogException ex:
                        m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), traceableId, companyInfo, deviceInfo));
                        exceptionInfo = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(ProcessAnalizeError), ex);
                        break;
                    case CommunicationException ex:
                        m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), traceableId, companyInfo, deviceInfo));
                        exceptionInfo = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(ProcessAnalizeError), ex);
                        break;
                    default:
                        m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), traceableId, companyInfo, deviceInfo));
                        exceptionInfo = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(ProcessAnalizeError), exception);
                        break;
                }
            }
            catch (Exception)
            {
                // A provider failure suppresses the report instead of escaping from the caller's
                // catch block.
                exceptionInfo = null;
            }

            if (exceptionInfo != null)
            {
                this.LaunchNewError(this, exceptionInfo);
            }
        }

        /// <summary>
        /// Every subscription here has a matching removal in DeregisterEventHandlers; an entry
        /// added to one list and not the other would keep forwarding after the request or never be
        /// attached.
        /// </summary>
        private void RegisterEventHandlers(IPushSDKHandler handler)
        {
            handler.NewErrorOcurredEvent += LaunchNewError;
            handler.NewPunchEvent += PushHandler_PunchEventHandler;
            handler.NewOperationEvent += PushHandler_OperationEventHandler;
            handler.NewConfigurationEvent += PushHandler_ConfigEventHandler;
            handler.NewFingerprintEvent += PushHandler_FingerprintEventHandler;
            handler.NewBiometryEvent += PushHandler_BiometryEventHandler;
            handler.NewPhotoEvent += PushHandler_PhotoEventHandler;
            handler.NewEmployeeEvent += PushHandler_UserEventHandler;
            handler.GetRequestEvent += PushHandler_GetRequestCommunication;
            handler.EmployeePhotoEvent += PushHandler_EmployeePhotoEvent;
            handler.EmployeeFaceEvent += PushHandler_EmployeeFaceEvent;
        }

        private void DeregisterEventHandlers(IPushSDKHandler handler)
        {
            handler.NewErrorOcurredEvent -= LaunchNewError;
            handler.NewPunchEvent -= PushHandler_PunchEventHandler;
            handler.NewOperationEvent -= PushHandler_OperationEventHandler;
            handler.NewConfigurationEvent -= PushHandler_ConfigEventHandler;
            handler.NewFingerprintEvent -= PushHandler_FingerprintEventHandler;
            handler.NewBiometryEvent -= PushHandler_BiometryEventHandler;
            handler.NewPhotoEvent -= PushHandler_PhotoEventHandler;
            handler.NewEmployeeEvent -= PushHandler_UserEventHandler;
            handler.GetRequestEvent -= PushHandler_GetRequestCommunication;
            handler.EmployeePhotoEvent -= PushHandler_EmployeePhotoEvent;
            handler.EmployeeFaceEvent -= PushHandler_EmployeeFaceEvent;
        }

        /// <summary>
        /// Gets a representation of the remote node.
        /// </summary>
        /// <returns> IP address of the device connecting, as a string. </returns>
        private String GetIpFromSocket(System.Net.Sockets.Socket socket)
        {
            IPEndPoint remoteEndPoint = (IPEndPoint)socket.RemoteEndPoint;
            return remoteEndPoint.Address.ToString();
        }

        /// <summary>
        /// Passes false to GetLocator; the locator found is carried in NewConnectionEventArgs.
        /// </summary>
        private DeviceLocator GetLocator(string serial)
        {
            DeviceLocator locator = DeviceLocator.GetLocator(serial, false);
            return locator;
        }

        /// <summary>
        /// Punch events keep the handler as sender; the other relays below pass this listener as
        /// sender instead.
        /// </summary>
        private void PushHandler_PunchEventHandler(object sender, PushSDKArgs<Punch> args)
        {
            this.LaunchNewPunch(sender, args);
        }

        private void PushHandler_OperationEventHandler(object sender, PushSDKArgs<Operation> args)
        {
            this.LaunchNewOperation(this, args);
        }

        private void PushHandler_UserEventHandler(object sender, PushSDKArgs<Employee> args)
        {
            this.LaunchNewUser(this, args);
        }

        private void PushHandler_ConfigEventHandler(object sender, NewConfigurationEventArgs args)
        {
            this.LaunchNewConfig(this, args);
        }

        /// <summary>
        /// Each fingerprint is cloned and stamped with the device's BiokeyVersion, so the objects
        /// in the handler's arguments stay unchanged; the new args carry the device's serial and an
        /// empty second field.
        /// </summary>
        private void PushHandler_FingerprintEventHandler(object sender, PushSDKArgs<Fingerprint> args)
        {
            Device device = m_terminals.GetDevice(args.DeviceSN);
            List<Fingerprint> fingerprints = new List<Fingerprint>();
            foreach (Fingerprint fingerprint in args.Data)
            {
                Fingerprint adaptedFingerprint = fingerprint.AsCloned();
                adaptedFingerprint.BiokeyVersion = device.BiokeyVersion;
                fingerprints.Add(adaptedFingerprint);
            }

            this.LaunchNewFingerprint(this, PushSDKArgs<Fingerprint>.CreateArgs(device.DeviceSN, string.Empty, fingerprints));
        }

        /// <summary>
        /// Rebuilds the args with the serial of the looked-up device and an empty second field,
        /// passing the data list through.
        /// </summary>
        private void PushHandler_BiometryEventHandler(object sender, PushSDKArgs<UnifiedBioData> args)
        {
            Device device = m_terminals.GetDevice(args.DeviceSN);

            this.LaunchNewBiometry(this, PushSDKArgs<UnifiedBioData>.CreateArgs(device.DeviceSN, string.Empty, args.Data));
        }

        private void PushHandler_PhotoEventHandler(object sender, PushSDKArgs<Photo> args)
        {
            this.LaunchNewPhoto(this, args);
        }

        private void PushHandler_GetRequestCommunication(object sender, PushSDKArgs<DeviceStatus> args)
        {
            this.LaunchNewGetRequestCommunication(this, args);
        }

        private void PushHandler_DeviceConfig(object sender, OptionsEventArgs args)
        {

        }

        private void PushHandler_EmployeePhotoEvent(object sender, PushSDKArgs<EmployeePhoto> args)
        {
            this.LaunchEmployeePhoto(this, args);
        }

        private void PushHandler_EmployeeFaceEvent(object sender, PushSDKArgs<Face> args)
        {
            this.LaunchEmployeeFace(this, args);
        }

        #endregion Listener private Events

        #region Communication Public members

        /// <summary>
        /// criteria receives the looked-up device, which may be null; both callers below read their
        /// locators by serial instead.
        /// </summary>
        private TData GetDeviceData<TData>(string deviceSN, Func<Device, TData> criteria)
        {
            var device = m_terminals.GetDevice(deviceSN);
            return criteria(device);
        }

        /// <summary>
        /// Gets a handler representative information about the device.
        /// </summary>
        /// <param name="deviceSN"> Serial number of the device in the ADMS push sdk communication </param>
        /// <returns> Communication object representative of the terminal. </returns>
        public DeviceStatus GetDeviceStatus(string deviceSN, bool loadOptions = false, bool loadVersions = false)
        {
            // The status comes from DeviceStatusLocator; when neither options nor versions are
            // asked for it is returned as stored, not cloned.
            DeviceStatus  deviceStatus= DeviceStatusLocator.GetDeviceStatus(deviceSN);

            if (loadOptions || loadVersions)
            {
                // Under the lock the status is cloned before options or versions are added, so the
                // stored status is not modified; a null status stays null.
                lock (m_deviceCollectionsLock)
                {
                    deviceStatus = deviceStatus?.AsCloned();
                    if (loadOptions)
                    {
                        try
                        {
                            deviceStatus?.AddOptions(this.GetDeviceOptions(deviceSN));
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                    if (loadVersions)
                    {
                        try
                        {
                            deviceStatus?.AddVersions(this.GetDeviceVersions(deviceSN));
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                }
            }
            return deviceStatus;
        }

        public Options GetDeviceOptions(string deviceSN)
        {
            // Clones the stored options, keeps the Relevant(true) ones and filters out the
            // Versions and BioVersions categories, which GetDeviceVersions supplies separately; no
            // stored options gives null.
            Options options = this.GetDeviceData<Options>(deviceSN, device => {
                              Options processOptions = OptionsLocator.GetOptions(deviceSN)?.AsCloned().Relevant(true);
                              Options optionsWithoutVersions = processOptions?.GetOptions(processOptions?.GetOptions(OptionsExtensions.CategoriesExcept(OptionCategory.Versions, OptionCategory.BioVersions)));
                              return optionsWithoutVersions;
                          });
            return options;
        }

        public DeviceVersion GetDeviceVersions(string deviceSN)
        {
            // Returns a clone of the stored versions, or null when none are stored for the serial.
            DeviceVersion version = this.GetDeviceData(deviceSN, device => DeviceVersionLocator.GetDeviceVersions(deviceSN)?.AsCloned());
            return version;
        }

        private void bwPushProtocolEventHandler(object sender, NewPushProtocolEventArgs args)
        {
            this.LaunchNewPushProtocol(this, args);
        }

        #endregion

        #region Event Launchers

        private void LaunchInitializationSuccess()
        {
            InitializationSuccessEvent?.Invoke(this, this.IsListening);
        }

        /// <summary>
        /// MustLog petitions raise NewConnectionEvent; others are only logged, and only with
        /// DebugResponses on: as the raw response when DebugRequests is also on, otherwise as raw
        /// data.
        /// </summary>
        public void LaunchNewConnectionPetition(object sender, Device device, DeviceLocator locator, HTTPPetition petition, HTTPPetitionResult petitionResult)
        {
            if (petition.MustLog)
            {
                // Returning early avoids building the event arguments when nobody subscribes.
                if (NewConnectionEvent == null)
                {
                    return;
                }
                NewConnectionEventArgs newConnectionArgs = new NewConnectionEventArgs(Software, petition, device, locator, petitionResult);

                NewConnectionEvent(sender, newConnectionArgs);
            }
            else
            {
                // Log the information
                if (CommonData.ConditionalBehaviours.MelraVanCloud.DebugResponses)
                {
                    NewConnectionEventArgs newConnectionArgs = new NewConnectionEventArgs(Software, petition, device, locator, petitionResult);
                    if (CommonData.ConditionalBehaviours.MelraVanCloud.DebugRequests)
                    {
                        LogExtensions.LogInfo(newConnectionArgs.GetResponseRaw(false, false).HighlightedFull());
                    }
                    else
                    {
                        LogExtensions.LogInfo(newConnectionArgs.GetRawData(false, false));
                    }
                }
            }
        }

        /// <summary>
        /// Each launcher invokes its event with ?., so an event without subscribers does nothing; a
        /// subscriber's exception propagates to whoever raised the event.
        /// </summary>
        public void LaunchEmployeeFace(object sender, PushSDKArgs<Face> args)
        {
            this.NewEmployeeFaceEvent?.Invoke(sender, args);
        }

        public void LaunchNewPunch(object sender, PushSDKArgs<Punch> args)
        {
            this.NewPunchEvent?.Invoke(sender, args);
        }

        public void LaunchNewOperation(object sender, PushSDKArgs<Operation> args)
        {
            this.NewOperationEvent?.Invoke(sender, args);
        }

        public void LaunchNewUser(object sender, PushSDKArgs<Employee> args)
        {
            NewEmployeeEvent?.Invoke(sender, args);
        }

        public void LaunchNewConfig(object sender, NewConfigurationEventArgs args)
        {
            NewConfigurationEvent?.Invoke(sender, args);
        }

        public void LaunchNewFingerprint(object sender, PushSDKArgs<Fingerprint> args)
        {
            this.NewFingerprintEvent?.Invoke(sender, args);
        }

        public void LaunchNewBiometry(object sender, PushSDKArgs<UnifiedBioData> args)
        {
            this.NewBiometryEvent?.Invoke(sender, args);
        }

        public void LaunchNewTerminal(object sender, NewDeviceEventArgs args)
        {
            this.NewTerminalEvent?.Invoke(sender, args);
        }

        /// <summary>
        /// error is typed object because both LogData and ExceptionData are raised through it.
        /// </summary>
        public void LaunchNewError(object sender, object error)
        {
            this.NewErrorOcurredEvent?.Invoke(sender, error);
        }

        public void LaunchNewPhoto(object sender, PushSDKArgs<Photo> args)
        {
            this.NewPhotoEvent?.Invoke(sender, args);
        }

        public void LaunchNewGetRequestCommunication(object sender, PushSDKArgs<DeviceStatus> args)
        {
            this.GetRequestEvent?.Invoke(sender, args);
        }

        public void LaunchNewPushProtocol(object sender, NewPushProtocolEventArgs args)
        {
            this.NewPushProtocolEvent?.Invoke(sender, args);
        }

        public void LaunchDeviceConfig(object sender, OptionsEventArgs args)
        {
            this.DeviceConfiguration?.Invoke(sender, args);
        }

        public void LaunchEmployeePhoto(object sender, PushSDKArgs<EmployeePhoto> args)
        {
            this.NewEmployeePhotoEvent?.Invoke(sender, args);
        }
        #endregion

        #region Commands to Push

        /// <summary>
        /// Does nothing when the device or its handler is missing, or when the handler's current
        /// UTC/DST for the same connection type already equals the requested value; only a
        /// difference is sent.
        /// </summary>
        public void SetUtc(CommonData.PushSDK.OperationTypeData.Utc utc, string serialSN)
        {
            Device device = m_terminals.GetDevice(serialSN);
            if (device == null)
            {
                return;
            }
            IPushSDKHandler handler = device.Handler;
            if (handler == null)
            {
                return;
            }
            CommonData.PushSDK.OperationTypeData.Utc currentUtc = handler.AsUtcDST(utc.ConnectionType);
            bool utcIsDifferent = !currentUtc.Equals(utc);
            if (!utcIsDifferent)
            {
                return;
            }
            handler.SetUtcDST(utc);
        }

        /// <summary>
        /// A device whose DeviceSN is empty counts as not found; a present device with no handler
        /// makes the order a no-op.
        /// </summary>
        public void SendOrder(DeviceOrder order, string serialSN)
        {
            Device device = m_terminals.GetDevice(serialSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(serialSN);
            }
            var pusher = device.Handler;
            pusher?.SendOrder(order, serialSN);
        }

        /// <summary>
        /// Gets a device given its serial number.
        /// </summary>
        /// <param name="deviceSN"> Serial number of device to be found. </param>
        /// <returns> Device found or NULL if the device has not connected in the session. </returns>
        public Device GetDevice(string deviceSN)
        {
            return m_terminals.GetDevice(deviceSN);
        }

        /// <summary>
        /// Adds a new device to the listener, that is, pre-configures a device under the new SDK
        /// </summary>
        /// <param name="newDevice"> Device to be added given as a DTO </param>
        public void AddDevice(DeviceInfo newDevice)
        {
            m_terminals.AddOrUpdateDevice(newDevice);
        }

        public void AddDevice(string deviceSN)
        {
            m_terminals.AddOrUpdateDevice(deviceSN);
        }

        public void DeleteDevice(string deviceSN)
        {
            // true is passed to RemoveDevice here and in RemoveDevice below, so both public
            // methods behave the same.
            m_terminals.RemoveDevice(deviceSN, true);
        }

        /// <summary>
        /// TRUE if the devices not yet inserted in the database must be accepted by the listener
        /// </summary>
        public bool AcceptUnknownConnections
        {
            // Read on every unknown-device request, so a change applies from the next request.
            get
            {
                return m_acceptUnknownConnections;
            }
            set
            {
                m_acceptUnknownConnections = value;
            }
        }

        /// <summary>
        /// Switches terminal to push or default mode which is ADMS over the standard TCP connection
        /// </summary>
        /// <param name="pushEnabled"> FALSE to enable legacy behaviours, blocking communications on the new SDP listener </param>
        public void EnableDevicePushMode(string deviceSN, bool pushEnabled)
        {
            // The serial must be known: the result of GetDevice is dereferenced with no check.
            m_terminals.GetDevice(deviceSN).PushEnabled = pushEnabled;
        }

        /// <summary>
        /// Sends new employee data to a device. This method is used to save employee data
        /// information in bS+, to save an employee fingerprint use
        /// UpdateDeviceWithFingerprint.
        ///</summary>
        ///
        /// <param name="employeeInfo">  Employee data to be saved </param>
        /// <param name="deviceSN"> Device serial number to where the data is going to be sent. </param>
        public void UpdateDeviceWithEmployee(Employee employeeInfo, string deviceSN)
        {
            // An empty DeviceSN means not found; a present device without a handler makes the call
            // a no-op.
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }

            var pusher = device.Handler;

            pusher?.UpdateEmployeeData(employeeInfo, deviceSN);
        }

        /// <summary>
        /// Sends fingerprint to a given device. The finger must be obtained from GetFingerFromDevice()
        /// method
        ///</summary>
        ///
        /// <param name="finger">  Finger data with the right format obtained
        /// from GetFingerFromDevice(). could be cloned too </param>
        /// <param name="deviceSN"> Device serial number where fingerprint is going
        /// to be updated.</param>
        public void UpdateDeviceWithFingerprint(Fingerprint finger, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }

            // Compatibility is checked before the handler is consulted, so a mismatched
            // fingerprint throws even for a device without a handler; the message shows both
            // biokey versions.
            if (!device.IsCompatibleWith(finger))
            {
                throw new InvalidBiokeyVersionException(String.Format(Texts.ErrorMessages.InvalidBiokeyVersion, device.BiokeyVersion, finger.BiokeyVersion), finger);
            }

            var pusher = device.Handler;
            if (pusher != null)
            {
                // Bio-data devices receive the fingerprint converted to UnifiedBioData; others
                // take it in its own format.
                if(device.SupportsBioData)
                {
                    UnifiedBioData bioData = finger.AdaptTo<UnifiedBioData>();
                    pusher.UpdateBiometryData(bioData, deviceSN);
                }
                else
                {
                    pusher.UpdateFingerprintData(finger, deviceSN);
                }
            }
        }

        /// <summary>
        /// Sends a face to a given device. The face bust be obtained from
        /// GetFaceFromDevice()
        /// method</summary>
        ///
        /// <param name="face">  Face data with the right format obtained
        /// from GetFaceFromDevice(). could be cloned too </param>
        /// <param name="deviceSN"> Device serial number where face is going
        /// to be updated.</param>
        public void UpdateDeviceWithFace(Face face, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }

            // The out value supplies the device's version for the error message instead of
            // device.BiokeyVersion.
            if (!device.IsCompatibleWith(face, out string deviceBioKeyVersion))
            {
                throw new InvalidBiokeyVersionException(String.Format(Texts.ErrorMessages.InvalidBiokeyVersion, deviceBioKeyVersion, face.BiokeyVersion), face);
            }

            var pusher = device.Handler;
            if (pusher != null)
            {
                if(device.SupportsBioData)
                {
                    UnifiedBioData bioData = face.AdaptTo<UnifiedBioData>();
                    pusher.UpdateBiometryData(bioData, deviceSN);
                }
                else
                {
                    pusher.UpdateFaceData(face, deviceSN);
                }
            }
        }

        /// <summary>
        /// Sends a biometry to a given device. The biometry must be obtained from
        /// bS+ biometry mdb.
        /// </summary>
        /// <param name="biometry">  Biometry data with the right format obtained
        /// from bS+ biometry mdb. Could be cloned too </param>
        /// <param name="deviceSN"> Device serial number where biometry is going
        /// to be updated.</param>
        public void UpdateDeviceWithBiometry(UnifiedBioData biometry, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }

            // An incompatible biometry is skipped without an error here, while an incompatible
            // fingerprint or face throws.
            if (!device.IsCompatibleWith(biometry))
            {
                // The device is not compatible with such biometry format
                return;
            }

            var pusher = device.Handler;

            if (pusher != null)
            {
                if(device.SupportsBioData)
                {
                    pusher.UpdateBiometryData(biometry, deviceSN);
                }
                else
                {
                    // Without bio-data support only Fingerprint and Face are converted and sent;
                    // any other BioType is ignored.
                    switch (biometry.BioType)
                    {
                        case D.Fingerprint:
                            Fingerprint fingerprint = biometry.AdaptTo<Fingerprint>();
                            pusher.UpdateFingerprintData(fingerprint, deviceSN);
                            break;
                        case D.Face:
                            Face face = biometry.AdaptTo<Face>();
                            pusher.UpdateFaceData(face, deviceSN);
                            break;
                    }
                }
            }
        }

        public void UpdateDevicesWithEmployee(Dictionary<Employee, List<string>> updateData)
        {
            // A null dictionary throws; null or empty device lists and unknown serials are
            // skipped, so one call can send several employees to several devices.
            if (updateData == null){
                throw new ArgumentNullException(nameof(updateData), Texts.ErrorMessages.UpdateEmployeeDeviceEmptyDictionary);
            }

            foreach (var employeesToDevices in updateData)
            {
                if (employeesToDevices.Value != null && employeesToDevices.Value.Count > 0)
                {
                    for (int i = 0; i < employeesToDevices.Value.Count; ++i)
                    {
                        var device = m_terminals.GetDevice(employeesToDevices.Value[i]);
                        if (device != null)
                        {
                            var pusher = device.Handler;
                            pusher?.UpdateEmployeeData(employeesToDevices.Key, employeesToDevices.Value[i]);
                        }
                    }
                }
            }
        }

        public void UpdateTimezone(string deviceSN, string timezoneId, string timeZone, string mode)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            // From here on the handler is called directly, so the device must have one.
            device.Handler.UpdateTimezone(timezoneId, timeZone, mode, deviceSN);
        }

        public void UpdateDeviceOption(string deviceSN, Option option)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.UpdateDeviceOption(option, deviceSN);
        }

        public void UpdateSMSData(string deviceSN, string message, string tag, string msgID, string minutes, string startTime)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.UpdateSMSData(message, tag, msgID, minutes, startTime, deviceSN);
        }

        public void UpdateEmployeeSMS(string deviceSN, string employeeID, string message, string tag, string msgID, string minutes, string startTime)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.UpdateEmployeeSMS(employeeID, message, tag, msgID, minutes, startTime, deviceSN);
        }

        public void UpdateEmployeePhoto(EmployeePhoto photo, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.UpdateEmployeePhoto(photo, deviceSN);
        }

        public void UpdateEventPicture(string deviceSN, string eventID, string size, string image)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.UpdateEventPicture(eventID, size, image, deviceSN);
        }

        public void UpdateEventCode(Event eventToUpdate, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.UpdateEvent(eventToUpdate, deviceSN);
        }

        public void UpdateGroupTimezone(string deviceSN, GroupTimeZone groupTZ)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.UpdateGroupTimezone(groupTZ, deviceSN);
        }

        public void UpdateHolidayTimeZone(string deviceSN, string holidayNumber, string startTime, string endTime, string timeZone)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.UpdateHolidayTimezone(holidayNumber, startTime, endTime, timeZone, deviceSN);
        }

        public void UpdateEventPic(string deviceSN, string eventCode, string size, string content)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.UpdateEventPic(eventCode, size, content, deviceSN);
        }

        public void UpdateUnlockGroup(string deviceSN, string groupId, string gp1, string gp2, string gp3, string gp4, string gp5)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.UpdateUnlockGroup(groupId, gp1, gp2, gp3, gp4, gp5, deviceSN);
        }

        public void UpdateemployeeTimeZone(string deviceSN, string employeeId, string tz1, string tz2, string tz3)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.UpdateEmployeeTimeZone(employeeId, tz1, tz2, tz3, deviceSN);
        }

        public void UpdateAccessTimePeriods(AccessTimePeriods accessTimePeriods, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            // These access methods check for a null device rather than an empty serial.
            if (device == null)
            {
                throw new DeviceNotFoundException(deviceSN);
            }

            device.Handler.UpdateAccessTimePeriods(accessTimePeriods, deviceSN);
        }

        public void UpdateAccessGroups(AccessGroups accessGroups, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (device == null)
            {
                throw new DeviceNotFoundException(deviceSN);
            }

            device.Handler.UpdateAccessGroups(accessGroups, deviceSN);
        }

        public void UpdateAccessHolidays(AccessHolidays accessHolidays, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (device == null)
            {
                throw new DeviceNotFoundException(deviceSN);
            }

            device.Handler.UpdateAccessHolidays(accessHolidays, deviceSN);
        }

        public void UpdateShortcutKey(SimpleFunctionKeyConfig functionKey, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.UpdateShorcutKey(functionKey, deviceSN);
        }

        public void DeleteDeviceLog(string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (device != null)
            {
                var pusher = device.Handler;
                if (pusher != null)
                {
                    // Only raises a flag on the handler; nothing is sent from here, and an unknown
                    // device or missing handler is ignored.
                    pusher.DeleteLogData = true;
                }
            }
        }

        public void DeleteDeviceEmployeeData(string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (device != null)
            {
                var pusher = device.Handler;
                if (pusher != null)
                {
                    pusher.DeleteEmployeeData = true;
                }
            }
        }

        public void DeleteDeviceEmployeeBioData(string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (device != null)
            {
                var pusher = device.Handler;
                if (pusher != null)
                {
                    // Set when the device lacks the MultiBioDataSupport option or does support bio
                    // data; a device with the option but without bio-data support keeps the flag
                    // unchanged.
                    if (!device.HasOption(OptionType.MultiBioDataSupport) || device.SupportsBioData)
                    {
                        pusher.DeleteEmployeeBioData = true;
                    }
                }
            }
        }

        public void DeleteEmployeeFromDevice(DeletedEmployee employee, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            var pusher = device.Handler;
            pusher?.DeleteEmployee(employee, deviceSN);
        }

        public void DeleteFingerprintFromDevice(DeletedFingerprint fingerprint, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            var pusher = device.Handler;
            if (pusher != null)
            {
                // Bio-data devices get the deletion as a DeletedBiometry; others receive the
                // fingerprint form.
                if (device.SupportsBioData)
                {
                    DeletedBiometry biometry = fingerprint.AdaptTo<DeletedBiometry>();
                    pusher.DeleteBiometries(biometry, deviceSN);
                }
                else
                {
                    pusher.DeleteFingerprints(fingerprint, deviceSN);
                }
            }
        }

        public void DeleteFaceFromDevice(DeletedFace face, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            var pusher = device.Handler;
            if (pusher != null)
            {
                if (device.SupportsBioData)
                {
                    DeletedBiometry biometry = face.AdaptTo<DeletedBiometry>();
                    pusher.DeleteBiometries(biometry, deviceSN);
                }
                else
                {
                    pusher.DeleteFace(face, deviceSN);
                }
            }
        }

        public void DeleteBiometryFromDevice(DeletedBiometry biometry, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }

            var pusher = device.Handler;

            if (pusher != null)
            {
                // With no versions stored for the serial nothing is deleted, even before bio-data
                // support is checked.
                if (DeviceVersionLocator.GetDeviceVersions(deviceSN) == null)
                {
                    return;
                }

                if(device.SupportsBioData)
                {
                    pusher.DeleteBiometries(biometry, deviceSN);
                }
                else
                {
                    // Same rule as UpdateDeviceWithBiometry: only Fingerprint and Face are
                    // converted; other types are ignored.
                    switch (biometry.BioType)
                    {
                        case D.Fingerprint:
                            DeletedFingerprint finger = biometry.AdaptTo<DeletedFingerprint>();
                            pusher.DeleteFingerprints(finger, deviceSN);
                            break;
                        case D.Face:
                            DeletedFace face = biometry.AdaptTo<DeletedFace>();
                            pusher.DeleteFace(face, deviceSN);
                            break;
                    }
                }
            }
        }

        public void DeleteDevicePhotoData(string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (device != null)
            {
                var pusher = device.Handler;
                if (pusher != null)
                {
                    pusher.DeletePhotoData = true;
                }
            }
        }

        public void RemoveDevice(string deviceSN)
        {
            m_terminals.RemoveDevice(deviceSN, true);
        }

        public void DeleteEmployeePhoto(DeletedEmployeePhoto employeePhoto, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            // This overload forwards a DeletedEmployeePhoto; the one below forwards only the
            // employee id to the handler overload of the same shape.
            device.Handler.DeleteEmployeePhoto(employeePhoto, deviceSN);
        }

        public void DeleteEmployeePhoto(string deviceSN, string employeeID)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.DeleteEmployeePhoto(employeeID, deviceSN);
        }

        public void DeleteEvent(DeletedEvent deletedEvent, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.DeleteEvent(deletedEvent, deviceSN);
        }

        public void DeleteEventPicture(string deviceSN, string eventID)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.DeleteEventPicture(eventID, deviceSN);
        }

        public void DeleteAttendancePhoto(string deviceSN, string userID, string startTime, string endTime, string type)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.DeleteAttendancePhoto(userID, startTime, endTime, type, deviceSN);
        }

        public void DeleteGroupTimeZone(string deviceSN, string groupNumber)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.DeleteGroupTimezone(groupNumber, deviceSN);
        }

        public void DeleteHolidayTimeZone(string deviceSN, string holidayNumber)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.DeleteHolidayTimezone(holidayNumber, deviceSN);
        }

        public void DeleteEventPic(string deviceSN, string eventID)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.DeleteEventPic(eventID, deviceSN);
        }

        public void DeleteUnlockGroup(string deviceSN, string groupId)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.DeleteUnlockGroup(groupId, deviceSN);
        }

        public void DeleteUserTimeZones(string deviceSN, string userId)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.DeleteUserTimeZone(userId, deviceSN);
        }

        public void DeleteSMS(string deviceSN, string uid)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.DeleteSMS(uid, deviceSN);
        }

        public CommonData.Devices.Version ListenerVersion => Server.PushListener;
        /// <summary>
        /// True only while the HttpListener is listening and the current token source is not
        /// cancelled; before the first start both are null and it is false.
        /// </summary>
        public bool IsListening => ((m_httpListener?.IsListening ?? false) && !(m_cancellationTokenSource?.IsCancellationRequested ?? false));

        /// <summary>
        /// Configures a device to stop sending or to continue sending bS+ tasks to devices
        /// </summary>
        /// <param name="value">     The new value to set. driving the Sync function of the legacy system. </param>
        /// <param name="deviceSN">  The Card Node Number (S/N) of the device found associated to a bS+ Location. </param>
        public void Synchronize(SinchronizeDeviceOrder value, string deviceSN)
        {
            // The handler is only checked for presence; the sync flag is written to the device's
            // locator.
            Device device = m_terminals.GetDevice(deviceSN);
            if (device != null)
            {
                var pusher = device.Handler;
                if (pusher != null)
                {
                    device.DeviceLocator.Synchronize.Synchronizing = value.Sync;
                }
            }
        }

        /// <summary>
        /// Sends an order to the device to gather information about an employee
        /// </summary>
        ///
        /// <param name="deviceSN"> Serial number of the device to be queried</param>
        /// <param name="employeeId"> Employee Id to be queried </param>
        public void QueryEmployeeInfo(string deviceSN, string employeeId)
        {
            // Only this query validates its id argument before the serial lookup.
            if (employeeId == null)
            {
                throw new ArgumentNullException(nameof(employeeId));
            }
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.QueryEmployeeData(employeeId, deviceSN);
        }

        /// <summary>
        /// Sends an order to the device to gather information about an employee's fingerprint
        /// </summary>
        ///
        /// <param name="deviceSN"> Serial number of the device to be queried</param>
        /// <param name="employeeId"> Employee Id of the fingerprint </param>
        /// <param name="fingerId"> Finger Id of the fingerprint</param>
        public void QueryEmployeeFingerprint(string deviceSN, string employeeId, string fingerId)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.QueryEmployeeFingerprint(employeeId, fingerId, deviceSN);
        }

        /// <summary>
        /// Request attendance log from the device
        /// </summary>
        ///
        /// <param name="queryPunches"> Table with query parameters</param>
        /// <param name="deviceSN"> Serial number of the device.</param>
        // chk : se mantiene en el core del listener para facilitar cambios futuros.
        public void QueryAttendanceLog(QueryPunches queryPunches, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }

            device.Handler.QueryAttendanceLog(queryPunches, deviceSN);
        }

        public void QueryBiodata(QueryBioData queryBiodata, string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            // The only query that also rejects a null device before using it.
            if (device == null || String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            
            if (device.SupportsBioData)
            {
                device.Handler.QueryBioData(queryBiodata, deviceSN);
            }
            else if (queryBiodata.BioType.IsValuePresent)
            {
                // Without bio-data support a present BioType is mapped: Fingerprint queries the
                // finger, Face the face, and other types throw NotImplementedException; an absent
                // BioType does nothing.
                switch (queryBiodata.BioType.Value)
                {
                    case D.Fingerprint:
                        // The finger id is the text of the hash code of BioNumber's value, or null
                        // when that value is null.
                        device.Handler.QueryEmployeeFingerprint(queryBiodata.EmployeeID.GetValueOrDefault(), queryBiodata.BioNumber.GetValueOrDefault()?.GetHashCode().ToString(), deviceSN);
                        break;
                    case D.Face:
                        device.Handler.QueryEmployeeFace(queryBiodata.EmployeeID.GetValueOrDefault(), deviceSN);
                        break;
                    default:
                        throw new NotImplementedException($"Data query not supported for {queryBiodata.BioType.Value} on biodata unsupported devices.");
                }
            }
        }

        /// <summary>
        /// Request attendance picture for an employee from the device
        /// </summary>
        ///
        /// <param name="deviceSN"> Serial number of the device.</param>
        /// <param name="startTime"> Start of the queried period</param>
        /// <param name="endTime"> End of the queried period</param>
        public void QueryAttendancePhoto(string deviceSN, string startTime, string endTime)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.QueryAttendancePhoto(startTime, endTime, deviceSN);
        }

        public void QueryDeviceInfo(string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.QueryInfo(deviceSN);
        }

        public void QueryWorkCode(string deviceSN, string code)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.QueryWorkcode(code, deviceSN);
        }

        /// <summary>
        /// Requests a command to enroll a given fingerprint id
        /// </summary>
        /// <param name="employeeId"> Biometry owner</param>
        /// <param name="fingerprintId">Biometry identifier</param>
        /// <param name="retry">Enrollment retries before failure</param>
        /// <param name="overwrite">Flag for overwriting the current finger</param>
        public void EnrollEmployeeFingerprint(string deviceSN, string employeeId, string fingerprintId, string retry, string overwrite)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            // Unlike the other methods here, an empty serial is ignored without an exception.
            if (!String.IsNullOrEmpty(device.DeviceSN))
            {
                device.Handler.EnrollEmployeeFingerprint(employeeId, fingerprintId, retry, overwrite, deviceSN);
            }
        }

        public void RebootDevice(string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            // Reboot, check and door opening take no serial on the handler side.
            device.Handler.RebootDevice();
        }

        public void CheckDevice(string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.CheckDevice();
        }

        public void OpenLockDoor(string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.OpenLockDoor();
        }

        public void DeactivateAlarm(string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.DeactivateAlarm(deviceSN);
        }

        public void ReloadDeviceOptions(string deviceSN)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.ReloadOptions(deviceSN);
        }

        public void SetDeviceTransTimes(string deviceSN, string times)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if(String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            // The transmission setters pass only the value to the device's handler.
            device.Handler.SetDeviceTransTimes(times);
        }

        public void SetDeviceTransInterval(string deviceSN, string interval)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if(String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.SetDeviceTransInterval(interval);
        }

        public void SetDeviceTransFlag(string deviceSN, string transFlag)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if(String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.SetDeviceTransFlag(transFlag);
        }

        public void SetDeviceEncryptation(string deviceSN, Boolean encrypt)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if(String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.SetDeviceEncryptation(encrypt);
        }

        public void SetDeviceTransmissionInRealTime(string deviceSN, Boolean realtime)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if(String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.SetDeviceTransmissionInRealTime(realtime);
        }

        public void SetDeviceTransmissionDelay(string deviceSN, int delay)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if(String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.SetDeviceTransmissionDelay(delay);
        }

        public void SetDeviceTransmissionErrorDelay(string deviceSN, int errorDelay)
        {
            Device device = m_terminals.GetDevice(deviceSN);
            if (String.IsNullOrEmpty(device.DeviceSN))
            {
                throw new DeviceNotFoundException(deviceSN);
            }
            device.Handler.SetDeviceTransmissionErrorDelay(errorDelay);
        }

        /// <summary>
        /// Stores the value of the time out to be configured
        /// </summary>
        /// <param name="timeout"> Value in milliseconds to be used on socket.ReceiveTimeout configuration </param>
        public void SetSocketTimeOut(int timeout)
        {
            m_timeout = timeout;
        }

        #endregion Communication Public members

        #region Threading class
        /// <summary>
        /// Used as a parameter in the Listen() function
        /// to provide a customyzed listener.
        /// </summary>
        ///
        /// <remarks>
        /// With the HttpListenerCallbackState m_HttpListener is no longer needed as
        /// a local variable, therefore it can be accessed by the this call in the
        /// BeginGetContext(ListenerCallback, State) method.
        /// </remarks>
        private class HttpListenerCallbackState
        {
            /// <summary>
            /// Created per Listen loop; the listener reference is set once and rejected when null.
            /// </summary>
            private readonly HttpListener m_listener;
            private readonly AutoResetEvent m_listenForNextRequest;

            public HttpListenerCallbackState(HttpListener listener)
            {
                m_listener = listener ?? throw new ArgumentNullException(nameof(listener));
                // Starts unsignalled, so Listen waits for the first callback; each Set releases
                // one wait and then resets itself.
                m_listenForNextRequest = new AutoResetEvent(false);
            }

            public HttpListener Listener => m_listener;
            public AutoResetEvent ListenForNextRequest => m_listenForNextRequest;
        }

        #endregion
    }
}
