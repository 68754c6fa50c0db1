/*
 * Maps one configuration element's attributes to typed properties for timeouts, device
 * initialization and company loading. Each getter and setter goes through the base class indexer,
 * keyed by the same name as its ConfigurationProperty attribute, so the configuration system does
 * the parsing and type conversion.
 */
using System.Configuration;

namespace Configuration.Common
{
    /// <summary>
    /// Holds no state of its own; every value lives in the base ConfigurationElement property bag,
    /// which is filled when the enclosing section is read.
    /// </summary>
    public class BehaviourElement : ConfigurationElement
    {
        /// <summary>
        /// Timeouts are kept here as raw strings, and no parsing into a time span happens in this
        /// class.
        /// </summary>
        [ConfigurationProperty("httpClientTimeout", IsRequired = true, DefaultValue = "000100")]
        public string HTTPClientTimeout
        {
            get { return (string)this["httpClientTimeout"]; }
            set { this["httpClientTimeout"] = value; }
        } // End of property: HTTPClientTimeout

        [ConfigurationProperty("httpCustomTimeout", IsRequired = true, DefaultValue = null)]
        public string HTTPCustomTimeout
        {
            get { return (string)this["httpCustomTimeout"]; }
            set { this["httpCustomTimeout"] = value; }
        } // End of property: HTTPCustomTimeout

        /// <summary>
        /// The key used in get and set must stay identical to the name in the attribute above it,
        /// because the indexer looks properties up by that name.
        /// </summary>
        [ConfigurationProperty("initializeCommunicationOnDeviceCreation", IsRequired = true, DefaultValue = false)]
        public bool InitializeCommunicationOnDeviceCreation
        {
            get { return (bool)this["initializeCommunicationOnDeviceCreation"]; }
            set { this["initializeCommunicationOnDeviceCreation"] = value; }
        } // End of property: InitializeCommunicationOnDeviceCreation

        [ConfigurationProperty("loadCompanyData", IsRequired = true, DefaultValue = false)]
        public bool LoadCompanyData
        {
            get { return (bool)this["loadCompanyData"]; }
            set { this["loadCompanyData"] = value; }
        } // End of property: LoadCompanyData

        [ConfigurationProperty("deferredDeviceInitialization", IsRequired = true, DefaultValue = false)]
        public bool DeferredDeviceInitialization
        {
            get { return (bool)this["deferredDeviceInitialization"]; }
            set { this["deferredDeviceInitialization"] = value; }
        } // End of property: DeferredDeviceInitialization

        /// <summary>
        /// The declared default is -1, not null, even though the getter casts the stored value to a
        /// nullable int.
        /// </summary>
        [ConfigurationProperty("maxCompaniesLoaded", IsRequired = true, DefaultValue = -1)]
        public int? MaxCompaniesLoaded
        {
            get { return (int?)this["maxCompaniesLoaded"]; }
            set { this["maxCompaniesLoaded"] = value; }
        } // End of property: MaxCompaniesLoaded

        [ConfigurationProperty("waitCompaniesTime", IsRequired = true, DefaultValue = null)]
        public string WaitCompaniesTime
        {
            get { return (string)this["waitCompaniesTime"]; }
            set { this["waitCompaniesTime"] = value; }
        } // End of property: WaitCompaniesTime
    } // End of class: BehaviourElement
} // End of namespace: Configuration.Common
