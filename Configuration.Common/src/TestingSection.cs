/*
 * Defines the testing configuration section. It has three required trace flags at section level,
 * plus four optional nested elements for task tracing, company load filtering, database settings
 * and database simulations.
 */
using System.Configuration;

namespace Configuration.Common
{
    /// <summary>
    /// ConfigurationSectionManager loads this section under the name testing and replaces it on
    /// refresh. Nested elements returned by these getters belong to the instance they came from, so
    /// re-read them through the manager after a refresh.
    /// </summary>
    public class TestingSection : ConfigurationSection
    {
        #region Testing trace properties

        [ConfigurationProperty("debugTrace", IsRequired = true, DefaultValue = false)]
        public bool DebugTrace
        {
            get => (bool)this["debugTrace"];
            set => this["debugTrace"] = value;
        } // End of property: DebugTrace

        [ConfigurationProperty("traceCompaniesOperations", IsRequired = true, DefaultValue = false)]
        public bool TraceCompaniesOperations
        {
            get { return (bool)this["traceCompaniesOperations"]; }
            set { this["traceCompaniesOperations"] = value; }
        } // End of property: TraceCompaniesOperations

        [ConfigurationProperty("traceDevicesOperations", IsRequired = true, DefaultValue = false)]
        public bool TraceDevicesOperations
        {
            get { return (bool)this["traceDevicesOperations"]; }
            set { this["traceDevicesOperations"] = value; }
        } // End of property: TraceDevicesOperations

        /// <summary>
        /// Nested elements are optional. When the file omits one, the getter still returns an
        /// element object whose own properties read their declared defaults.
        /// </summary>
        [ConfigurationProperty("tasksTrace", IsRequired = false)]
        public TasksTraceElement TasksTrace
        {
            get => (TasksTraceElement)this["tasksTrace"];
            set => this["tasksTrace"] = value;
        }

        #endregion Testing trace properties
        
        #region Companies load properties

        [ConfigurationProperty("companiesLoadFilter", IsRequired = false)]
        public CompaniesLoadFilterElement CompaniesLoadFilter
        {
            get => (CompaniesLoadFilterElement)this["companiesLoadFilter"];
            set => this["companiesLoadFilter"] = value;
        } // End of property: CompaniesLoadFilter

        #endregion Companies load properties

        #region Database section properties

        /// <summary>
        /// DatabaseElement's attributes are all optional, unlike those of
        /// CompaniesLoadFilterElement and TasksTraceElement, which are all required once their
        /// element appears in the file.
        /// </summary>
        [ConfigurationProperty("database", IsRequired = false)]
        public DatabaseElement Database
        {
            get => (DatabaseElement)this["database"];
            set => this["database"] = value;
        }

        #endregion Database section properties

        #region Database set of simulations

        [ConfigurationProperty("simulations", IsRequired = false)]
        public SimulationsElement Simulations
        {
            get => (SimulationsElement)this["simulations"];
            set => this["simulations"] = value;
        }

        #endregion Database set of simulations
    } // End of class: TestingSection
} // End of namespace: Configuration.Common
