namespace NorreTra.Databases
{
	/// <summary>
	/// Lookup lists a combo manager can fill; values are fixed by number, so keep them when adding
	/// entries.
	/// </summary>
	public enum ComboItems
	{
		Accruals = 0,
		Workday = 1,
		Events = 2,
		UserEvents = 3,
		AttendanceCosts = 4,
		PayrollItem = 5,
		Department = 6,
		Center = 7,
		Calendar = 8,
		DeviceEvents = 9,
		AttendancePunchEvents = 10,
		Terminal = 11,
		DayType = 12,
		Profile = 13,
		Breaks = 14,
		UserEventsAndWork = 15
	}
}
