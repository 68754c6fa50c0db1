namespace CommonData.DayTypes
{
    public enum DayType
    {
        /// <summary>
        /// Error is -1 and Invalid is 3; both are outside the normal day types.
        /// </summary>
        Error = -1,
        Holiday = 0,
        WorkingDay = 1,
        Conditional = 2,
        Invalid = 3,
        /// <summary>
        /// A rest day: not worked, like a holiday.
        /// </summary>
        Relaxed = Holiday
    }
}
