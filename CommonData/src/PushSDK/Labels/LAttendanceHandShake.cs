/*
 * Option keys for the attendance handshake: table stamp keys plus delay, transfer, time zone,
 * encryption and multi-biometry support settings.
 */
namespace CommonData.PushSDK.Labels
{
    public static class LAttendanceHandshake
    {
        /// <summary>
        /// Private suffix appended to each table name below, so AttendanceLogStampLabel yields
        /// "ATTLOGStamp" and BioDataStampLabel yields "BIODATAStamp".
        /// </summary>
        static string StampLabel => @"Stamp";
        public static string AttendanceLogStampLabel => @"ATTLOG" + StampLabel;
        public static string OperationLogStampLabel => @"OPERLOG" + StampLabel;
        public static string AttendancePhotoStampLabel => @"ATTPHOTO" + StampLabel;
        public static string UserInfoStampLabel => @"USERINFO" + StampLabel;
        public static string BioDataStampLabel => @"BIODATA" + StampLabel;
        public static string IdCardStampLabel => @"IDCARD" + StampLabel;
        public static string ErrorLogStampLabel => @"ERRORLOG" + StampLabel;
        public static string ErrorDelayLabel => @"ErrorDelay";
        public static string DelayLabel => @"Delay";
        public static string TransTimesLabel => @"TransTimes";
        public static string TransIntervalLabel => @"TransInterval";
        public static string TransFlagLabel => @"TransFlag";
        public static string TimeZoneLabel => @"TimeZone";
        public static string RealtimeLabel => @"Realtime";
        public static string EncryptLabel => @"Encrypt";
        public static string ServerVersionLabel => @"ServerVer";
        /// <summary>
        /// A separate literal, not a stamp key, even though it shares the "ATTPHOTO" prefix.
        /// </summary>
        public static string AttendancePhotoBase64Label => @"ATTPHOTOBase64";
        public static string MultiBioDataSupportLabel => @"MultiBioDataSupport";
        public static string MultiBioPhotoSupportLabel => "MultiBioPhotoSupport";
    }
}
