/*
 * Result of a connection test: whether the settings can be used, the message to show the user, and
 * whether the target database exists.
 */
namespace DbTransferUserInterface
{
    struct DatabaseTestResult
    {
        public bool IsValidConfig
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }

        public bool DatabaseExists
        {
            get;
            set;
        }
    }
}
