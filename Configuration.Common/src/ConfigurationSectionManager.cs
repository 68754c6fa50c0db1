/*
 * Loads seven named configuration sections once at construction and keeps typed references to
 * them, which the read-only properties hand out. RefreshSection takes a section name, discards the
 * cached copy through ConfigurationManager.RefreshSection and fetches the section again into the
 * matching field. SectionNames and RefreshSection fit the string array and Action<string> that
 * ConfigMonitor's constructor takes, so the monitor can refresh each listed section when the file
 * changes. A section that was missing at construction stays null and is never reloaded.
 */
using System.Configuration;

namespace Configuration.Common
{
    /// <summary>
    /// Has no base class or interface. Its only state is the seven section fields, each of which is
    /// replaced wholesale on refresh rather than updated in place.
    /// </summary>
    public class ConfigurationSectionManager
    {
        #region Private fields

        /// <summary>
        /// These constants serve both as the entries of SectionNames and as the switch labels in
        /// RefreshSection. A new section therefore needs a constant, an entry, a field, a property
        /// and a case.
        /// </summary>
        private const string MelraVanCloudSectionName = "melraVanCloud";
        private const string DeviceEmulatorSectionName = "deviceEmulator";
        private const string HomologationSectionName = "homologation";
        private const string PushSDKSectionName = "pushSDK";
        private const string ZKSDKSectionName = "zkSDK";
        private const string DeviceLogSectionName = "deviceLog";
        private const string TestingSectionName = "testing";

        private MelraVanCloudSection m_melraVanCloudSection = null;
        private DeviceEmulatorSection m_deviceEmulatorSection = null;
        private HomologationSection m_homologationSection = null;
        private PushSDKSection m_pushSDKSection = null;
        private ZKSDKSection m_zkSDKSection = null;
        private DeviceLogSection m_deviceLogSection = null;
        private TestingSection m_testingSection = null;

        #endregion Private fields

        #region ConfigurationSection Manager Management

        public ConfigurationSectionManager()
        {
            // Filled before the sections load, in the same order as the fields below. Order does
            // not matter to RefreshSection, which matches names by value.
            this.SectionNames = new string[]
            {
                ConfigurationSectionManager.MelraVanCloudSectionName,
                ConfigurationSectionManager.DeviceEmulatorSectionName,
                ConfigurationSectionManager.HomologationSectionName,
                ConfigurationSectionManager.PushSDKSectionName,
                ConfigurationSectionManager.ZKSDKSectionName,
                ConfigurationSectionManager.DeviceLogSectionName,
                ConfigurationSectionManager.TestingSectionName
            };
            // Each load goes through GetSection, so a section that is absent from the file or
            // declared with another type leaves its field null instead of throwing. A malformed
            // section can still throw here and abort construction.
            m_melraVanCloudSection = GetSection<MelraVanCloudSection>(ConfigurationSectionManager.MelraVanCloudSectionName);
            m_deviceEmulatorSection = GetSection<DeviceEmulatorSection>(ConfigurationSectionManager.DeviceEmulatorSectionName);
            m_homologationSection = GetSection<HomologationSection>(ConfigurationSectionManager.HomologationSectionName);
            m_pushSDKSection = GetSection<PushSDKSection>(ConfigurationSectionManager.PushSDKSectionName);
            m_zkSDKSection = GetSection<ZKSDKSection>(ConfigurationSectionManager.ZKSDKSectionName);
            m_deviceLogSection = GetSection<DeviceLogSection>(ConfigurationSectionManager.DeviceLogSectionName);
            m_testingSection = GetSection<TestingSection>(ConfigurationSectionManager.TestingSectionName);
        } // End of constructor 

        #endregion ConfigurationSection Manager Management

        #region Public methods

        public string[] SectionNames { get; }

        #region Properties

        /// <summary>
        /// Properties return the current field without locking. A caller that keeps the returned
        /// object goes on reading the old values after a refresh, while reading the property again
        /// gives the new instance.
        /// </summary>
        public MelraVanCloudSection MelraVanCloud => m_melraVanCloudSection;

        public DeviceEmulatorSection DeviceEmulator => m_deviceEmulatorSection;

        public HomologationSection Homologation => m_homologationSection;

        public PushSDKSection PushSDK => m_pushSDKSection;

        public ZKSDKSection ZKSDK => m_zkSDKSection;

        public DeviceLogSection DeviceLog => m_deviceLogSection;

