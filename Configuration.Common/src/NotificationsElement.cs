/*
 * Groups eleven required boolean switches covering HTTP client requests, responses, errors and
 * timeouts, unsuccessful responses, server unavailability, task traffic and bus handler traffic.
 */
using System.Configuration;

namespace Configuration.Common
{
    /// <summary>
    /// All switches default to false and are required, so a file that writes this element must list
    /// all eleven attributes, or the configuration system rejects the element.
    /// </summary>
    public class NotificationsElement : ConfigurationElement
    {
        /// <summary>
        /// Attribute names are shorter than property names, because the Notify and HTTP prefixes
        /// exist only in code. Search by attribute name when matching a file entry to its property.
        /// </summary>
        [ConfigurationProperty("clientRequest", IsRequired = true, DefaultValue = false)]
        public bool NotifyHTTPClientRequest
        {
            get { return (bool)this["clientRequest"]; }
            set { this["clientRequest"] = value; }
        } // End of property: NotifyHTTPClientRequest

        [ConfigurationProperty("clientResponse", IsRequired = true, DefaultValue = false)]
        public bool NotifyHTTPClientResponse
        {
            get { return (bool)this["clientResponse"]; }
            set { this["clientResponse"] = value; }
        } // End of property: NotifyHTTPClientResponse

        [ConfigurationProperty("clientError", IsRequired = true, DefaultValue = false)]
        public bool NotifyHTTPClientError
        {
            get { return (bool)this["clientError"]; }
            set { this["clientError"] = value; }
        } // End of property: NotifyHTTPClientError

        /// <summary>
        /// From here on, the attribute names carry the notify prefix, which the client ones above
        /// lack. Each key string in get and set must still match its attribute exactly.
        /// </summary>
        [ConfigurationProperty("notifyServerUnavailable", IsRequired = true, DefaultValue = false)]
        public bool NotifyHTTPServerUnavailable
        {
            get { return (bool)this["notifyServerUnavailable"]; }
            set { this["notifyServerUnavailable"] = value; }
        } // End of property: NotifyHTTPServerUnavailable

        [ConfigurationProperty("notifyCustomTimeout", IsRequired = true, DefaultValue = false)]
        public bool NotifyHTTPCustomTimeout
        {
            get { return (bool)this["notifyCustomTimeout"]; }
            set { this["notifyCustomTimeout"] = value; }
        } // End of property: NotifyHTTPCustomTimeout

        [ConfigurationProperty("notifyClientTimeout", IsRequired = true, DefaultValue = false)]
        public bool NotifyHTTPClientTimeout
        {
            get { return (bool)this["notifyClientTimeout"]; }
            set { this["notifyClientTimeout"] = value; }
        } // End of property: NotifyHTTPClientTimeout

        [ConfigurationProperty("notifyUnsuccessResponses", IsRequired = true, DefaultValue = false)]
        public bool NotifyHTTPUnsuccessResponses
        {
            get { return (bool)this["notifyUnsuccessResponses"]; }
            set { this["notifyUnsuccessResponses"] = value; }
        } // End of property: NotifyHTTPUnsuccessResponses

        /// <summary>
        /// Task and bus handler switches come in request and response pairs that are read
        /// independently; nothing here ties one half of a pair to the other.
        /// </summary>
        [ConfigurationProperty("taskRequest", IsRequired = true, DefaultValue = false)]
        public bool NotifyTaskRequest
        {
            get { return (bool)this["taskRequest"]; }
            set { this["taskRequest"] = value; }
        } // End of property: NotifyTaskRequest

        [ConfigurationProperty("taskResponse", IsRequired = true, DefaultValue = false)]
        public bool NotifyTaskResponse
        {
            get { return (bool)this["taskResponse"]; }
            set { this["taskResponse"] = value; }
        } // End of property: NotifyTaskResponse
        
        [ConfigurationProperty("busHandlerRequest", IsRequired = true, DefaultValue = false)]
        public bool NotifyBusHandlerRequest
        {
            get { return (bool)this["busHandlerRequest"]; }
            set { this["busHandlerRequest"] = value; }
        } // End of property: NotifyBusHandlerRequest

        [ConfigurationProperty("busHandlerResponse", IsRequired = true, DefaultValue = false)]
        public bool NotifyBusHandlerResponse
        {
            get { return (bool)this["busHandlerResponse"]; }
            set { this["busHandlerResponse"] = value; }
        } // End of property: NotifyBusHandlerResponse
    } // End of class: NotificationsElement
} // End of namespace: Configuration.Common
