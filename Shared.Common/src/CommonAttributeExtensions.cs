using System;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Common
{
    /// <summary>
    /// Reads the attribute that configures an enum value, such as its order or its option info.
    /// </summary>
    public static class CommonAttributeExtensions
    {
        /// <summary>
        /// The attribute of type TAttribute set on the enum member that value names, or null when
        /// the value is null, names no member, or the member has no such attribute.
        /// </summary>
        public static TAttribute Configuration<TEnum, TAttribute>(this TEnum value) where TAttribute : Attribute
        {
            var name = value?.ToString();
            var field = name == null ? null : value.GetType().GetField(name);
            return field?.GetCustomAttributes(typeof(TAttribute), false).OfType<TAttribute>().FirstOrDefault();
        }

        public static TAttribute Configuration<TAttribute>(this Enum value) where TAttribute : Attribute
            => Configuration<Enum, TAttribute>(value);

        /// <summary>
        /// The first attribute of type TAttribute on the member that the criteria accepts (every
        /// one when the criteria is null), or null.
        /// </summary>
        public static TAttribute Configuration<TEnum, TAttribute>(this TEnum value, Func<TAttribute, bool> criteria) where TAttribute : Attribute
        {
            var name = value?.ToString();
            var field = name == null ? null : value.GetType().GetField(name);
            return field?.GetCustomAttributes(typeof(TAttribute), false).OfType<TAttribute>().FirstOrDefault(a => criteria == null || criteria(a));
        }

        public static bool HasConfiguration<TEnum, TAttribute>(this TEnum value, Func<TAttribute, bool> criteria = null) where TAttribute : Attribute
            => Configuration(value, criteria) != null;

        /// <summary>
        /// Every attribute of type TAttribute on the member that the criteria accepts (all of them
        /// when it is null); none when the value names no member.
        /// </summary>
        public static IEnumerable<TAttribute> Configurations<TEnum, TAttribute>(this TEnum value, Func<TAttribute, bool> criteria = null) where TAttribute : Attribute
        {
            var name = value?.ToString();
            var field = name == null ? null : value.GetType().GetField(name);
            return field == null
                ? Enumerable.Empty<TAttribute>()
                : field.GetCustomAttributes(typeof(TAttribute), false).OfType<TAttribute>().Where(a => criteria == null || criteria(a));
        }

        /// <summary>
        /// The member's label for the given type; with no type, its label that has no type, or else
        /// its first one. Null when it has none.
        /// </summary>
        public static LabelAttribute Labeled(this Enum value, Type type = null)
        {
            var name = value?.ToString();
            var field = name == null ? null : value.GetType().GetField(name);
            var labels = field?.GetCustomAttributes(typeof(LabelAttribute), false).OfType<LabelAttribute>().ToList();
            if (labels == null || labels.Count == 0) return null;
            return type != null ? labels.FirstOrDefault(l => l.Type == type) : labels.FirstOrDefault(l => l.Type == null) ?? labels[0];
        }

        public static bool HasLabel(this Enum value, Type type = null) => Labeled(value, type) != null;

        /// <summary>
        /// The member's label given for the type T, or null.
        /// </summary>
        public static LabelAttribute Labeled<T>(this Enum value) => Labeled(value, typeof(T));

        /// <summary>
        /// A value read from the member's TAttribute, or the default when it has none.
        /// </summary>
        public static TValue GetAttributeValue<TAttribute, TValue>(this Enum value, Func<TAttribute, TValue> selector) where TAttribute : Attribute
        {
            var attribute = Configuration<Enum, TAttribute>(value);
            return attribute == null ? default : selector(attribute);
        }

        /// <summary>
        /// The attribute of type TAttribute on the enum member, or null.
        /// </summary>
        public static TAttribute GetAttribute<TAttribute>(this Enum value) where TAttribute : Attribute
            => Configuration<Enum, TAttribute>(value);

        /// <summary>
        /// The attributes of type TAttribute on the class of the object, inherited ones included.
        /// </summary>
        public static IEnumerable<TAttribute> GetAttributes<T, TAttribute>(this T value) where TAttribute : Attribute
            => value == null ? Enumerable.Empty<TAttribute>() : value.GetType().GetCustomAttributes(typeof(TAttribute), true).OfType<TAttribute>();
    }
}