        public TestingSection Testing => m_testingSection;

        #endregion Properties

        #region RefreshSection

        /// <summary>
        /// Configuration section changed
        /// </summary>
        /// <param name="section">Configuration section that has changed</param>
        public void RefreshSection(string section)
        {
            // Names that are not among the seven constants match no case and are ignored; matching
            // is case-sensitive, as with any C# string switch.
            switch (section)
            {
                case ConfigurationSectionManager.MelraVanCloudSectionName:
                    // A null field means the section was not found, so it is skipped. This also
                    // means a section added to the file after construction never gets loaded.
                    if (m_melraVanCloudSection == null)
                        break;

                    // The lock is taken on the object about to be replaced, so it serializes only
                    // those refreshes that start while this instance is still current.
                    lock (m_melraVanCloudSection)
                    {
                        // RefreshSection only marks the cached section stale, and the next
                        // GetSection call rereads it from disk. If that read throws, the
                        // assignment below does not happen and the field keeps the old instance.
                        // If it returns null, the field becomes null and later refreshes of this
                        // name are skipped.
                        ConfigurationManager.RefreshSection(ConfigurationSectionManager.MelraVanCloudSectionName);
                        m_melraVanCloudSection = GetSection<MelraVanCloudSection>(ConfigurationSectionManager.MelraVanCloudSectionName);
                    }
                    break;

                case ConfigurationSectionManager.DeviceEmulatorSectionName:
                    if (m_deviceEmulatorSection == null)
                        break;

                    lock (m_deviceEmulatorSection)
                    {
                        ConfigurationManager.RefreshSection(ConfigurationSectionManager.DeviceEmulatorSectionName);
                        m_deviceEmulatorSection = GetSection<DeviceEmulatorSection>(ConfigurationSectionManager.DeviceEmulatorSectionName);
                    }
                    break;

                case ConfigurationSectionManager.HomologationSectionName:
                    if (m_homologationSection == null)
                        break;

                    lock (m_homologationSection)
                    {
                        ConfigurationManager.RefreshSection(ConfigurationSectionManager.HomologationSectionName);
                        m_homologationSection = GetSection<HomologationSection>(ConfigurationSectionManager.HomologationSectionName);
                    }
                    break;

                case ConfigurationSectionManager.PushSDKSectionName:
                    if (m_pushSDKSection == null)
                        break;

                    lock (m_pushSDKSection)
                    {
                        ConfigurationManager.RefreshSection(ConfigurationSectionManager.PushSDKSectionName);
                        m_pushSDKSection = GetSection<PushSDKSection>(ConfigurationSectionManager.PushSDKSectionName);
                    }
                    break;

                case ConfigurationSectionManager.ZKSDKSectionName:
                    if (m_zkSDKSection == null)
                        break;

                    lock (m_zkSDKSection)
                    {
                        ConfigurationManager.RefreshSection(ConfigurationSectionManager.ZKSDKSectionName);
                        m_zkSDKSection = GetSection<ZKSDKSection>(ConfigurationSectionManager.ZKSDKSectionName);
                    }
                    break;

                case ConfigurationSectionManager.DeviceLogSectionName:
                    if (m_deviceLogSection == null)
                        break;

                    lock (m_deviceLogSection)
                    {
                        ConfigurationManager.RefreshSection(ConfigurationSectionManager.DeviceLogSectionName);
                        m_deviceLogSection = GetSection<DeviceLogSection>(ConfigurationSectionManager.DeviceLogSectionName);
                    }
                    break;

                case ConfigurationSectionManager.TestingSectionName:
                    if (m_testingSection == null)
                        break;

                    lock (m_testingSection)
                    {
                        ConfigurationManager.RefreshSection(ConfigurationSectionManager.TestingSectionName);
                        m_testingSection = GetSection<TestingSection>(ConfigurationSectionManager.TestingSectionName);
                    }
                    break;
            } // End of switch
        } // End of configuration section has changed

        /// <summary>
        /// The as cast turns a missing section, or one of another type, into null instead of an
        /// exception.
        /// </summary>
        private TSection GetSection<TSection>(string sectionName) where TSection : ConfigurationSection
        {
            return ConfigurationManager.GetSection(sectionName) as TSection;
        } // End of method: GetSection

        #endregion RefreshSection

        #endregion Public methods

    } // End of class: ConfigurationSectionManager
} // End of namespace: Configuration.Common
