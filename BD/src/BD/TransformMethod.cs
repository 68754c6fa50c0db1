namespace BD
{
    /// <summary>
    /// Turns a value saved by an older version into the column's current form; false keeps it as it is.
    /// </summary>
    public delegate bool TransformMethod(double version, string value, out object val);
}
