using System;

namespace NorreTra.PopUpMessage
{
    /// <summary>
    /// Raised by a notifier that moves by Step pixels, so IPopupManager shifts the other notifiers.
    /// </summary>
    public class PopupMovingEventArgs : EventArgs
    {
        public PopupMovingEventArgs(int step)
        {
            Step = step;
        }

        public int Step { get; }
    }
}
