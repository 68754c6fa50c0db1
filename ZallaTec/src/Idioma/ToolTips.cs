/*
 * Exposes the main program's tool tip texts as static string properties, each of which looks up
 * its own key in one embedded resource table in the culture held by Culture.
 */
namespace ZallaTec.Idioma
{
    /// <summary>
    /// The tool tip texts of the main program (resource ZallaTec.Idioma.ToolTips, ToolTips.resx beside
    /// it), with the members its forms read.
    /// </summary>
    internal class ToolTips
    {
        /// <summary>
        /// Created on the first read of ResourceManager and reused by every later lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("ZallaTec.Idioma.ToolTips", typeof(ToolTips).Assembly));

        /// <summary>
        /// While this is null, GetString uses the current UI culture of the thread, so setting it
        /// forces one language for all the texts below.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property looks its key up again on every read, so a change of Culture takes effect
        /// at once; a key absent from the table gives null.
        /// </summary>
        internal static string RoundingNotZero => ResourceManager.GetString("RoundingNotZero", Culture);
        internal static string ChangeFont => ResourceManager.GetString("ChangeFont", Culture);
        internal static string ChangeOrientation => ResourceManager.GetString("ChangeOrientation", Culture);
        internal static string Close => ResourceManager.GetString("Close", Culture);
        internal static string ExcelExport => ResourceManager.GetString("ExcelExport", Culture);
        internal static string HtmlExport => ResourceManager.GetString("HtmlExport", Culture);
        internal static string MSWordExport => ResourceManager.GetString("MSWordExport", Culture);
        internal static string PdfExport => ResourceManager.GetString("PdfExport", Culture);
        internal static string PrintReport => ResourceManager.GetString("PrintReport", Culture);
        internal static string Search => ResourceManager.GetString("Search", Culture);
        internal static string ShowHideCols => ResourceManager.GetString("ShowHideCols", Culture);
        internal static string TextExport => ResourceManager.GetString("TextExport", Culture);
    }
}
