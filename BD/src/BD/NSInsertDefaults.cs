namespace BD
{
    /// <summary>
    /// Fills a newly created <see cref="NSDbTable"/> with its default rows.
    /// </summary>
    public delegate bool NSInsertDefaults(string companyId, TELVORIA transaction);
}
