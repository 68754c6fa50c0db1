namespace ExtensionMethods
{
    /// <summary>
    /// Layout of a time written without separators: hms is "HHmmss", hm is "HHmm". The other
    /// names are the same two layouts under the names the reports use: the database's punch
    /// times (DbTimeFormat, Complete, NearestSeconds) keep their seconds; the report cells
    /// (FourDigitsWithColon, HoursMinutes, TRFIBCR) hold hours and minutes, often as "HH:mm".
    /// </summary>
    public enum StringTimeStampFormat
    {
        hms = 0,
        hm = 1,

        Complete = hms,
        DbTimeFormat = hms,
        NearestSeconds = hms,
        FourDigitsWithColon = hm,
        HoursMinutes = hm,
        TRFIBCR = hm,
    }
}
