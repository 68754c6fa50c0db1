namespace DB.Clases
{
    /// <summary>
    /// A table's versions: when it was created, last renamed and moved to the key-value model.
    /// </summary>
    public interface IExtendedVersionable
    {
        double CurrentVersion { get; set; }

        double CreationVersion { get; }

        double NameVersion { get; }

        double KeyValueModelInVersion { get; set; }
    }
}
