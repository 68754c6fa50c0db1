/*
 * Callback that receives each downloaded item, such as a punch, as it is read.
 */
namespace StandaloneSDK
{
    public delegate void StandaloneSDKProcessDownloadedDataDelegate<T>(T data);
}
