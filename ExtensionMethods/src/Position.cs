namespace ExtensionMethods
{
    /// <summary>
    /// Where a moment stands against another.
    /// </summary>
    public enum Position
    {
        Before = -1,
        Same = 0,
        After = 1,
        /// <summary>
        /// After or on the same day.
        /// </summary>
        AfterOrToday = 2,
    }
}
