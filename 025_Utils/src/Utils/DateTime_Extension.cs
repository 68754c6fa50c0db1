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
        None = Holiday
    }
}
