namespace NorreTra.Idioma
{
    /// <summary>
    /// The general texts of NorreTra (resource NorreTra.Idioma.GeneralTexts, GeneralTexts.resx beside
    /// it), with the members the built files read.
    /// </summary>
    public class GeneralTexts
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal GeneralTexts()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("NorreTra.Idioma.GeneralTexts", typeof(GeneralTexts).Assembly));

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string UnknownEmployee => ResourceManager.GetString("UnknownEmployee", Culture);

        public static string UnknownTerminal => ResourceManager.GetString("UnknownTerminal", Culture);

        public static string NoBlankField => ResourceManager.GetString("NoBlankField", Culture);

        public static string InvalidIdPwd => ResourceManager.GetString("InvalidIdPwd", Culture);

        public static string InvalidMatchPassword => ResourceManager.GetString("InvalidMatchPassword", Culture);
    }
}
