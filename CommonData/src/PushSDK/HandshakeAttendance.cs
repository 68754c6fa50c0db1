/*
 * Builds the attendance handshake answer for a device as text. The constructor copies the device's
 * delay, transfer, realtime and encryption options and stamps all seven log stamps with one UTC
 * millisecond value. GetDevicePayload then writes everything as label=value lines after a GET
 * OPTION FROM header with the serial number. It ends with the base class's bio support text.
 */
using System;
using Newtonsoft.Json.Linq;
using ExtensionMethods;
using CommonData.Devices;
using CommonData.PushSDK.Labels;
using Version = CommonData.Devices.Version;

namespace CommonData.PushSDK
{
    public class HandshakeAttendance : Handshake
    {
        /// <summary>
        /// Construction instant, captured once so that the seven stamps share it. The parameterless
        /// constructor leaves it at its default.
        /// </summary>
        readonly DateTimeOffset m_stamp;

        /// <summary>
        /// Leaves the stamps at zero and the options at their defaults, so GetDevicePayload writes
        /// zero stamps and empty strings.
        /// </summary>
        public HandshakeAttendance() { }

        public HandshakeAttendance(DeviceInfo device, Version serverVersion, Version pushVersion, HybridIdentification bioSupports) : base(device, serverVersion, pushVersion, bioSupports)
        {
            m_stamp = DateTimeOffset.UtcNow;
            // Reusing one value means all seven stamp lines in the payload carry the same number.
            long stamp = m_stamp.ToUnixTimeMilliseconds();
            AttendanceLogStamp = stamp;
            OperationLogStamp = stamp;
            AttendancePhotoStamp = stamp;
            UserInfoStamp = stamp;
            BioDataStamp = stamp;
            IdCardStamp = stamp;
            ErrorLogStamp = stamp;
            // This is the only flag set to a fixed value here; Realtime and Encrypt come from the
            // device.
            AttendancePhotoBase64 = true;

            ErrorDelay = device.ErrorDelay;
            Delay = device.Delay;
            TransTimes = device.TransTimes;
            TransInterval = device.TransInterval;
            TransFlag = device.TransFlag;
            Realtime = device.RealTime;
            Encrypt = device.Encrypt;
        }

        public int ErrorDelay { get; set; }
        public int Delay { get; set; }
        public string TransTimes { get; set; }
        public string TransInterval { get; set; }
        public string TransFlag { get; set; }
        /// <summary>
        /// Neither constructor sets TimeZone. It stays null, and string.Format writes nothing after
        /// its label unless a caller assigns it.
        /// </summary>
        public string TimeZone { get; set; }
        public bool Realtime { get; set; }
        public bool Encrypt { get; set; }
        public long AttendanceLogStamp { get; set; }
        public long OperationLogStamp { get; set; }
        public long AttendancePhotoStamp { get; set; }
        public long UserInfoStamp { get; set; }
        public long BioDataStamp { get; set; }
        public long IdCardStamp { get; set; }
        public long ErrorLogStamp { get; set; }
        public bool AttendancePhotoBase64 { get; set; }

        public override string GetDevicePayload()
        {
            // Every line up to the server version ends with LCommon.NewLine, and the BioSupports
            // text follows directly with no separator of its own. Delays go through
            // ToNumericString and flags through ToStringExt, while stamps and strings use plain
            // string.Format output.
            return string.Format("GET OPTION FROM: {0}{1}", DeviceSN, LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.AttendanceLogStampLabel, LCommon.Equal, AttendanceLogStamp, LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.OperationLogStampLabel, LCommon.Equal, OperationLogStamp, LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.AttendancePhotoStampLabel, LCommon.Equal, AttendancePhotoStamp, LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.UserInfoStampLabel, LCommon.Equal, UserInfoStamp, LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.BioDataStampLabel, LCommon.Equal, BioDataStamp, LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.IdCardStampLabel, LCommon.Equal, IdCardStamp, LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.ErrorLogStampLabel, LCommon.Equal, ErrorLogStamp, LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.ErrorDelayLabel, LCommon.Equal, ErrorDelay.ToNumericString(), LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.DelayLabel, LCommon.Equal, Delay.ToNumericString(), LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.TransTimesLabel, LCommon.Equal, TransTimes, LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.TransIntervalLabel, LCommon.Equal, TransInterval, LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.TransFlagLabel, LCommon.Equal, TransFlag, LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.TimeZoneLabel, LCommon.Equal, TimeZone, LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.RealtimeLabel, LCommon.Equal, Realtime.ToStringExt(), LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.EncryptLabel, LCommon.Equal, Encrypt.ToStringExt(), LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.AttendancePhotoBase64Label, LCommon.Equal, AttendancePhotoBase64.ToStringExt(), LCommon.NewLine)
                + string.Format("{0}{1}{2}{3}", LAttendanceHandshake.ServerVersionLabel, LCommon.Equal, (string)ServerVersion, LCommon.NewLine)
                + (string)BioSupports
                ;
        }
    }
}
