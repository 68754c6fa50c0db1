namespace Shared.Common.Builder
{
    /// <summary>
    /// A builder whose object can be dropped (see GenericBuilderExtensions.ClearInstance).
    /// </summary>
    public interface IGenericBuilder
    {
        void Clear();
    }
}
