namespace NorreTra.Punches
{
    /// <summary>
    /// What a closure deletion does with the punches the closure made up (virtual punches): keep
    /// them, or delete them with it. The closures name the two choices differently.
    /// </summary>
    public enum VirtualPunches
    {
        KeepPunches = 0,
        Delete = 1,

        ActualPunches = KeepPunches,
        DontRemove = KeepPunches,
        VirtualPunches = Delete,
        DeleteVirtual = Delete,
        ForceRemoval = Delete,
        Keep = KeepPunches,
    }
}
