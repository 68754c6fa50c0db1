namespace DrasaNix
{
	/// <summary>
	/// Unit a time span is stored in.
	/// </summary>
	public enum TimeSpanSaveMethod
	{
		SaveSeconds = 0,
		SaveMinutes = 1,
		SaveHourAndMinutes = 2,
		SaveHourMinutesAndSeconds = 3,
		// The names the report forms use for the same units.
		Seconds = SaveSeconds,
		Minutes = SaveMinutes,
		Hour = SaveHourAndMinutes,
		HourFrac = SaveHourMinutesAndSeconds,
		HoursMinutesSeconds = SaveHourMinutesAndSeconds,
		// The workday form's names: its "hhmm" text columns and its counts of minutes.
		ToClosest = SaveHourAndMinutes,
		ToBeginning = SaveMinutes,
		// The terminal form's daylight saving hours, kept as "hhmm" text.
		Description = SaveHourAndMinutes,
		// The terminal clock form's time, which is sent to the terminal and not stored.
		GeneralTime = Default,
		// The mailing form's hour, read from Value as a TimeSpan and not stored by the control.
		TimeSpanObject = Default,
		// The punches report screen's time range, read from Value as a TimeSpan as well.
		TimeSpan = Default,
		// Stored as "hhmm" text: a time of day, and a length in hours and minutes.
		OnlyTime = 4,
		TotalHours = 5,
		// Kept as a length in ticks.
		SaveAsTicks = 6,
		// The range picker's name for it.
		Ticks = SaveAsTicks,
		// The control's default unit.
		Default = SaveSeconds,
		TotalSeconds = SaveSeconds,
		SecondsAsValue = SaveSeconds
	}
}
