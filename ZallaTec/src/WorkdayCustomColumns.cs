/*
 * Two-digit string codes for workday custom columns, from None "00" to Variant9 "32"; no constant
 * here uses "22". Being strings, they compare as text, so "5" does not equal "05".
 */
namespace ZallaTec
{
	public static class WorkdayCustomColumns
	{
		public const string None = "00";

		public const string WorkdayBegining = "01";

		public const string WorkdayEnding = "02";

		public const string EarlyEntry1 = "03";

		public const string LateEntry1 = "04";

		public const string EarlyExit1 = "05";

		public const string LateExit1 = "06";

		public const string SessionTotalTime1 = "07";

		public const string EarlyEntry2 = "08";

		public const string LateEntry2 = "09";

		public const string EarlyExit2 = "10";

		public const string LateExit2 = "11";

		public const string SessionTotalTime2 = "12";

		public const string DayTotalTime = "13";

		public const string VariantControl = "14";

		public const string Shift1 = "15";

		public const string Shift2 = "16";

		public const string Shift3 = "17";

		public const string NormalEntry1 = "18";

		public const string NormalExit1 = "19";

		public const string NormalEntry2 = "20";

		public const string NormalExit2 = "21";

		public const string BreakId = "23";

		/// <summary>
		/// Variant1 to Variant9 take the consecutive codes "24" to "32".
		/// </summary>
		public const string Variant1 = "24";

		public const string Variant2 = "25";

		public const string Variant3 = "26";

		public const string Variant4 = "27";

		public const string Variant5 = "28";

		public const string Variant6 = "29";

		public const string Variant7 = "30";

		public const string Variant8 = "31";

		public const string Variant9 = "32";
	}
}
