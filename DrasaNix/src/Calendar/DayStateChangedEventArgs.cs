using System;

namespace DrasaNix
{
    /// <summary>
    /// Arguments of the calendar's DayStateChangedEventHandler.
    /// </summary>
    public class DayStateChangedEventArgs : EventArgs
    {
    }
}
