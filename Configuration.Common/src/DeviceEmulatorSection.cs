using System.Configuration;

namespace Configuration.Common
{
    /// <summary>
    /// Main emulator section, looked up by the name "deviceEmulator". "build" is the only attribute
    /// that must be present.
    /// </summary>
    public class DeviceEmulatorSection : ConfigurationSection
    {
        #region Configuration parameters

        [ConfigurationProperty("build", IsRequired = true, DefaultValue = null)]
        public string ConfigurationName
        {
            get { return (string)this["build"]; }
            set { this["build"] = value; }
        } // End of property: ConfigurationName 

        /// <summary>
        /// The nested elements have no IsRequired flag and are created with their defaults when
        /// absent. The required attributes inside them apply only when the element itself is
        /// written.
        /// </summary>
        [ConfigurationProperty("behaviour")]
        public BehaviourElement Behaviour
        {
            get => (BehaviourElement)this["behaviour"];
            set => this["behaviour"] = value;
        } // End of property: Behaviour

        [ConfigurationProperty("realTime")]
        public RealTimeElement RealTime
        {
            get => (RealTimeElement)this["realTime"];
            set => this["realTime"] = value;
        } // End of property: RealTime

        [ConfigurationProperty("notifications")]
        public NotificationsElement Notifications
        {
            get => (NotificationsElement)this["notifications"];
            set => this["notifications"] = value;
        } // End of property: Notifications
        #endregion Configuration parameters
    } // End of class: DeviceEmulatorSection
} // End of namespace: Configuration.Common
