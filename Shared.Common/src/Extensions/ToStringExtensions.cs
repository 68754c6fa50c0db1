namespace Shared.Common.Extensions
{
    /// <summary>
    /// Builds optional pieces of a text: a value that is there is given with its prefix and
    /// suffix, one that is missing gives the fallback (null unless one is named), so pieces can
    /// be joined without checking each.
    /// </summary>
    public static class ToStringExtensions
    {
        /// <summary>
        /// Null or empty gives nullValue; otherwise prefix + value + suffix, for example
        /// "5 s".IfNullAndQuoted(" until ") gives " until 5 s".
        /// </summary>
        /// <param name="empty">Whether an empty text counts as missing (the default); with false only
        /// null does.</param>
        /// <param name="skipLogging">Kept for the callers: nothing is logged here.</param>
        /// <param name="enter">Whether a text that is there starts on a new line.</param>
        /// <param name="quoted">Whether a text that is there is put between double quotes.</param>
        /// <param name="includeKeyword">Kept for the callers, like skipLogging: the text is the same.</param>
        public static string IfNullAndQuoted(this string value, string prefix = null, string suffix = null,
            string defaultValue = null, bool empty = true, bool skipLogging = false, bool enter = false, bool quoted = false, bool includeKeyword = false)
        {
            return value == null || (empty && value.Length == 0) ? defaultValue : (enter ? System.Environment.NewLine : null) + prefix + (quoted ? "\"" + value + "\"" : value) + suffix;
        }

        /// <summary>
        /// Any other value by its text, as the string overload does; a null value gives
        /// defaultValue. For example 3.IfNullAndQuoted("Count: ") gives "Count: 3".
        /// </summary>
        public static string IfNullAndQuoted(this object value, string prefix = null, string suffix = null,
            string defaultValue = null, bool empty = true, bool skipLogging = false, bool includeKeyword = false)
        {
            return value == null ? defaultValue : value.ToString().IfNullAndQuoted(prefix, suffix, defaultValue, empty);
        }

        /// <summary>
        /// A date in the given format; a missing date gives null.
        /// </summary>
        public static string IfNullAndQuoted(this System.DateTime? value, string format, bool includeKeyword = false)
        {
            return value?.ToString(format);
        }

        /// <summary>
        /// The member's name; null when the value is missing or is noneValue (such as NONE = -1).
        /// </summary>
        public static string IfNullAndQuoted(this System.Enum value, int noneValue)
        {
            return value == null || value.GetHashCode() == noneValue ? null : value.ToString();
        }

        public static string IfNullAndQuoted(this object value, string prefix, string suffix, bool empty)
        {
            return value.IfNullAndQuoted(prefix, suffix, null, empty, false);
        }

        /// <summary>
        /// The text for a flag: whenTrue when it is set, whenFalse when not.
        /// </summary>
        public static string IfNullAndQuoted(this bool value, string whenTrue, string whenFalse = null)
        {
            return value ? whenTrue : whenFalse;
        }

        /// <summary>
        /// Chooses whenTrue or whenFalse by the condition, then treats the choice as the string
        /// overload does.
        /// </summary>
        public static string IfNullAndQuoted(this bool condition, string whenTrue, string whenFalse, string prefix = null,
            string suffix = null, string defaultValue = null, bool empty = true, bool skipLogging = false, bool includeKeyword = false)
        {
            return (condition ? whenTrue : whenFalse).IfNullAndQuoted(prefix, suffix, defaultValue, empty);
        }
    }
}
