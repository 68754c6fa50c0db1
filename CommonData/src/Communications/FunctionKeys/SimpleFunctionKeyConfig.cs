/*
 * Describes one device function key, turns it into the tab-separated label=value text sent to a
 * device, and checks it before sending. Its identity for ordering comes from KeyFields, built from
 * the task order, the task type and the key number.
 */
using System;
using System.Collections.Generic;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using CommonData.PushSDK.Labels;
using Newtonsoft.Json;
using Shared.Common;

namespace CommonData.Communications.FunctionKeys
{
    /// <summary>
    /// One function (shortcut) key of a device: the key, what it does (a FunctionKeyPurpose) and,
    /// for a status key, the punch state code and name it shows.
    /// </summary>
    [JsonConverter(typeof(SimpleFunctionKeyConfigConverter))]
    public class SimpleFunctionKeyConfig : CommandTransformable<SimpleFunctionKeyConfig>, IDeviceShippable, ISDKValidable<SimpleFunctionKeyConfig>
    {
        /// <summary>
        /// Each part is padded to two digits so the keys sort as text. For example, FunctionKey 3
        /// becomes 03.
        /// </summary>
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')},
            {"FunctionKey", FunctionKey.ToString().PadLeft(2, '0')}
        };

        public Enum Subject => CommandSubject.ShortcutKey;

        [JsonIgnore]
        public override CommandTaskType TaskType => CommandTaskType.FunctionKey;

        public int FunctionKey { get; set; }
        public int Purpose { get; set; }
        public string StateCode { get; set; }
        public string StateName { get; set; }

        /// <summary>
        /// The command data is the object itself; nothing depends on the target device.
        /// </summary>
        protected override SimpleFunctionKeyConfig InternalGetCommandData(DeviceLocator device) => this;

        /// <summary>
        /// Sends the key id, purpose number, state code and state name as label=value pairs joined
        /// by tabs. A null StateCode or StateName goes out as an empty value.
        /// </summary>
        public string GetDevicePayload() =>
            $"{LFunctionKey.KeyIDLabel}{LCommon.Equal}{FunctionKey}{LCommon.Tab}" +
            $"{LFunctionKey.KeyFunLabel}{LCommon.Equal}{Purpose}{LCommon.Tab}" +
            $"{LFunctionKey.StatusCodeLabel}{LCommon.Equal}{StateCode}{LCommon.Tab}" +
            $"{LFunctionKey.ShowNameLabel}{LCommon.Equal}{StateName}";

        /// <summary>
        /// Keys start at 1. A status key, whose Purpose equals the StatusKey value, needs a
        /// StateCode; other purposes may leave it empty. Both errors can be reported together.
        /// </summary>
        public SDKValidationResult<SimpleFunctionKeyConfig> Validate()
        {
            var result = new SDKValidationResult<SimpleFunctionKeyConfig>(this);

            if (FunctionKey <= 0)
                result.AddError(ImportanceLevel.Mandatory, "FunctionKey must be greater than 0.");

            if (Purpose == FunctionKeyPurpose.StatusKey.GetHashCode() && string.IsNullOrEmpty(StateCode))
                result.AddError(ImportanceLevel.Mandatory, "StateCode is mandatory on a status key.");

            return result;
        }
    }
}
