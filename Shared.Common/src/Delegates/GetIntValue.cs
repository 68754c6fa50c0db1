namespace Shared.Common.Delegates
{
    /// <summary>
    /// Reads an integer setting when it is needed, so a changed setting is seen on the next call.
    /// </summary>
    public delegate int GetIntValue();
}
