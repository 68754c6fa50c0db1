using System.Threading;

namespace StandaloneSDK.Classes.Downloaders
{
    internal abstract class GeneralStandaloneSDKHandler
    {
        /// <summary>
        /// Never replaced, so after one cancel every later task on this handler starts already
        /// cancelled.
        /// </summary>
        protected CancellationTokenSource m_cancellationTokenSource;

        protected GeneralStandaloneSDKHandler()
        {
            this.m_cancellationTokenSource = new CancellationTokenSource();
        }

        public void CancelAllTasks()
        {
            // Cancel is not reversible; new tasks on this singleton are skipped until the process
            // restarts.
            this.m_cancellationTokenSource.Cancel();
        }
    }
}
