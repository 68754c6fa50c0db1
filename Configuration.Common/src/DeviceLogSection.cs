/*
 * Defines a configuration section of six required true-or-false switches for device log content,
 * read through expression-bodied accessors on the base indexer.
 */
using System.Configuration;

namespace Configuration.Common
{
    /// <summary>
    /// ConfigurationSectionManager fetches this section under the name deviceLog and swaps in a
    /// fresh instance on RefreshSection, so readers should not hold on to one instance across a
    /// refresh.
    /// </summary>
    public class DeviceLogSection : ConfigurationSection
    {
        /// <summary>
        /// Every switch defaults to false and is required, so the section element in the file must
        /// carry all six attributes.
        /// </summary>
        [ConfigurationProperty("includeHeaders", IsRequired = true, DefaultValue = false)]
        public bool MustIncludeHeaders
        {
            get => (bool)this["includeHeaders"];
            set => this["includeHeaders"] = value;
        } // End of property: MustIncludeHeaders
        
        [ConfigurationProperty("includeReply", IsRequired = true, DefaultValue = false)]
        public bool MustIncludeReply
        {
            get => (bool)this["includeReply"];
            set => this["includeReply"] = value;
        } // End of property: MustIncludeReply

        [ConfigurationProperty("includeDetailedReply", IsRequired = true, DefaultValue = false)]
        public bool MustIncludeDetailedReply
        {
            get => (bool)this["includeDetailedReply"];
            set => this["includeDetailedReply"] = value;
        } // End of property: MustIncludeDetailedReply

        [ConfigurationProperty("includeEncoding", IsRequired = true, DefaultValue = false)]
        public bool MustIncludeEncoding
        {
            get => (bool)this["includeEncoding"];
            set => this["includeEncoding"] = value;
        } // End of property: MustIncludeEncoding

        [ConfigurationProperty("usePlatformModelFolder", IsRequired = true, DefaultValue = false)]
        public bool MustUsePlatformModelFolder
        {
            get => (bool)this["usePlatformModelFolder"];
            set => this["usePlatformModelFolder"] = value;
        } // End of property: MustUsePlatformModelFolder

        /// <summary>
        /// Keyed by the same text as its property name apart from case, unlike the switches above,
        /// whose attribute names drop the Must prefix.
        /// </summary>
        [ConfigurationProperty("useShortResponseLog", IsRequired = true, DefaultValue = false)]
        public bool UseShortResponseLog
        {
            get => (bool)this["useShortResponseLog"];
            set => this["useShortResponseLog"] = value;
        }
    } // End of class: DeviceLogSection
} // End of namespace: Configuration.Common
