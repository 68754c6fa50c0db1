namespace NorreTra.Workday
{
    /// <summary>
    /// From when a workday's events are justified (column JustificarIncidenciasValor of HORARIOS), the
    /// keys of the workday form's list: 1 the session's start (complete hours, the default), 2 the
    /// early entry limit, 3 the late entry limit.
    /// </summary>
    public enum JustifyIncidentsTypeValue
    {
        CompleteHours = 1,
        EarlyEntryLimit = 2,
        LateEntryLimit = 3
    }
}
