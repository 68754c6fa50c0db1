namespace BD
{
    /// <summary>
    /// Runs before or after an <see cref="NSDbTable"/> or column is updated, inside the update's transaction.
    /// </summary>
    public delegate bool NSUpdateMethod(string companyId, TELVORIA transaction);
}
