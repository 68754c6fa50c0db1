namespace CommonData.PushSDK
{
    /// <summary>
    /// An entity that checks its own fields before it is sent or stored.
    /// </summary>
    public interface ISDKValidable<TSource> where TSource : CommandTransformable<TSource>
    {
        SDKValidationResult<TSource> Validate();
    }
}
