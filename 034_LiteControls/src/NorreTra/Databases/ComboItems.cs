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
		UserEventsAndWork = 15,
		// The names the combo manager (TelneBex.ZallaTecComboManager) reads for the lists above.
		WorkingDay = Workday,
		Accumulator = Accruals,
		Terminals = Terminal,
		Cost = AttendanceCosts,
		Incidence = Events,
		// Lists only the combo manager fills.
		IncidenceWithoutFaults = 16,
		OperativeIncidenceWithoutAbsences = 17,
		AllowedPunchesIncidences = 18,
		AllowedPunchesIncidencesWithoutAbsences = 19,
		CostConcepts = 20,
		Interruption = 21
	}
}
