namespace DB.Enums
{
    /// <summary>
    /// The day of the month a monthly backup runs: the first, the 15th or the last. The backup form
    /// names the first and last First and Last.
    /// </summary>
    public enum MomentOfTheMonth
    {
        Begining,
        Middle,
        End,
        First = Begining,
        Last = End
    }
}
