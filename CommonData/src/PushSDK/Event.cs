/*
 * Describes a work-code event to be saved on a device, keyed by its zero-padded Code.
 * GetDevicePayload writes an optional PIN from CodeIndex, then Code converted through ToInt, then
 * Description. Validate requires both Code and Description. Any event can become a DeletedEvent
 * carrying the same converted Code.
 */
using System;
using System.Collections.Generic;
using CommonData.CodeLenghts;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK.Labels;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Extensions;

namespace CommonData.PushSDK
{
    public class Event : CommandTransformable<Event>, ISDKValidable<Event>, ISDKParseable<DeletedEvent>, IDeviceShippable
    {
        #region Constructor

        public Event()
        { }

        #endregion

        /// <summary>
        /// Code must be non-null here, because PadLeft is called on it; it is padded with zeros to
        /// CodeLengths.EventId.
        /// </summary>
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", this.TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", this.TaskType.GetHashCode().ToString().PadLeft(2, '0')},
            {"Code", this.Code.PadLeft(CodeLengths.EventId, '0')}
        };

        public Enum Subject => CommandSubject.Workcode;

        #region Properties
        public override CommandTaskType TaskType => CommandTaskType.SaveEvent;

        public string CodeIndex { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        #endregion

        #region Implementation of ICommandTransfarmable

        /// <inheritdoc />
        protected override Event InternalGetCommandData(DeviceLocator device)
        {
            return this;
        }

        #endregion

        /// <summary>
        /// CodeIndex is the only optional part and goes through IfNullAndQuoted. Code is sent
        /// through ToInt, while KeyFields uses the padded string. Description comes last with no
        /// trailing tab.
        /// </summary>
        public string GetDevicePayload()
        {
            return this.CodeIndex.IfNullAndQuoted($"{LEvent.PINLabel}{LCommon.Equal}",
                    $"{LCommon.Tab}", "", false) +
                    $"{LEvent.CodeLabel}{LCommon.Equal}{this.Code.ToInt()}{LCommon.Tab}" +
                    $"{LEvent.NameLabel}{LCommon.Equal}{this.Description}";
        }

        #region  Implementation of ISDKValidable

        /// <inheritdoc />
        public SDKValidationResult<Event> Validate()
        {
            SDKValidationResult<Event> sdkValidationResult = new SDKValidationResult<Event>(this);

            if (string.IsNullOrEmpty(Code))
                sdkValidationResult.AddError(ImportanceLevel.Mandatory, "Code is mandatory.");

            if (string.IsNullOrEmpty(Description))
                sdkValidationResult.AddError(ImportanceLevel.Mandatory, "Description is mandatory.");

            return sdkValidationResult;
        }

        #endregion

        #region Implementation of IParseable <ISDKDeletable>
        /// <inheritdoc />
        bool ISDKParseable<DeletedEvent>.CanParse()
        {
            // Every event, even one without a Code, is treated as parseable into a DeletedEvent.
            return true;
        }

        /// <inheritdoc />
        DeletedEvent ISDKParseable<DeletedEvent>.ParseEntity()
        {
            return new DeletedEvent {Code = this.Code.ToInt()};
        }

        #endregion
        #region Overrides of Object

        /// <inheritdoc />
        public override string ToString()
        {
            string codeIndex = CodeIndex.IfNullAndQuoted("CodeIndex: ", empty: true) ?? "";
            string code = Code.IfNullAndQuoted("Code: ", empty: true) ?? "";
            string name = Description.IfNullAndQuoted("Description: ", empty: true) ?? "";

            // The validation result is converted to string and appended after the fields.
            string validate = ((string) this.Validate()).IfNullAndQuoted(empty: true) ?? "";

            return $"{this.Subject.ToString().ToDatabaseField(15)}: {codeIndex}{code}{name}{validate}";
        }

        #endregion
    }
}
