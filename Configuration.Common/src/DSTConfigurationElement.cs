/*
 * Reads daylight saving time settings from one configuration element. It holds three optional
 * logging and automation flags and five required values, and the mode and rule values stay raw
 * strings for other code to interpret.
 */
using System.Configuration;

namespace Configuration.Common
{
    public class DSTConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// This is the only flag here that defaults to true, so automation logic stays on unless
        /// the file sets the attribute to false. The property name adds Device, which the attribute
        /// name lacks.
        /// </summary>
        [ConfigurationProperty("useDSTAutomationLogic", IsRequired = false, DefaultValue = true)]
        public bool UseDeviceDSTAutomationLogic
        {
            get { return (bool)this["useDSTAutomationLogic"]; }
            set { this["useDSTAutomationLogic"] = value; }
        } // End of property: UseDeviceDSTAutomationLogic
        
        [ConfigurationProperty("logDSTChange", IsRequired = false, DefaultValue = false)]
        public bool LogDSTChange
        {
            get { return (bool)this["logDSTChange"]; }
            set { this["logDSTChange"] = value; }
        } // End of property: LogDSTChange

        [ConfigurationProperty("logDSTChangeCycles", IsRequired = false, DefaultValue = false)]
        public bool LogDSTChangeCycles
        {
            get { return (bool)this["logDSTChangeCycles"]; }
            set { this["logDSTChangeCycles"] = value; }
        } // End of property: LogDSTChangeCycles

        /// <summary>
        /// Required from here on: a file that writes this element must give this flag and the four
        /// string settings below, whatever their declared defaults.
        /// </summary>
        [ConfigurationProperty("keepDatabaseConfiguredDSTOffSet", IsRequired = true, DefaultValue = false)]
        public bool KeepDatabaseConfiguredDSTOffSet
        {
            get { return (bool)this["keepDatabaseConfiguredDSTOffSet"]; }
            set { this["keepDatabaseConfiguredDSTOffSet"] = value; }
        } // End of property: KeepDatabaseConfiguredDSTOffSet

        /// <summary>
        /// No parsing or validation of allowed values happens here, so an unexpected string comes
        /// back exactly as written in the file.
        /// </summary>
        [ConfigurationProperty("dstMode", IsRequired = true, DefaultValue = null)]
        public string DSTMode
        {
            get { return (string)this["dstMode"]; }
            set { this["dstMode"] = value; }
        } // End of property: DSTMode

        [ConfigurationProperty("dstCalculationRuleType", IsRequired = true, DefaultValue = null)]
        public string DSTCalculationRuleType
        {
            get { return (string)this["dstCalculationRuleType"]; }
            set { this["dstCalculationRuleType"] = value; }
        }  // End of property: DSTCalculationRuleType

        [ConfigurationProperty("dstDeviceRuleType", IsRequired = true, DefaultValue = null)]
        public string DSTDeviceRuleType
        {
            get { return (string)this["dstDeviceRuleType"]; }
            set { this["dstDeviceRuleType"] = value; }
        } // End of property: DSTDeviceRuleType

        [ConfigurationProperty("dstWeekBehaviour", IsRequired = true, DefaultValue = null)]
        public string DSTWeekBehaviour
        {
            get { return (string)this["dstWeekBehaviour"]; }
            set { this["dstWeekBehaviour"] = value; }
        }  // End of property: DSTWeekBehaviour
    } // End of class: DSTConfigurationElement
} // End of namespace: Configuration.Common
