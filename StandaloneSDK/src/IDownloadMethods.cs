/*
 * Per-data-type steps that a downloader combines for one device: connecting, preparing, counting,
 * fetching items, handing them on, reporting progress, post-processing and disconnecting.
 */
using StandaloneSDK.Classes.Devices;

namespace StandaloneSDK
{
    internal interface IDownloadMethods<T>
    {
        void ConnectToDevice(IDevice device);
        void PrepareDevice(IDevice device);
        /// <summary>
        /// The number of DownloadData calls to make.
        /// </summary>
        int GetIterations(IDevice device);
        T DownloadData(IDevice device);
        void MethodToCallWithDownloadedData(T data);
        void ReportProgress(int progress, int total);
        void PostDownloadMethod(IDevice device); 
        void DisconnectFromDevice(IDevice device);
    }
}
