/*
 * Describes the command that removes face templates of one employee from a device: the one named
 * by FID, or all of them when FID is empty. It provides zero-padded key fields, the payload text
 * sent to the device, a DeletedBiometry record through parsing, and a validation that requires
 * only EmployeeID.
 */
using System;
using System.Collections.Generic;
using CommonData.CodeLenghts;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK.BioData;
using CommonData.PushSDK.Labels;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Extensions;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Deletes one face template (FID) of an employee, or all of them when FID is empty.
    /// </summary>
    public class DeletedFace : CommandTransformable<DeletedFace>, IDeviceShippableBiometry, ISDKParseable<DeletedBiometry>, ISDKValidable<DeletedFace>
    {
        /// <summary>
        /// Keys are fixed-width text: order and task type padded to two digits (a value of 5 gives
        /// "05"), the employee id padded with zeros to CodeLengths.EmployeeId, so a null EmployeeID
        /// becomes all zeros.
        /// </summary>
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')},
            {"EmployeeId", (EmployeeID ?? string.Empty).PadLeft(CodeLengths.EmployeeId, '0')},
            {"BioType", BioType.GetHashCode().ToString().PadLeft(2, '0')},
            {"FID", FID}
        };

        public Enum Subject => CommandSubject.Face;

        public override CommandTaskType TaskType => CommandTaskType.DeleteBiometry;

        public BioDataType BioType => BioDataType.Face;

        public string EmployeeID { get; set; } = string.Empty;
        public string FID { get; set; } = string.Empty;

        protected override DeletedFace InternalGetCommandData(DeviceLocator device) => this;

        public string GetDevicePayload()
        {
            // long.Parse drops leading zeros, so "000123" is sent as 123. It throws on an empty or
            // non-numeric EmployeeID, the empty case Validate marks Breaking.
            var pin = $"{LFace.PINLabel}{LCommon.Equal}{long.Parse(EmployeeID)}";
            // Without FID only the PIN goes out; with it, the tab-separated face id limits the
            // deletion to that template.
            return string.IsNullOrEmpty(FID)
                ? $"{pin}{LCommon.NewLine}"
                : $"{pin}{LCommon.Tab}{LFace.IDLabel}{LCommon.Equal}{FID}{LCommon.NewLine}";
        }

        bool ISDKParseable<DeletedBiometry>.CanParse() => true;

        /// <summary>
        /// Type and Number are the enums' numeric values as text, and Index is FID unchanged, which
        /// is empty when every face is deleted.
        /// </summary>
        DeletedBiometry ISDKParseable<DeletedBiometry>.ParseEntity() =>
            new DeletedBiometry
            {
                Type = BioType.GetHashCode().ToString(),
                EmployeeID = EmployeeID,
                Number = BioNumberType.Unique.GetHashCode().ToString(),
                Index = FID
            };

        public SDKValidationResult<DeletedFace> Validate()
        {
            var result = new SDKValidationResult<DeletedFace>(this);

            // An empty FID is allowed, since it stands for deleting all faces.
            if (string.IsNullOrEmpty(EmployeeID))
                result.AddError(ImportanceLevel.Breaking, "EmployeeID is mandatory.");

            return result;
        }

        public override string ToString() =>
            $"{TaskType.ToString().ToDatabaseField(15)}: {EmployeeID.IfNullAndQuoted("EmployeeId: ", empty: true) ?? ""}{FID.IfNullAndQuoted("FID: ", empty: true) ?? ""}";
    }
}
