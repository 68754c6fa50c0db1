using System;

namespace NorreTra.PopUpMessage
{
    /// <summary>
    /// A pop-up window over the task bar, as IPopupManager creates, stacks and shows it; it is a Control.
    /// </summary>
    public interface ITaskbarNotifier
    {
        event EventHandler OnPopupHidden;

        event EventHandler<PopupMovingEventArgs> OnPopupMoving;

        ButtonClickDelegate YesClickedMethod { get; set; }

        ButtonClickDelegate NoClickedMethod { get; set; }

        object YesArg { get; set; }

        int MaxHeight { get; }

        void Show(string title, string content, int timeToShow, int timeToStay, int timeToHide, PopupButtons buttons);
    }
}
