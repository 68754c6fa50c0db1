using System;

namespace Shared.Common
{
    /// <summary>
    /// The text a value (an enum member, a setting) is known by outside the code: a protocol word,
    /// a column or an option name. Type, when set, says what the label is for or what kind of value
    /// goes with it; one member may carry several labels of different types.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = true)]
    public class LabelAttribute : Attribute
    {
        public LabelAttribute(string label) : this(label, null)
        {
        }

        public LabelAttribute(string label, Type type)
        {
            Label = label;
            Type = type;
        }

        public string Label { get; }

        public Type Type { get; }
    }
}
