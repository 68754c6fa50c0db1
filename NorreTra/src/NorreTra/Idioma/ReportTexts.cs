/*
 * Static lookups of the localized strings NorreTra's reports use: print date and time captions,
 * page captions, error messages and export format names. Each property reads the key of its own
 * name, in Culture, through one ResourceManager built on first access.
 */
namespace NorreTra.Idioma
{
    /// <summary>
    /// The report texts of NorreTra (resource NorreTra.Idioma.ReportTexts, ReportTexts.resx beside it), with the members the built
    /// files read.
    /// </summary>
    public class ReportTexts
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal ReportTexts()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("NorreTra.Idioma.ReportTexts", typeof(ReportTexts).Assembly));

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string PrintDate => ResourceManager.GetString("PrintDate", Culture);

        public static string PrintTime => ResourceManager.GetString("PrintTime", Culture);

        public static string Pag => ResourceManager.GetString("Pag", Culture);

        public static string Of => ResourceManager.GetString("Of", Culture);

        /// <summary>
        /// NoSelectedData and NoPermissionsInTemp are message texts, unlike the captions around
        /// them.
        /// </summary>
        public static string NoSelectedData => ResourceManager.GetString("NoSelectedData", Culture);

        public static string NoPermissionsInTemp => ResourceManager.GetString("NoPermissionsInTemp", Culture);

        public static string AnyUser => ResourceManager.GetString("AnyUser", Culture);

        /// <summary>
        /// There is one key per export format, so adding a format needs both a resx entry and a
        /// property.
        /// </summary>
        public static string ExcelExport => ResourceManager.GetString("ExcelExport", Culture);

        public static string WordExport => ResourceManager.GetString("WordExport", Culture);

        public static string PDFExport => ResourceManager.GetString("PDFExport", Culture);

        public static string TxtExport => ResourceManager.GetString("TxtExport", Culture);

        public static string RtfExport => ResourceManager.GetString("RtfExport", Culture);

        public static string HtmlExport => ResourceManager.GetString("HtmlExport", Culture);
    }
}
