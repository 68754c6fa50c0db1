namespace NorreTra.Punches
{
    /// <summary>
    /// What an event does to an accrual (INCIDENCIAS_ACUMULADORES.Operacion, in the order of the
    /// events form): add or deduct its time, its occurrences, or both. The closures name the same
    /// operations differently.
    /// </summary>
    public enum AccrualOperations
    {
        SumTimeOnly = 0,
        SubTimeOnly = 1,
        SumTimesOnly = 2,
        SubTimesOnly = 3,
        SumTimeSumTimes = 4,
        SubTimeSubTimes = 5,

        AddTime = SumTimeOnly,
        Add = SumTimeOnly,
        SubstractTime = SubTimeOnly,
        Subtract = SubTimeOnly,
        AddOccurrenceReplaceTime = SumTimesOnly,
        Add_Counter = SumTimesOnly,
        SubstractOccurrenceReplaceTime = SubTimesOnly,
        Subtract_Counter = SubTimesOnly,
        AddTimeAndOccurrence = SumTimeSumTimes,
        Positive = SumTimeSumTimes,
        SubstractTimeAndOccurrence = SubTimeSubTimes,
        Negative = SubTimeSubTimes,
        // The events form's names (ZallaTec's frmEvents).
        SumTime = SumTimeOnly,
        DeductTime = SubTimeOnly,
        SumOccurences = SumTimesOnly,
        DeductOccurences = SubTimesOnly,
        SumTimeAndOccurrences = SumTimeSumTimes,
        DeductTimeAndOccurrences = SubTimeSubTimes,
    }
}
