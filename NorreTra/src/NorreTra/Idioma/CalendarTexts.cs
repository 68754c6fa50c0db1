namespace NorreTra.Idioma
{
    /// <summary>
    /// The calendar texts of NorreTra (resource NorreTra.Idioma.CalendarTexts, CalendarTexts.resx beside
    /// it), with the members the built files read.
    /// </summary>
    public class CalendarTexts
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal CalendarTexts()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("NorreTra.Idioma.CalendarTexts", typeof(CalendarTexts).Assembly));

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string NoCalendarAssigned => ResourceManager.GetString("NoCalendarAssigned", Culture);

        public static string CalendarNotCreated => ResourceManager.GetString("CalendarNotCreated", Culture);

        public static string DayWithoutCalendar => ResourceManager.GetString("DayWithoutCalendar", Culture);

        // The employee incident form's texts, held by the main program's texts.
        public static string AllDays => ZallaTec.Idioma.Miscelanea.AllDays;

        public static string IgnoreHolidays => ZallaTec.Idioma.Miscelanea.IgnoreHolidays;

        public static string OnlyLaborDays => ZallaTec.Idioma.Miscelanea.OnlyLaborDays;

        public static string RequiredFieldsMissing => ZallaTec.Idioma.MessageBoxText.RequiredFieldsMissing;

        public static string WrongDateTimeValues => ZallaTec.Idioma.MessageBoxText.WrongDateTimeValues;
    }
}
