using System.Configuration;

namespace Configuration.Common
{
    /// <summary>
    /// Switches for the database logging used while testing. Every attribute is optional and
    /// defaults to off, so the element can be left out or left partial.
    /// </summary>
    public class DatabaseElement : ConfigurationElement
    {
        [ConfigurationProperty("logConnector", IsRequired = false, DefaultValue = false)]
        public bool LogConnector
        {
            get { return (bool)this["logConnector"]; }
            set { this["logConnector"] = value; }
        } // End of property: LogConnector

        [ConfigurationProperty("viewSQL", IsRequired = false, DefaultValue = false)]
        public bool ViewSQL
        {
            get { return (bool)this["viewSQL"]; }
            set { this["viewSQL"] = value; }
        } // End of property: ViewSQL

        [ConfigurationProperty("logSQL", IsRequired = false, DefaultValue = false)]
        public bool LogSQL
        {
            get { return (bool)this["logSQL"]; }
            set { this["logSQL"] = value; }
        } // End of property: LogSQL

        [ConfigurationProperty("logDBEvents", IsRequired = false, DefaultValue = false)]
        public bool LogDBEvents
        {
            get { return (bool)this["logDBEvents"]; }
            set { this["logDBEvents"] = value; }
        } // End of property: LogDBEvents

        /// <summary>
        /// The attribute name differs from the property name. Rename the XML key and the indexer
        /// string together, or the value silently falls back to its default.
        /// </summary>
        [ConfigurationProperty("logRepository", IsRequired = false, DefaultValue = false)]
        public bool LogCRUD
        {
            get { return (bool)this["logRepository"]; }
            set { this["logRepository"] = value; }
        } // End of property: LogCRUD
    } // End of class: DatabaseElement
} // End of namespace: Configuration.Common
