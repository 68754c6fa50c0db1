/*
 * Carries an optional failure message and a read-write ContinueWithBackup flag. Both constructors
 * start the flag at false, and the parameterless one leaves Message null.
 */
namespace Backups

{
    public sealed class BackupFailedEventArgs

    {

        private bool m_continue;

        private string m_message;



        public BackupFailedEventArgs()

        {

            this.m_continue = false;

        }



        public BackupFailedEventArgs(string message)

        {

            this.m_continue = false;

            this.m_message = message;

        }



        public string Message

        {

            get { return this.m_message; }

        }



        public bool ContinueWithBackup

        {

            get

            {

                return this.m_continue;

            }

            set

            {

                this.m_continue = value;

            }

        }

    }

}
