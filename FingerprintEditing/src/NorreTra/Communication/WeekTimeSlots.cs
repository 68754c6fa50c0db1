namespace NorreTra.Communication
{
    /// <summary>
    /// The time slots of a week that a terminal holds (DeviceAccessSettings.TimeSlots).
    /// </summary>
    public class WeekTimeSlots
    {
    }
}
