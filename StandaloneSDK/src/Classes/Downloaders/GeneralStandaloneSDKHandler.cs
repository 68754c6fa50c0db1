using System.Threading;

namespace StandaloneSDK.Classes.Downloaders
{
    internal abstract class GeneralStandaloneSDKHandler
    {
        /// <summary>
        /// Replaced after each cancel, so later tasks on this handler start with a fresh,
        /// uncancelled token.
        /// </summary>
        protected CancellationTokenSource m_cancellationTokenSource;

        protected GeneralStandaloneSDKHandler()
        {
            this.m_cancellationTokenSource = new CancellationTokenSource();
        }

        public void CancelAllTasks()
        {
            // Cancel is not reversible; a fresh source is created so new tasks on this singleton
            // can still run.
            this.m_cancellationTokenSource.Cancel();
            this.m_cancellationTokenSource = new CancellationTokenSource();
        }
    }
}
