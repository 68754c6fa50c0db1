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
		// The employee log screen's name for the workday list.
		Workdays = Workday,
		Accumulator = Accruals,
		Terminals = Terminal,
		Cost = AttendanceCosts,
		Incidence = Events,
		// The names ZallaTec's forms use for the lists above.
		PayrollItems = PayrollItem,
		DEPARTMENT = Department,
		CENTER = Center,
		EventTypes = Events,
		Incidents = Events,
		Places = Department,
		Workcenters = Center,
		UsedTerminalsPunchModify = Terminal,
		Profiles = Profile,
		PUNCH_IN = AllowedPunchesIncidences,
		// The names the workday form and the main window (the events sent to the terminals) use.
		CbBreaks = Interruption,
		CbWorkdays = Workday,
		CbIncidents = Incidence,
		DeviceIncidencesGlobal = AllowedPunchesIncidences,
		// The day type and event columns of the workday's event time limits.
		AbsenceCauses = DayType,
		AccessRelays = Incidence,
		// The events a punch may carry, as the punch creating and fixing forms list them, and the employee's department.
		PunchesIncidents = AllowedPunchesIncidences,
		IncidenciasHoraspunches = AllowedPunchesIncidences,
		DepartmentOrLocation = Department,
		// The employee form's names: its department, center and profile, and the events of its calendar and profile.
		Departments = Department,
		Centers = Center,
		PunchProfile = Profile,
		PunchEvent = Events,
		// The events of the calendar forms' day editor (NorreTra's CalendarBase).
		IncidentCard = Events,
		// The names of ZallaTec's calendar forms (the year calendar, the employees' calendar and the calendars form).
		CalendarDays = DayType,
		Daytypes = DayType,
		DayTypes = DayType,
		Incidences = Events,
		AbsencesWorkdays = Events,
		DepartmentsWithImageEnterprise = Department,
		CenterWithImageEnterprise = Center,
		// The time check settings form's names for the department and center lists.
		AllDepartments = Department,
		AllCenters = Center,
		// The names of MivaNor's export forms: the department (UBICACIONES, which frmMegaExport calls
		// WorkingCenter) and centre lists, the accruals and the cost concepts of the closure.
		Departament = Department,
		WorkingCenter = Department,
		Centre = Center,
		Centres = Center,
		Accrual = Accruals,
		CostConcept = CostConcepts,
		// Lists only the combo manager fills.
		IncidenceWithoutFaults = 16,
		OperativeIncidenceWithoutAbsences = 17,
		AllowedPunchesIncidences = 18,
		AllowedPunchesIncidencesWithoutAbsences = 19,
		CostConcepts = 20,
		Interruption = 21,
		// The report settings forms' names for the terminal, department and centre lists.
		Terminales = Terminal,
		DepartmentCombos = Department,
		CenterCombos = Center,
		EnterpriseDepartment = Department,
		EnterpriseCenter = Center,
		// The master report settings form's names for the calendar and payroll lists.
		Calendario = Calendar,
		Payroll = Cost,
		// The closure form's department and centre lists (the form adds its own "all" entry first).
		DepartmentsSources_All = Department,
		CenterSources_All = Center
	}
}
