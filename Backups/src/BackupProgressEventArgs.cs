/*
 * Progress report pairing a message with a percentage, both stored exactly as given, with no range
 * check on the percentage.
 */
namespace Backups

{
    public sealed class BackupProgressEventArgs

    {

        private string m_message;

        private int m_percentage;



        public BackupProgressEventArgs(string message, int percentage)

        {

            this.m_percentage = percentage;

            this.m_message = message;

        }



        public string Message

        {

            get { return this.m_message; }

        }



        public int Percentage

        {

            get { return this.m_percentage; }

        }

    }

}
