using System;
using System.Collections.Generic;
using System.Text;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK.Labels;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Extensions;

namespace CommonData.PushSDK
{
    /// <summary>
    /// A photo a device takes at a punch and uploads (table ATTPHOTO): its file name gives the
    /// format part and the id, the body gives the serial, the size and the content.
    /// </summary>
    public class Photo : CommandTransformable<Photo>, IDeviceShippable, ISDKValidable<Photo>
    {
        public Photo() { }

        public Photo(string id, string deviceSN, string deviceIP, long stamp, string format, string size, Encoding encoding, string content, string dataFormat)
        {
            Id = id;
            DeviceSN = deviceSN;
            DeviceIP = deviceIP;
            Stamp = stamp;
            Format = format;
            Size = size;
            Encoding = encoding;
            Content = content;
            DataFormat = dataFormat;
        }

        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')},
            {"DeviceSN", DeviceSN},
            {"Id", Id}
        };

        public Enum Subject => CommandSubject.EventPhoto;

        public override CommandTaskType TaskType => CommandTaskType.None;

        public string Id { get; set; }
        public string DeviceSN { get; set; }
        public string DeviceIP { get; set; }
        public long Stamp { get; set; }
        public string Format { get; set; }
        public string Size { get; set; }
        public Encoding Encoding { get; set; }
        public string Content { get; set; }
        public string DataFormat { get; set; }

        /// <summary>
        /// The upload's file name is "yyyyMMddHHmmss-PIN.jpg": its first part (Format) is when the
        /// photo was taken, its second (Id) the employee; a photo of a failed authentication has no PIN.
        /// </summary>
        public string EmployeeId => Id;
        public bool AuthenticationFailed => string.IsNullOrEmpty(Id);
        public DateTime DateTime => DateTime.ParseExact(Format, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
        public string PhotoImage => Content;

        protected override Photo InternalGetCommandData(DeviceLocator device) => this;

        /// <summary>
        /// The upload as the device writes it: file name, serial, size and the content.
        /// </summary>
        public string GetDevicePayload() =>
            $"{LPhoto.PINLabel}{LCommon.Equal}{Format}{LCommon.Dash}{Id}.jpg{LCommon.NewLine}" +
            $"{LPhoto.SNLabel}{LCommon.Equal}{DeviceSN}{LCommon.NewLine}" +
            $"{LPhoto.SizeLabel}{LCommon.Equal}{Size}{LCommon.NewLine}" +
            $"{LPhoto.CMDLabel}{LCommon.Equal}{LPhoto.CMDValue}{Content}";

        public SDKValidationResult<Photo> Validate()
        {
            var result = new SDKValidationResult<Photo>(this);

            if (string.IsNullOrEmpty(Id))
                result.AddError(ImportanceLevel.Mandatory, "Id is mandatory.");

            if (string.IsNullOrEmpty(DeviceSN))
                result.AddError(ImportanceLevel.Mandatory, "DeviceSN is mandatory.");

            if (string.IsNullOrEmpty(Content))
                result.AddError(ImportanceLevel.Mandatory, "Content is mandatory.");

            if (!string.IsNullOrEmpty(Size) && !Size.IsInteger())
                result.AddError(ImportanceLevel.Mandatory, "Size must be a number.");

            return result;
        }

        public override string ToString() =>
            $"{Subject.ToString().ToDatabaseField(15)}: {Id.IfNullAndQuoted("Id: ", empty: true) ?? ""}{DeviceSN.IfNullAndQuoted("DeviceSN: ", empty: true) ?? ""}";
    }
}
