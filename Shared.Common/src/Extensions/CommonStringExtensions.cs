namespace Shared.Common.Extensions
{
    /// <summary>
    /// Marks a log line with the area it comes from, so the lines of one area can be picked out.
    /// </summary>
    public static class CommonStringExtensions
    {
        public static string Highlighted(this string text) => Mark("***", text);
        /// <summary>
        /// Marks the text with the given characters (repeated on both sides when surround is set).
        /// </summary>
        public static string Highlighted(this string text, bool surround, char[] marks) =>
            surround ? $"{new string(marks)} {text} {new string(marks)}" : $"{new string(marks)} {text}";
        public static string HighlightedListeners(this string text) => Mark("LISTENERS", text);
        public static string HighlightedRequests(this string text) => Mark("REQUESTS", text);
        public static string HighlightedFull(this string text) => Mark("FULL", text);
        public static string HighlightedMortal(this string text) => Mark("MORTAL", text);
        public static string HighlightedContinuous(this string text) => Mark("CONTINUOUS", text);
        public static string HighlightedTaskSchedulers(this string text) => Mark("SCHEDULERS", text);
        public static string HighlightedPathClient(this string text) => Mark("PATHCLIENT", text);
        public static string HighlightedDatabase(this string text) => Mark("DATABASE", text);
        public static string HighlightedNpgsql(this string text) => Mark("NPGSQL", text);

        private static string Mark(string area, string text) => $"[{area}] {text}";
    }
}
