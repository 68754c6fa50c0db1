using System.ComponentModel;

namespace ExtensionMethods
{
    /// <summary>
    /// How a time (or a stamp) is written for the database or shown: the description is the
    /// format text. The database keeps times as "HHmmss" and dates as "yyyyMMdd"; the other names
    /// stand for the same few layouts.
    /// </summary>
    public enum TimeStringFormat
    {
        [Description("HHmmss")] HHmmss = 0,
        [Description("HHmm")] WithoutSeconds = 1,
        [Description("HH:mm:ss")] Colon = 2,
        [Description("yyyyMMdd")] Date = 3,

        Database = HHmmss,
        CommonFormat = HHmmss,
        Complete = HHmmss,
        HoursMinutesSeconds = HHmmss,
        WithSeconds = HHmmss,
        // The time of a stored terminal operation (Hora, six characters, read back with seconds).
        ShortFormat = HHmmss,
        FORMAT_WITHOUT_SECONDS = WithoutSeconds,
        HourSeparatedWithTwoPoints = HHmmss,
        hh_mm_ss = HHmmss,
    }
}
