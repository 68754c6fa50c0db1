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
		HourFrac = SaveHourMinutesAndSeconds
	}
}
