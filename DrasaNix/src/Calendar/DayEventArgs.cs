using System;

namespace DrasaNix
{
    /// <summary>
    /// Arguments of the calendar's DayEventHandler.
    /// </summary>
    public class DayEventArgs : EventArgs
    {
    }
}
