namespace DB.Enums
{
    /// <summary>
    /// When an automatic backup runs: as the program starts (after log-in) or as it closes (after log-out).
    /// The backup form names the two moments OnLogIn and AfterLogOut, the program's start StartingApp and ClosingApp.
    /// </summary>
    public enum ApplicationState
    {
        StartingApp,
        ClosingApp,
        OnLogIn = StartingApp,
        AfterLogOut = ClosingApp
    }
}
