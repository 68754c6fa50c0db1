namespace NorreTra.Workday
{
    /// <summary>
    /// Until when an entry event without exit is justified (column JustIncidenciaEntradaValor of
    /// HORARIOS), the keys of the workday form's list: 1 the session's end (the default), 2 the early
    /// exit limit, 3 the late exit limit.
    /// </summary>
    public enum JustifyEntryEventTypeValue
    {
        Allows = 1,
        EarlyExitLimit = 2,
        LateExitLimit = 3
    }
}
