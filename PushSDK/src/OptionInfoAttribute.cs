using System;

namespace PushSDK
{

    /// <summary>
    /// Information about each flag, in the catalog.
    /// </summary>
    public class OptionInfoAttribute : Attribute
    {
        /// <summary>
        /// Property which represents the category to which this flag belongs to (e.g. FPTemplate, etc).
        /// </summary>
        public OptionCategory Category { get; }

        /// <summary>
        /// Property which represents the data type (e.g. "String" or "Date").
        /// </summary>
        public OptionDataType DataType { get; }

        /// <summary>
        /// Property which holds a text descriptor for the flag (e.g. "Fingerprint algorithm version").
        /// </summary>
        public string Label { get; }

        /// <summary>
        /// Property which indicates whether the option is fixed in memory, and must not be replaced or deleted
        /// even if PushSDK gets restarted.
        /// </summary>
        public bool InMemory { get;  }

        /// <summary>
        /// The primary constructor, to which every other overload delegates.
        /// </summary>
        public OptionInfoAttribute(
            OptionCategory category,
            OptionDataType dataType,
            string label,
            bool inMemory) 
        { 
            Category = category;
            DataType = dataType;
            Label = label;
            InMemory = inMemory;
        }

        public OptionInfoAttribute(
            OptionCategory category,
            OptionDataType dataType,
            string label)
            : this(category, dataType, label, false) { }

        /// <summary>
        /// A convenience overload that always uses the String data type.
        /// </summary>
        public OptionInfoAttribute(
            OptionCategory category,
            string label,
            bool inMemory = false)
            : this(category, OptionDataType.String, label, inMemory) { }

        /// <summary>
        /// Shorthand for a String option with no category that is not held in memory.
        /// </summary>
        public OptionInfoAttribute(string label)
            : this(OptionDataType.String, label) { }

        public OptionInfoAttribute(OptionDataType dataType, string label)
            : this(OptionCategory.None, dataType, label) { }

        /// <summary>
        /// Defaults: no category, String type, empty label, not held in memory.
        /// </summary>
        public OptionInfoAttribute() 
            : this(OptionCategory.None, OptionDataType.String, String.Empty) { }
    }
}
