namespace Utils
{
    /// <summary>
    /// Which reader CopFileReader.CreateReader makes: the legacy fixed-width format, the current
    /// tab-separated format, or the reader the import screen starts with before a file is chosen.
    /// </summary>
    public enum CopReader
    {
        OldReader,
        NewReader,
        Import
    }
}
