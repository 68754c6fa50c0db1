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
        Invalid = 3
    }
}
