/*
 * Holds the outcome of a calendar generation dialog: dialog result, generated days, holidays,
 * incidents, variants, date range and last selected country. Events and Seed are alternate views
 * over Incidents and UseWeekday.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Utils;

namespace ZallaTec
{
	public struct CalendarGenerationResult
	{
		public DialogResult DialogResult;
		public List<DayData> Days;
		public List<DateHoliday> Holidays;
		public List<DateEvent> Incidents;
		public List<DateVariant> Variants;
		public bool UseWeekday;
		public DateTime FirstDay;
		public DateTime InitialDate;
		public DateTime EndingDate;
		public string LastCountrySelected;

		/// <summary>NorreTra's calendar generation control's name for the incidents.</summary>
		public List<DateEvent> Events { get { return Incidents; } set { Incidents = value; } }

		/// <summary>NorreTra's calendar generation control's name for UseWeekday.</summary>
		public NorreTra.Calendar.GenerationSeed Seed
		{
			// True maps to DayOfWeek and false to ReferenceDate; the setter stores true only for
			// DayOfWeek.
			get { return UseWeekday ? NorreTra.Calendar.GenerationSeed.DayOfWeek : NorreTra.Calendar.GenerationSeed.ReferenceDate; }
			set { UseWeekday = value == NorreTra.Calendar.GenerationSeed.DayOfWeek; }
		}
	}
}
