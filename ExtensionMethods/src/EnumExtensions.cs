using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Shared.Common;

namespace ExtensionMethods
{
    /// <summary>
    /// Reads enum values from text and numbers and lists the members of an enum.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// The member the text names: by its name, then its description, then its label (all
        /// ignoring case), then by its number. Null, empty or unknown text gives default(T), the
        /// member numbered 0.
        /// </summary>
        public static T ParseEnum<T>(this string value) where T : struct
        {
            return TryParseEnum<T>(value, out var result) ? result : default;
        }

        /// <summary>
        /// As ParseEnum, with the member numbered defaultValue for text that names none.
        /// </summary>
        public static T ParseEnum<T>(this string value, int defaultValue) where T : struct
        {
            return TryParseEnum<T>(value, out var result) ? result : (T)Enum.ToObject(typeof(T), defaultValue);
        }

        /// <summary>
        /// The member with this number; a number no member has gives the member numbered
        /// defaultValue when one is given, else the number as it is.
        /// </summary>
        public static T ParseEnum<T>(this int value, int? defaultValue = null) where T : struct
        {
            if (Enum.IsDefined(typeof(T), value) || !defaultValue.HasValue)
                return (T)Enum.ToObject(typeof(T), value);
            return (T)Enum.ToObject(typeof(T), defaultValue.Value);
        }

        public static bool TryParseEnum<T>(string value, out T result) where T : struct
        {
            result = default;
            var text = value?.Trim();
            if (string.IsNullOrEmpty(text)) return false;

            var name = Enum.GetNames(typeof(T)).FirstOrDefault(n => string.Equals(n, text, StringComparison.InvariantCultureIgnoreCase));
            if (name != null)
            {
                result = (T)Enum.Parse(typeof(T), name);
                return true;
            }

            var members = ToEnumerable<T>().ToList();
            foreach (Func<T, string> key in new Func<T, string>[] { m => ToDescription((Enum)(object)m), m => ((Enum)(object)m).Labeled()?.Label })
            {
                var found = members.Where(m => string.Equals(key(m), text, StringComparison.InvariantCultureIgnoreCase)).ToList();
                if (found.Any())
                {
                    result = found.First();
                    return true;
                }
            }

            if (int.TryParse(text, out var number) && Enum.IsDefined(typeof(T), number))
            {
                result = (T)Enum.ToObject(typeof(T), number);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The members of T, in the order of their numbers, that the criteria accepts (all when
        /// it is null).
        /// </summary>
        public static IEnumerable<T> ToEnumerable<T>(Func<T, bool> criteria = null)
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Where(m => criteria == null || criteria(m));
        }

        /// <summary>
        /// The members of the enum type enumType, seen as T (such as Enum).
        /// </summary>
        public static IEnumerable<T> ToEnumerable<T>(this Type enumType, Func<T, bool> criteria = null)
        {
            return Enum.GetValues(enumType).Cast<object>().Select(m => (T)m).Where(m => criteria == null || criteria(m));
        }

        /// <summary>
        /// The member's description, or its name when it has none.
        /// </summary>
        public static string ToDescription(this Enum value)
        {
            if (value == null) return null;
            var field = value.GetType().GetField(value.ToString());
            var description = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return description?.Description ?? value.ToString();
        }
    }
}
