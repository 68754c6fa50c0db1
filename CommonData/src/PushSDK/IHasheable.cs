namespace CommonData.PushSDK
{
    /// <summary>
    /// A command whose serialized data is hashed, so a repeated command can be found by key.
    /// </summary>
    public interface IHasheable
    {
        string HashedKey { get; }
        string Hash { get; }
    }
}
