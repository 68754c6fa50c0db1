namespace BD
{
    /// <summary>
    /// Runs before or after a table or column is brought to <paramref name="version"/>, inside the update's transaction.
    /// </summary>
    public delegate bool UpdateMethod(double version, string companyId, IDB transaction);
}
