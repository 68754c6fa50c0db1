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
        Autonumeric,
        // Kept apart from TinyInt, which it is made as: the backups leave the booleans out and the
        // restore gives them their default, while byte columns (counts, kinds) are carried.
        Boolean,

        // The names the table definitions of the editions give the same types.
        String = Text, TEXT = Text, AnsiString = Text, AnsiStringVariableLength = Text, WideString = Text,
        CHAR = Text, Char = Text, Character = Text, VARCHAR = Text,
        GUID = Text, UniqueIdentifier = Text,
        LONGTEXT = LongText, MemoString = LongText,
        Byte = TinyInt, Bool = Boolean, BOOLEAN = Boolean, Bit = Boolean, BIT = Boolean,
        Int16 = SmallInt, INT16 = SmallInt, UInt16 = SmallInt, Short = SmallInt, SMALLINT = SmallInt,
        INT = Int, INTEGER = Int, Int32 = Int, Numeric = Int, NUMERIC = Int,
        Long = BigInt, BIGINT = BigInt, Int64 = BigInt,
        // Oracle's NUMBER, of 8 bytes: it holds the tick-based report ids (LISTADOS_FILTROS/_COLUMNAS.IdListado).
        Number = BigInt,
        Double = Float, DOUBLE = Float, Real = Float, CURRENCY = Float,
        // Offsets from UTC in hours (UTC, DesplazamientoDST) and command stamps.
        TIME = Float, DateTime = Float, DATETIME = BigInt, Single = Float,
        Blob = Binary, Image = Binary,
        AutoIncrement = Autonumeric, Autoincrement = Autonumeric,
        // The profile tables' Indice keys, which the rows they insert leave to the server.
        Integer = Autonumeric,
        // A whole number that the code itself fills (ids it hands out, first coordinates), not a counter of the server.
        Serial = BigInt,
    }
}
