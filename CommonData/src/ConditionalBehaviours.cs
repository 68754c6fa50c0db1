/*
 * Gathers the program's runtime switches into nested static classes, each reading one
 * configuration section through the shared SectionManager or reading AppSettings keys directly.
 * Several parsed values (DST enums, time spans, traced-task lists) are computed once in a nested
 * class's static constructor and then fixed, while many boolean flags are re-read on every
 * property access. Missing sections or empty values fall back to defaults through null-conditional
 * chains: a `== true` test yields false when anything is absent, and a `!= false` test yields
 * true. The first touch of a nested class fixes its stored values for the rest of the process.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using CommonData.Devices.DST;
using CommonData.PushSDK.Labels;
using Configuration.Common;
using ExtensionMethods;
using Shared.Common;
using Shared.Exceptions;

namespace CommonData
{
    /// <summary>
    /// This class allows to parametrize the codes as objects, this makes the complexity of the system manageable
    /// And avoids multiple duplicated switches and ifs,
    /// They also allow different behaviours of the main section
    /// As we parametrize the code we eliminate the bug source of several test configurations.
    /// </summary>
    public static class ConditionalBehaviours
    {
        #region Constants

        /// <summary>
        /// Named booleans for the compile-time switches below; because Yes and No are consts, any
        /// const built from them is folded into callers at compile time too.
        /// </summary>
        private const bool Yes = true;
        private const bool No = false;

        #endregion Constants

        #region Public Members

        /// <summary>
        /// Software types of the SELNOLIX family, consulted by DatabaseCommon.IsSELNOLIXModel and
        /// the Use1814, Use1815 and Use1818 checks. It is a public mutable array, so replacing or
        /// editing it changes those answers for every later call; a type placed in both arrays
        /// would make both family checks true.
        /// </summary>
        public static SoftwareType[] SELNOLIXSoftwares = //Must be configurable...
        {
            SoftwareType.Tx1814,
            SoftwareType.Tx1815,
            SoftwareType.Tx1818,
            SoftwareType.SR1811,
            SoftwareType.SR1812,
            SoftwareType.SR1816,
            SoftwareType.SR1817,
        };

        /// <summary>
        /// Software types of the ALDENOR family, consulted by DatabaseCommon.IsALDENORModel and the
        /// Use1811, Use1812, Use1813, Use1816 and Use1817 checks; Tx1829 belongs to the family but
        /// has no Use method of its own.
        /// </summary>
        public static SoftwareType[] ALDENORSoftwares = //Must be configurable...
        {
            SoftwareType.Tx1811,
            SoftwareType.Tx1812,
            SoftwareType.Tx1813,
            SoftwareType.Tx1816,
            SoftwareType.Tx1817,
            SoftwareType.Tx1829,
        };

        #endregion Public Members

        #region Properties

        /// <summary>
        /// Process-wide software type that DatabaseCommon falls back to whenever a Use method is
        /// called without an argument; it holds the enum's default value until some caller assigns
        /// it.
        /// </summary>
        public static SoftwareType Software { get; set; }

        /// <summary>
        /// Single manager created with the outer class; nested classes that read sections go
        /// through it, so touching any of them first runs this initializer.
        /// </summary>
        public static ConfigurationSectionManager SectionManager { get; } = new ConfigurationSectionManager();

        #endregion Properties

        #region Methods

        /// <summary>
        /// Get string configuration by key.
        /// </summary>
        /// <returns>value string of this configuration.</returns>
        private static string GetStringConfiguration(string key)
        {
            // Returns null rather than throwing when the key is absent, because the AppSettings
            // indexer yields null for a missing key.
            return ConfigurationManager.AppSettings?[key];
        }

        /// <summary>
        /// Get string array configuration by key and split token.
        /// </summary>
        /// <returns>array of this configuration.</returns>
        private static string[] GetStringArrayConfiguration(string key, char token)
        {
            // A missing key gives null, not an empty array; a present value is split on every
            // occurrence of token with no trimming, so "a, b" split on ',' gives "a" and " b".
            return ConfigurationManager.AppSettings?[key]?.Split(token);
        }

        /// <summary>
        /// Get bool configuration by key.
        /// </summary>
        /// <returns>value bool of this configuration.</returns>
        private static bool GetBoolConfiguration(string key)
        {
            // Comparing the lifted result with true turns a missing key into false instead of a
            // null.
            return ConfigurationManager.AppSettings?[key]?.ToBool() == true;
        }

        #endregion Methods

        #region Responsabilities

        /// <summary>
        /// DST and homologation settings for the push SDK path. The parsed values are computed once
        /// by the static constructor from a cached section, while the DST log, automation and
        /// commands-hash flags go back to SectionManager.PushSDK on each read.
        /// </summary>
        public static class PushSDK
        {
            #region Members

            /// <summary>
            /// Section cached by the static constructor; the threshold and DST loaders and
            /// KeepDatabaseConfiguredDSTOffSet read this copy rather than SectionManager.
            /// </summary>
            private static PushSDKSection pushSDKSection;
            private static HomologationSection homologationSection;

            #endregion Members

            #region Properties
            /// <summary>
            /// Uses the `!= false` test, so the automation logic is on unless the setting is
            /// explicitly false; a missing PushSDK section or DST configuration reads as true.
            /// </summary>
            public static bool UseDeviceDSTAutomationLogic
            {
                get
                {
                    return SectionManager.PushSDK?.DSTConfiguration?.UseDeviceDSTAutomationLogic != false;
                }
            }

            /// <summary>
            /// Off unless explicitly true, and re-evaluated on every access, so it follows whatever
            /// SectionManager.PushSDK returns at that moment.
            /// </summary>
            public static bool LogDSTChange => SectionManager.PushSDK?.DSTConfiguration?.LogDSTChange == true;

            public static bool LogDSTChangeCycles => SectionManager.PushSDK?.DSTConfiguration?.LogDSTChangeCycles == true;

            /// <summary>
            /// Like the DST log flags, false when the section or the value is absent.
            /// </summary>
            public static bool UseCommandsHashBehaviour => SectionManager.PushSDK?.UseCommandsHashBehaviour == true;

            #endregion Properties

            #region Members

            /// <summary>
            /// Filled once from Homologation.DisabledPlatforms by the static constructor; the
            /// property has no setter, so it cannot be reassigned afterwards.
            /// </summary>
            public static string[] PendingPlatformsHomologation { get; }

            public static string[] PendingModelsHomologation { get; }

            /// <summary>
            /// Ninety seconds when the section or its value is missing or empty; otherwise the
            /// configured string converted by ToTimeSpan.
            /// </summary>
            public static TimeSpan DeviceDisconnectedThreshold { get; }

            /// <summary>
            /// This and the three DST settings below are parsed once at type initialisation, each
            /// with its own default when unset, given in its Load method.
            /// </summary>
            public static DSTBehaviour DSTMode { get; }

            public static DSTRuleType DSTCalculationRuleType { get; }

            public static DSTRuleType DSTDeviceRuleType { get; }

            public static DSTWeekBehaviour DSTWeekBehaviour { get; }

            /// <summary>
            /// Unlike the other flags of this class, reads the cached pushSDKSection, so it is
            /// false for the whole process when that section was null at type initialisation.
            /// </summary>
            public static bool KeepDatabaseConfiguredDSTOffSet => pushSDKSection?.DSTConfiguration?.KeepDatabaseConfiguredDSTOffSet == true;

            #endregion Members

            #region Constructor

            /// <summary>
            /// Caches both sections before running the loaders; the threshold and DST loaders read
            /// pushSDKSection, so moving them above its assignment would make each of them see null
            /// and return its default.
            /// </summary>
            static PushSDK()
            {
                pushSDKSection = SectionManager.PushSDK;
                homologationSection = SectionManager.Homologation;
                PendingPlatformsHomologation = LoadPendingPlatformsHomologation();
                PendingModelsHomologation = LoadPendingModelsHomologation();
                DeviceDisconnectedThreshold = LoadDeviceDisconnectedThreshold();
                DSTMode = LoadDSTMode();
                DSTCalculationRuleType = LoadDSTCalculationRuleType();
                DSTDeviceRuleType = LoadDSTDeviceRuleType();
                DSTWeekBehaviour = LoadDSTWeekBehaviour();
            }

            #endregion Constructor

            #region Property Inits

            private static string[] LoadPendingPlatformsHomologation()
            {
                return Homologation.DisabledPlatforms;
            }

            private static string[] LoadPendingModelsHomologation()
            {
                return Homologation.DisabledModels;
            }

            private static TimeSpan LoadDeviceDisconnectedThreshold()
            {
                // Both a missing section and an empty string take the default, so an empty value
                // falls back to 90 seconds rather than reaching ToTimeSpan.
                if (string.IsNullOrEmpty(pushSDKSection?.DeviceDisconnectedThreshold))
                {
                    return TimeSpan.FromSeconds(90);
                }

                // Reached only with a non-empty string, which the null-conditional chain above
                // could only produce from a non-null section, so pushSDKSection is not null here.
                return pushSDKSection.DeviceDisconnectedThreshold.ToTimeSpan();
            }

            private static DSTBehaviour LoadDSTMode()
            {
                // Server-side DST handling is the default whenever DSTMode is missing or empty.
                if (string.IsNullOrEmpty(pushSDKSection?.DSTConfiguration?.DSTMode))
                {
                    return DSTBehaviour.ServerWay;
                }

                return pushSDKSection.DSTConfiguration.DSTMode.ParseEnum<DSTBehaviour>(1);
            }

            private static DSTRuleType LoadDSTCalculationRuleType()
            {
                if (string.IsNullOrEmpty(pushSDKSection?.DSTConfiguration?.DSTCalculationRuleType))
                {
                    // Calculation rules default to Fixed while device rules below default to
                    // Floating, so an empty configuration gives the two rule settings different
                    // values.
                    return DSTRuleType.Fixed;
                }

                return pushSDKSection.DSTConfiguration.DSTCalculationRuleType.ParseEnum<DSTRuleType>(0);
            }

            private static DSTRuleType LoadDSTDeviceRuleType()
            {
                if (string.IsNullOrEmpty(pushSDKSection?.DSTConfiguration?.DSTDeviceRuleType))
                {
                    return DSTRuleType.Floating;
                }
                
                return pushSDKSection.DSTConfiguration.DSTDeviceRuleType.ParseEnum<DSTRuleType>(1);
            }

            private static DSTWeekBehaviour LoadDSTWeekBehaviour()
            {
                if (string.IsNullOrEmpty(pushSDKSection?.DSTConfiguration?.DSTWeekBehaviour))
                {
                    // Week-number behaviour is the default when the setting is missing or empty.
                    return DSTWeekBehaviour.WeekNumber;
                }

                return pushSDKSection.DSTConfiguration.DSTWeekBehaviour.ParseEnum<DSTWeekBehaviour>(1);
            }

            #endregion Property Inits
        }

        /// <summary>
        /// Maps each database feature check to a software family; every Use method takes an
        /// optional software type and falls back to the shared Software property when given null.
        /// </summary>
        public static class DatabaseCommon
        {
            /// <summary>
            /// Example: with Software set to Tx1812 and no argument, Use1811() checks Tx1812
            /// against ALDENORSoftwares and returns true; Use1811(SoftwareType.SR1811) returns
            /// false because SR1811 is only in the SELNOLIX list.
            /// </summary>
            public static bool Use1811(SoftwareType? software = null) => IsALDENORModel(software.GetValueOrDefault(Software));

            public static bool Use1812(SoftwareType? software = null) => IsALDENORModel(software.GetValueOrDefault(Software));

            public static bool Use1813(SoftwareType? software = null) => IsALDENORModel(software.GetValueOrDefault(Software));

            /// <summary>
            /// Use1814, Use1815 and Use1818 all return the same value for a given software type, as
            /// do the five ALDENOR checks, since each only tests family membership.
            /// </summary>
            public static bool Use1814(SoftwareType? software = null) => IsSELNOLIXModel(software.GetValueOrDefault(Software));

            public static bool Use1815(SoftwareType? software = null) => IsSELNOLIXModel(software.GetValueOrDefault(Software));

            public static bool Use1816(SoftwareType? software = null) => IsALDENORModel(software.GetValueOrDefault(Software));

            public static bool Use1817(SoftwareType? software = null) => IsALDENORModel(software.GetValueOrDefault(Software));

            public static bool Use1818(SoftwareType? software = null) => IsSELNOLIXModel(software.GetValueOrDefault(Software));

            /// <summary>
            /// A software type listed in neither array gives false from both IsALDENORModel and
            /// IsSELNOLIXModel.
            /// </summary>
            public static bool IsALDENORModel(SoftwareType software) =>
                ALDENORSoftwares.Contains(software);

            /// <summary>
            /// A linear Contains over the array, so the answer follows the array's contents at the
            /// time of the call.
            /// </summary>
            public static bool IsSELNOLIXModel(SoftwareType software) =>
                SELNOLIXSoftwares.Contains(software);
        }

        /// <summary>
        /// Testing and tracing switches read from the testing section, which the static constructor
        /// caches once. The nested EmulationStuff, Database and Repository classes share that
        /// cached section.
        /// </summary>
        public static class TestingCommon
        {
            #region Members

            /// <summary>
            /// Null when SectionManager.Testing was null at type initialisation; then every boolean
            /// here and in the nested classes reads false and the traced-task arrays stay null.
            /// </summary>
            private static TestingSection testingSection;

            #endregion Members

            #region Properties

            public static bool DebugTrace => testingSection?.DebugTrace == true; 

            /// <summary>
            /// True when the configured list equals LCommon.Asterisk as a string, or when any entry
            /// starts with the type's short name, ignoring case. Example: with "Sync,Clean"
            /// configured, a type named Sync matches but one named SyncTask does not, since the
            /// entry must begin with the whole type name; entries are not trimmed, so "Sync, Clean"
            /// leaves " Clean" unmatched for a type named Clean.
            /// </summary>
            public static bool TraceContinuousTasks(Type type)
            { 
                return AllTraced(testingSection?.TasksTrace?.TraceContinuousTasks) ||
                    TracedContinuousTasks?.Any(t => t.StartsWith(type.Name, StringComparison.InvariantCultureIgnoreCase)) == true;
            }

            /// <summary>
            /// Filled by LoadTracedTasks from the comma-separated setting; null when the section or
            /// TasksTrace is absent, and the Trace methods treat null as no match.
            /// </summary>
            public static string[] TracedContinuousTasks { get; private set; }

            /// <summary>
            /// Same matching as TraceContinuousTasks, applied to the mortal-task list.
            /// </summary>
            public static bool TraceMortalTasks(Type type)
            { 
                return AllTraced(testingSection?.TasksTrace.TraceMortalTasks) ||
                    TracedMortalTasks?.Any(t => t.StartsWith(type.Name, StringComparison.InvariantCultureIgnoreCase)) == true;
            }

            public static string[] TracedMortalTasks { get; private set; }

            /// <summary>
            /// Same matching as TraceContinuousTasks, applied to the scheduled-task list.
            /// </summary>
            public static bool TraceScheduledTasks(Type type)
            {
                return AllTraced(testingSection?.TasksTrace.TraceScheduledTasks) ||
                    TracedScheduledTasks?.Any(t => t.StartsWith(type.Name, StringComparison.InvariantCultureIgnoreCase)) == true;
            }

            public static string[] TracedScheduledTasks { get; private set; }

            /// <summary>
            /// Whole-string, case-sensitive comparison with the asterisk; a null list gives false,
            /// and a list such as "*,Foo" is not treated as tracing all tasks.
            /// </summary>
            private static bool AllTraced(string tracedTasks) => tracedTasks?.Equals(LCommon.Asterisk.ToString()) == true;

            public static bool TraceCompaniesOperations => testingSection?.TraceCompaniesOperations == true;

            public static bool TraceDeviceOperations => testingSection?.TraceDevicesOperations == true;

            #endregion Properties

            #region Constructor

            /// <summary>
            /// Caches the section before LoadTracedTasks, which reads testingSection; reversing the
            /// two would leave all three lists null.
            /// </summary>
            static TestingCommon()
            {
                testingSection = SectionManager.Testing;

                LoadTracedTasks();
            }

            private static void LoadTracedTasks()
            {
                // Split(',') keeps empty entries, so a trailing comma yields an empty string,
                // which matches no type with a non-empty name.
                TracedContinuousTasks = testingSection?.TasksTrace?.TraceContinuousTasks.Split(',');
                TracedMortalTasks = testingSection?.TasksTrace?.TraceMortalTasks.Split(',');
                TracedScheduledTasks = testingSection?.TasksTrace?.TraceScheduledTasks.Split(',');
            }

            #endregion Constructor

            #region Behavour Configurations

            /// <summary>
            /// Simulation settings for tests. Its loaders read TestingCommon's cached section, so
            /// touching this class first initialises TestingCommon; ChangeDST and ChangeUTCOffset
            /// are then fixed, while the other members re-read the section on each access.
            /// </summary>
            public static class EmulationStuff
            {
                #region Constructor

                static EmulationStuff()
                {
                    ChangeDST = LoadChangeDST();
                    ChangeUTCOffset = LoadChangeUTCOffset();
                }

                #endregion Constructor

                #region Property Inits

                private static bool LoadChangeDST()
                {
                    return testingSection?.Simulations?.ChangeDST == true;
                }

                private static TimeSpan? LoadChangeUTCOffset()
                {
                    // Thirty minutes when the value is missing or empty; otherwise the configured
                    // string goes through ToTimeSpan.
                    return !string.IsNullOrEmpty(testingSection?.Simulations?.ChangeUTCOffset) ?
                        testingSection.Simulations.ChangeUTCOffset.ToTimeSpan() :
                        TimeSpan.FromMinutes(30);
                }

                #endregion Property Inits

                #region Deleting Devices or some other stuff in DB

                /// <summary>
                /// Should the Test Devices Register's connections be deleted upon startup the server?.
                /// </summary>
                public static bool DeleteTerminalesConexiones =>
                    testingSection?.Simulations.DeleteTerminalesConexiones == true;

                /// <summary>
                /// Should the Test Devices Register's commands be deleted upon startup the server?.
                /// </summary>
                public static bool DeleteTerminalesComandos => testingSection?.Simulations.DeleteTerminalesComandos == true;

                /// <summary>
                /// Should the Test Devices Register's DST Log be deleted upon startup the server?.
                /// </summary>
                public static bool DeleteTerminalesHistoricoDST => testingSection?.Simulations.DeleteTerminalesHistoricoDST == true;

                /// <summary>
                /// False unless the simulations section sets ChangeDST to true; fixed once the
                /// static constructor has run.
                /// </summary>
                public static bool ChangeDST { get; }

                public static TimeSpan? ChangeUTCOffset { get; }

                /// <summary>
                /// Should the Test Devices Register's DST Enabled be set to zero upon startup the server?.
                /// </summary>
                public static bool UpdateDevicesDST => testingSection?.Simulations.UpdateDevicesDST == true;

                #endregion

                #region Clock Changes behaviour configuration

                /// <summary>
                //Configures the phase for the DST to be used in exam, for instance, instructing the emulation of the DST changes  to take place before of
                //after the DST change for the company configured DST.
                /// </summary>
                public static int? CurrentDST
                {
                    get
                    {
                        // A missing or empty value gives null, so callers can tell an unconfigured
                        // phase apart from any number ToInt produces.
                        if (!string.IsNullOrEmpty(testingSection?.Simulations?.CurrentDST))
                        {
                            return testingSection.Simulations.CurrentDST.ToInt();
                        }
                        return null;
                    }
                }

                #endregion
            }

            #endregion Behavour Configurations

            #region Database

            /// <summary>
            /// Database logging switches, re-read from the testing section's Database element on
            /// each access; all four are off unless set to true.
            /// </summary>
            public static class Database
            {
                public static bool LogConnector
                {
                    get
                    {
                        return testingSection?.Database.LogConnector == true;
                    }
                }

                public static bool ViewSQL => testingSection?.Database.ViewSQL == true;

                public static bool LogSQL => testingSection?.Database.LogSQL == true;

                public static bool LogDBEvents => testingSection?.Database.LogDBEvents == true;
            }

            #endregion Database

            #region Repository

            public static class Repository
            {
                public static bool LogCRUD
                {
                    get
                    {
                        // CRUD logging reads the testing section's Database element, the same one
                        // the Database class above uses, rather than an element of its own.
                        return testingSection?.Database.LogCRUD == true;
                    }
                }
            }

            #endregion Repository

            #region Company

            /// <summary>
            /// Company filtering and device emulation settings, all held in properties whose
            /// setters are private to this class.
            /// </summary>
            public static class Company
            {
                #region Properties

                /// <summary>
                /// Flag que controla si se debe filtrar compañias o no. Util cuando se prueba alguna funcionalidad en particular
                /// de una o varias compañias desde Visual Studio
                /// </summary>
                public static bool FilterCompanies { get; private set; }

                /// <summary>
                /// Permite filtrar por un conjunto de compañias de la BD
                /// </summary>
                public static string[] EmulateDbIds { get; private set; }

                /// <summary>
                /// Flag que controla si solo se debe cargar desde un dispositivo real, haciendo que las compañias reales
                /// solo cargen un dispositivo con ciertos atributos configurados
                /// </summary>
                public static bool OnlyOneDevice { get; private set; }

                /// <summary>
                /// Id del dispositivo que simula otro dispositivo real
                /// </summary>
                public static string EmulatedDeviceId { get; private set; }

                /// <summary>
                /// Serie del dispositivo que se va a emular
                /// Si esta configurado OnlyOneDevice
                /// Cada compañia tendrá un solo dispositivo
                /// </summary>
                public static string EmulatedSerialNumber { get; private set; }

                /// <summary>
                /// Modelo único del dispositivo que sse va a emular
                /// </summary>
                public static bool OnlyOneDeviceModel { get; private set; }

                /// <summary>
                /// Tipo de plataforma della dispositivo que se va a emular
                /// </summary>
                public static string EmulatedPlatform { get; private set; }

                /// <summary>
                /// Modelo del dispositivo que se va a emular
                /// --------------------------------------------------------------
                /// Para que en configuraciones Multi Plataforma pueda existir el
                /// parche para el modelo y pueda hacer los debug en VS por plataforma
                /// </summary>
                public static string EmulatedModel { get; private set; }

                #endregion Properties

                #region Load Settingd

                /// <summary>
                /// The private setters are reachable only inside this class, and
                /// LoadCompaniesFilters is the only code here assigning them, so the values it sets
                /// are the ones readers see.
                /// </summary>
                static Company()
                {
                    LoadCompaniesFilters();
                }

                private static void LoadCompaniesFilters()
                {
                    // Each switch goes to false and each string or array to null.
                    FilterCompanies = false;
                    EmulateDbIds = null;
                    OnlyOneDevice = false;
                    EmulatedDeviceId = null;
                    EmulatedSerialNumber = null;
                    OnlyOneDeviceModel = false;
                    EmulatedPlatform = null;
                    EmulatedModel = null;
                }

                #endregion Load Settingd
            }

            #endregion Company
        }

        /// <summary>
        /// This parameters control the DeviceLog's appearance
        /// </summary>
        public static class DeviceLog
        {

            #region Members

            /// <summary>
            /// Cached once by the static constructor; a null section makes the header, encoding,
            /// folder and short-response flags false and the two reply flags true.
            /// </summary>
            private static DeviceLogSection deviceLogSection;

            #endregion Members

            #region Properties

            public static bool MustIncludeHeaders => deviceLogSection?.MustIncludeHeaders == true;

            /// <summary>
            /// Uses `!= false`, so replies are included unless explicitly disabled.
            /// </summary>
            public static bool MustIncludeReply => deviceLogSection?.MustIncludeReply != false;

            /// <summary>
            /// Detailed replies need MustIncludeReply as well: setting MustIncludeReply to false
            /// turns this off even when MustIncludeDetailedReply is true.
            /// </summary>
            public static bool MustIncludeDetailedReply => MustIncludeReply && deviceLogSection?.MustIncludeDetailedReply != false;

            public static bool MustIncludeEncoding => deviceLogSection?.MustIncludeEncoding == true;

            public static bool MustUsePlatformModelFolder => deviceLogSection?.MustUsePlatformModelFolder == true;

            public static bool UseShortResponseLog => deviceLogSection?.UseShortResponseLog == true;

            #endregion Properties

            #region Constructor

            static DeviceLog()
            {
                deviceLogSection = SectionManager.DeviceLog;
            }

            #endregion Constructor
        }

        /// <summary>
        /// Standalone switches: fixed values, AppSettings keys read once, and a ZKSDK block that
        /// loads DST settings the way PushSDK does.
        /// </summary>
        public static class Standalone
        {
            /// <summary>
            /// A const, so referencing assemblies compile the value in and a change here needs them
            /// rebuilt.
            /// </summary>
            public const bool DeleteTemplatesBeforeUpdate = true;

            /// <summary>
            /// Computed by GetTimeTrackClosureProcess on every read, which returns No, so this is
            /// false.
            /// </summary>
            public static bool TimeTrackClosureProcess
            {
                get
                {
                    return GetTimeTrackClosureProcess();
                }
            }

            #region Private Methods

            private static bool GetTimeTrackClosureProcess()
            {
                return No;
            }

            #endregion Private Methods
            
            #region Database

            /// <summary>
            /// Both fields are set once at type initialisation, from the ViewSQL and FileLogSQL
            /// AppSettings keys; they are writable static fields, so later assignments replace the
            /// loaded values.
            /// </summary>
            public static class Database
            {
                public static bool ViewSQL = ConfigurationManager.AppSettings?["ViewSQL"]?.ToBool() == true;

                public static bool LogSQL = ConfigurationManager.AppSettings?["FileLogSQL"]?.ToBool() == true;
            }

            #endregion Database

            #region ZKSDK

            /// <summary>
            /// Same DST loading as PushSDK but from the ZKSDK section, with the same defaults
            /// (ServerWay, Fixed, Floating, WeekNumber); here the log and automation flags also
            /// read the cached section instead of SectionManager.
            /// </summary>
            public static class ZKSDK
            {
                #region Members

                private static ZKSDKSection zkSDKSection;

                #endregion Members

                #region Properties

                public static bool UseDeviceDSTAutomationLogic
                {
                    get
                    {
                        // A missing section or DST configuration reads as true; only an explicit
                        // false disables the automation logic.
                        return zkSDKSection?.DSTConfiguration?.UseDeviceDSTAutomationLogic != false;
                    }
                }

                public static bool LogDSTChange => zkSDKSection?.DSTConfiguration?.LogDSTChange == true;

                public static bool LogDSTChangeCycles => zkSDKSection?.DSTConfiguration?.LogDSTChangeCycles == true;

                #endregion Properties

                #region Members

                public static DSTBehaviour DSTMode { get; }

                public static DSTRuleType DSTCalculationRuleType { get; }

                public static DSTRuleType DSTDeviceRuleType { get; }

                public static DSTWeekBehaviour DSTWeekBehaviour { get; }

                public static bool KeepDatabaseConfiguredDSTOffSet => zkSDKSection?.DSTConfiguration?.KeepDatabaseConfiguredDSTOffSet == true;

                #endregion Members

                #region Constructors

                /// <summary>
                /// Assigns zkSDKSection first because each loader reads it; with the order reversed
                /// every loader would return its default.
                /// </summary>
                static ZKSDK()
                {
                    zkSDKSection = SectionManager.ZKSDK;
                    DSTMode = LoadDSTMode();
                    DSTCalculationRuleType = LoadDSTCalculationRuleType();
                    DSTDeviceRuleType = LoadDSTDeviceRuleType();
                    DSTWeekBehaviour = LoadDSTWeekBehaviour();
                }

                #endregion Constructors

                #region Property Inits

                private static DSTBehaviour LoadDSTMode()
                {
                    // Empty or missing DSTMode means ServerWay, as in PushSDK.
                    if (string.IsNullOrEmpty(zkSDKSection?.DSTConfiguration?.DSTMode))
                    {
                        return DSTBehaviour.ServerWay;
                    }

                    return zkSDKSection.DSTConfiguration.DSTMode.ParseEnum<DSTBehaviour>(1);
                }

                private static DSTRuleType LoadDSTCalculationRuleType()
                {
                    if (string.IsNullOrEmpty(zkSDKSection?.DSTConfiguration?.DSTCalculationRuleType))
                    {
                        return DSTRuleType.Fixed;
                    }

                    return zkSDKSection.DSTConfiguration.DSTCalculationRuleType.ParseEnum<DSTRuleType>(0);
                }

                private static DSTRuleType LoadDSTDeviceRuleType()
                {
                    if (string.IsNullOrEmpty(zkSDKSection?.DSTConfiguration?.DSTDeviceRuleType))
                    {
                        return DSTRuleType.Floating;
                    }

                    return zkSDKSection.DSTConfiguration.DSTDeviceRuleType.ParseEnum<DSTRuleType>(1);
                }

                private static DSTWeekBehaviour LoadDSTWeekBehaviour()
                {
                    if (string.IsNullOrEmpty(zkSDKSection?.DSTConfiguration?.DSTWeekBehaviour))
                    {
                        return DSTWeekBehaviour.WeekNumber;
                    }

                    return zkSDKSection.DSTConfiguration.DSTWeekBehaviour.ParseEnum<DSTWeekBehaviour>(1);
                }

                #endregion Property Inits
            }

            #endregion ZKSDK
        }

        public static class ExtractorPush
        {
            /// <summary>
            /// Read once when ExtractorPush is initialised; a missing key gives false, and the
            /// field stays writable afterwards.
            /// </summary>
            public static bool EnableCompaniesDeviceLogs = ConfigurationManager.AppSettings?["EnableCompaniesDeviceLogs"]?.ToBool() == true;
        }

        /// <summary>
        /// MelraVanCloud server behaviour. Template-interpreter switches are compile-time consts,
        /// the own behaviours mostly re-read the MelraVanCloud section on each access, and two
        /// values are fixed by the static constructor.
        /// </summary>
        public static class MelraVanCloud
        {
            #region Template Interpreter Behaviours
                                  
            /// <summary>
            /// These consts are folded into callers at compile time, so changing one requires
            /// rebuilding every assembly that uses it.
            /// </summary>
            public const bool DebugSteps = No;

            public const bool OrderCommands = No;

            public const bool ViewOrderKeys = No;

            public const bool UseHttpServer = No;

            public const bool PetitionsLog = No;

            public const bool ApplyDST = No;

            /// <summary>
            /// The only template-interpreter switch that is on.
            /// </summary>
            public const bool UseMaxCommandsThreshold = true;

        
            #endregion Template Interpreter Behaviours

            #region Own Behaviours

            /// <summary>
            /// Set once from the section by the static constructor; false when the section or value
            /// is absent.
            /// </summary>
            public static bool UseDeviceLogLocalSettings { get; }

            public static bool DebugRequests => SectionManager.MelraVanCloud?.DebugRequests == true;

            public static bool DebugResponses => SectionManager.MelraVanCloud?.DebugResponses == true;

            public static bool LogDeviceConnectionEvents => SectionManager.MelraVanCloud?.LogDeviceConnectionEvents == true;

            public static bool LogDBGarbage => SectionManager.MelraVanCloud?.LogDBGarbage == true;

            /// <summary>
            /// Set by LoadAutoClosureTime, which returns null, so this is null.
            /// </summary>
            public static TimeSpan? AutoClosureTime { get; }

            /// <summary>
            /// False unless CompaniesLoad exists and sets LimitCompaniesLoad to true.
            /// </summary>
            public static bool LimitCompaniesLoad => SectionManager.MelraVanCloud.CompaniesLoad?.LimitCompaniesLoad == true;

            /// <summary>
            /// Example: CompaniesPerLoop configured as 20 gives 20; unset with LimitCompaniesLoad
            /// true gives 50; unset with the limit off, or with no CompaniesLoad element, gives -1.
            /// </summary>
            public static int CompaniesPerLoop => SectionManager.MelraVanCloud.CompaniesLoad?.CompaniesPerLoop ?? (LimitCompaniesLoad ? 50 : -1);

            public static bool DeleteSentCommandsOnRequest => SectionManager.MelraVanCloud?.DeleteSentCommandsOnRequest == true;

            public static bool TestDeviceCommands => SectionManager.MelraVanCloud?.TestDeviceCommands == true;

            /// <summary>
            /// HttpServerConfig switches are false when that element is missing.
            /// </summary>
            public static bool UseRequestsDispatcherAsync => SectionManager.MelraVanCloud.HttpServerConfig?.UseRequestsDispatcherAsync == true;

            public static bool ProcessRequestsAsync => SectionManager.MelraVanCloud.HttpServerConfig?.ProcessRequestsAsync == true;

            public static bool LogDeviceCMDS => SectionManager.MelraVanCloud?.LogDeviceCMDS == true;

            #endregion Own Behaviours

            #region Constructors

            static MelraVanCloud()
            {
                // The first touch of any MelraVanCloud member also sets the exception-logging switch
                // of TraceableProcess, as a side effect of type initialisation.
                Shared.Exceptions.TraceableProcess.LogCapturedExceptions = SectionManager.MelraVanCloud?.LogCapturedExceptions == true;
                // AutoClosureTime and UseDeviceLogLocalSettings are get-only auto-properties, so
                // this constructor is the only place they can be assigned.
                AutoClosureTime = LoadAutoClosureTime();
                UseDeviceLogLocalSettings = LoadUseDeviceLogLocalSettings();
            }

            #endregion Constructors

            #region Property Inits

            private static TimeSpan? LoadAutoClosureTime()
            {
                return null; 
            }

            private static bool LoadUseDeviceLogLocalSettings()
            {
                // Reads SectionManager directly, so the value comes from the section as it stands
                // when the class is first touched.
                return SectionManager.MelraVanCloud?.UseDeviceLogLocalSettings == true;
            }


            #endregion Property Inits

            #region Only value types...

            /// <summary>
            /// Non-static class holding only consts; the info-hybrid-counter switch is on and the
            /// info-supports switch is off.
            /// </summary>
            public class Parser
            {
                public const bool UseInfoSupports = No;

                public const bool UseInfoHybridCounters = Yes;
            }

            public static class ThreadConfig
            {
                #region Properties

                /// <summary>
                /// Zero when TaskSchedulerConfig is absent.
                /// </summary>
                public static int ThreadCount =>
                    SectionManager.MelraVanCloud.TaskSchedulerConfig?.Threads ?? 0;

                /// <summary>
                /// An absent priority falls back to the name of ThreadPriority.Normal, which is
                /// then parsed, so a missing value yields Normal; the parse runs again on every
                /// read.
                /// </summary>
                public static System.Threading.ThreadPriority Priority =>
                    (SectionManager.MelraVanCloud.TaskSchedulerConfig?.Priority ?? 
                    System.Threading.ThreadPriority.Normal.ToString())
                    .ParseEnum<System.Threading.ThreadPriority>();

                #endregion Properties
            }

            public static class TaskConfig
            {
                #region Properties

                /// <summary>
                /// Every task switch here uses `!= false`: a missing TaskInit element or value
                /// leaves the task enabled, and only an explicit false disables it.
                /// </summary>
                public static bool InitializeAutoSynchronizeDevicesTask =>
                    SectionManager.MelraVanCloud.TaskInit?.InitializeAutoSynchronizeDevicesTask != false;

                public static bool InitializeDBGarbageCollectionTask =>
                    SectionManager.MelraVanCloud.TaskInit?.InitializeDBGarbageCollectionTask != false;

                public static bool InitializeAutoClosureTaskManager =>
                    SectionManager.MelraVanCloud.TaskInit?.InitializeAutoClosureTaskManager != false;

                public static bool AcceptOutgoingPayload =>
                    SectionManager.MelraVanCloud.TaskInit?.AcceptOutgoingPayload != false; //Either to use the PBox or legacy Command System

                public static bool AcceptIncomingPayload =>
                    SectionManager.MelraVanCloud.TaskInit?.AcceptIncomingPayload != false; //Either to use the Data Enqueing or legacy DLL processing

                public static bool UseDeviceDisconnectionLogic =>
                    SectionManager.MelraVanCloud.TaskInit?.UseDeviceDisconnectionLogic != false;

                #endregion Properties
            }

            #endregion Only value types...
        }

        #endregion Responsabilities

        #region Own Stuff

        /// <summary>
        /// Backup-restore switches read straight from AppSettings on every access.
        /// </summary>
        public static class SELNOLIX
        {
            public static class Backup
            {
                public static bool GenerateScript => ConfigurationManager.AppSettings?["RestoreBackupAsSQL"]?.ToBool() == true;

                /// <summary>
                /// Both dependent switches require GenerateScript; with RestoreBackupAsSQL false or
                /// missing, the RestoreBackupAsSQLCheckVersions and RestoreBackupCompress keys have
                /// no effect.
                /// </summary>
                public static bool CheckBackupVersions =>
                    GenerateScript && ConfigurationManager.AppSettings?["RestoreBackupAsSQLCheckVersions"]?.ToBool() == true;

                public static bool CompressRestoredBackup =>
                    GenerateScript && ConfigurationManager.AppSettings?["RestoreBackupCompress"]?.ToBool() == true;
            }

        }

        public static class DBGenerator
        {
            /// <summary>
            /// Reads DebugTrace through SectionManager on each access, not through TestingCommon's
            /// cached section, so it does not initialise TestingCommon.
            /// </summary>
            public static bool DebugTrace => SectionManager.Testing?.DebugTrace == true;
        }

        /// <summary>
        /// Device emulator settings. The two HTTP timeouts are parsed once by the static
        /// constructor; every other member re-reads the DeviceEmulator or Testing section on each
        /// access.
        /// </summary>
        public static class DeviceEmulator 
        {
            #region Constructors

            static DeviceEmulator()
            {
                LoadHTTPClientTimeout();
                LoadHTTPCustomTimeout();
            }

            #endregion Constructors

            #region Behaviours

            public static string ConfigurationName
            {
                get
                {
                    // An empty name is turned into null, so callers need only a null check.
                    if (string.IsNullOrEmpty(SectionManager.DeviceEmulator?.ConfigurationName))
                    {
                        return null;
                    }

                    return SectionManager.DeviceEmulator.ConfigurationName;
                }
            }

            public static bool DebugTrace => SectionManager.Testing?.DebugTrace == true;

            /// <summary>
            /// The RealTime flags return the configured booleans as they stand, with no default
            /// applied here.
            /// </summary>
            public static bool SimulateRealTime => SectionManager.DeviceEmulator.RealTime.SimulateRealTime;

            public static bool DoPunchesEmulation => SectionManager.DeviceEmulator.RealTime.DoPunchesEmulation;

            public static bool DoEmployeesEmulation => SectionManager.DeviceEmulator.RealTime.DoEmployeesEmulation;

            public static bool DoFingerprintsEmulation => SectionManager.DeviceEmulator.RealTime.DoFingerprintsEmulation;

            public static bool DoFacesEmulation => SectionManager.DeviceEmulator.RealTime.DoFacesEmulation;

            public static bool DoPalmsEmulation => SectionManager.DeviceEmulator.RealTime.DoPalmsEmulation;

            public static bool DoVisibleLightFacesEmulation => SectionManager.DeviceEmulator.RealTime.DoVisibleLightFacesEmulation;

            /// <summary>
            /// Null when the setting is missing or empty; assigned only by LoadHTTPClientTimeout,
            /// since the setter is private.
            /// </summary>
            public static TimeSpan? HTTPClientTimeout { get; private set; }

            public static TimeSpan? HTTPCustomTimeout { get; private set; }

            public static bool InitializeCommunicationOnDeviceCreation => SectionManager.DeviceEmulator?.Behaviour?.InitializeCommunicationOnDeviceCreation == true;

            /// <summary>
            /// Uses `!= false`: company data loads unless explicitly disabled.
            /// </summary>
            public static bool LoadCompanyData => SectionManager.DeviceEmulator?.Behaviour?.LoadCompanyData != false;

            public static bool DeferredDeviceInitialization =>
               SectionManager.DeviceEmulator?.Behaviour?.DeferredDeviceInitialization == true;

            public static int? MaxCompaniesLoaded
            {
                get
                {
                    // Example: MaxCompaniesLoaded configured as 25 returns 25; missing returns
                    // null; configured as -1 also returns null, so -1 cannot be told apart from a
                    // missing value.
                    int? maxCompaniesLoaded = SectionManager.DeviceEmulator?.Behaviour?.MaxCompaniesLoaded ?? -1;
                    return maxCompaniesLoaded != -1 ? maxCompaniesLoaded : null;
                }
            }

            /// <summary>
            /// Zero when the section, Behaviour element or value is missing; otherwise the string
            /// goes through ToTimeSpan, parsed again on each read.
            /// </summary>
            public static TimeSpan WaitCompaniesTime =>
                SectionManager.DeviceEmulator?.Behaviour?.WaitCompaniesTime?.ToTimeSpan() ?? TimeSpan.Zero;

            #endregion Behaviours

            #region Notifications

            /// <summary>
            /// Notification switches pass the configured booleans through unchanged.
            /// </summary>
            public static bool NotifyHTTPClientRequest =>
                SectionManager.DeviceEmulator.Notifications.NotifyHTTPClientRequest;

            public static bool NotifyHTTPClientResponse =>
                SectionManager.DeviceEmulator.Notifications.NotifyHTTPClientResponse;

            public static bool NotifyHTTPClientError =>
                SectionManager.DeviceEmulator.Notifications.NotifyHTTPClientError;

            /// <summary>
            /// Trigger in case the server is missing
            /// </summary>
            public static bool NotifyHTTPServerUnavailable =>
                SectionManager.DeviceEmulator.Notifications.NotifyHTTPServerUnavailable;

            public static bool NotifyHTTPCustomTimeout => SectionManager.DeviceEmulator.Notifications.NotifyHTTPCustomTimeout;

            public static bool NotifyHTTPClientTimeout => SectionManager.DeviceEmulator.Notifications.NotifyHTTPClientTimeout;

            public static bool NotifyHTTPUnsuccessResponses =>
                SectionManager.DeviceEmulator.Notifications.NotifyHTTPUnsuccessResponses;

            public static bool NotifyTaskRequest => SectionManager.DeviceEmulator.Notifications.NotifyTaskRequest;

            public static bool NotifyTaskResponse => SectionManager.DeviceEmulator.Notifications.NotifyTaskResponse;

            public static bool NotifyBusHandlerRequest =>
                SectionManager.DeviceEmulator.Notifications.NotifyBusHandlerRequest;

            public static bool NotifyBusHandlerResponse =>
                SectionManager.DeviceEmulator.Notifications.NotifyBusHandlerResponse;

            #endregion Notifications

            #region Property Inits

            private static void LoadHTTPClientTimeout()
            {
                // Empty strings are treated as unset and give null rather than reaching
                // ToTimeSpan.
                HTTPClientTimeout = (!string.IsNullOrEmpty(SectionManager.DeviceEmulator?.Behaviour?.HTTPClientTimeout) ?
                    SectionManager.DeviceEmulator.Behaviour.HTTPClientTimeout.ToTimeSpan() : (TimeSpan?)null);
            }

            private static void LoadHTTPCustomTimeout()
            {
                // Same rule as the client timeout: a missing or empty value gives null.
                HTTPCustomTimeout = (!string.IsNullOrEmpty(SectionManager.DeviceEmulator?.Behaviour?.HTTPCustomTimeout) ?
                  SectionManager.DeviceEmulator.Behaviour.HTTPCustomTimeout.ToTimeSpan() : (TimeSpan?)null);
            }

            #endregion Property Inits
        }

        #endregion Own Stuff
    }
}
