/*
 * Declares the configuration section that holds logging and debug switches, an auto-closure time,
 * and four nested elements for task scheduling, task start-up, the HTTP server and company
 * loading. The .NET configuration system parses the XML attributes into these properties through
 * the base class's string-keyed indexer and converts each value to its declared type. As a result,
 * text that cannot be converted fails when the section is loaded, not when a getter runs. Each
 * getter casts the stored object back to that type, and each setter writes to the same store.
 */
using System.Configuration;


namespace Configuration.Common {
    public class MelraVanCloudSection : ConfigurationSection
    {
        /// <summary>
        /// This attribute is required, so leaving it out of the section element is reported as a
        /// configuration error on load rather than quietly reading as false.
        /// </summary>
        [ConfigurationProperty("useDeviceLogLocalSettings", DefaultValue = false, IsRequired = true)]
        public bool UseDeviceLogLocalSettings
        {
            get
            {
                // The indexer key must match the name in the ConfigurationProperty attribute
                // above, because both refer to the same stored value.
                return (bool)this["useDeviceLogLocalSettings"];
            }
            set
            {
                this["useDeviceLogLocalSettings"] = value;
            }
        }

        /// <summary>
        /// Optional switches like this one read as false whenever the attribute is omitted.
        /// </summary>
        [ConfigurationProperty("debugRequests", DefaultValue = false, IsRequired = false)]
        public bool DebugRequests
        {
            get
            {
                return (bool)this["debugRequests"];
            }
            set
            {
                this["debugRequests"] = value;
            }
        }


        [ConfigurationProperty("debugResponses", DefaultValue = false, IsRequired = false)]
        public bool DebugResponses
        {
            get
            {
                return (bool)this["debugResponses"];
            }
            set
            {
                this["debugResponses"] = value;
            }
        }

        [ConfigurationProperty("logDeviceCMDS", DefaultValue = false, IsRequired = false)]
        public bool LogDeviceCMDS
        {
            get
            {
                return (bool)this["logDeviceCMDS"];
            }
            set
            {
                this["logDeviceCMDS"] = value;
            }
        }

        [ConfigurationProperty("logCapturedExceptions", DefaultValue = false, IsRequired = false)]
        public bool LogCapturedExceptions
        {
            get
            {
                return (bool)this["logCapturedExceptions"];
            }
            set
            {
                this["logCapturedExceptions"] = value;
            }
        }

        [ConfigurationProperty("logDeviceConnectionEvents", DefaultValue = false, IsRequired = false)]
        public bool LogDeviceConnectionEvents
        {
            get
            {
                return (bool)this["logDeviceConnectionEvents"];
            }
            set
            {
                this["logDeviceConnectionEvents"] = value;
            }
        }

        [ConfigurationProperty("logDBGarbage", DefaultValue = false, IsRequired = false)]
        public bool LogDBGarbage
        {
            get
            {
                return (bool)this["logDBGarbage"];
            }
            set
            {
                this["logDBGarbage"] = value;
            }
        }

        /// <summary>
        /// Kept as raw text with no default. Any parsing into a time is left to the caller, and no
        /// format is checked here.
        /// </summary>
        [ConfigurationProperty("autoClosureTime", DefaultValue = null, IsRequired = false)]
        public string AutoClosureTime {
            get
            {
                return (string)this["autoClosureTime"];
            }
            set
            {
                this["autoClosureTime"] = value;
            }
        }

        [ConfigurationProperty("deleteSentCommandsOnRequest", DefaultValue = false, IsRequired = false)]
        public bool DeleteSentCommandsOnRequest
        {
            get
            {
                return (bool)this["deleteSentCommandsOnRequest"];
            }
            set
            {
                this["deleteSentCommandsOnRequest"] = value;
            }
        }

        [ConfigurationProperty("testDeviceCommands", DefaultValue = false, IsRequired = false)]
        public bool TestDeviceCommands {
            get
            {
                return (bool)this["testDeviceCommands"];
            }
            set
            {
                this["testDeviceCommands"] = value;
            }
        }
        
        /// <summary>
        /// This is a required child element, so the section must contain a taskScheduler element or
        /// loading fails.
        /// </summary>
        [ConfigurationProperty("taskScheduler", IsRequired = true)]
        public TaskSchedulerElement TaskSchedulerConfig
        {
            get { return (TaskSchedulerElement)this["taskScheduler"]; }
            set { this["taskScheduler"] = value; }
        }

        [ConfigurationProperty("taskInit", IsRequired = true)]
        public TaskInitElement TaskInit
        {
            get { return (TaskInitElement)this["taskInit"]; }
            set { this["taskInit"] = value; }
        }

        [ConfigurationProperty("httpServer", IsRequired = true)]
        public HttpServerElement HttpServerConfig
        {
            get { return (HttpServerElement)this["httpServer"]; }
            set { this["httpServer"] = value; }
        }

