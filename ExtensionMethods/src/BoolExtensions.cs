namespace ExtensionMethods
{
    /// <summary>
    /// Flags as the devices and the database write them.
    /// </summary>
    public static class BoolExtensions
    {
        /// <summary>
        /// "1" or "0".
        /// </summary>
        public static string ToStringExt(this bool value) => value ? "1" : "0";

        /// <summary>
        /// "True" or "False", which ToBool reads back.
        /// </summary>
        public static string ToBoolString(this bool value) => value ? bool.TrueString : bool.FalseString;

        public static int ToInt(this bool value) => value ? 1 : 0;
    }
}
