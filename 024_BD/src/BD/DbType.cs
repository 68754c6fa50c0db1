namespace BD
{
    /// <summary>
    /// Column type of a <see cref="DBColumn"/>, turned into each server's own type by the tables.
    /// </summary>
    public enum DbType
    {
        Text,
        LongText,
        TinyInt,
        SmallInt,
        Int,
        BigInt,
        Float,
        Decimal,
        Binary,
        Autonumeric
    }
}
