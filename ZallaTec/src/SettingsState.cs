namespace ZallaTec
{
	/// <summary>
	/// Ok is 0 and the default. Every other member names one kind of invalid setting.
	/// </summary>
	internal enum SettingsState
	{
		Ok = 0,
		InvalidDayType,
		InvalidHoliday,
		InvalidIncident,
		InvalidPeriod,
		// NorreTra's calendar generation control's name for an invalid incident.
		InvalidEvent = InvalidIncident
	}
}
