/*
 * Holds header names and fixed values for the push HTTP protocol. It also builds Date header
 * strings in RFC 1123 form, either for the current UTC time or shifted by a device's UTC offset.
 */
using CommonData.PushSDK;
using System;
using System.Globalization;

namespace PushSDK
{
    public static class HttpProtocolConstants
    {
        public const string TextPlain = "text/plain";
        public const string Push = "application/push";
        public const string ContentTypeHeader = "Content-Type";
        public const string DefaultCharset = "UTF-8";
        public const string ServerHeader = "Server";
        public const string ForwardedForHeader = "X-Forwarded-For";
        public const string ServerName = "cx1193719-b";
        public const string AcceptRangesHeader = "Accept-Ranges";
        public const string ContentLength = "Content-Length";
        public const string Bytes = "bytes";
        public const string DateHeader = "Date";
        public const string RegistryCodeHeader = "RegistryCode";
        public const string SetCookieHeader = "Set-Cookie";
        /// <summary>
        /// Computed on every read. The en-US culture keeps day and month names in English whatever
        /// the machine's culture is.
        /// </summary>
        public static string Date => DateTime.UtcNow.ToString(CultureInfo.GetCultureInfo("en-US").DateTimeFormat.RFC1123Pattern);
        /// <summary>
        /// Adds the device offset to UtcNow, plus one hour when DeviceDSTOffset is positive, so the
        /// text shows device-local time. For example, an offset of +2h with a positive DST offset
        /// gives UtcNow + 3h.
        /// </summary>
        public static string GetDate(CommonData.PushSDK.OperationTypeData.Utc utc)
        {
            var timeAux = utc.AsTimeSpan(true).Value;
            if (utc.DeviceDSTOffset.Value > 0)
                timeAux = timeAux.Add(TimeSpan.FromHours(1));
            return DateTime.UtcNow.Add(timeAux).ToString(CultureInfo.GetCultureInfo("en-US").DateTimeFormat.RFC1123Pattern);
        }

        public static LocalPath[] PathsToIgnore = { LocalPath.SCMSServiceAction };
    }
}
