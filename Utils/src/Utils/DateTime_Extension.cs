namespace Utils {
    public enum VariantType {
        SuggestedButPickBestFit,
        ForceVariant
    }

    /// <summary>
    /// Explicit values, including Error as -1, keep each day type's numeric code fixed if members
    /// are reordered.
    /// </summary>
    public enum DayType {
        Error = -1,
        Holiday = 0,
        WorkingDay = 1,
        Conditional = 2,
        Invalid = 3,
        /// <summary>
        /// A day not worked, like a holiday (the absences report's expected days).
        /// </summary>
        NotWorking = Holiday,
        /// <summary>
        /// No working day at all (the employee form's name for a holiday).
        /// </summary>
        None = Holiday,
        /// <summary>
        /// The calendar manager's "No Laborable" (2): a rest day (the time check reports and the
        /// employees' calendar; Paid is the time check's name for it beside Holiday).
        /// </summary>
        NonWorking = Conditional,
        Paid = Conditional,
        /// <summary>
        /// The time check report's name for the other day not worked beside NonWorking.
        /// </summary>
        NonWorkingWeek = Holiday,
        /// <summary>
        /// The employees' calendar's name for a working day.
        /// </summary>
        Working = WorkingDay,
        /// <summary>
        /// The calendars form's names: a holiday and a working day.
        /// </summary>
        NoWork = Holiday,
        Workday = WorkingDay
    }
}
