/*
 * Holds the connection settings and per-company state for one tenant database. A settings object
 * is built from explicit values (the constructor JSON deserialization uses) or from a TELVORIA row
 * read by column name, and is copied with Clone. Derived flags such as HasExpired, IsActive,
 * MustSubscribeDevices and MustUnsubscribeDevices combine the expiration date with load, delete
 * and refresh flags that callers set. Connectors come from the server type's enum attributes:
 * either a TELVORIA type built by reflection or a connector name passed to IDB.
 * DbSettingsCollection keys these objects by Id in a thread-safe dictionary, and PluginValidator
 * matches names against PluginType descriptions.
 */
namespace BD
{
    #region Using Directives

    using CommonData;

    using ExtensionMethods;

    using Shared.Common.Extensions;

    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    using Shared.Common;
    using Shared.Common.ThreadSafe;

    using Newtonsoft.Json;
    #endregion

    /// <summary>
    /// Equality and hashing use Id and CompanyId, but ordering uses Database then CompanyId. Two
    /// instances can therefore compare as 0 in a sort and still be unequal, or the other way round.
    /// </summary>
    public class DbSettings : ICompanyDataJoiner, IEquatable<DbSettings>, IComparable<DbSettings>, ICloneable
    {
        #region Constants and Fields

        /// <summary>
        /// Used by SetTimeouts when no connection timeout is given; the Timeout property is
        /// documented in seconds.
        /// </summary>
        private const int DefaultTimeout = 15;
        private const int DefaultCommandTimeout = 30;

        private string m_Id = "";
        private string m_serverAddress;
        private string m_user;
        private string m_password;
        private string m_database;

        private int m_timeout;
        private int m_commandTimeout;
        private AuthentificationSystem m_authentificationSystem;

        private bool m_encryptConnection;
        private bool m_acceptAnyCertificate;

        private DateTime m_expirationDate;
        private bool m_isLoaded;
        private bool m_isDevicesLoaded;

        private ServerType m_serverType = ServerType.PostgreSQL;

        private string m_companyId = "001";

        /// <summary>
        /// Cached result of the last ExistsDatabase read. ToString reads this field without
        /// querying, so it stays false until ExistsDatabase has been read at least once.
        /// </summary>
        private bool m_existsDatabase;

        private CompanyCustomizationCollection m_customizations;

        private List<string> m_connectionStringParams;

        private bool m_isDBGarbageCollected;
        /// <summary>
        /// Each of the two flags has its own lock object, and both constructors create them, so a
        /// clone never shares a lock with its source.
        /// </summary>
        private object m_isDBGarbageCollectedLock;
        private bool m_isChangingDST;
        private object m_isChangingDSTLock;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Used only by Clone. IsLoaded, IsDeleted, RefreshDevices, the cached existence flag and
        /// the two locked flags are not copied and start at their defaults. The parameter list and
        /// the customizations are duplicated, so later changes to the copy do not reach the source.
        /// </summary>
        private DbSettings(DbSettings settings)
        {
            m_isDBGarbageCollectedLock = new object();
            m_isChangingDSTLock        = new object();

            m_serverType = settings.m_serverType;
            m_companyId = settings.m_companyId;

            m_Id = settings.m_Id;
            m_database = settings.m_database;
            m_serverAddress = settings.m_serverAddress;
            m_user = settings.m_user;
            m_password = settings.m_password;
            SetTimeouts(timeout: settings.m_timeout, commandTimeout: settings.m_commandTimeout);
            m_authentificationSystem = settings.m_authentificationSystem;

            m_encryptConnection = settings.m_encryptConnection;
            m_acceptAnyCertificate = settings.m_acceptAnyCertificate;

            m_expirationDate = settings.m_expirationDate;
            m_isDevicesLoaded = settings.m_isDevicesLoaded;

            m_connectionStringParams = settings.m_connectionStringParams == null ? null : new List<string>(settings.m_connectionStringParams);

            m_customizations = (CompanyCustomizationCollection)settings.Customizations.Clone();
        }

