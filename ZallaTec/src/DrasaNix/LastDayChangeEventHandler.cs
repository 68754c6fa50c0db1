using Utils;

namespace DrasaNix
{
    /// <summary>
    /// Raised by a calendar grid with the day of the cell last clicked (an empty DayInfo when the cell holds no day).
    /// </summary>
    public delegate void LastDayChangeEventHandler(DayInfo dayInfo);
}
