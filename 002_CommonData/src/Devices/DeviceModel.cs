using Shared.Common;

namespace CommonData.Devices
{
    public enum DeviceModel
    {
        Unknown = -1,
        Undefined = 0,
        /// <summary>
        /// Models with the same Label belong to one family, e.g. fingerprint and card.
        /// </summary>
        [Label("BlackWhite")]
        ZkFingerprint = 1,
        [Label("BlackWhite")]
        ZkCard = 2,
        ZkIClockFingerprint = 3,
        ZkIClockCard = 4,
        ZkIface = 5,
        ZkCSeries = 6,
        ZkIFaceNoFingerprint = 7,
        [Label("ZMM")]
        ZkZMMFingerprint = 8,
        [Label("ZMM")]
        ZkZMMCard = 9,
        [Label("ZAM")]
        ZAM = 10,
        [Label("ZAM")]
        ZAMFingerprint = 11,
        /// <summary>
        /// Standalone terminals with a colour screen, of the first and the second series.
        /// </summary>
        TFT = 12,
        TFT2 = 13,
    }
}