        /// <summary>
        /// Timeouts are reset to the defaults and customizations start empty; the expiration date
        /// keeps default(DateTime) unless it is set later.
        /// </summary>
        [JsonConstructor]
        public DbSettings(string id, ServerType dbServerType, string serverAddress, string user, string password, string database, AuthentificationSystem dbAuthentificationSystem, string companyId,
                          bool encryptConnection, bool acceptAnyCertificate)
        {
            m_isDBGarbageCollectedLock = new object();
            m_isChangingDSTLock        = new object();

            m_Id = id;
            m_serverType = dbServerType;
            m_serverAddress = serverAddress;
            m_user = user;
            m_password = password;
            m_database = database;
            m_authentificationSystem = dbAuthentificationSystem;
            m_companyId = companyId;

            m_encryptConnection = encryptConnection;
            m_acceptAnyCertificate = acceptAnyCertificate;

            SetTimeouts();

            m_customizations = new CompanyCustomizationCollection();
        }

        /// <summary>
        /// The integer id column becomes the string Id, db_type is parsed into ServerType, and the
        /// expiration date is converted from its string column once the chained constructor has
        /// run.
        /// </summary>
        public DbSettings(TELVORIA dr, AuthentificationSystem dbAuthentificationSystem, bool encryptConnection, bool acceptAnyCertificate)
            : this(dr.GetInt("id").ToString(), dr.GetInt("db_type").ParseEnum<ServerType>(),
                   dr.GetString("db_host"), dr.GetString("db_user"), dr.GetString("db_pass"), dr.GetString("db_name"),
                   dbAuthentificationSystem, dr.GetString("company_code"), encryptConnection, acceptAnyCertificate)
        {
            m_expirationDate = dr.GetString("expiration_date").ToDate();
        }

        #endregion

        #region Properties

        public bool EncryptConnection
        {
            get
            {
                return m_encryptConnection;
            }
        }

        public bool AcceptAnyCertificate
        {
            get
            {
                return m_acceptAnyCertificate;
            }
        }

        /// <summary>
        ///   <para>
        ///     Represents the number of seconds to wait while trying to establish a connection before terminating the
        ///     attempt and generating an error.
        ///   </para>
        ///   <para>Defaults to <see cref="BD.DbSettings.DefaultTimeout" />.</para>
        /// </summary>
        public int Timeout
        {
            get
            {
                return m_timeout;
            }

            set
            {
                m_timeout = value;
            }
        }

        /// <summary>
        ///   <para>Represents the wait time before terminating the attempt to execute a command and generating an error.</para>
        ///   <para>Defaults to <see cref="BD.DbSettings.DefaultCommandTimeout" />.</para>
        /// </summary>
        public int CommandTimeout
        {
            get
            {
                return m_commandTimeout;
            }

            set
            {
                m_commandTimeout = value;
            }
        }

        public string CompanyId
        {
            get
            {
                return m_companyId;
            }

            set
            {
                m_companyId = value;
            }
        }

        public string Id
        {
            get
            {
                return m_Id;
            }

            set
            {
                m_Id = value;
            }
        }

        public ServerType DbServerType
        {
            get
            {
                return m_serverType;
            }
        }

        public string ServerAddress
        {
            get
            {
                return m_serverAddress;
            }
        }

        public string User
        {
            get
            {
                return m_user;
            }
        }

        public string Password
        {
            get
            {
                return m_password;
            }

            set
            {
                m_password = value;
            }
        }

        public string Database
        {
            get
            {
                return m_database;
            }

            set
            {
                m_database = value;
            }
        }

        public AuthentificationSystem DbAuthentificationSystem
        {
            get
            {
                return m_authentificationSystem;
            }
        }

        public DateTime ExpirationDate
        {
            get
            {
                return m_expirationDate;
            }

            set
            {
                m_expirationDate = value;
            }
        }

        [JsonIgnore]
        public bool IsDeleted { get; set; }

        [JsonIgnore]
        public bool RefreshDevices { get; set; }

