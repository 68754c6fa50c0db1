using System;

namespace DrasaNix
{
    /// <summary>
    /// Arguments of the calendar's DayMouseMoveEventHandler.
    /// </summary>
    public class DayMouseMoveEventArgs : EventArgs
    {
    }
}
