namespace NorreTra.Workday
{
    /// <summary>
    /// How an event out of the workday's bounds starts (column ModoInicioIncidenciaFuera of HORARIOS),
    /// the keys of the workday form's choice.
    /// </summary>
    public enum StartEventOfBounds
    {
        StartWithPunch = 0,
        StartOnSessionEnding = 1
    }
}
