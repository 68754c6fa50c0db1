namespace IRepository
{
    public static class IRepositoryConstants
    {
        /// <summary>
        /// Milliseconds a repository waits for the lock of one of its entity lists.
        /// </summary>
        public const int LockTimeOut = 30000;
    }
}
