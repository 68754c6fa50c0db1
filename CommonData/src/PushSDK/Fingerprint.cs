/*
 * Carries one fingerprint template of an employee: the finger number FingerprintSN, size,
 * validity, biokey version, stamp and template. It builds the tab-separated payload sent to a
 * device, key fields and a hashed key from employee and finger, and a check of the mandatory
 * fields. It also converts to a DeletedFingerprint or a unified BIODATA record. Like Face, it
 * serves as its own command data, so every device receives the same instance unless a copy is
 * taken.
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
    /// A fingerprint template of an employee as the push protocol carries it (FINGERTMP):
    /// PIN, finger number (FID), size, validity and template.
    /// </summary>
    public class Fingerprint : CommandTransformable<Fingerprint>, IDeviceShippableBiometry, IHasheable, ISDKValidable<Fingerprint>,
                               ISDKParseable<DeletedFingerprint>, ISDKParseable<UnifiedBioData>
    {
        /// <summary>
        /// The employee id is zero-padded to CodeLengths.EmployeeId, while FingerprintSN goes in
        /// unpadded.
        /// </summary>
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')},
            {"EmployeeId", (EmployeeID ?? string.Empty).PadLeft(CodeLengths.EmployeeId, '0')},
            {"FingerprintSN", FingerprintSN}
        };

        public Enum Subject => CommandSubject.Fingerprint;

        /// <summary>
        /// SaveFingerprint, not the SaveBiometry used by Face, so the Order and TaskType keys come
        /// from this task type.
        /// </summary>
        public override CommandTaskType TaskType => CommandTaskType.SaveFingerprint;

        public BioDataType BioType => BioDataType.Fingerprint;

        /// <summary>
        /// Employee plus finger number make the key, so a new template for the same finger shares
        /// it.
        /// </summary>
        public string HashedKey => JoinKeyFieldsValues("EmployeeId", "FingerprintSN");

        public string Hash => m_hash;

        public string EmployeeID { get; set; }
        public string FingerprintSN { get; set; }
        /// <summary>
        /// Stored as text and sent as given, not derived from Template.
        /// </summary>
        public string FingerprintSize { get; set; }
        public bool IsValid { get; set; }
        public string BiokeyVersion { get; set; }
        /// <summary>
        /// Stamp reaches only the BIODATA record, never the device payload.
        /// </summary>
        public long Stamp { get; set; }
        public string Template { get; set; }

        /// <summary>
        /// Returns the instance itself; AsCloned gives a separate copy when one device needs
        /// different values.
        /// </summary>
        protected override Fingerprint InternalGetCommandData(DeviceLocator device) => this;

        public string GetDevicePayload()
        {
            // Same layout as Face's payload, with the finger number in the id field and IsValid
            // written as 1 or 0.
            return $"{LFingerprint.PINLabel}{LCommon.Equal}{EmployeeID.ToIntString()}{LCommon.Tab}" +
                   $"{LFingerprint.IDLabel}{LCommon.Equal}{FingerprintSN}{LCommon.Tab}" +
                   $"{LFingerprint.SizeLabel}{LCommon.Equal}{FingerprintSize}{LCommon.Tab}" +
                   $"{LFingerprint.ValidLabel}{LCommon.Equal}{(IsValid ? 1 : 0)}{LCommon.Tab}" +
                   $"{LFingerprint.TemplateLabel}{LCommon.Equal}{Template}";
        }

        public SDKValidationResult<Fingerprint> Validate()
        {
            var result = new SDKValidationResult<Fingerprint>(this);

            if (string.IsNullOrEmpty(EmployeeID))
                result.AddError(ImportanceLevel.Mandatory, "EmployeeID is mandatory.");

            // The finger number must convert to a value from 0 to 9 and be non-empty: "3" passes,
            // "12" fails. The empty test stands apart, so it does not depend on what ToInt gives
            // for empty text.
            if (!FingerprintSN.ToInt().IsBetween(0, 9) || string.IsNullOrEmpty(FingerprintSN))
                result.AddError(ImportanceLevel.Mandatory, "FingerprintSN must be between 0 and 9.");

            if (string.IsNullOrEmpty(Template))
                result.AddError(ImportanceLevel.Mandatory, "Template is mandatory.");

            return result;
        }

        bool ISDKParseable<DeletedFingerprint>.CanParse() => true;

        DeletedFingerprint ISDKParseable<DeletedFingerprint>.ParseEntity() =>
            new DeletedFingerprint { EmployeeID = EmployeeID, FingerprintSN = FingerprintSN };

        /// <summary>
        /// Always true. The record keeps Index at 0, takes the bio number from the fingerprint
        /// configuration for the finger, and carries Stamp across.
        /// </summary>
        bool ISDKParseable<UnifiedBioData>.CanParse() => true;

        /// <summary>
        /// The fingerprint as a BIODATA record: its finger is the bio number and its biokey
        /// version the template's version, in the maker's format.
        /// </summary>
        UnifiedBioData ISDKParseable<UnifiedBioData>.ParseEntity() =>
            new UnifiedBioData
            {
                EmployeeID = EmployeeID,
                BioType = BioType,
                BioNumber = BioType.Configuration().Biometry.GetBioNumber(FingerprintSN.ToInt()),
                Index = 0,
                Valid = IsValid,
                Duress = false,
                BioVersion = Devices.Version.CreateFullVersion(BioType, BiokeyVersion),
                FormatType = BioFormatType.ZK,
                Template = Template,
                Stamp = Stamp
            };

        /// <summary>
        /// A copy of the fingerprint, to be adapted for one terminal without changing the original.
        /// </summary>
        public Fingerprint AsCloned() => (Fingerprint)MemberwiseClone();

        /// <summary>
        /// Labels the line with Subject and names the finger number instead of a face id.
        /// </summary>
        public override string ToString() =>
            $"{Subject.ToString().ToDatabaseField(15)}: {EmployeeID.IfNullAndQuoted("EmployeeId: ", empty: true) ?? ""}{FingerprintSN.IfNullAndQuoted("FingerprintSN: ", empty: true) ?? ""}";
    }
}
