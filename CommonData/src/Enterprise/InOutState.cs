namespace CommonData.Enterprise
{
    /// <summary>
    /// Whether a punch enters or leaves. Unknown (also Undefined, None) is a punch not sorted yet;
    /// the names in capitals and True (in) / False (out) are the same states. LunchBegin and
    /// LunchEnd are the punches that leave for and come back from lunch (the classic punch updater
    /// keeps them with the workday they belong to).
    /// </summary>
    public enum InOutState
    {
        Unknown = 0,
        In = 1,
        Out = 2,
        Wait = 3,
        OpeningTime = 4,
        LunchBegin = 5,
        LunchEnd = 6,

        Undefined = Unknown,
        None = Unknown,
        IN = In,
        OUT = Out,
        True = In,
        False = Out,
        INPUNCH = In,
        OUTPUNCH = Out,
        Entry = In,
        Exit = Out,
        ENTRY = In,
        EXIT = Out,
    }
}
