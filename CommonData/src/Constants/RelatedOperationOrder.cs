namespace CommonData.Constants
{
    public enum RelatedOperationOrder
    {
        /// <summary>
        /// Where a related operation runs compared with the main one.
        /// </summary>
        None,
        AfterPrincipal,
        BeforePrincipal,
        FirstCheckForeignKeysLater,

        /// <summary>
        /// The repositories' name for None: related rows are left to the principal operation.
        /// </summary>
        Reset = None
    }
}
