namespace BD
{
    /// <summary>
    /// Mends a restored value in place before it is written to the column.
    /// </summary>
    public delegate void CorrectDataMethod(double version, ref object value);
}
