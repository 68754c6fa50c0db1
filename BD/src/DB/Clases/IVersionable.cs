namespace DB.Clases
{
    /// <summary>
    /// Something of the database (table, column, procedure, script, manager) that carries the version it belongs to.
    /// </summary>
    public interface IVersionable
    {
        double CurrentVersion { get; set; }
    }
}
