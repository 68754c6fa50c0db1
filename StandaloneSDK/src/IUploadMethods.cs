/*
 * Per-data-type steps an uploader combines for one device, from connecting to disconnecting.
 */
using StandaloneSDK.Classes.Devices;

namespace StandaloneSDK
{
    internal interface IUploadMethods<T>
    {
        void ConnectToDevice(IDevice device);
        void PrepareDevice(IDevice device);
        void UploadData(IDevice device, T data);
        void ReportProgress(int progress, int total);
        void PostUploadMethod(IDevice device);
        void DisconnectFromDevice(IDevice device);
    }
}
