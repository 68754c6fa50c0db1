namespace NorreTra.Workday
{
    /// <summary>
    /// How an event out of the workday's bounds closes (column ModoFinIncidenciaFuera of HORARIOS), the
    /// keys of the workday form's choice.
    /// </summary>
    public enum CloseEventOfBounds
    {
        CloseOnNextPunch = 0,
        CloseOnSessionStart = 1,
        CloseMaxHours = 2
    }
}
