namespace CommonData.Enterprise
{
    /// <summary>
    /// Whether a punch enters or leaves. Unknown (also Undefined, None) is a punch not sorted yet;
    /// the names in capitals and True (in) / False (out) are the same states.
    /// </summary>
    public enum InOutState
    {
        Unknown = 0,
        In = 1,
        Out = 2,
        Wait = 3,
        OpeningTime = 4,

        Undefined = Unknown,
        None = Unknown,
        IN = In,
        OUT = Out,
        True = In,
        False = Out,
    }
}
