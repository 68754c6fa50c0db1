using System;

namespace DrasaNix
{
    /// <summary>
    /// Arguments of the calendar's DayClickEventHandler.
    /// </summary>
    public class DayClickEventArgs : EventArgs
    {
    }
}
