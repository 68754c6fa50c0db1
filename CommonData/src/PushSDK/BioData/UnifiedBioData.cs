/*
 * Represents one biometric template record of the push protocol. It builds the device payload,
 * validates the record against the rules of its biometry type, and converts it into per-type
 * records for deletions, fingerprints and faces. The bio number is kept either as a typed enum
 * value or, after JSON reading, as a raw number resolved through BioType only when read, so the
 * order of fields in the JSON does not matter. KeyFields and HashedKey identify the record by
 * employee, type, number and index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonData.CodeLenghts;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK.Labels;
using ExtensionMethods;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.Extensions;

namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Any biometric template as the push protocol's BIODATA table carries it: employee, bio type,
    /// bio number (finger, side ...), index, flags, version, format and template.
    /// </summary>
    public class UnifiedBioData : CommandTransformable<UnifiedBioData>, IDeviceShippableBiometry, IHasheable,
                                  ISDKValidable<UnifiedBioData>, ISDKParseable<DeletedBiometry>,
                                  ISDKParseable<Fingerprint>, ISDKParseable<Face>
    {
        /// <summary>
        /// The employee id is left-padded with zeros to CodeLengths.EmployeeId, and a null id pads
        /// an empty string. A missing bio number counts as 0.
        /// </summary>
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')},
            {"EmployeeId", (EmployeeID ?? string.Empty).PadLeft(CodeLengths.EmployeeId, '0')},
            {"Type", BioType.GetHashCode().ToString().PadLeft(2, '0')},
            {"Number", (BioNumber?.GetHashCode() ?? 0).ToString()},
            {"Index", Index.ToString()}
        };

        public Enum Subject => CommandSubject.BioData;

        public override CommandTaskType TaskType => CommandTaskType.SaveBiometry;

        /// <summary>
        /// Leaves out the order and task type, so the template is identified only by employee,
        /// type, number and index.
        /// </summary>
        public string HashedKey => JoinKeyFieldsValues("EmployeeId", "Type", "Number", "Index");

        public string Hash => m_hash;

        /// <summary>
        /// m_bioNumber is set through the BioNumber property; m_bioNumberRaw is set only when the
        /// record is read from JSON.
        /// </summary>
        private Enum m_bioNumber;
        private int? m_bioNumberRaw;

        public string EmployeeID { get; set; }
        public BioDataType BioType { get; set; }

        /// <summary>
        /// The bio number as a member of the biometry's number type; a stored record keeps its
        /// number only, which is read back through BioType.
        /// </summary>
        [JsonIgnore]
        public Enum BioNumber
        {
            // An explicit value wins. Otherwise the raw number is looked up in the biometry
            // configured for BioType. With neither, or with an unknown BioType, the result is
            // null.
            get => m_bioNumber ?? (m_bioNumberRaw.HasValue ? BioType.Configuration()?.Biometry.GetBioNumber(m_bioNumberRaw.Value) : null);
            set => m_bioNumber = value;
        }

        /// <summary>
        /// Serialized under the name BioNumber as a plain number, or 0 when there is none. Reading
        /// only stores the number, so the lookup waits until BioType is known.
        /// </summary>
        [JsonProperty(nameof(BioNumber))]
        private int BioNumberValue
        {
            get => BioNumber?.GetHashCode() ?? 0;
            set => m_bioNumberRaw = value;
        }

        public int Index { get; set; }
        public bool Valid { get; set; }
        public bool Duress { get; set; }
        public Devices.Version BioVersion { get; set; }
        public BioFormatType FormatType { get; set; }
        public long Stamp { get; set; }
        public string Template { get; set; }

        protected override UnifiedBioData InternalGetCommandData(DeviceLocator device) => this;

        /// <summary>
        /// The label/value pairs of the BIODATA line, in the protocol's order.
        /// </summary>
        public Dictionary<string, string> GetPairs()
        {
            // With no BioVersion, the major and minor versions are sent as 0.
            var version = BioVersion?.VersionInfo;
            return new Dictionary<string, string>
            {
                { LBioData.PINLabel, EmployeeID.ToIntString() },
                { LBioData.BioNumberLabel, (BioNumber?.GetHashCode() ?? 0).ToString() },
                { LBioData.IndexLabel, Index.ToString() },
                { LBioData.ValidLabel, Valid ? "1" : "0" },
                { LBioData.DuressLabel, Duress ? "1" : "0" },
                { LBioData.BioTypeLabel, BioType.GetHashCode().ToString() },
                { LBioData.MajorVersionLabel, (version?.Major ?? 0).ToString() },
                { LBioData.MinorVersionLabel, (version?.Minor ?? 0).ToString() },
                { LBioData.FormatLabel, FormatType.GetHashCode().ToString() },
                { LBioData.TemplateLabel, Template },
            };
        }

        /// <summary>
        /// Each pair becomes label=value, and the pairs are joined with tabs.
        /// </summary>
        public string GetDevicePayload() =>
            string.Join(LCommon.Tab.ToString(), GetPairs().Select(p => $"{p.Key}{LCommon.Equal}{p.Value}"));

        public SDKValidationResult<UnifiedBioData> Validate()
        {
            var result = new SDKValidationResult<UnifiedBioData>(this);

            if (string.IsNullOrEmpty(EmployeeID))
                result.AddError(ImportanceLevel.Mandatory, "EmployeeID is mandatory.");

            // An unknown BioType stops the check early, because there are no field rules to apply.
            var biometry = BioType.Configuration()?.Biometry;
            if (biometry == null)
            {
                result.AddError(ImportanceLevel.Mandatory, $"BioType {BioType} is not a known biometry.");
                return result;
            }

            // The type chose the biometry, so it is not checked again as a field.
            var pairs = GetPairs();
            pairs.Remove(LBioData.BioTypeLabel);
            // The raw version text is added so the biometry's rules can check it alongside the
            // major and minor numbers.
            pairs.Add(LBioData.BioVersionLabel, BioVersion?.VersionRaw);
            // Every failing rule is copied into the result as a mandatory error.
            var validation = biometry.ValidateAll(pairs);
            if (!validation.IsValid)
                result.AddErrors(ImportanceLevel.Mandatory, validation.ValidationResults);

            return result;
        }

        /// <summary>
        /// Any record can become a deletion entry, whatever its type.
        /// </summary>
        bool ISDKParseable<DeletedBiometry>.CanParse() => true;

        DeletedBiometry ISDKParseable<DeletedBiometry>.ParseEntity() =>
            new DeletedBiometry
            {
                EmployeeID = EmployeeID,
                Type = BioType.GetHashCode().ToString(),
                Number = (BioNumber?.GetHashCode() ?? 0).ToString(),
                Index = Index.ToString()
            };

        /// <summary>
        /// Only fingerprint records convert to Fingerprint. FingerprintSize is the template's text
        /// length, so a 1024-character template gives "1024".
        /// </summary>
        bool ISDKParseable<Fingerprint>.CanParse() => BioType == BioDataType.Fingerprint;

        /// <summary>
        /// The record as a terminal's FP template: the bio number's value is the finger.
        /// </summary>
        Fingerprint ISDKParseable<Fingerprint>.ParseEntity() =>
            new Fingerprint
            {
                EmployeeID = EmployeeID,
                FingerprintSN = (BioNumber?.GetHashCode() ?? 0).ToString(),
                FingerprintSize = (Template?.Length ?? 0).ToString(),
                IsValid = Valid,
                BiokeyVersion = BioVersion?.ToString(),
                Template = Template,
                Stamp = Stamp
            };

        /// <summary>
        /// Only face records convert to Face. Size is the template's length, or 0 when there is no
        /// template.
        /// </summary>
        bool ISDKParseable<Face>.CanParse() => BioType == BioDataType.Face;

        /// <summary>
        /// The record as a terminal's FACE template: its index is the face's FID.
        /// </summary>
        Face ISDKParseable<Face>.ParseEntity() =>
            new Face
            {
                EmployeeID = EmployeeID,
                FID = Index.ToString(),
                Size = Template?.Length ?? 0,
                IsValid = Valid,
                BiokeyVersion = BioVersion?.ToString(),
                Template = Template
            };

        /// <summary>
        /// Shows the subject, followed by the employee id, bio type and bio number, each with its
        /// own label.
        /// </summary>
        public override string ToString() =>
            $"{Subject.ToString().ToDatabaseField(15)}: {EmployeeID.IfNullAndQuoted("EmployeeId: ", empty: true) ?? ""}{BioType.ToString().IfNullAndQuoted("BioType: ", empty: true) ?? ""}{(BioNumber?.ToString()).IfNullAndQuoted("BioNumber: ", empty: true) ?? ""}";
    }
}
