/*
 * Runs upload steps that send each item to a device, with cancellation.
 */
using StandaloneSDK.Classes.Devices;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace StandaloneSDK
{
    internal interface IStandaloneSDKUploader : ICancellable
    {
        Task LoadDataAsync<T>(IDevice device, IEnumerable<T> data, IUploadMethods<T> methods);
    }
}
