using CommonData.PushSDK.OperationTypeData;

namespace CommonData.Devices
{
    /// <summary>
    /// Something that holds a UTC offset and a DST offset, in hours, whether daylight saving
    /// applies, and takes new offsets.
    /// </summary>
    public interface IDaylightSavingTime
    {
        bool ApplyDST { get; }
        float Utc { get; }
        float Offset { get; }
        void UpdateUTCDST(Utc utc);
    }
}
