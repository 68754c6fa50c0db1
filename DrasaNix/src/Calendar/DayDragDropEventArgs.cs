using System;

namespace DrasaNix
{
    /// <summary>
    /// Arguments of the calendar's DayDragDropEventHandler.
    /// </summary>
    public class DayDragDropEventArgs : EventArgs
    {
    }
}
