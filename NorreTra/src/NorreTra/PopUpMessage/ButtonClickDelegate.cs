namespace NorreTra.PopUpMessage
{
    /// <summary>
    /// What a pop-up's button runs, given the form the pop-up belongs to (frmPunchesFix.Open, frmMain.SetUserToAtalaya2).
    /// </summary>
    public delegate void ButtonClickDelegate(System.Windows.Forms.Form parent);
}
