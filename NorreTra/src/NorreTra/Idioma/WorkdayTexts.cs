namespace NorreTra.Idioma
{
    /// <summary>
    /// The workday texts of NorreTra (resource NorreTra.Idioma.WorkdayTexts, WorkdayTexts.resx beside
    /// it), with the members the built files read.
    /// </summary>
    public class WorkdayTexts
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal WorkdayTexts()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("NorreTra.Idioma.WorkdayTexts", typeof(WorkdayTexts).Assembly));

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string DayWorkdayNotExits => ResourceManager.GetString("DayWorkdayNotExits", Culture);
    }
}
