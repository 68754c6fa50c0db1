namespace BD
{
    /// <summary>
    /// Fills a newly created table with its default rows, inside the creating transaction.
    /// </summary>
    public delegate bool InsertDefaults(string companyId, IDB transaction);
}
