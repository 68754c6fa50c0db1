/*
 * Static lookups of NorreTra's localized payroll strings. Every property reads the key equal to
 * its own name on each access, through one ResourceManager created on first use. The lookup uses
 * Culture, or the current UI culture when Culture is null.
 */
namespace NorreTra.Idioma
{
    /// <summary>
    /// The payroll texts of NorreTra (resource NorreTra.Idioma.PayrollTexts, PayrollTexts.resx beside
    /// it), with the members the built files read.
    /// </summary>
    public class PayrollTexts
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal PayrollTexts()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("NorreTra.Idioma.PayrollTexts", typeof(PayrollTexts).Assembly));

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string UnknownItem => ResourceManager.GetString("UnknownItem", Culture);

        public static string ManualPayroll => ResourceManager.GetString("ManualPayroll", Culture);

        /// <summary>
        /// EmployeeCost and Percentage have their own entries, separate from the numbered
        /// EmployeeCost1 to EmployeeCost5 and Percentage1 to Percentage5 below.
        /// </summary>
        public static string EmployeeCost => ResourceManager.GetString("EmployeeCost", Culture);

        public static string Percentage => ResourceManager.GetString("Percentage", Culture);

        public static string PayrollNone => ResourceManager.GetString("PayrollNone", Culture);

        public static string TimeSlots => ResourceManager.GetString("TimeSlots", Culture);

        public static string TotalHours => ResourceManager.GetString("TotalHours", Culture);

        /// <summary>
        /// RoundingYes and RoundingNo are two separate keys, one text for each state.
        /// </summary>
        public static string RoundingYes => ResourceManager.GetString("RoundingYes", Culture);

        public static string RoundingNo => ResourceManager.GetString("RoundingNo", Culture);

        /// <summary>
        /// The numbered keys run from 1 to 5; a sixth would need both a resx entry and a property
        /// here.
        /// </summary>
        public static string EmployeeCost1 => ResourceManager.GetString("EmployeeCost1", Culture);

        public static string EmployeeCost2 => ResourceManager.GetString("EmployeeCost2", Culture);

        public static string EmployeeCost3 => ResourceManager.GetString("EmployeeCost3", Culture);

        public static string EmployeeCost4 => ResourceManager.GetString("EmployeeCost4", Culture);

        public static string EmployeeCost5 => ResourceManager.GetString("EmployeeCost5", Culture);

        public static string Percentage1 => ResourceManager.GetString("Percentage1", Culture);

        public static string Percentage2 => ResourceManager.GetString("Percentage2", Culture);

        public static string Percentage3 => ResourceManager.GetString("Percentage3", Culture);

        public static string Percentage4 => ResourceManager.GetString("Percentage4", Culture);

        public static string Percentage5 => ResourceManager.GetString("Percentage5", Culture);
    }
}