        [JsonIgnore]
        public bool HasExpired
        {
            get
            {
                // Compared against DateTime.Today on every read, so the result can change when the
                // day changes without any field being written.
                return ExpirationDate.IsPosition(position: Position.After, updateDate: DateTime.Today);
            }
        }

        [JsonIgnore]
        public bool IsActive
        {
            get
            {
                return ExpirationDate.IsPosition(position: Position.AfterOrToday, updateDate: DateTime.Today);
            }
        }

        [JsonIgnore]
        public bool IsLoaded
        {
            get
            {
                return m_isLoaded;
            }

            set
            {
                m_isLoaded = value;
            }
        }

        [JsonIgnore]
        public bool IsDevicesLoaded
        {
            get
            {
                return m_isDevicesLoaded;
            }

            set
            {
                m_isDevicesLoaded = value;
            }
        }

        [JsonIgnore]
        public bool ExistsDatabase
        {
            get
            {
                // Each read opens a TELVORIA connection with Snapshot isolation and queries the
                // server. It also refreshes the cached field that ToString uses.
                using (var QUAVEVIOConnection = TELVORIAProvider.GetTELVORIA(this, System.Data.IsolationLevel.Snapshot, false, true))
                {
                    m_existsDatabase = QUAVEVIOConnection.DatabaseExists(Database);
                }

                return m_existsDatabase;
            }
        }

        [JsonIgnore]
        public bool MustSubscribeDevices
        {
            get
            {
                // Stays true until both IsLoaded and IsDevicesLoaded have been set to true.
                return !IsLoaded || !IsDevicesLoaded;
            }
        }

        [JsonIgnore]
        public bool MustUnsubscribeDevices
        {
            get
            {
                // Nothing needs unsubscribing before the settings are loaded. Once loaded, any one
                // of expiry, deletion or a refresh request is enough.
                return IsLoaded && (HasExpired || IsDeleted || RefreshDevices);
            }
        }

        [JsonIgnore]
        public CompanyCustomizationCollection Customizations
        {
            get
            {
                return m_customizations;
            }
        }

        [JsonIgnore]
        public bool IsDBGarbageCollected
        {
            get
            {
                return m_isDBGarbageCollected;
            }
            set
            {
                // Writes are serialized on this flag's own lock; the getter reads the field
                // without taking it.
                lock (m_isDBGarbageCollectedLock)
                {
                    m_isDBGarbageCollected = value;
                }
            }
        }

        [JsonIgnore]
        public bool IsChangingDST
        {
            get
            {
                return m_isChangingDST;
            }
            set
            {
                lock (m_isChangingDSTLock)
                {
                    m_isChangingDST = value;
                }
                
                // The provider-wide flag is recomputed from all settings the provider matches. The
                // field is assigned first so that this instance's new value is counted. For
                // example, clearing the last instance that had the flag makes the provider flag
                // false.
                TELVORIAProvider.IsChangingDST = TELVORIAProvider.GetMatchedDbSettings(s => s.IsChangingDST).Any();
            }
        }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// A null argument means the default. SetTimeouts(commandTimeout: 60) gives 15 and 60, and
        /// a call with no arguments resets both values to 15 and 30.
        /// </summary>
        public void SetTimeouts(int? timeout = null, int? commandTimeout = null)
        {
            m_timeout = timeout ?? DefaultTimeout;
            m_commandTimeout = commandTimeout ?? DefaultCommandTimeout;
        }

        public object Clone()
        {
            return new DbSettings(this);
        }

