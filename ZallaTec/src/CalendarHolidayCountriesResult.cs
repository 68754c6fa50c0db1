/*
 * Dialog outcome, plus the holidays picked and the last country selected.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Utils;

namespace ZallaTec
{
	public struct CalendarHolidayCountriesResult
	{
		public DialogResult DialogResult;
		public List<DateHoliday> Holidays;
		public string LastCountrySelected;
	}
}