        /// <summary>
        /// The element itself is required even though both of its attributes are optional, so an
        /// empty companiesLoad element is enough.
        /// </summary>
        [ConfigurationProperty("companiesLoad", IsRequired = true)]
        public CompaniesLoadElement CompaniesLoad
        {
            get { return (CompaniesLoadElement)this["companiesLoad"]; }
            set { this["companiesLoad"] = value; }
        }
    }

    // Elemento TaskScheduler dentro de la sección Configuration
    public class TaskSchedulerElement: ConfigurationElement
    {

        /// <summary>
        /// Required, with a default of 0. The count is returned as read, with no range check here.
        /// </summary>
        [ConfigurationProperty("threads", DefaultValue = 0, IsRequired = true)]
        public int Threads
        {
            get { return (int)this["threads"]; }
            set { this["threads"] = value; }
        }

        /// <summary>
        /// Kept as text. Mapping this string to an actual priority is left to the caller, and
        /// unrecognised text is not rejected here.
        /// </summary>
        [ConfigurationProperty("priority", DefaultValue = "Normal", IsRequired = true)]
        public string Priority
        {
            get { return (string)this["priority"]; }
            set { this["priority"] = value; }
        }
    }

    // Elemento TaskInit dentro de la sección Configuration
    public class TaskInitElement : ConfigurationElement
    {
        /// <summary>
        /// Every attribute in this element is required, so each one must be written out in the
        /// file. The true defaults do not fill gaps in a parsed element.
        /// </summary>
        [ConfigurationProperty("initAutoSynchronize", DefaultValue = true, IsRequired = true)]
        public bool InitializeAutoSynchronizeDevicesTask
        {
            // The attribute key initAutoSynchronize, not the property name, is what the
            // configuration file must use. The same holds for initDBGarbage and initAutoClosure
            // below.
            get { return (bool)this["initAutoSynchronize"]; }
            set { this["initAutoSynchronize"] = value; }
        }

        [ConfigurationProperty("initDBGarbage", DefaultValue = true, IsRequired = true)]
        public bool InitializeDBGarbageCollectionTask
        {
            get { return (bool)this["initDBGarbage"]; }
            set { this["initDBGarbage"] = value; }
        }

        [ConfigurationProperty("initAutoClosure", DefaultValue = true, IsRequired = true)]
        public bool InitializeAutoClosureTaskManager
        {
            get { return (bool)this["initAutoClosure"]; }
            set { this["initAutoClosure"] = value; }
        }

        [ConfigurationProperty("acceptOutgoingPayload", DefaultValue = true, IsRequired = true)]
        public bool AcceptOutgoingPayload
        {
            get { return (bool)this["acceptOutgoingPayload"]; }
            set { this["acceptOutgoingPayload"] = value; }
        }

        [ConfigurationProperty("acceptIncomingPayload", DefaultValue = true, IsRequired = true)]
        public bool AcceptIncomingPayload
        {
            get { return (bool)this["acceptIncomingPayload"]; }
            set { this["acceptIncomingPayload"] = value; }
        }

        [ConfigurationProperty("useDeviceDisconnectionLogic", DefaultValue = true, IsRequired = true)]
        public bool UseDeviceDisconnectionLogic
        {
            get { return (bool)this["useDeviceDisconnectionLogic"]; }
            set { this["useDeviceDisconnectionLogic"] = value; }
        }
    }

    // Elemento HttpServer dentro de la sección Configuration
    public class HttpServerElement : ConfigurationElement
    {
        /// <summary>
        /// Both flags in this element are required. The file key dispatcherAsync maps to
        /// UseRequestsDispatcherAsync.
        /// </summary>
        [ConfigurationProperty("dispatcherAsync", DefaultValue = false, IsRequired = true)]
        public bool UseRequestsDispatcherAsync
        {
            get { return (bool)this["dispatcherAsync"]; }
            set { this["dispatcherAsync"] = value; }
        }

        [ConfigurationProperty("processRequestsAsync", DefaultValue = false, IsRequired = true)]
        public bool ProcessRequestsAsync
        {
            get { return (bool)this["processRequestsAsync"]; }
            set { this["processRequestsAsync"] = value; }
        }
    }

    // Elemento CompaniesLoad dentro de la sección Configuration
    public class CompaniesLoadElement : ConfigurationElement
    {
        /// <summary>
        /// Optional, and reads as true when omitted.
        /// </summary>
        [ConfigurationProperty("limitCompaniesLoad", DefaultValue = true, IsRequired = false)]
        public bool LimitCompaniesLoad
        {
            get { return (bool)this["limitCompaniesLoad"]; }
            set { this["limitCompaniesLoad"] = value; }
        }

        /// <summary>
        /// Optional integer defaulting to -1. No range is enforced, so zero or negative values
        /// reach callers unchanged.
        /// </summary>
        [ConfigurationProperty("companiesPerLoop", DefaultValue = -1, IsRequired = false)]
        public int CompaniesPerLoop
        {
            get { return (int)this["companiesPerLoop"]; }
            set { this["companiesPerLoop"] = value; }
        }
    }


}
