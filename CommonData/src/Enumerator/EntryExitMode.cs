namespace CommonData.Enumerator
{
    /// <summary>
    /// A terminal's entry/exit mode (column ModoEntradaSalida of TERMINALES, 0 when a terminal is
    /// created), kept on Communication.Terminal as read. No code names its other values.
    /// </summary>
    public enum EntryExitMode
    {
        Default = 0
    }
}
