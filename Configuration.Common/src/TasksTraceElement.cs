/*
 * Holds three required string settings for tracing continuous, mortal and scheduled tasks, each
 * returned unparsed through the base indexer.
 */
using System.Configuration;

namespace Configuration.Common
{
    /// <summary>
    /// All three attributes are required, so a tasksTrace element in the file must set each one,
    /// even though TestingSection marks the element itself optional.
    /// </summary>
    public class TasksTraceElement : ConfigurationElement
    {
        [ConfigurationProperty("traceContinuousTasks", IsRequired = true, DefaultValue = null)]
        public string TraceContinuousTasks
        {
            get { return (string)this["traceContinuousTasks"]; }
            set { this["traceContinuousTasks"] = value; }
        } // End of property: TraceContinuousTasks

        [ConfigurationProperty("traceMortalTasks", IsRequired = true, DefaultValue = null)]
        public string TraceMortalTasks
        {
            get { return (string)this["traceMortalTasks"]; }
            set { this["traceMortalTasks"] = value; }
        } // End of property: TraceMortalTasks

        [ConfigurationProperty("traceScheduledTasks", IsRequired = true, DefaultValue = null)]
        public string TraceScheduledTasks
        {
            get { return (string)this["traceScheduledTasks"]; }
            set { this["traceScheduledTasks"] = value; }
        } // End of property: TraceScheduledTasks
    } // End of class: TasksTraceElement
} // End of namespace: Configuration.Common
