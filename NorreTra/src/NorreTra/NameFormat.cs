namespace NorreTra
{
    /// <summary>
    /// How IEmployeeManager writes an employee's name: "name last-name" or "last-name, name".
    /// </summary>
    public enum NameFormat
    {
        NameFirst,
        LastNameFirst
    }
}
