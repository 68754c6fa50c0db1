namespace Shared.Exceptions
{
    /// <summary>
    /// Marks the factories that turn a caught exception into ExceptionData.
    /// </summary>
    public interface IExceptionDataCreator
    {
    }
}
