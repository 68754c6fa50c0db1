namespace CommonData.DbTransfer
{
    /// <summary>
    /// Source software for a database transfer.
    /// </summary>
    public enum Software
    {
        /// <summary>
        /// Primera versión de Time Access
        /// </summary>
        ZKTimeLite = 1,
        /// <summary>
        /// Primera versión con dos BBDD
        /// </summary>
        ZKTimePro = 2,
    }
}
