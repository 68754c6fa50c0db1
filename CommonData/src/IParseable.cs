namespace CommonData
{
    /// <summary>
    /// Marks a stored command whose value can be read back into the entity it was made from.
    /// </summary>
    public interface IParseable
    {
        TypeToTransform ParseData<TypeToTransform>()
            where TypeToTransform : PushSDK.CommandTransformable<TypeToTransform>, new();
    }
}
