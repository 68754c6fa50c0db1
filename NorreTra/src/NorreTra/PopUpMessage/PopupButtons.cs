namespace NorreTra.PopUpMessage
{
    /// <summary>
    /// The buttons a pop-up message shows (IPopupManager.ShowMessage, NewMessageEventArgs.PopupButtons).
    /// </summary>
    public enum PopupButtons
    {
        None,
        OK,
        Cancel,
        Option1,
        AceptarVisible,
        Text_Cancel,
        Text_CopDetails
    }
}
