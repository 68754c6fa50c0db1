using CommonData.Devices;
using CommonData.Exceptions;
using ExtensionMethods;
using Shared.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Version = CommonData.Devices.Version;

namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Represents a biometry object with its supported formats and versions. Very useful for the construction of biometry.
    /// </summary>
    public abstract class Biometry : IBiometry
    {
        /// <summary>
        /// This format writes 1 as "1.0" and 2.25 as "2.25", always with a period because the
        /// invariant culture is used.
        /// </summary>
        public const string VersionFormat = "##0.0#";
        protected Dictionary<string, Func<string, bool>> biometryValidators;

        /// <summary>
        /// Determines the type of the bio number associated with the <see cref="Biometry"/>.
        /// </summary>
        public virtual Type BioNumberType { get; } = null;

        /// <summary>
        /// Determines the amount of templates associated with the <see cref="Biometry"/>.
        /// </summary>
        public virtual int TemplatesPerBiometry => 1;

        /// <summary>
        /// Represents the supported versions of the current <see cref="Biometry"/>.
        /// </summary>
        public abstract double[] SupportedVersions { get; }

        /// <summary>
        /// Supported formats of the current <see cref="Biometry"/>.
        /// </summary>
        public abstract BioFormatType[] SupportedFormats { get; }

        /// <summary>
        /// These return null when no versions are declared, and MinVersion and MaxVersion never
        /// read them in that case.
        /// </summary>
        protected string MinVersionString => SupportedVersions == null || !SupportedVersions.Any() ?
            null :
            SupportedVersions.Min().ToString(Biometry.VersionFormat, CultureInfo.InvariantCulture);

        protected string MaxVersionString => SupportedVersions == null || !SupportedVersions.Any() ?
            null :
            SupportedVersions.Max().ToString(Biometry.VersionFormat, CultureInfo.InvariantCulture);

        /// <summary>
        /// With no declared versions, the bounds are open, so any version passes validation.
        /// </summary>
        public Version MinVersion => SupportedVersions == null || !SupportedVersions.Any() ?
            Version.MinVersion :
            Version.CreateFullVersion(BioType, MinVersionString);

        public Version MaxVersion => SupportedVersions == null || !SupportedVersions.Any() ?
            Version.MaxVersion :
            Version.CreateFullVersion(BioType, MaxVersionString);

        /// <summary>
        /// Defines the type associated to the biodata.
        /// </summary>
        public BioDataType BioType { get; }

        /// <summary>
        /// Constructs a new instance of the <see cref="Biometry"/> class.
        /// </summary>
        /// <param name="bioType">
        /// Type of biometry to which is instantiated.
        /// </param>
        protected Biometry(BioDataType bioType)
        {
            BioType = bioType;
            // This is a virtual call from the base constructor, so an override runs before the
            // derived constructor body and before derived instance field initializers have been
            // applied.
            InitializeValidators();
        }

        /// <summary>
        /// Returns an instance of <see cref="Biometry"/> configured according to the <see cref="BioDataType"/> specified.
        /// </summary>
        /// <param name="bioType">
        /// The biodata type is to be used to create a proper instance of <see cref="Biometry"/>.
        /// </param>
        /// <returns>
        /// An instance of <see cref="Biometry"/> which stands for the type specified in the parameter.
        /// </returns>
        public static Biometry GetBiometry(BioDataType bioType) => bioType.Configuration().Biometry;

        public static Biometry GetBiometry<TBiometry>()
            where TBiometry : Biometry => Factory<TBiometry>.Create();

        /// <summary>
        /// Determines the bio number by its associated number.
        /// </summary>
        /// <param name="bioNumberRaw">
        /// The number inside the <see cref="BioNumberType"/> enum.
        /// </param>
        /// <returns>
        /// The bio number associated with the <see cref="Biometry"/>
        /// </returns>
        public Enum GetBioNumber(int bioNumberRaw)
        {
            // Single throws when no member of BioNumberType, or more than one, has this number. A
            // null BioNumberType is passed on unchecked.
            return EnumExtensions.ToEnumerable<Enum>(BioNumberType, e => e.GetHashCode() == bioNumberRaw).Single();
        }

        /// <summary>
        /// Each key is a protocol label. Validate looks labels up directly, so a label with no
        /// entry here throws KeyNotFoundException.
        /// </summary>
        protected virtual void InitializeValidators()
        {
            biometryValidators = new Dictionary<string, Func<string, bool>>
            {
                {
                    Labels.LBioData.PINLabel,
                    val => new IntegerValidator().Validate(val)
                },
                {
                    Labels.LBioData.BioNumberLabel,
                    val => new IntegerValidator().Validate(val) && (BioNumberType == null || new EnumValidator(BioNumberType).Validate(val))
                },
                {
                    Labels.LBioData.IndexLabel,
                    val => new IntegerValidator().Validate(val)
                },
                {
                    Labels.LBioData.ValidLabel,
                    val => new BooleanValidator().Validate(val)
                },
                {
                    Labels.LBioData.DuressLabel,
                    val => new BooleanValidator().Validate(val)
                },
                {
                    Labels.LBioData.MajorVersionLabel,
                    val => new IntegerValidator().Validate(val)
                },
                {
                    Labels.LBioData.MinorVersionLabel,
                    val => new IntegerValidator().Validate(val)
                },
                {
                    Labels.LBioData.BioVersionLabel,
                    val => new VersionValidator().Validate(val, MinVersion, MaxVersion)
                },
                {
                    Labels.LBioData.FormatLabel,
                    val => new EnumValidator(typeof(BioFormatType)).Validate(val) && SupportedFormats.Contains(val.ParseEnum<BioFormatType>())
                },
                {
                    Labels.LBioData.TemplateLabel,
                    val => !string.IsNullOrEmpty(val)
                },
            };
        }

        /// <summary>
        /// All stops at the first failure, so at most one message is collected. An empty dictionary
        /// is valid.
        /// </summary>
        public (bool IsValid, List<string> ValidationResults) ValidateAll(Dictionary<string, string> pairs)
        {
            var result = (IsValid: true, ValidationResults: new List<string>());
            result.IsValid = pairs.All(pair =>
            {
                if (Validate(pair.Key, pair.Value, out string validationResult))
                {
                    return true;
                }

                result.ValidationResults.Add(validationResult);
                return false;
            });

            return result;
        }

        /// <summary>
        /// See <see cref="IBiometry.Validate"/>.
        /// </summary>
        public bool Validate(string label, string value, out string validationResult)
        {
            validationResult = null;
            // An unknown label throws KeyNotFoundException rather than being reported as invalid.
            var isValid = biometryValidators[label].Invoke(value);

            if (isValid)
            {
                return true;
            }

            validationResult = $"Invalid value '{value} for {label}'";
            return isValid;
        }
    }
}
