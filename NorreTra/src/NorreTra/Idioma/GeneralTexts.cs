/*
 * Exposes NorreTra's general texts as static string properties. Some are read from the
 * NorreTra.Idioma.GeneralTexts resource through a ResourceManager that is created once and then
 * kept, using the Culture set here. Others pass straight through to texts held by LiteControls or
 * ZallaTec, so they follow those assemblies' own resources and cultures. Callers only read the
 * static members.
 */
namespace NorreTra.Idioma
{
    /// <summary>
    /// The general texts of NorreTra (resource NorreTra.Idioma.GeneralTexts, GeneralTexts.resx beside
    /// it), with the members the built files read.
    /// </summary>
    public class GeneralTexts
    {
        /// <summary>
        /// Filled on the first read of ResourceManager and reused by every later read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal GeneralTexts()
        {
        }

        /// <summary>
        /// The base name must match the embedded resource's name. If it does not, ResourceManager
        /// throws MissingManifestResourceException on the first GetString call, not here.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("NorreTra.Idioma.GeneralTexts", typeof(GeneralTexts).Assembly));

        /// <summary>
        /// When null, GetString falls back to the current thread's UI culture. Setting it changes
        /// every property that reads ResourceManager, but none of the pass-through ones.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null when the key is found in no culture of the fallback chain, so
        /// this and the other resource-backed properties can be null.
        /// </summary>
        public static string UnknownEmployee => ResourceManager.GetString("UnknownEmployee", Culture);

        /// <summary>
        /// A pass-through: the value comes from LiteControls' GeneralTexts, and this class's
        /// Culture has no effect on it.
        /// </summary>
        public static string ConfigurationSaved => LiteControls.Idioma.GeneralTexts.ConfigurationSaved;

        // The calendar generation control's texts, held by the main program's texts.
        public static string AllDays => ZallaTec.Idioma.Miscelanea.AllDays;

        public static string IgnoreHolidays => ZallaTec.Idioma.Miscelanea.IgnoreHolidays;

        /// <summary>
        /// The name differs from the source member, OnlyLaborDays, but the text is the same.
        /// </summary>
        public static string OnlyWorkingDays => ZallaTec.Idioma.Miscelanea.OnlyLaborDays;

        public static string Variant => ZallaTec.Idioma.Miscelanea.Variant;

        public static string InvalidDayType => ZallaTec.Idioma.MessageBoxText.InvalidDayType;

        public static string InvalidHoliday => ZallaTec.Idioma.MessageBoxText.InvalidHoliday;

        /// <summary>
        /// This maps to ZallaTec's InvalidIncident text, not to a member named InvalidEvent.
        /// </summary>
        public static string InvalidEvent => ZallaTec.Idioma.MessageBoxText.InvalidIncident;

        public static string Employee => ResourceManager.GetString("Employee", Culture);

        public static string UnknownTerminal => ResourceManager.GetString("UnknownTerminal", Culture);

        public static string NoBlankField => ResourceManager.GetString("NoBlankField", Culture);

        public static string InvalidIdPwd => ResourceManager.GetString("InvalidIdPwd", Culture);

        public static string InvalidMatchPassword => ResourceManager.GetString("InvalidMatchPassword", Culture);

        public static string All => ResourceManager.GetString("All", Culture);

        public static string No => ResourceManager.GetString("No", Culture);

        public static string UnknownWorkday => ResourceManager.GetString("UnknownWorkday", Culture);

        public static string UnknownEvent => ResourceManager.GetString("UnknownEvent", Culture);

        public static string DutyTime => ResourceManager.GetString("DutyTime", Culture);

        public static string NoCompany => ResourceManager.GetString("NoCompany", Culture);

        public static string MustChooseCompany => ResourceManager.GetString("MustChooseCompany", Culture);

        public static string Complete => ResourceManager.GetString("Complete", Culture);

        public static string Partial => ResourceManager.GetString("Partial", Culture);

        // The backup forms' texts, held by LiteControls' general texts.
        public static string BackupFilesFilter => LiteControls.Idioma.GeneralTexts.BackupFilesFilter;

        public static string DeleteCurrentRecord => LiteControls.Idioma.GeneralTexts.DeleteCurrentRecord;

        public static string RestoreBackupWarning => LiteControls.Idioma.GeneralTexts.RestoreBackupWarning;

        // The copy file readers' text, also held by LiteControls' general texts.
        public static string InvalidFileFormat => LiteControls.Idioma.GeneralTexts.InvalidFileFormat;

        // The punch forms' text for a punch made by hand, also held by LiteControls' general texts.
        public static string ManualPunch => LiteControls.Idioma.GeneralTexts.ManualPunch;
    }
}
