/*
 * Holds seven required switches, all false by default, that turn on real-time simulation and the
 * emulation of punches, employees, fingerprints, faces, palms and visible-light faces.
 */
using System.Configuration;

namespace Configuration.Common
{
    /// <summary>
    /// Each flag is read on its own, and this class does not make the emulation flags depend on
    /// simulate being true.
    /// </summary>
    public class RealTimeElement : ConfigurationElement
    {
        [ConfigurationProperty("simulate", IsRequired = true, DefaultValue = false)]
        public bool SimulateRealTime
        {
            get { return (bool)this["simulate"]; }
            set { this["simulate"] = value; }
        } // End of property: SimulateRealTime

        [ConfigurationProperty("punches", IsRequired = true, DefaultValue = false)]
        public bool DoPunchesEmulation
        {
            get { return (bool)this["punches"]; }
            set { this["punches"] = value; }
        } // End of property: DoPunchesEmulation

        [ConfigurationProperty("employees", IsRequired = true, DefaultValue = false)]
        public bool DoEmployeesEmulation
        {
            get { return (bool)this["employees"]; }
            set { this["employees"] = value; }
        } // End of property: DoEmployeesEmulation

        /// <summary>
        /// The attribute is spelled fingerPrints with a capital P, while the property says
        /// Fingerprints; the file must use the attribute spelling.
        /// </summary>
        [ConfigurationProperty("fingerPrints", IsRequired = true, DefaultValue = false)]
        public bool DoFingerprintsEmulation
        {
            get { return (bool)this["fingerPrints"]; }
            set { this["fingerPrints"] = value; }
        } // End of property: DoFingerprintsEmulation

        [ConfigurationProperty("faces", IsRequired = true, DefaultValue = false)]
        public bool DoFacesEmulation
        {
            get { return (bool)this["faces"]; }
            set { this["faces"] = value; }
        } // End of property: DoFacesEmulation

        [ConfigurationProperty("palms", IsRequired = true, DefaultValue = false)]
        public bool DoPalmsEmulation
        {
            get { return (bool)this["palms"]; }
            set { this["palms"] = value; }
        } // End of property: DoPalmsEmulation

        /// <summary>
        /// The attribute visibleLight maps to DoVisibleLightFacesEmulation, so the word faces
        /// appears only on the code side.
        /// </summary>
        [ConfigurationProperty("visibleLight", IsRequired = true, DefaultValue = false)]
        public bool DoVisibleLightFacesEmulation
        {
            get { return (bool)this["visibleLight"]; }
            set { this["visibleLight"] = value; }
        } // End of property: DoVisibleLightFacesEmulation
    } // End of class: RealTimeElement
} // End of namespace: Configuration.Common
