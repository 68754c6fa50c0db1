namespace Shared.Common.Delegates
{
    /// <summary>
    /// Reads a list of values from the settings when it is needed.
    /// </summary>
    public delegate string[] GetStringArray();
}
