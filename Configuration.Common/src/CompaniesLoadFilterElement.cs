/*
 * Describes a filter on company loading together with a device identity to emulate, read from one
 * configuration element through the base class indexer. Flag properties sit beside plain string
 * values, and the class stores both without checking them against each other.
 */
using System.Configuration;

namespace Configuration.Common
{
    /// <summary>
    /// All eight attributes are marked required, so an element written in the file must list every
    /// one of them, including the string ones whose declared default is null.
    /// </summary>
    public class CompaniesLoadFilterElement : ConfigurationElement
    {
        
        [ConfigurationProperty("filterCompanies", IsRequired = true, DefaultValue = false)]
        public bool FilterCompanies
        {
            get { return (bool)this["filterCompanies"]; }
            set { this["filterCompanies"] = value; }
        } // End of property: FilterCompanies

        /// <summary>
        /// Kept as a single raw string, with no splitting or parsing here.
        /// </summary>
        [ConfigurationProperty("emulateDbIds", IsRequired = true, DefaultValue = null)]
        public string EmulateDbIds
        {
            get { return (string)this["emulateDbIds"]; }
            set { this["emulateDbIds"] = value; }
        } // End of property: EmulateDbIds
        
        [ConfigurationProperty("onlyOneDevice", IsRequired = true, DefaultValue = false)]
        public bool OnlyOneDevice
        {
            get { return (bool)this["onlyOneDevice"]; }
            set { this["onlyOneDevice"] = value; }
        } // End of property: OnlyOneDevice
        
        /// <summary>
        /// The property name differs from the attribute name: the file uses deviceId while code
        /// reads EmulatedDeviceId, and the same holds for serialNumber, platform and model below.
        /// </summary>
        [ConfigurationProperty("deviceId", IsRequired = true, DefaultValue = null)]
        public string EmulatedDeviceId
        {
            get { return (string)this["deviceId"]; }
            set { this["deviceId"] = value; }
        } // End of property: EmulatedDeviceId

        [ConfigurationProperty("serialNumber", IsRequired = true, DefaultValue = null)]
        public string EmulatedSerialNumber
        {
            get { return (string)this["serialNumber"]; }
            set { this["serialNumber"] = value; }
        } // End of property: EmulatedSerialNumber

        [ConfigurationProperty("onlyOneDeviceModel", IsRequired = true, DefaultValue = false)]
        public bool OnlyOneDeviceModel
        {
            get { return (bool)this["onlyOneDeviceModel"]; }
            set { this["onlyOneDeviceModel"] = value; }
        }

        [ConfigurationProperty("platform", IsRequired = true, DefaultValue = null)]
        public string EmulatedPlatform
        {
            get { return (string)this["platform"]; }
            set { this["platform"] = value; }
        } // End of property: EmulatedPlatform

        [ConfigurationProperty("model", IsRequired = true, DefaultValue = null)]
        public string EmulatedModel
        {
            get { return (string)this["model"]; }
            set { this["model"] = value; }
        } // End of property: EmulatedModel

    } // End of class: CompaniesLoadFilterElement
} // End of namespace: Configuration.Common