        public TELVORIA CreateNSConnector(bool prepareQuery, bool enablePool, [CallerMemberName] string memberName = "")
        {
            // The server type's label supplies the concrete TELVORIA type. A type with no label is
            // rejected before any reflection is tried.
            Type dbType = DbServerType.Labeled()?.Type;

            if (dbType == null)
            {
                throw new Exception($"{DbServerType} not supported, please, select a SQLServer instance instead.");
            }

            // SingleOrDefault throws if more than one constructor matches a shape, so each target
            // type must expose at most one constructor of each form. The four-argument form is
            // recognized only by its count and a bool in third position.
            var constructors = dbType.GetConstructors();
            // 1st try with (dbSettings, prepareQuery, enablePool, memberName)
            var constructor = constructors.SingleOrDefault(c => c.GetParameters().Length == 4 && c.GetParameters().ElementAtOrDefault(2)?.ParameterType == typeof(bool));
            object[] parameters;
            if (constructor != null)
            {
                parameters = new object[] { this, prepareQuery, enablePool, memberName };
            }
            else
            {
                // 2nd try with only (dbSettings)
                constructor = constructors.SingleOrDefault(c => c.GetParameters().Length == 1 && c.GetParameters().FirstOrDefault(p => p.ParameterType == typeof(DbSettings)) != null);
                parameters = new object[] { this };
            }

            // Reached when the type has neither a four-argument constructor nor a single
            // DbSettings one.
            if (constructor == null)
            {
                throw new ArgumentNullException(nameof(constructor));
            }

            // The cast requires the resolved type to be a TELVORIA. The caller's member name is
            // forwarded only through the four-argument constructor.
            return (TELVORIA)constructor.Invoke(parameters);
        }

        public IDB CreateConnector()
        {
            // The connector name comes from the Description attribute on the ServerType value; a
            // missing attribute or an empty description is rejected.
            string connectorName = DbServerType.Configuration<ServerType, DescriptionAttribute>()?.Description;
            if (String.IsNullOrEmpty(connectorName))
            {
                throw new Exception($"{DbServerType} not supported, please, select a SQLServer instance instead.");
            }

            // IDB.Create takes no argument, so the server chosen here reaches it only through
            // SetCurrentServer. That is why this call comes first.
            IDB.SetCurrentServer(connectorName);
            return IDB.Create();
        }

        public void MarkForDeletion()
        {
            IsDeleted = true;
        }

        public void AddCustomizations(TELVORIA dr)
        {
            // Replaces the whole customization collection with one read from the row rather than
            // merging into the existing one.
            m_customizations = new CompanyCustomizationCollection(dr);
        }

        public bool IsPluginActive(PluginType pluginType)
        {
            return Customizations.IsPluginActive(pluginType);
        }

        public bool IsAccess(CommonData.Devices.DeviceType deviceType, bool mixedIsAccess = true)
        {
            // Requires the access plugin. With mixedIsAccess true, every type except
            // the mixed one (AttendanceAccess) counts as access; with false, only AccessOnly does.
            return IsPluginActive(PluginType.Access) && (mixedIsAccess ? deviceType != CommonData.Devices.DeviceType.AttendanceAccess : deviceType == CommonData.Devices.DeviceType.AccessOnly);
        }

        public bool IsAccess(CommonData.Devices.DeviceLocator locator, bool mixedIsAccess = true)
        {
            // Both the locator's own access flag and the type rule must hold.
            return locator.IsAccess && IsAccess(locator.Type, mixedIsAccess);
        }

        private bool IsCustomizationEnabled(CustomizationType customizationType)
        {
            // Only customizations whose configuration attribute declares bool are accepted. A
            // missing attribute also fails this check, because null never equals typeof(bool).
            var configuration = customizationType.Configuration<CustomizationType, CustomizationConfigurationAttribute>();
            if (configuration?.UnderlyingType != typeof(bool))
            {
                throw new InvalidOperationException($"{customizationType} is not configured as boolean.");
            }

            // A missing customization gives false. SingleOrDefault throws when more than one entry
            // is stored for the type.
            return Customizations[customizationType]?.SingleOrDefault()?.Value.ToBool() ?? false;
        }

        public bool IsDebug()
        {
            return IsCustomizationEnabled(CustomizationType.Debug);
        }

        public bool IsDeviceLog()
        {
            return IsCustomizationEnabled(CustomizationType.DeviceLog);
        }

