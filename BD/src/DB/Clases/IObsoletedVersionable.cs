namespace DB.Clases
{
    /// <summary>
    /// Something of the database that may be made obsolete from a version on.
    /// </summary>
    public interface IObsoletedVersionable
    {
        bool IsObsolete { get; set; }

        double ObsoletedInVersion { get; set; }
    }
}
