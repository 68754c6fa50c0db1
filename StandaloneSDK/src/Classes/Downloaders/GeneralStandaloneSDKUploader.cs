/*
 * Uploads items to a device on a pool thread through IUploadMethods callbacks. The steps run in
 * order: connect, prepare, one UploadData per item in sequence order, the post-upload step, and
 * disconnect in a finally block. The token is captured when the upload is requested and checked
 * before each stage and each item, so a cancel stops between items without throwing.
 */
using CommonData.Communications.StandaloneSDK;
using CommonData.Devices;
using StandaloneSDK.Classes.Devices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace StandaloneSDK.Classes.Downloaders
{
    internal class GeneralStandaloneSDKUploader : GeneralStandaloneSDKHandler, IStandaloneSDKUploader, ICancellable
    {
        private static GeneralStandaloneSDKUploader m_instance;
        /// <summary>
        /// Created on the first call and reused after that, so a cancel reaches every upload
        /// started through it.
        /// </summary>
        public static GeneralStandaloneSDKUploader GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new GeneralStandaloneSDKUploader();
            }
            return m_instance;
        }

        private GeneralStandaloneSDKUploader()
        {
        }

        public Task LoadDataAsync<T>(IDevice device, IEnumerable<T> data, IUploadMethods<T> methods)
        {
            // Starts on a pool thread; the token is read when the upload is asked for.
            CancellationToken token = m_cancellationTokenSource.Token;
            return Task.Factory.StartNew(() => this.LoadDataSync<T>(token, device, data, methods));
        }

        private void LoadDataSync<T>(CancellationToken cancellationToken, IDevice device, IEnumerable<T> data, IUploadMethods<T> methods)
        {
            int index = 0;
            // Checked before connecting; the exception faults the returned task.
            if (data == null || device == null || methods == null)
            {
                throw new ArgumentNullException();
            }
            if (!cancellationToken.IsCancellationRequested)
            {
                methods.ConnectToDevice(device);
            }
            try
            {
                if (!cancellationToken.IsCancellationRequested)
                {
                    methods.PrepareDevice(device);
                }
                // Walks data by index, calling Count() and ElementAt on each pass. An empty
                // sequence uploads nothing, though prepare and post-upload still run when not
                // cancelled.
                while (index < data.Count() && !cancellationToken.IsCancellationRequested)
                {
                    T item = data.ElementAt(index);
                    methods.UploadData(device, item);
                    index++;
                }
                if (!cancellationToken.IsCancellationRequested)
                {
                    methods.PostUploadMethod(device);
                }
            }
            finally
            {
                // Runs whether the uploads finished, were cancelled or threw.
                methods.DisconnectFromDevice(device);
            }
        }
    }
}
