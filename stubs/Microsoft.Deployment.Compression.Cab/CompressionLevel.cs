// Stand-in for Microsoft.Deployment.Compression's CompressionLevel: the stand-in stores every level uncompressed.
namespace Microsoft.Deployment.Compression
{
    public enum CompressionLevel
    {
        None,
        Min,
        Normal,
        Max
    }
}
