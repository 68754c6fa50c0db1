namespace CommonData.Enterprise
{
    /// <summary>
    /// The type of an event (column Tipo of INCIDENCIAS, read into NorreTra.Event). 2, mixed, is the
    /// column's default and the work event's; the event form's "mixed" choice is Punch, and its access
    /// choice is the one that EventExtensions.IsAccess calls Authorization and the punch manager AccessWork.
    /// </summary>
    public enum EventType
    {
        Entry = 0,
        Exit = 1,
        // The punch fixing form's names.
        Input = Entry,
        Output = Exit,
        Mixed = 2,
        Punch = Mixed,
        Access = 3,
        Authorization = Access,
        AccessWork = Access
    }
}
