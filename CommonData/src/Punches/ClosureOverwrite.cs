namespace CommonData.Punches
{
    /// <summary>
    /// Whether a punch closure may overwrite days already closed. The punches settings store it as
    /// 0 (DoNotForceOverwrite) or 1 (ForceOverwrite); the other names are the ones the closure
    /// processes pass for a single run. No, NotAllow and DoNotUpdate are DoNotForceOverwrite; Yes,
    /// Force, Allow and Overwrite are ForceOverwrite.
    /// </summary>
    public enum ClosureOverwrite
    {
        DoNotForceOverwrite = 0,
        ForceOverwrite = 1,
        UseGeneralSetting = 2,
        CompleteOverwrite = 3,
        SingleClosures = 4,
        OnlyOverwriteIfWorkdayUsesProcessedPunches = 5,
        OnlyEmployee = 6,
        OverwriteDayPuncheClosures = 7,
        Delete = 8,
        Udpate = 9,
        Always = 10,
        Preserve = 11,
        ClosureLeavingInterval = 12,
        TotalOverwrite = 13,
        All = 14,
        Unknown = -1,

        None = DoNotForceOverwrite,
        No = DoNotForceOverwrite,
        NotAllow = DoNotForceOverwrite,
        DoNotUpdate = DoNotForceOverwrite,
        Yes = ForceOverwrite,
        Force = ForceOverwrite,
        Allow = ForceOverwrite,
        Overwrite = ForceOverwrite,
    }
}