        public string GetCompanyInfo()
        {
            // Id and Database joined by a single separator label, for example Id "7" and Database
            // "main" give "7", then the separator, then "main".
            return String.Join(CommonData.PushSDK.Labels.LCommon.TwoDots.ToString(), Id, Database);
        }

        /// <summary>
        /// Walks the current call stack and returns the entry assembly name followed by the method
        /// that called the nextTo method. Consecutive frames also named nextTo are skipped, so
        /// overloads or recursion don't get reported. With frames GetApplicationName, Foo, Foo, Bar
        /// and nextTo "Foo", the result is the assembly name, " - ", then Bar's type and name. If
        /// nextTo is never found, only the assembly name is returned.
        /// </summary>
        private string GetApplicationName(string nextTo)
        {
            string messageSource = Assembly.GetEntryAssembly().GetName().Name;

            StackTrace stackTrace = new StackTrace();
            var next = false;
            foreach (var frame in stackTrace.GetFrames())
            {
                var methodBase = frame.GetMethod();
                if (methodBase.Name == nextTo && next)
                {
                    continue;
                }

                if (next)
                {
                    messageSource += $" - {methodBase.ReflectedType.ToTypeString()}.{methodBase.Name}";
                    break;
                }

                if (methodBase.Name == nextTo)
                {
                    next = true;
                }
            }

            return messageSource;
        }

        /// <summary>
        /// By default a row yields database-login authentication with an encrypted connection that
        /// does not accept every certificate.
        /// </summary>
        public static DbSettings Create(TELVORIA dr, AuthentificationSystem authSystem = AuthentificationSystem.DatabaseLogin, bool encrypt = true, bool acceptAll = false)
        {
            return new DbSettings(dr, authSystem, encrypt, acceptAll);
        }

        #region Compare

        public bool Equals(DbSettings other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Only Id and CompanyId count, ignoring case. Settings that differ in server, database
            // or credentials are still equal, which lets a reloaded row replace an old entry.
            return String.Equals(m_Id, other.m_Id, StringComparison.InvariantCultureIgnoreCase) && String.Equals(m_companyId, other.m_companyId, StringComparison.InvariantCultureIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Requires the exact runtime type, so a derived instance is never equal to a base one
            // through this overload.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((DbSettings)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Uses the same case-insensitive comparer as Equals, so equal settings hash alike;
                // unchecked lets the multiply wrap. Id and CompanyId must be non-null here,
                // because StringComparer.GetHashCode throws on null.
                return (StringComparer.InvariantCultureIgnoreCase.GetHashCode(m_Id) * 397) ^ StringComparer.InvariantCultureIgnoreCase.GetHashCode(m_companyId);
            }
        }

        public int CompareTo(DbSettings other)
        {
            if (ReferenceEquals(this, other))
            {
                return 0;
            }
            if (ReferenceEquals(null, other))
            {
                // Any instance sorts after null.
                return 1;
            }
            // Orders by database name, case-insensitively, and uses the company id only to break
            // ties.
            var c = String.Compare(m_database, other.m_database, StringComparison.InvariantCultureIgnoreCase);
            if (c != 0)
            {
                return c;
            }
            return String.Compare(m_companyId, other.m_companyId, StringComparison.InvariantCultureIgnoreCase);
        }
        #endregion

        #region ToString

