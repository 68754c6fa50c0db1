namespace Shared.Exceptions
{
    /// <summary>
    /// Context handed to an ExceptionDataProvider through Configure; each process has its own
    /// provider info type.
    /// </summary>
    public interface IProviderInfo
    {
    }
}
