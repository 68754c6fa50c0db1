/*
 * Carries one face template of an employee and turns it into what the push protocol and the rest
 * of the program need. It builds the tab-separated payload, key fields and a hashed key from
 * employee and FID, and a check of the mandatory fields. It also converts to a DeletedFace or a
 * unified BIODATA record. The object serves as its own command data, so every device receives the
 * same instance.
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
    /// A face template of an employee as the push protocol carries it (FACE): PIN, face id (FID),
    /// size, validity and template.
    /// </summary>
    public class Face : CommandTransformable<Face>, IDeviceShippableBiometry, IHasheable, ISDKValidable<Face>,
                        ISDKParseable<DeletedFace>, ISDKParseable<UnifiedBioData>
    {
        /// <summary>
        /// Same keys as DeletedFace without BioType; a null EmployeeID pads to all zeros.
        /// </summary>
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0')},
            {"EmployeeId", (EmployeeID ?? string.Empty).PadLeft(CodeLengths.EmployeeId, '0')},
            {"FID", FID}
        };

        public Enum Subject => CommandSubject.Face;

        public override CommandTaskType TaskType => CommandTaskType.SaveBiometry;

        public BioDataType BioType => BioDataType.Face;

        /// <summary>
        /// Only employee and FID go into the key, so two templates for the same face id share a key
        /// whatever their content.
        /// </summary>
        public string HashedKey => JoinKeyFieldsValues("EmployeeId", "FID");

        public string Hash => m_hash;

        public string EmployeeID { get; set; }
        public string FID { get; set; }
        public int Size { get; set; }
        public bool IsValid { get; set; }
        public string BiokeyVersion { get; set; }
        public string Template { get; set; }

        /// <summary>
        /// Returns the instance itself, so changes made later show in the data already handed out.
        /// </summary>
        protected override Face InternalGetCommandData(DeviceLocator device) => this;

        public string GetDevicePayload()
        {
            // EmployeeID goes through ToIntString, Size is written as stored rather than computed
            // from Template, and IsValid becomes 1 or 0. There is no closing new line here, unlike
            // DeletedFace's payload.
            return $"{LFace.PINLabel}{LCommon.Equal}{EmployeeID.ToIntString()}{LCommon.Tab}" +
                   $"{LFace.IDLabel}{LCommon.Equal}{FID}{LCommon.Tab}" +
                   $"{LFace.SizeLabel}{LCommon.Equal}{Size}{LCommon.Tab}" +
                   $"{LFace.ValidLabel}{LCommon.Equal}{(IsValid ? 1 : 0)}{LCommon.Tab}" +
                   $"{LFace.TemplateLabel}{LCommon.Equal}{Template}";
        }

        /// <summary>
        /// All failures are Mandatory, while DeletedFace uses Breaking. Size, IsValid and
        /// BiokeyVersion are not checked.
        /// </summary>
        public SDKValidationResult<Face> Validate()
        {
            var result = new SDKValidationResult<Face>(this);

            if (string.IsNullOrEmpty(EmployeeID))
                result.AddError(ImportanceLevel.Mandatory, "EmployeeID is mandatory.");

            if (string.IsNullOrEmpty(FID))
                result.AddError(ImportanceLevel.Mandatory, "FID is mandatory.");

            if (string.IsNullOrEmpty(Template))
                result.AddError(ImportanceLevel.Mandatory, "Template is mandatory.");

            return result;
        }

        bool ISDKParseable<DeletedFace>.CanParse() => true;

        /// <summary>
        /// Keeps only employee and FID, so the deletion names exactly this face.
        /// </summary>
        DeletedFace ISDKParseable<DeletedFace>.ParseEntity() => new DeletedFace { EmployeeID = EmployeeID, FID = FID };

        /// <summary>
        /// Always true, with no check before ParseEntity reads FID through ToInt and BiokeyVersion
        /// as given. The record's Stamp is fixed at 0.
        /// </summary>
        bool ISDKParseable<UnifiedBioData>.CanParse() => true;

        /// <summary>
        /// The face as a BIODATA record: one face per employee, its FID the template index.
        /// </summary>
        UnifiedBioData ISDKParseable<UnifiedBioData>.ParseEntity() =>
            new UnifiedBioData
            {
                EmployeeID = EmployeeID,
                BioType = BioType,
                BioNumber = BioNumberType.Unique,
                Index = FID.ToInt(),
                Valid = IsValid,
                Duress = false,
                BioVersion = Devices.Version.CreateFullVersion(BioType, BiokeyVersion),
                FormatType = BioFormatType.ZK,
                Template = Template,
                Stamp = 0
            };

        /// <summary>
        /// Labels the line with Subject, here Face, where DeletedFace uses its TaskType.
        /// </summary>
        public override string ToString() =>
            $"{Subject.ToString().ToDatabaseField(15)}: {EmployeeID.IfNullAndQuoted("EmployeeId: ", empty: true) ?? ""}{FID.IfNullAndQuoted("FID: ", empty: true) ?? ""}";
    }
}
