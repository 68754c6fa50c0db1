/*
 * Declares two configuration sections that both require a dstConfig child of the same element
 * type. The push section also adds a command-hash switch and a disconnection threshold, both
 * optional.
 */
using System.Configuration;

namespace Configuration.Common {
    public class PushSDKSection : ConfigurationSection
    {
        [ConfigurationProperty("useCommandsHashBehaviour", DefaultValue = false, IsRequired = false)]
        public bool UseCommandsHashBehaviour
        {
            get { return (bool)this["useCommandsHashBehaviour"]; }
            set { this["useCommandsHashBehaviour"] = value; }
        }

        /// <summary>
        /// Held as text with a default of "000130". This class does no parsing or validation of its
        /// format.
        /// </summary>
        [ConfigurationProperty("deviceDisconnectedThreshold", DefaultValue = "000130", IsRequired = false)]
        public string DeviceDisconnectedThreshold
        {
            get { return (string)this["deviceDisconnectedThreshold"]; }
            set { this["deviceDisconnectedThreshold"] = value; }
        }

        /// <summary>
        /// Because it is required, the push section fails to load without a dstConfig element.
        /// </summary>
        [ConfigurationProperty("dstConfig", IsRequired = true)]
        public DSTConfigurationElement DSTConfiguration
        {
            get { return (DSTConfigurationElement)this["dstConfig"]; }
            set { this["dstConfig"] = value; }
        }
    }

    public class ZKSDKSection : ConfigurationSection
    {
        /// <summary>
        /// Uses the same key and element type as the push section, so a single dstConfig layout is
        /// valid in either section.
        /// </summary>
        [ConfigurationProperty("dstConfig", IsRequired = true)]
        public DSTConfigurationElement DSTConfiguration
        {
            get { return (DSTConfigurationElement)this["dstConfig"]; }
            set { this["dstConfig"] = value; }
        }
    }

}
