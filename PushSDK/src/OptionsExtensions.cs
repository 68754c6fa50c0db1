/*
 * Adds helpers over Options collections and single Option items. They build an Options set from
 * device operations and filter it, read capability flags from the BioCapabilities category, and
 * read numeric counts from the option set. SDKSupports and SDKCounters are assembled from these
 * helpers, preferring multi-bio HybridIdentification data and falling back to individual
 * capability options. A count that is not supported, missing or unparseable becomes
 * DeviceStatus.TransientCounter.
 */
namespace PushSDK
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using CommonData.Devices;
    using CommonData.PushSDK;
    using Labels = CommonData.PushSDK.Labels;

    using ExtensionMethods;

    using Shared.Common;
    using Shared.Common.Extensions;
    using Shared.Common.ThreadSafe;

    public static class OptionsExtensions
    {
        /// <summary>
        /// Compares the label e1 carries for type t with e2's enum name, ignoring case. A missing
        /// label never matches.
        /// </summary>
        static Func<Enum, Enum, Type, Boolean> WithLabelAndType => (e1, e2, t) => String.Equals(e1.Labeled(t)?.Label, e2.ToString(), StringComparison.InvariantCultureIgnoreCase);

        /// <summary>
        /// The list is created lazily. When no operation yields an option the method returns null,
        /// never an empty Options.
        /// </summary>
        public static Options GetOptions(this IEnumerable<Operation> operations, String deviceSN)
        {
            List<Option> options = null;
            foreach (var operation in operations)
            {
                var option = operation.GetOption();
                if (option == null)
                {
                    continue;
                }

                options = options ?? new List<Option>();
                options.Add(option);
            }

            if (options == null || !options.Any())
            {
                return null;
            }

            return Options.Create(deviceSN, options.ToArray());
        }

        public static Options Valid(this Options options)
        {
            // Removes invalid options in place and returns the same instance.
            options.SafeRemoveAll(o => !o.IsValid);
            return options;
        }

        public static IEnumerable<Option> InMemory(this IEnumerable<Option> options)
        {
            return options.Where(o => o.InMemory());
        }

        public static Option GetOption(this Operation operation)
        {
            // Only operation types configured with Subject Options and Action EDIT produce an
            // option; every other one yields null.
            var operationInfo = operation.OpType.Configuration<OperationType, OperationInfoAttribute>();
            if (operationInfo == null)
            {
                return null;
            }

            Option option = null;
            if (operationInfo.Subject == OperationSubject.Options && operationInfo.Action == OperationAction.EDIT)
            {
                var label = operation.Field1;
                var value = operation.Field2;

                // LabelEnums keys are qualified as "TypeName.Label", so Field1 must already carry
                // the type prefix. A bare "X" is rejected here, while "OptionType.X" passes and
                // resolves unchanged inside the Option constructor.
                var valid = !String.IsNullOrEmpty(label) && Option.LabelEnums.ContainsKey(label);
                if (!valid)
                {
                    return null;
                }

                option = new Option(label, value);
            }

            return option;
        }

        public static VersionType GetVersionType(this IEnumerable<VersionType> versionTypes, Option versionOption)
        {
            // Single throws unless exactly one version type's label matches the option's enum
            // name.
            return versionTypes.Single(vt => WithLabelAndType(vt, versionOption.Type, typeof(CommonData.Devices.Version)));
        }

        /// <summary>
        /// A null or empty argument becomes a one-element array holding the enum's default value.
        /// The recursive call passes that one element, so it ends.
        /// </summary>
        public static OptionCategory[] Categories(params OptionCategory[] categories) => categories == null || !categories.Any() ? Categories(default(OptionCategory)) : categories;

        public static OptionCategory[] CategoriesExcept(params OptionCategory[] categories)
        {
            // Takes every category with a positive value, in ascending order.
            var all = EnumExtensions.ToEnumerable<OptionCategory>(c => c.GetHashCode() > 0).OrderBy(e => e).ToArray();
            if (categories == null || !categories.Any())
            {
                return all;
            }

            categories = all.Where(c => !categories.Contains(c)).ToArray();
            return categories;
        }

        /// <summary>
        /// Defaults to the String data type when none is given.
        /// </summary>
        public static OptionDataType[] DataTypes(params OptionDataType[] dataTypes) => dataTypes == null || !dataTypes.Any() ? DataTypes(OptionDataType.String) : dataTypes;

        public static Boolean Supports(this Options options, Enum supportType)
        {
            // Capability flags are read only from the BioCapabilities category of the set.
            var relevantOptions = Options.Create(options.DeviceSN, options.GetOptions(Categories(OptionCategory.BioCapabilities)).ToArray());
            var others = new List<Enum>();

            switch (supportType)
            {
                // Only PhotoFunction, MultiCardInterTimeFunction and RFCardFunction are checked.
                // For any other enum the list stays empty and All returns true.
                case OptionType ot:
                    switch (ot)
                    {
                        case OptionType.PhotoFunction:
                        case OptionType.MultiCardInterTimeFunction:
                        case OptionType.RFCardFunction:
                            others.Add(ot);
                            break;
                    }
                    break;
            }

            var optionsCheck = new List<Option>();
            others.ForEach(ot =>
            {
                // A listed capability that the device did not report is skipped, so it does not
                // count against support.
                var option = relevantOptions[ot];
                if(option != null)
                {
                    optionsCheck.Add(option);
                }
            });

            // A value counts as set when ToBool accepts it or when it parses as Boolean true.
            var result = optionsCheck.All(o => o.Value.ToBool() || Boolean.TryParse(o.Value, out Boolean isCap) && isCap);
            return result;
        }

        /// <summary>
        /// Returns false when the capability option is missing or its value is empty.
        /// </summary>
        public static Boolean IsSupported(this Options options, OptionType supportType)
        {
            var relevantOptions = Options.Create(options.DeviceSN, options.GetOptions(Categories(OptionCategory.BioCapabilities)).ToArray());
            var option = relevantOptions[supportType];
            var value = option?.Value;
            if(String.IsNullOrEmpty(value))
            {
                return false;
            }

            var supported = value.ToBool() || Boolean.TryParse(value, out Boolean isCap) && isCap;
            return supported;
        }

        public static Boolean SupportsCard(this Options options)
        {
            return IsSupported(options, OptionType.RFCardFunction) || IsSupported(options, OptionType.MultiCardInterTimeFunction);
        }

        /// <summary>
        /// Returns TransientCounter when the type fails Supports or the set has no BioCounters
        /// options. The same holds when the type is not an OptionType, when its value is below 1,
        /// or when the stored value is missing or not an Int64. For PunchesCount, which Supports
        /// lets through, "120" gives 120 and "abc" gives TransientCounter.
        /// </summary>
        public static Int64 Counter(this Options options, Enum counterType)
        {
            var supported = options.Supports(counterType);
            if (!supported)
            {
                return DeviceStatus.TransientCounter;
            }

            var counters = options.GetOptions(Categories(OptionCategory.BioCounters));
            if (!counters.Any())
            {
                return DeviceStatus.TransientCounter;
            }

            Int64 result;
            Enum counterOption = OptionType.Unknown;
            if (counterType is OptionType)
            {
                counterOption = counterType;
            }

            if (counterOption.GetHashCode() < 1)
            {
                return DeviceStatus.TransientCounter;
            }

            // The count is read from the whole set, not from the filtered counters.
            var value = options[counterOption];
            result = value == null ? DeviceStatus.TransientCounter : Int64.TryParse(value.Value, out Int64 counter) ? counter : DeviceStatus.TransientCounter;
            return result;
        }

        public static SDKSupports GetSupports(this Options options, String deviceSN, HybridIdentification identification = null)
        {
            SDKSupports supports = null;
            var multiBioData = options.IsSupported(OptionType.BioDataFunction);
            var multiBioPhoto = options.IsSupported(OptionType.BioPhotoFunction);
            // Hybrid fingerprint data is used only when multi-bio data is flagged; photo support
            // alone falls through to the individual capability options.
            if (multiBioData || multiBioPhoto || options.SupportsBioData())
            {
                if (multiBioData || options.SupportsBioData())
                {
                    if (identification == null)
                    {
                        // A hybrid built here is disposed after use. One passed in by the caller
                        // is not.
                        using (var hybrid = options.GetHybridIdentification())
                        {
                            supports = hybrid?[MultiBioType.Fingerprint, MultiBioSubType.Normal]?.AsSupports();
                        }
                    }
                    else
                    {
                        supports = identification[MultiBioType.Fingerprint, MultiBioSubType.Normal]?.AsSupports();
                    }
                }
            }

            var result = supports ?? new SDKSupports((String)null, deviceSN, false,
                options.IsSupported(OptionType.FingerFunction), false, options.IsSupported(OptionType.VisiblelightFunction), options.IsSupported(OptionType.FaceFunction), options.IsSupported(OptionType.PalmVeinFunction));

            // Photo and card flags always come from the options, even when hybrid data supplied
            // the rest.
            result.UserPhoto = options.IsSupported(OptionType.PhotoFunction);
            result.Card = options.SupportsCard();

            return result;
        }

        public static SDKCounters GetCounters(this Options options, String deviceSN, HybridIdentification identification = null)
        {
            // Builds the identification from the options when none is passed.
            identification = identification ?? options.GetHybridIdentification();

            var normalFingerprint = identification?[MultiBioType.Fingerprint, MultiBioSubType.Normal];
            var normalFace = identification?[MultiBioType.Face, MultiBioSubType.Normal];
            var hardCodedFingerprint = identification?[MultiBioType.Fingerprint, MultiBioSubType.HardCoded];
            var hardCodedFace = identification?[MultiBioType.Face, MultiBioSubType.HardCoded];

            var punches = options.Counter(OptionType.PunchesCount);
            var users = (Int32)options.Counter(OptionType.UserCount);

            var supports = normalFingerprint?.AsSupports();
            var transient = hardCodedFingerprint?.AsCounters();
            // Normal fingerprint hybrid data, when present, overrides each individual capability
            // flag.
            var fingerprintSupported = supports?.Fingerprint ?? options.IsSupported(OptionType.FingerFunction);
            var visibleSupported = supports?.VisibleLightFace ?? options.IsSupported(OptionType.VisiblelightFunction);
            var faceSupported = supports?.Face ?? options.IsSupported(OptionType.FaceFunction);
            var palmSupported = supports?.PalmVein ?? options.IsSupported(OptionType.PalmVeinFunction);
            var fingerprints = fingerprintSupported ? transient?.Fingerprints ?? (Int32)options.Counter(OptionType.FingerprintCount) : DeviceStatus.TransientCounter;
            // Visible-light and face counts exclude each other. If both are supported, both become
            // TransientCounter, and each otherwise falls back to FaceCount.
            var visible = visibleSupported && !faceSupported ? transient?.VisibleLightFaces ?? (Int32)options.Counter(OptionType.FaceCount) : DeviceStatus.TransientCounter;
            var faces = faceSupported && !visibleSupported ? transient?.Faces ?? (Int32)options.Counter(OptionType.FaceCount) : DeviceStatus.TransientCounter;
            var palms = palmSupported ? transient?.PalmVeins ?? (Int32)options.Counter(OptionType.PalmVeinCount) : DeviceStatus.TransientCounter;

            var counters = new SDKCounters((String)null, deviceSN, punches, users, fingerprints, visible, faces, palms);
            return counters;
        }


        #region BioData

        public static Boolean SupportsBioData(this Options options)
        {
            var supportsData = options.SupportsBio(OptionType.MultiBioDataSupport);
            return supportsData;
        }

        public static Boolean SupportsBioPhoto(this Options options)
        {
            var supportsPhotos = options.SupportsBio(OptionType.MultiBioPhotoSupport);
            return supportsPhotos;
        }

        public static Boolean SupportsBio(this Options options, OptionType multiBioSupports)
        {
            // The option must exist and have a value. It is turned into MultiBio through its
            // "Label=Value" string form and must not be transient.
            var hasOption = options.HasOption(multiBioSupports, mbs => !String.IsNullOrEmpty(mbs.Value) && !((MultiBio)(String)mbs).IsTransient);
            return hasOption;
        }

        #endregion BioData

        public static Boolean HasOption(this Options options, Enum optionType, Func<Option, Boolean> criteria = null)
        {
            var option = options[optionType];
            // Without criteria, the option being present is enough.
            return option != null && (criteria == null || criteria(option));
        }

        public static Boolean HasOption(this Options options, OptionCategory[] categories, OptionDataType[] dataTypes)
        {
            var selected = options.GetOptions(categories, dataTypes);
            // GetOptions may yield null, which counts as no match.
            return selected != null && selected.Any();
        }

        public static Boolean HasOption(this IEnumerable<Option> options, Enum optionType)
        {
            // SingleOrDefault throws when two options share the type.
            var option = options.SingleOrDefault(o => o.Type.Equals(optionType));
            return option != null;
        }

        public static Boolean IsReadOnly(this OptionType option) => IsReadOnly((Enum)option);
        public static Boolean IsReadOnly(this OptionEnum option) => IsReadOnly((Enum)option);
        /// <summary>
        /// An option is read-only when its label starts with the Prime character.
        /// </summary>
        private static Boolean IsReadOnly(this Enum option) => option.HasLabel() && option.Labeled().Label.StartsWith(Labels.LCommon.Prime.ToString());

        /// <summary>
        /// Joins the options with newlines and passes disposeAfter on to Options.Parse.
        /// </summary>
        public static String AsString(this Options options, Boolean disposeAfter = true) => Options.Parse(options, Environment.NewLine, disposeAfter);
    }
}
