namespace NorreTra.Idioma
{
    /// <summary>
    /// The punch management texts of NorreTra (resource NorreTra.Idioma.PunchManagementTexts, PunchManagementTexts.resx beside
    /// it), with the members the built files read.
    /// </summary>
    public class PunchManagementTexts
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal PunchManagementTexts()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("NorreTra.Idioma.PunchManagementTexts", typeof(PunchManagementTexts).Assembly));

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string ManualPunch => ResourceManager.GetString("ManualPunch", Culture);

        public static string AddTimeToPunch => ResourceManager.GetString("AddTimeToPunch", Culture);

        public static string DeductTimeFromPunch => ResourceManager.GetString("DeductTimeFromPunch", Culture);
    }
}
