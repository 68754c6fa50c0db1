/*
 * Carries settings for database simulations: three delete flags, two DST update flags, a UTC
 * offset change and a current DST value.
 */
using System.Configuration;

namespace Configuration.Common
{
    /// <summary>
    /// Every attribute here is optional, so the element can list only the switches it needs, and
    /// the rest read their declared defaults.
    /// </summary>
    public class SimulationsElement : ConfigurationElement
    {

        /// <summary>
        /// Property names match their attribute names except for the case of the first letter, so a
        /// rename must change both the attribute text and the two indexer keys together.
        /// </summary>
        [ConfigurationProperty("deleteTerminalesConexiones", IsRequired = false, DefaultValue = false)]
        public bool DeleteTerminalesConexiones
        {
            get { return (bool)this["deleteTerminalesConexiones"]; }
            set { this["deleteTerminalesConexiones"] = value; }
        } // End of property: DeleteTerminalesConexiones

        [ConfigurationProperty("deleteTerminalesComandos", IsRequired = false, DefaultValue = false)]
        public bool DeleteTerminalesComandos
        {
            get { return (bool)this["deleteTerminalesComandos"]; }
            set { this["deleteTerminalesComandos"] = value; }
        } // End of property: DeleteTerminalesComandos

        [ConfigurationProperty("deleteTerminalesHistoricoDST", IsRequired = false, DefaultValue = false)]
        public bool DeleteTerminalesHistoricoDST
        {
            get { return (bool)this["deleteTerminalesHistoricoDST"]; }
            set { this["deleteTerminalesHistoricoDST"] = value; }
        } // End of property: DeleteTerminalesHistoricoDST

        [ConfigurationProperty("updateDevicesDST", IsRequired = false, DefaultValue = false)]
        public bool UpdateDevicesDST
        {
            get { return (bool)this["updateDevicesDST"]; }
            set { this["updateDevicesDST"] = value; }
        } // End of property: UpdateDevicesDST

        [ConfigurationProperty("changeDST", IsRequired = false, DefaultValue = false)]
        public bool ChangeDST
        {
            get { return (bool)this["changeDST"]; }
            set { this["changeDST"] = value; }
        } // End of property: ChangeDST

        /// <summary>
        /// The offset and current DST values arrive as raw strings with a declared default of null;
        /// parsing them, and deciding what a missing value means, is left to the caller.
        /// </summary>
        [ConfigurationProperty("changeUTCOffset", IsRequired = false, DefaultValue = null)]
        public string ChangeUTCOffset
        {
            get { return (string)this["changeUTCOffset"]; }
            set { this["changeUTCOffset"] = value; }
        } // End of property: ChangeUTCOffset

        [ConfigurationProperty("currentDST", IsRequired = false, DefaultValue = null)]
        public string CurrentDST
        {
            get { return (string)this["currentDST"]; }
            set { this["currentDST"] = value; }
        } // End of property: CurrentDST

    } // End of class: SimulationsElement
} // End of namespace: Configuration.Common
