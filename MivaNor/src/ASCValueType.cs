namespace MivaNor
{
    /// <summary>
    /// How a line of the payroll export file gives its value: as the minutes counted, or as one
    /// day. The numbers are the keys of the export table's value type column.
    /// </summary>
    public enum ASCValueType
    {
        PerMinute = 0,
        PerDay = 1
    }
}