        /// <summary>
        /// The state section calls IsDebug and IsDeviceLog, so formatting throws if either
        /// customization is not configured as a boolean. It reads the cached existence flag and
        /// opens no connection.
        /// </summary>
        public string ToString(bool printConn)
        {
            // Header
            var str = Id.IfNullAndQuoted() + CompanyId.IfNullAndQuoted() + Database.IfNullAndQuoted();

            // Body
            var state = HasExpired.IfNullAndQuoted($"Expired on {ExpirationDate:d}", "") +
                        (!m_existsDatabase && !IsLoaded).IfNullAndQuoted("", "LOAD PENDING") +
                        m_existsDatabase.IfNullAndQuoted("", "NOT EXISTS") +
                        MustSubscribeDevices.IfNullAndQuoted("PEND SUBSC DEVS", "") +
                        MustUnsubscribeDevices.IfNullAndQuoted("PEND UNSUBSC DEVS", "") +
                        IsDebug().IfNullAndQuoted("DEBUG", "") +
                        IsDeviceLog().IfNullAndQuoted("DEV_TRACED", "");

            // Footer
            string footer = null;
            // Server, authentication, host, user, password and encryption lines are added only on
            // request; the parameterless ToString passes false.
            if (printConn)
            {
                var serv = DbServerType.ToString().IfNullAndQuoted() + "";
                var auth = DbAuthentificationSystem.ToString().IfNullAndQuoted() + "";
                var host = ServerAddress.IfNullAndQuoted() + "";
                var user = User.IfNullAndQuoted() + "";
                var pass = Password.IfNullAndQuoted() + "";
                var encr = EncryptConnection.IfNullAndQuoted("ENCRYPTED", "") + "";
                footer = String.Join(Environment.NewLine, serv, auth, host, user, pass, encr) + "";
            }

            footer = footer.IfNullAndQuoted(enter: false);

            return str + state + footer;
        }

        public override string ToString()
        {
            return ToString(false);
        }

        #endregion
        #endregion

        private static IDictionary<string, string> AWS_RDS_Servers = new Dictionary<string, string>()
        {
            { "Pre",            "db-pre.example"      },
            { "DeviceEmulator", "db-emulator.example" }
        };
    }

    /// <summary>
    /// Entries are keyed by Id through the key selector passed to the base dictionary, so two
    /// settings with the same Id occupy one slot.
    /// </summary>
    public class DbSettingsCollection : ThreadSafeDictionary<string, DbSettings>
    {
        private IEqualityComparer<DbSettings> m_dbSettingsEqualityComparer;

        public DbSettingsCollection()
            : base(s => s.Id)
        {
            m_dbSettingsEqualityComparer = new DbSettingsEqualityComparer();
        }

        public DbSettingsCollection(params DbSettings[] settings)
            : this()
        {
            foreach (var setting in settings)
            {
                // Builds through SafeAddOrIgnore, whereas AddDbSettings goes through
                // SafeAddOrUpdate.
                base.SafeAddOrIgnore(setting);
            }
        }

        public bool ContainsEquals(DbSettings settings)
        {
            return base.SafeContainsEquals(settings, m_dbSettingsEqualityComparer);
        }

        public void AddDbSettings(DbSettings settings)
        {
            // A null settings object or an empty Id is skipped without an error, since it has no
            // usable key.
            if (settings != null && !String.IsNullOrEmpty(settings.Id))
            {
                base.SafeAddOrUpdate(settings);
            }
        }

        public bool DeleteDbSettings(string dbId)
        {
            // Removes by key, while the overload below removes by value.
            return base.SafeRemoveKey(dbId);
        }

        public bool DeleteDbSettings(DbSettings settings)
        {
            return base.SafeRemoveValue(settings);
        }

        public bool TryGetDbSettings(string dbId, out DbSettings settings)
        {
            // Lookup is by Id, the same key the key selector produces.
            return base.SafeTryGet(dbId, out settings, false);
        }

        public IEnumerable<DbSettings> GetDbSettings(Func<DbSettings, bool> criteria = null)
        {
            // With no criteria the null is passed straight to SafeGetValues.
            return base.SafeGetValues(criteria);
        }
    }

    public class PluginValidator: EnumValidator
    {
        public PluginValidator()
            : base(typeof(PluginType))
        {

        }

        protected override bool IsDefined(string custName)
        {
            // Collects every PluginType value whose description matches the name, ignoring case.
            var custs = typeof(PluginType).ToEnumerable<PluginType>(p => p.ToDescription().Equals(custName, StringComparison.InvariantCultureIgnoreCase));
            // Only exactly one match counts as defined, so an unknown name fails and so does a
            // description that two plugin values share.
            return custs.ToList().Count() == 1;
        }
    }
}
