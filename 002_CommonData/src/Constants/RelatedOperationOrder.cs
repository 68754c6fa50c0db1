namespace CommonData.Constants
{
    public enum RelatedOperationOrder
    {
        /// <summary>
        /// Where a related operation runs compared with the main one.
        /// </summary>
        None,
        AfterPrincipal,
        BeforePrincipal
    }
}
