namespace CommonData.PushSDK
{
    /// <summary>
    /// How a logged operation changes its subject.
    /// </summary>
    public enum OperationAction
    {
        NONE = 0,
        ADD,
        EDIT,
        DELETE,
    }
}
