namespace Shared.Common.Builder
{
    /// <summary>
    /// A builder whose object can be dropped (see Shared.Common.GenericBuilderExtensions.ClearInstance).
    /// </summary>
    public interface IGenericBuilder
    {
        void Clear();
    }
}
