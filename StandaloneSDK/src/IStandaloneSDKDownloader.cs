/*
 * Runs download steps against a device and collects the items into an enumerable, with
 * cancellation.
 */
using StandaloneSDK.Classes.Devices;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace StandaloneSDK
{
    internal interface IStandaloneSDKDownloader : ICancellable
    {
        Task<IEnumerable<T>> DownloadDataAsync<T>(IDevice device, IDownloadMethods<T> SpecificMethodsForDevice);
    }
}
