/*
 * Defines the delete commands that are sent to devices: deleting an event code, a biometric record
 * or a fingerprint, plus a plain holder for a deleted password. The three command classes derive
 * from CommandTransformable and return themselves as command data whatever the target device.
 * Their KeyFields start with the same two entries: the task type's OrderAttribute order padded to
 * two digits, then the task type's hash code padded to two digits. Each one also builds a device
 * payload text of label, equals sign and value, and a Validate result that records breaking
 * errors. DeletedBiometry and DeletedFingerprint convert into each other through ISDKParseable,
 * and DeletedBiometry's Type decides whether it converts to a fingerprint or a face deletion.
 */
using CommonData.CodeLenghts;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using CommonData.PushSDK.Labels;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Extensions;
using System;
using System.Collections.Generic;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Command that deletes one event by its numeric Code.
    /// </summary>
    public class DeletedEvent : CommandTransformable<DeletedEvent>, IDeviceShippable, ISDKValidable<DeletedEvent>
    {
        #region Implementation

        public DeletedEvent()
        {
        }

        /// <summary>
        /// Code is zero-padded to CodeLengths.EventId. PadLeft never truncates, so a code longer
        /// than that width keeps all its digits. A negative code would get zeros in front of its
        /// minus sign ("-5".PadLeft(4, '0') gives "00-5"), which is why Validate rejects negative
        /// codes.
        /// </summary>
        public override IDictionary<object, object> KeyFields
        {
            get
            {
                return new Dictionary<object, object>()
                {
                    { "Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0') },
                    { "TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0') },
                    { "Code", Code.ToString().PadLeft(CodeLengths.EventId, '0') }
                };
            }
        }

        public Enum Subject => CommandSubject.Workcode;

        public override CommandTaskType TaskType => CommandTaskType.DeleteEvent;

        #endregion Implementation

        #region Entity

        #region Properties

        public Int32 Code { get; set; }

        #endregion Properties

        #region Functionality

        /// <summary>
        /// Uses the same padding as the Code entry of KeyFields, so the stored text matches the key
        /// value.
        /// </summary>
        public String AsDbFormat()
        {
            return Code.ToString().PadLeft(CodeLengths.EventId, '0');
        }

        /// <summary>
        /// Only negative codes are rejected; zero passes.
        /// </summary>
        public SDKValidationResult<DeletedEvent> Validate()
        {
            var result = new SDKValidationResult<DeletedEvent>(this);

            if (Code < 0)
            {
                result.AddError(ImportanceLevel.Breaking, "Code must be greater than or equals 0.");
            }

            return result;
        }

        #endregion Functionality

        #endregion Entity

        #region Helpers

        /// <summary>
        /// Returns this same instance and ignores the device, so changing the returned object
        /// changes this command.
        /// </summary>
        protected override DeletedEvent InternalGetCommandData(DeviceLocator device)
        {
            return this;
        }

        /// <summary>
        /// The payload carries Code unpadded: Code 7 gives CodeLabel, Equal and "7". Unlike the
        /// biometry payloads, no newline is appended.
        /// </summary>
        public String GetDevicePayload()
        {
            return String.Format("{0}{1}{2}",
                LEvent.CodeLabel, LCommon.Equal, this.Code);
        }

        public override string ToString()
        {
            var code = this.Code.IfNullAndQuoted("Code: ", null, true) ?? string.Empty;

            return $"{this.TaskType.ToString().ToDatabaseField(15)}: {code}";
        }

        #endregion Helpers
    }

    /// <summary>
    /// Generic biometry deletion for one employee, which Type, Number and Index can narrow. Through
    /// ISDKParseable it converts into a fingerprint or a face deletion, depending on BioType.
    /// </summary>
    public class DeletedBiometry : CommandTransformable<DeletedBiometry>, IDeviceShippableBiometry, IHasheable, 
                                   ISDKParseable<DeletedFingerprint>, ISDKParseable<DeletedFace>, ISDKValidable<DeletedBiometry>
    {
        #region Implementation

        public DeletedBiometry()
        {
        }

        /// <summary>
        /// An empty Number or Index is replaced by the text of Int32.MaxValue (2147483647), so
        /// those entries always hold a value. Otherwise Number is mapped through the Type's
        /// biometry configuration with GetBioNumber and written as that result's hash code, so it
        /// depends on Type as well. The Type entry is null only when Type is null; its default is
        /// empty text.
        /// </summary>
        public override IDictionary<object, object> KeyFields
        {
            get
            {
                var fields = new Dictionary<object, object>() {
                    { "Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0') },
                    { "TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0') },
                    { "EmployeeId", EmployeeID.PadLeft(CodeLengths.EmployeeId, '0') },
                    { "Type", Type?.ToInt().ParseEnum<BioDataType>().GetHashCode().ToString().PadLeft(2, '0') },
                    { "Number", string.IsNullOrEmpty(Number) ? Int32.MaxValue.ToString() : Type?.ToInt().ParseEnum<BioDataType>().Configuration().Biometry.GetBioNumber(Number.ToInt()).GetHashCode().ToString() },
                    { "Index", (string.IsNullOrEmpty(Index) ? Int32.MaxValue.ToString() : Index) }
                };

                return fields;
            }
        }

        public Enum Subject => CommandSubject.BioData;

        public override CommandTaskType TaskType => CommandTaskType.DeleteBiometry;

        /// <summary>
        /// Recomputed on every access from the current Type text through Specific.
        /// </summary>
        public BioDataType BioType => this.Specific();

        /// <summary>
        /// Leaves out Order and TaskType, so two deletions of the same employee and biometry
        /// produce the same key.
        /// </summary>
        public String HashedKey
        {
            get
            {
                return this.JoinKeyFieldsValues("EmployeeId", "Type", "Number", "Index");
            }
        }

        public String Hash
        {
            get
            {
                return this.m_hash;
            }
        }

        #endregion Implementation

        #region Entity

        #region Properties

        /// <summary>
        /// Type holds the numeric text of a BioDataType, for example the value that
        /// DeletedFingerprint writes from BioDataType.Fingerprint.
        /// </summary>
        public String Type { get; set; } = String.Empty;

        public String Number { get; set; } = String.Empty;

        public String Index { get; set; } = String.Empty;

        public String EmployeeID { get; set; } = String.Empty;

        #endregion Properties

        #endregion Entity

        #region Helpers

        /// <summary>
        /// EmployeeID goes through long.Parse, so "00042" is sent as PIN 42, and non-numeric text
        /// throws FormatException. The bio number is computed only when both the type and the
        /// number are present and the type has a configuration; otherwise that field is left out.
        /// </summary>
        public String GetDevicePayload()
        {
            var employeeId = EmployeeID.IfNullAndQuoted(null, null, null, false);
            var pin = employeeId != null ? long.Parse(employeeId).ToString() : throw new ArgumentNullException(nameof(EmployeeID));
            var type = Type.IfNullAndQuoted(null, null, null, false)?.ToInt().ParseEnum<BioDataType>().GetHashCode().ToString();
            var number = Number.IfNullAndQuoted(null, null, null, false);
            String bioNumber = null;

            if (type != null && !String.IsNullOrEmpty(number))
            {
                var configInfo = type.ToInt().ParseEnum<BioDataType>().Configuration();

                if (configInfo != null)
                {
                    bioNumber = configInfo.Biometry.GetBioNumber(number.ToInt()).GetHashCode().ToString();
                }
            }

            var payload = pin.IfNullAndQuoted(String.Format("{0}{1}", LBioData.PINLabel, LCommon.Equal), LCommon.Tab.ToString(), String.Empty, false) +
                          type.IfNullAndQuoted(String.Format("{0}{1}", LBioData.BioTypeLabel, LCommon.Equal), LCommon.Tab.ToString(), String.Empty, false) +
                          bioNumber.IfNullAndQuoted(String.Format("{0}{1}", LBioData.BioNumberLabel, LCommon.Equal), null, String.Empty, false);

            // TrimEnd strips tabs left at the end, so when the bio number is missing the line does
            // not end with a tab before NewLine.
            payload = string.Format("{0}{1}", payload.TrimEnd(LCommon.Tab), LCommon.NewLine);

            return payload;
        }

        protected override DeletedBiometry InternalGetCommandData(DeviceLocator device)
        {
            return this;
        }

        /// <summary>
        /// Each CanParse checks one type; Undefined, which an empty Type yields, matches neither
        /// fingerprint nor face.
        /// </summary>
        Boolean ISDKParseable<DeletedFingerprint>.CanParse()
        {
            return BioType == BioDataType.Fingerprint;
        }

        /// <summary>
        /// Number is copied to FingerprintSN as is; it is not passed through GetBioNumber.
        /// </summary>
        DeletedFingerprint ISDKParseable<DeletedFingerprint>.ParseEntity()
        {
            return new DeletedFingerprint()
            {
                EmployeeID = EmployeeID,
                FingerprintSN = Number
            };
        }

        Boolean ISDKParseable<DeletedFace>.CanParse()
        {
            return BioType == BioDataType.Face;
        }

        /// <summary>
        /// A face deletion is keyed by Index, which becomes FID; Number is not carried over.
        /// </summary>
        DeletedFace ISDKParseable<DeletedFace>.ParseEntity()
        {
            return new DeletedFace()
            {
                EmployeeID = EmployeeID,
                FID = Index
            };
        }

        /// <summary>
        /// Type is required only when a specific Number is given, and the numeric format of
        /// EmployeeID is not checked here.
        /// </summary>
        public SDKValidationResult<DeletedBiometry> Validate()
        {
            var result = new SDKValidationResult<DeletedBiometry>(this);

            if (String.IsNullOrEmpty(EmployeeID))
            {
                result.AddError(ImportanceLevel.Breaking, "EmployeeID is mandatory.");
            }

            if (!String.IsNullOrEmpty(Number) && String.IsNullOrEmpty(Type))
            {
                result.AddError(ImportanceLevel.Breaking, "BioType is mandatory on specific biometry deletion.");
            }

            return result;
        }

        /// <summary>
        /// Null or empty Type returns Undefined without calling ToInt.
        /// </summary>
        private BioDataType Specific()
        {
            if (String.IsNullOrEmpty(Type))
            {
                return BioDataType.Undefined;
            }
            else
            {
                return Type.ToInt().ParseEnum<BioDataType>(); ;
            }
        }

        /// <summary>
        /// Derives the PIN, type and bio number the same way as GetDevicePayload, but joins them
        /// without labels. TwoDots is passed as the prefix of the type part and of the bio number
        /// part.
        /// </summary>
        private String GetKey()
        {
            var employeeId = this.EmployeeID.IfNullAndQuoted(null, null, null, false);
            var pin = employeeId != null ? long.Parse(employeeId).ToString() : throw new ArgumentNullException(nameof(EmployeeID));
            var type = this.Type.IfNullAndQuoted(null, null, null, false)?.ToInt().ParseEnum<BioDataType>().GetHashCode().ToString();
            var number = this.Number.IfNullAndQuoted(null, null, null, false);
            String bioNumber = null;

            if (type != null && !String.IsNullOrEmpty(number))
            {
                var configInfo = type.ToInt().ParseEnum<BioDataType>().Configuration();

                if (configInfo != null)
                {
                    bioNumber = configInfo.Biometry.GetBioNumber(number.ToInt()).GetHashCode().ToString();
                }
            }

            return pin.IfNullAndQuoted(null, null, null, false) +
                   type.IfNullAndQuoted(LCommon.TwoDots.ToString(), null, String.Empty, false) +
                   bioNumber.IfNullAndQuoted(LCommon.TwoDots.ToString(), null, String.Empty, false);
        }

        /// <summary>
        /// Labels the text with Subject rather than TaskType, and shows the bio number as the name
        /// returned by GetBioNumber instead of its number.
        /// </summary>
        public override string ToString()
        {
            var employeeId = this.EmployeeID.IfNullAndQuoted("EmployeeId: ", null, null, true) ?? string.Empty;
            var bioType = this.BioType.ToString().IfNullAndQuoted("BioType: ", null, null, true) ?? string.Empty;
            Enum bioNumberValue = string.IsNullOrEmpty(this.Number) ? null : this.BioType.Configuration().Biometry.GetBioNumber(this.Number.ToInt());
            var bioNumber = (bioNumberValue?.ToString()).IfNullAndQuoted("BioNumber: ", null, null, true) ?? string.Empty;
            var index = this.Index.IfNullAndQuoted("Index: ", null, null, true) ?? string.Empty;

            return $"{this.Subject.ToString().ToDatabaseField(15)}: {employeeId}{bioType}{bioNumber}{index}";
        }

        #endregion Helpers
    }

    /// <summary>
    /// Deletion of one fingerprint, identified by employee and finger number.
    /// </summary>
    public class DeletedFingerprint : CommandTransformable<DeletedFingerprint>, 
                                      IDeviceShippableBiometry, ISDKParseable<DeletedBiometry>, ISDKValidable<DeletedFingerprint>
    {
        #region Implementation

        public DeletedFingerprint()
        {
        }

        /// <summary>
        /// BioType is always Fingerprint here, FingerprintSN is used unpadded, and Key0 is the
        /// constant 0.
        /// </summary>
        public override IDictionary<object, object> KeyFields
        {
            get
            {
                return new Dictionary<object, object>() {
                    { "Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0') },
                    { "TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0') },
                    { "EmployeeId", EmployeeID.PadLeft(CodeLengths.EmployeeId, '0') },
                    { "BioType", BioType.GetHashCode().ToString().PadLeft(2, '0') },
                    { "FingerprintSN", FingerprintSN },
                    { "Key0", 0 }
                };
            }
        }

        public Enum Subject => CommandSubject.Fingerprint;

        public override CommandTaskType TaskType => CommandTaskType.DeleteFingerprint;

        public BioDataType BioType => BioDataType.Fingerprint;

        #endregion Implementation

        #region Entity

        #region Properties

        public String EmployeeID { get; set; } = String.Empty;

        public String FingerprintSN { get; set; } = String.Empty;

        #endregion Properties

        #endregion Entity

        #region Helpers

        protected override DeletedFingerprint InternalGetCommandData(DeviceLocator device)
        {
            return this;
        }

        public String GetDevicePayload()
        {
            // Sends PIN and fingerprint ID separated by a tab and ending in a newline; EmployeeID
            // must parse as long and FingerprintSN as int, otherwise this throws; Validate checks
            // only FingerprintSN.
            return String.Format("{0}{1}{2}{3}",
                LFingerprint.PINLabel, LCommon.Equal, long.Parse(EmployeeID), LCommon.Tab) +
                String.Format("{0}{1}{2}{3}",
                LFingerprint.IDLabel, LCommon.Equal, int.Parse(FingerprintSN), LCommon.NewLine
            );
        }

        /// <summary>
        /// Any fingerprint deletion can be expressed as a generic biometry deletion, so no check is
        /// needed.
        /// </summary>
        Boolean ISDKParseable<DeletedBiometry>.CanParse()
        {
            return true;
        }

        /// <summary>
        /// FingerprintSN is normalised by converting it to a number, then to FingerType, then back
        /// to that enum's hash code text. Index is fixed to "0".
        /// </summary>
        DeletedBiometry ISDKParseable<DeletedBiometry>.ParseEntity()
        {
            return new DeletedBiometry()
            {
                Type = BioType.GetHashCode().ToString(),
                EmployeeID = EmployeeID,
                Number = FingerprintSN.ToInt().ParseEnum<FingerType>().GetHashCode().ToString(),
                Index = "0"
            };
        }

        /// <summary>
        /// FingerprintSN must parse as int; EmployeeID only has to be non-empty.
        /// </summary>
        public SDKValidationResult<DeletedFingerprint> Validate()
        {
            var result = new SDKValidationResult<DeletedFingerprint>(this);

            if (String.IsNullOrEmpty(EmployeeID))
            {
                result.AddError(ImportanceLevel.Breaking, "EmployeeID is mandatory.");
            }

            if (!int.TryParse(FingerprintSN, out _))
            {
                result.AddError(ImportanceLevel.Breaking, "FingerprintSN must be a valid number.");
            }

            return result;
        }

        /// <summary>
        /// Shows the finger by its FingerType name, not by the raw FingerprintSN text.
        /// </summary>
        public override string ToString()
        {
            var employeeId = this.EmployeeID.IfNullAndQuoted("EmployeeId: ", null, null, true) ?? string.Empty;
            var fingerType = this.FingerprintSN.ToInt().ParseEnum<CommonData.PushSDK.BioData.FingerType>().ToString().IfNullAndQuoted("FingerType: ", null, null, true) ?? string.Empty;

            return $"{this.TaskType.ToString().ToDatabaseField(15)}: {employeeId}{fingerType}";
        }

        #endregion Helpers
    }

    /// <summary>
    /// Plain data holder for a deleted password; it has no key fields, payload or validation.
    /// </summary>
    public class DeletedPassword
    {
        #region Entity

        #region Properties

        public String EmployeeID { get; set; } = String.Empty;

        public String DeviceSN { get; set; } = String.Empty;

        public String DeviceIP { get; set; } = String.Empty;

        #endregion Properties

        #endregion Entity
    }
}
