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

        /// <summary>
        /// Models only the terminal handlers name (their TFT, face camera and biometry checks); no
        /// file gives their stored numbers, so they follow the others.
        /// </summary>
        TFT_Color = 14,
        Large_TFT = 15,
        SSR_TFT = 16,
        Large_Color_TFT = 17,
        UA2500 = 18,
        CMHC05d = 19,
        SSR50 = 20,
        TaimenTablet = 21,
        I_Gatewave_115 = 22,
        /// <summary>
        /// The 3D fingerprint readers, with and without a face camera, which the main window warns
        /// about in eight-digit mode; no file gives their stored numbers, so they follow the others.
        /// </summary>
        Fingerprint3D = 23,
        FaceFingerprint3D = 24,
        /// <summary>
        /// The face terminals of the first and second series that the terminal form sets up.
        /// </summary>
        FaceID1 = 25,
        FaceID2 = 26,
        // The models the terminals form offers and checks (its fingerprint and face models, and the
        // black-and-white ones it tells from TFT models), each a model of its own.
        Backup = 27,
        Nitgen = 28,
        SAC910 = 29,
        SAC920 = 30,
        Face = 31,
        BACKUPSSRFID = 32,
        ZEM360 = 33,
        ZEM800 = 34,
        ZEM800_ID = 35,
        ZEM800_WIFI = 36,
        ZEM740 = 37,
        ZEM100 = 38,
        ZEM700 = 39,
        ZEM700_ID = 40,
        ZEM560_TFT = 41,
        ZEM510_TFT = 42,
        X938 = 43,
        Iface202 = 44,
        Iface202_ID = 45,
        ThreeCProComplete = 46,
        ThreeCProLite = 47,
        WBD200 = 48,
        zkbiotablet = 49,
        zkbiotablet_with_bat = 50,
        zkbiotablet_WIFI = 51,
        zkbiotablet_ID = 52,
        zkbiotablet_ID_with_bat = 53,
        zkbiotablet_ID_WIFI = 54,
        Iface700 = 55,
        Iface700_ID = 56,
        Iface600 = 57,
        Iface600_ID = 58,
        /// <summary>
        /// The models by which the USB export of employees chooses the colour-screen or the
        /// black-and-white user file; no file gives their stored numbers, so they follow the others.
        /// </summary>
        iClock2500 = 59,
        iClock2500Color = 60,
        iClock3000Color = 61,
        iClock3500Color = 62,
        iClockDVAction = 63,
        iClockDVAction2 = 64,
        iWE2 = 65,
        iWE3 = 66,
        MB100F = 67,
        MB100FB = 68,

        /// <summary>
        /// The same models under the names that the family descriptions (Card, Fingerprint ...) and the
        /// auto-detection (by reader: FP fingerprint, RF card, on the TFT, face or access platforms) give them,
        /// with the same family labels, as a value may be named by either.
        /// </summary>
        [Label("BlackWhite")]
        Fingerprint = ZkFingerprint,
        [Label("BlackWhite")]
        Card = ZkCard,
        IClockFingerprint = ZkIClockFingerprint,
        IClockCard = ZkIClockCard,
        IFace = ZkIface,
        C2Series = ZkCSeries,
        IFaceNoFingerprint = ZkIFaceNoFingerprint,
        [Label("ZMM")]
        ZMMFingerprint = ZkZMMFingerprint,
        [Label("ZMM")]
        ZMMCard = ZkZMMCard,
        [Label("ZAM")]
        Access = ZAM,
        [Label("ZAM")]
        AccessFingerprint = ZAMFingerprint,
        [Label("BlackWhite")]
        ZKFPRF = ZkFingerprint,
        [Label("BlackWhite")]
        ZKRF = ZkCard,
        ZKIClockFinger = ZkIClockFingerprint,
        ZKIClockRF = ZkIClockCard,
        ZKIFace = ZkIface,
        ZKIFaceNoFinger = ZkIFaceNoFingerprint,
        [Label("ZMM")]
        ZKIClockFingerRF_TFT = ZkZMMFingerprint,
        [Label("ZMM")]
        ZKIClockRF_TFT = ZkZMMCard,
        [Label("ZAM")]
        ZKFaceNoFingerRF = ZAM,
        [Label("ZAM")]
        ZKFaceFingerRF = ZAMFingerprint,
        /// <summary>
        /// The model of a terminal stored before models were recorded (an empty or 0 value).
        /// </summary>
        [Label("BlackWhite")]
        ZKT4500 = ZkFingerprint,
    }
}
