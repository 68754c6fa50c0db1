/*
 * Downloads a device's data on a pool thread through the IDownloadMethods callbacks given for that
 * device. The steps run in order: connect, prepare, one DownloadData per iteration, the
 * post-download step, then disconnect. Each stage and each iteration first checks the token
 * captured at request time. A cancel therefore stops further device calls and returns the items
 * already collected instead of throwing.
 */
using CommonData.Communications.StandaloneSDK;
using StandaloneSDK.Classes.Devices;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace StandaloneSDK.Classes.Downloaders
{
    internal class GeneralStandaloneSDKDownloader : GeneralStandaloneSDKHandler, IStandaloneSDKDownloader, ICancellable
    {
        private static GeneralStandaloneSDKDownloader m_instance;
        /// <summary>
        /// Created on the first call and reused after that, so every download shares the handler's
        /// cancellation source.
        /// </summary>
        public static GeneralStandaloneSDKDownloader GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new GeneralStandaloneSDKDownloader();
            }
            return m_instance;
        }

        private GeneralStandaloneSDKDownloader()
        {

        }

        public Task<IEnumerable<T>> DownloadDataAsync<T>(IDevice device, IDownloadMethods<T> SpecificMethodsForDevice)
        {
            // The token is read when the download is asked for, so a cancel after that reaches it
            // even before the task starts; a later download gets the fresh token.
            CancellationToken token = m_cancellationTokenSource.Token;
            return Task.Factory.StartNew<IEnumerable<T>>(() => this.DownloadDataSync<T>(token, device, SpecificMethodsForDevice));
        }

        private IEnumerable<T> DownloadDataSync<T>(CancellationToken cancellationToken, IDevice device, IDownloadMethods<T> methods)
        {
            // This runs inside the task, so the exception faults the returned task rather than the
            // caller.
            if (device == null || methods == null)
            {
                throw new System.ArgumentNullException();    
            }
            bool connected = false;
            // If cancel came first, connect is skipped and connected stays false, so the finally
            // block leaves the device alone.
            if (!cancellationToken.IsCancellationRequested) { 
                methods.ConnectToDevice(device);
                connected = true;
            }
            IEnumerable<T> retVal;
            try
            {
                if (!cancellationToken.IsCancellationRequested)
                {
                    methods.PrepareDevice(device);
                }
                // Still called after a cancel; it then asks for the iteration count, reports zero
                // progress and returns an empty list.
                retVal = this.GetDataFromDevice<T>(cancellationToken, device, methods);
                if (!cancellationToken.IsCancellationRequested)
                {
                    methods.PostDownloadMethod(device);
                }
            }
            finally
            {
                // Disconnect runs whenever the device was connected, even if the download was
                // cancelled.
                if (connected)
                {
                    methods.DisconnectFromDevice(device);
                }
            }
            return retVal;
        }

        private IEnumerable<T> GetDataFromDevice<T>(CancellationToken token, IDevice device, IDownloadMethods<T> methods)
        {
            List<T> retVal = new List<T>();

            // A count of 0 or less yields an empty list. With 3 and no cancel, three items come
            // back in download order, and each is first passed to MethodToCallWithDownloadedData.
            int iterations = methods.GetIterations(device);

            T data;
            methods.ReportProgress(0, iterations);
            for (int i = 0; !token.IsCancellationRequested && i < iterations; i++)
            {
                data = methods.DownloadData(device);
                methods.MethodToCallWithDownloadedData(data);
                retVal.Add(data);
                methods.ReportProgress(i, iterations);
            }
            return retVal;
        }
    }
}
