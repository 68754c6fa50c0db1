/*
 * Holds one device's option set, keyed by its serial, on top of a thread-safe collection of
 * Option. Raw device text, or petition-table text, is parsed into Option objects and merged
 * through AddOption. AddOption matches entries by enum Type, or by label for unknown options, and
 * keeps per-option change flags. Update and UpdateCounters write new values back through the same
 * path with changes marked. Version and biometric options are folded into DeviceVersion and
 * HybridIdentification, which in turn back the implicit conversions to SDKSupports and
 * SDKCounters. Equality and ordering use only the serial, never the options.
 */
using CommonData;
using CommonData.Devices;
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using CommonData.PushSDK.Labels;


using Shared.Common;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;

using System;
using ExtensionMethods;
using Library.ExtensionMethods.ChangeResults;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using Version = CommonData.Devices.Version;

namespace PushSDK
{
    public partial class Options : ThreadSafeCollection<Option>, IEquatable<Options>, IComparable<Options>, IComparable, ICloneable
    {
        #region InnerMembers

        /// <summary>
        /// Returns the first option whose Type equals the given enum, or null when SafeIndexOf
        /// reports -1.
        /// </summary>
        public Option this[Enum optionEnum] => SafeIndexOf(o => Equals(o.Type, optionEnum)) is int ndx && ndx != -1
            ? this[ndx]
            : null;

		/// <summary>
		/// Same lookup as the enum indexer, but matches the exact OptionLabel text
		/// (case-sensitive).
		/// </summary>
		public Option this[string option] => SafeIndexOf(o => Equals(o.OptionLabel, option)) is int ndx && ndx != -1
			? this[ndx]
			: null;

        private IPAddress m_IP;
        private string m_serial;

        public string DeviceSN
        {
            get => m_serial;
            set => m_serial = value;
        }

        public Options()
        {
        }

        /// <summary>
        /// A null options array is replaced with an empty one, so Create(sn, null) yields an empty
        /// set rather than failing.
        /// </summary>
        private Options(string deviceSN, params Option[] options)
        {
            m_serial = deviceSN;
            SafeAddRange(options ?? new Option[0]);
        }
        #endregion
        #region Parse

        public static Options Create(string deviceSN, params Option[] options)
        {
            return new Options(deviceSN, options);
        }

        /// <summary>
        /// Returns null only when optionsRaw is null. Any other input, even one with no options,
        /// yields an Options instance, sorted after parsing.
        /// </summary>
        public static Options FromDeviceCMD(string deviceSN, string optionsRaw)
        {
            List<Option> addedOptions = new List<Option>();

            optionsRaw = optionsRaw?.TrimStart(LCommon.Comma);
            // Splitting on commas also cuts values that contain commas. The loop below rejoins
            // such fragments onto the previous option.
            string[] options = optionsRaw?.Split(new[] { LCommon.Comma, LCommon.NewLine, LCommon.Return }, StringSplitOptions.RemoveEmptyEntries);

            if (options == null)
                return null;

            Options parsedOptions = Create(deviceSN, new Option[] { });

            bool lastUnknown = false;

            for (int i = 0; i < options.Length; i++)
            {
                string op = options.ElementAt(i);

                if (string.IsNullOrEmpty(op))
                    continue;

                Option parsedOption = Option.GetOption(op);

                // A fragment GetOption cannot parse is treated as the tail of the last accepted
                // option's value and is re-appended with a comma. If "A=1,2" splits into "A=1" and
                // "2" and "2" yields null, A's value becomes "1,2". Fragments that follow an
                // unknown option are dropped, since that option was never kept.
                if (parsedOption == null)
                {
                    if (!lastUnknown)
                        addedOptions.Last().Value += $"{LCommon.Comma}{op}";
                    continue;
                }

                // Records whether this option is unknown so that continuation fragments after it
                // are discarded rather than glued onto an earlier known option.
                lastUnknown = parsedOption.Unknown;

                if (parsedOption.Unknown)
                    continue;

                addedOptions.Add(parsedOption);
            }

            // inOut is true, so AddOption ignores unknown options as well. sort is true, so the
            // merged set is reordered once after every add.
            parsedOptions.AddOptions(addedOptions, true, true);

            return parsedOptions;
        }

        /// <summary>
        /// A non-empty options string takes precedence over optionsBody. Unlike FromDeviceCMD, it
        /// splits only on commas, and unparsable pieces are simply skipped, with no rejoining onto
        /// a previous value.
        /// </summary>
        public static Options FromPetitionTable(string deviceSN, string optionsBody, string options)
        {
            string opts;

            if (string.IsNullOrEmpty(options))
                opts = optionsBody;
            else
                opts = options;

            Options parsedOptions = Create(deviceSN, new Option[] { });

            string[] allOptions = opts.Split(LCommon.Comma);

            foreach (string raw in allOptions)
            {
                Option option = Option.GetOption(raw);

                if (option == null)
                    continue;

                parsedOptions.AddOption(option, true);
            }

            return parsedOptions;
        }

        /// <summary>
        /// Joins each option's string conversion with separator, so two options rendering as "A=1"
        /// and "B=2" with ";" give "A=1;B=2". When disposeAfter is true, the collection is disposed
        /// once the string is built, so the caller must not use it afterwards.
        /// </summary>
        public static string Parse(Options options, string separator, bool disposeAfter)
        {
            string value;

            if (disposeAfter)
                using (options)
                    value = options.Aggregate(string.Empty, (ac, option) => string.IsNullOrEmpty(ac) ? (string)option : $"{ac}{separator}{(string)option}");
            else
                value = options.Aggregate(string.Empty, (ac, option) => string.IsNullOrEmpty(ac) ? (string)option : $"{ac}{separator}{(string)option}");

            return value;
        }
        #endregion
        #region Managing Options

        /// <summary>
        /// Merges one option into the set. Null options are ignored, and unknown options are
        /// ignored when inOut is true. The incoming option's change flag is set to markChanged
        /// before matching.
        /// </summary>
        public void AddOption(Option option, bool inOut = true, bool markChanged = false)
        {
            if (option == null || (inOut && option.Unknown))
                return;

            option.MarkChanged(markChanged);

            // Unknown options have no meaningful Type, so they are matched case-insensitively by
            // label; known options are matched by their enum Type.
            int ndx = option.Unknown
                ? SafeIndexOf(x => string.Equals(x.OptionLabel, option.OptionLabel, StringComparison.InvariantCultureIgnoreCase))
                : SafeIndexOf(x => EqualityComparer<Enum>.Default.Equals(x.Type, option.Type));

            // With no match, the incoming object itself is stored. With a match, the stored object
            // is kept and only its value and flag change.
            if (ndx < 0)
                SafeAddOrUpdate(option);
            else
            {
				// A case-insensitively equal value counts as no change and clears the stored
				// option's flag, even if it was flagged before. A different value is copied in,
				// and the flag is set to markChanged.
				if (this[ndx].Value.Equals(option.Value, StringComparison.InvariantCultureIgnoreCase))
				{
					this[ndx].MarkChanged(false);
				}
				else
				{
					this[ndx].MarkChanged(markChanged);
					this[ndx].Value = option.Value;
				}
			}
        }

        /// <summary>
        /// Null or empty input returns without sorting. Otherwise every option goes through
        /// AddOption first, and the set is sorted once at the end when sort is true.
        /// </summary>
        public void AddOptions(IEnumerable<Option> options, bool inOut, bool sort = false, bool markChanged = false)
        {
            if (options == null || !options.Any()) return;

            options.ForEach(o => AddOption(o, inOut, markChanged));

            if (sort)
                SafeSort();
        }

        /// <summary>
        /// Diffs this set against the given options by Type. Changed entries are flagged and
        /// re-merged with the caller's inOut. New entries are always added with inOut true, sorted,
        /// and flagged as changed.
        /// </summary>
        public void Update(bool inOut = true, params Option[] options)
        {
            var results = this.ChangedResult<Option, Enum>(options, o => o.Type);

            var insertedList = results.Inserted.ToList();
            var deletedList = results.Deleted.ToList();
            var changedList = results.Changed.ToList();

            changedList.ForEach(u => u.MarkChanged(true));

            UpdateOptions(inOut, changedList);
            AddOptions(insertedList, true, true, true);
        }

        /// <summary>
        /// Copies counters into the existing count options. It also builds an
        /// Identification/UserBio MultiBio with per-biometric counts, filled only when the device
        /// supports bio data or BioDataFunction. That MultiBio is converted to a string and then to
        /// an Option and pushed through Update, so it is inserted or flagged as changed.
        /// </summary>
        public void UpdateCounters(SDKSupports supports, SDKCounters counters)
        {
            bool bioFunction = this.SupportsBioData() || this.IsSupported(OptionType.BioDataFunction);

            MultiBio bioValues = MultiBio.Create(MultiBioType.Identification, MultiBioSubType.UserBio);

            if (this.HasOption(OptionType.PunchesCount))
            {
                this[OptionType.PunchesCount].Value = counters.AttendanceRecords.ToString();
            }

            if (this.HasOption(OptionType.UserCount))
            {
                this[OptionType.UserCount].Value = counters.Users.ToString();
            }

            // Fingerprint and palm-vein bio counts are recorded whenever the device supports them,
            // whether or not a matching count option exists.
            if (supports.Fingerprint)
            {
                if (this.HasOption(OptionType.FingerprintCount))
                {
                    this[OptionType.FingerprintCount].Value = counters.Fingerprints.ToString();
                }

                if (bioFunction)
                    bioValues[BioDataType.Fingerprint] = counters.Fingerprints;
            }

            // Face handling runs only when a FaceCount option exists. Visible-light face wins over
            // plain face, so a device supporting both reports VisibleLightFaces in FaceCount and
            // in the bio values, never Faces.
            if (this.HasOption(OptionType.FaceCount))
            {
                if (supports.VisibleLightFace)
                {
                    if (this.HasOption(OptionType.FaceCount))
                    {
                        this[OptionType.FaceCount].Value = counters.VisibleLightFaces.ToString();
                    }

                    if (bioFunction)
                        bioValues[BioDataType.VisibleLightFace] = counters.VisibleLightFaces;
                }
                else if (supports.Face)
                {
                    if (this.HasOption(OptionType.FaceCount))
                    {
                        this[OptionType.FaceCount].Value = counters.Faces.ToString();
                    }

                    if (bioFunction)
                        bioValues[BioDataType.Face] = counters.Faces;
                }
            }

            if (supports.PalmVein)
            {
                if (this.HasOption(OptionType.PalmVeinCount))
                {
                    this[OptionType.PalmVeinCount].Value = counters.PalmVeins.ToString();
                }

                if (bioFunction)
                    bioValues[BioDataType.PalmVein] = counters.PalmVeins;
            }

            Option multiBioOption = bioValues.AsString();

            Update(true, multiBioOption);
        }

        private void RemoveOptions(List<Option> options)
        {
            options.ForEach(o => SafeRemove(o));
        }

        private void UpdateOptions(bool inOut, List<Option> options)
        {
            options.ForEach(o => UpdateOption(inOut, o));
        }

        private void UpdateOption(bool inOut, Option option)
        {
            AddOption(option, inOut, true);
        }
        #endregion
        #region DataInfo

        /// <summary>
        /// With removeUnrelevant true, options whose OptionInfoAttribute has InMemory false are
        /// removed in place, and this same instance is returned. Otherwise a new Options with the
        /// same serial holds only the in-memory options, and this set is left untouched.
        /// </summary>
        public Options Relevant(bool removeUnrelevant)
        {
            if (removeUnrelevant)
            {
                Func<Option, bool> relevantCriteria = o => !o.Type.Configuration<Enum, OptionInfoAttribute>().InMemory;

                SafeRemoveAll(relevantCriteria);

                return this;
            }

            Options relevantOptions = Create(DeviceSN, InMemoryOptions().ToArray());

            return relevantOptions;
        }

        public IEnumerable<Option> InMemoryOptions()
        {
            return this.Valid().InMemory();
        }

        /// <summary>
        /// Returns null when no version or bio-version option yields a value. The DeviceVersion is
        /// created lazily on the first value found.
        /// </summary>
        public DeviceVersion GetVersions()
        {
            DeviceVersion deviceVersions = null;

            List<Option> allVersions = GetOptions(OptionsExtensions.Categories(OptionCategory.Versions), null).ToList();

            List<VersionType> versionTypes = EnumExtensions.ToEnumerable<VersionType>(vt => vt.HasLabel()).ToList();

            foreach (Option op in allVersions)
            {
                VersionType versionType = VersionType.None;

                if (op.Category == OptionCategory.Versions)
                    versionType = OptionsExtensions.GetVersionType(versionTypes, op);

                if (versionType == VersionType.None)
                    continue;

                // Plain integer values gain a ".0" suffix unless they are zero: "3" becomes "3.0",
                // "0" stays "0". Values like "1.2.3" that are not integers pass through unchanged.
                string value = int.TryParse(op.Value, out int intVal)
                    ? $"{intVal}{(intVal != 0 ? ".0" : string.Empty)}"
                    : op.Value;

                deviceVersions = deviceVersions ?? DeviceVersion.Create(DeviceSN);

                deviceVersions.AddOrUpdateVersion(versionType, value);
            }

            MultiBioType[] matchTypes = HybridIdentification.MultiBioTypes(MultiBioType.Match);
            MultiBioSubType[] matchSubtypes = HybridIdentification.MultiBioSubTypes(MultiBioSubType.SingleVersion);

            // Picks bio-specific, non-MultiBio options whose MultiBioAttribute supports
            // Match/SingleVersion. GetOptions is called with no data types, so this selector
            // decides alone within the BioVersions category.
            bool BioVersionSelector(Option op) =>
                op.DataType != OptionDataType.MultiBio &&
                op.Type.Configuration<Enum, MultiBioAttribute>() != null &&
                op.Type.Configuration<Enum, MultiBioAttribute>().Supports(matchTypes, matchSubtypes) &&
                op.Type.Configuration<Enum, MultiBioAttribute>().IsBioSpecific;

            IEnumerable<Option> allBioVersions = GetOptions(OptionsExtensions.Categories(OptionCategory.BioVersions), null, BioVersionSelector);

            if (allBioVersions != null && allBioVersions.Any())
            {
                using (HybridIdentification hybridIdentification = GetHybridIdentification(allBioVersions.ToArray()))
                {
                    if (hybridIdentification != null)
                    {
                        // Each value of the single resulting MultiBio is cast to Version and added
                        // to the result. If there is none, the plain versions gathered so far are
                        // returned.
                        MultiBio multiBio = hybridIdentification.SafeSingleOrDefault();

                        if (multiBio == null)
                            return deviceVersions;

                        multiBio.BioValues.Values.Cast<Version>().ForEach(v =>
                        {
                            deviceVersions = deviceVersions ?? DeviceVersion.Create(DeviceSN);
                            deviceVersions.AddOrUpdateVersion(v, true);
                        });
                    }
                }
            }

            return deviceVersions;
        }

        /// <summary>
        /// With no options passed, it falls back to every option that either has the MultiBio data
        /// type or is bio-specific, across all categories. It returns null when no option
        /// qualifies. The hybrid's type and subtype come from the first qualifying option.
        /// </summary>
        public HybridIdentification GetHybridIdentification(params Option[] hybridOptions)
        {
            HybridIdentification hybridIdentification = null;

            hybridOptions = hybridOptions is not null && hybridOptions.Any()
                ? hybridOptions
                : GetOptions(OptionsExtensions.Categories(OptionCategory.None), OptionsExtensions.DataTypes(OptionDataType.MultiBio), o => o.IsBioSpecific)?.ToArray();

            foreach (Option option in hybridOptions)
            {
                OptionInfoAttribute oia = option.Type.Configuration<Enum, OptionInfoAttribute>();

                if (!option.IsMultiBio && !option.IsBioSpecific)
                    continue;

                MultiBioAttribute mba = option.Type.MultiBioConfiguration();

                MultiBioType[] types = mba.Types;
                MultiBioSubType[] subTypes = mba.SubTypes;

                // Single() requires each option's MultiBioAttribute to declare exactly one type
                // and one subtype, and throws otherwise.
                MultiBioType type = types.Single();
                MultiBioSubType subType = subTypes.Single();

                hybridIdentification = hybridIdentification ?? HybridIdentification.Create(
                    HybridIdentification.MultiBioTypes(type),
                    HybridIdentification.MultiBioSubTypes(subType)
                );

                if (option.IsBioSpecific)
                {
                    BioDataType[] bioTypes = mba.BioTypes;

                    // -1 marks "no biometric chosen". If it survives the switch, the option's
                    // value is not stored.
                    BioDataType bioType = (BioDataType)(-1);

                    object bioValue = option.Value;

                    switch (subType)
                    {
                        case MultiBioSubType.UserBio:

                            // When an option covers several biometrics, it uses the first one for
                            // which some BioCapabilities option is bio-specific to that biometric
                            // and has a value that ToBool reads as true. If none qualifies, the
                            // value is skipped.
                            if (bioTypes.Length > 1)
                            {
                                foreach (BioDataType bType in bioTypes)
                                {
                                    Option op = SafeSingleOrDefault(o => o.Category == OptionCategory.BioCapabilities &&
                                                                         o.Type.MultiBioConfiguration(t => t.IsBioSpecific && t.BioTypes.Any(b => b == bType))
                                                                            != null && o.Value.ToBool());

                                    if (op == null)
                                        continue;

                                    bioType = bType;
                                    break;
                                }
                            }
                            else
                            {
                                bioType = bioTypes.Single();
                            }

                            break;

                        case MultiBioSubType.SingleVersion:

                            bioType = bioTypes.Single();

                            // Keeps only digits and dots from the raw value, so "Ver 12.5a"
                            // becomes "12.5", before building a full Version for the option's
                            // single biometric.
                            string ver = option.Value.GetByCriteria(c => char.IsDigit(c) || c.Equals(LCommon.Dot));

                            bioValue = Version.CreateFullVersion(bioType, ver);

                            break;

                        default:

                            bioType = bioTypes.Single();

                            break;
                    }

                    if (bioType != (BioDataType)(-1))
                        hybridIdentification[type, subType, true][bioType] = bioValue;
                }
                else if (!string.IsNullOrEmpty(option.Value))
                {
                    MultiBio bioValue = $"{oia.Label}{LCommon.Equal}{option.Value}";

                    hybridIdentification[type, subType, true] = bioValue;
                }
            }

            return hybridIdentification;
        }

        /// <summary>
        /// Categories made up only of None count as no category filter. Inside the filter, a
        /// matching data type or a null criteria admits an option on its own; criteria is applied
        /// when data types are absent or do not match.
        /// </summary>
        public IEnumerable<Option> GetOptions(OptionCategory[] categories, OptionDataType[] dataTypes = null, Func<Option, bool> criteria = null)
        {
            categories = categories is null || categories.All(c => c == OptionCategory.None)
                ? null
                : categories;

            // Resolved once into a list of enum values before filtering, so category membership is
            // a Contains check on each option's Type.
            IEnumerable<Enum> categoryEnums = GetCategoryEnums(categories);

            IEnumerable<Option> resultOptions = SafeWhere(e =>
            {
                if (categoryEnums is null)
                {
                    return dataTypes is null || !dataTypes.Any()
                        ? criteria is null || criteria.Invoke(e)
                        : dataTypes.Contains(e.DataType) || criteria is null || criteria.Invoke(e);
                }

                if (!categoryEnums.Contains(e.Type))
                    return false;

                return dataTypes is null || !dataTypes.Any()
                    ? criteria is null || criteria.Invoke(e)
                    : dataTypes.Contains(e.DataType) || criteria is null || criteria.Invoke(e);
            });

            return resultOptions;
        }

        public Options GetOptions(IEnumerable<Option> options)
        {
            return Create(DeviceSN, options.ToArray());
        }

        /// <summary>
        /// Returns null for a missing, empty or all-None list, which GetOptions reads as no
        /// category filter. Otherwise it returns the LabelEnums values whose OptionInfoAttribute
        /// category is listed; enums without that attribute never match.
        /// </summary>
        private static IEnumerable<Enum> GetCategoryEnums(OptionCategory[] categories)
        {
            if (categories == null || !categories.Any() || categories.All(c => c == OptionCategory.None))
                return null;

            IEnumerable<Enum> categoryEnums = Option.LabelEnums.Values
                .Where(e =>
                {
                    OptionInfoAttribute oiA = e.Configuration<Enum, OptionInfoAttribute>();

                    if (oiA == null)
                        return false;

                    bool contained = categories.Contains(oiA.Category);
                    return contained;
                });

            return categoryEnums.ToList();
        }
        #endregion
        #region Cloning

        /// <summary>
        /// Clones every option through AsCloned and wraps them in a new Options with the same
        /// serial, so changing the copy's options leaves this set unchanged.
        /// </summary>
        public object Clone()
        {
            return Create(DeviceSN, SafeSelect(o => o.AsCloned()).ToArray());
        }

        public Options AsCloned()
        {
            return this.Clone<Options>();
        }
        #endregion
        #region Implicit Conversions

        /// <summary>
        /// Returns null when there is no hybrid identification or no Identification/Summary entry.
        /// Otherwise the biometric flags come from that entry, while the photo and card flags are
        /// read from the options themselves. The hybrid is disposed once the result is built.
        /// </summary>
        public static implicit operator SDKSupports(Options options)
        {
            SDKSupports sDKSupports;

            using (HybridIdentification hybrid = options.GetHybridIdentification())
            {
                sDKSupports = hybrid?[MultiBioType.Identification, MultiBioSubType.Summary, false]?.AsSupports();

                if (sDKSupports is not null)
                    sDKSupports = new SDKSupports(
                        null,
                        null,
                        options.IsSupported(OptionType.PhotoFunction),
                        sDKSupports.Fingerprint,
                        options.SupportsCard(),
                        sDKSupports.VisibleLightFace,
                        sDKSupports.Face,
                        sDKSupports.PalmVein
                    );
            }

            return sDKSupports;
        }

        /// <summary>
        /// Returns null when there is no Identification/UserBio entry. Punch and user counts come
        /// from the PunchesCount and UserCount options, falling back to
        /// DeviceStatus.TransientCounter when absent. The biometric counts come from the hybrid
        /// entry.
        /// </summary>
        public static implicit operator SDKCounters(Options options)
        {
            SDKCounters sDKCounters;

            using (HybridIdentification hybrid = options.GetHybridIdentification())
            {
                sDKCounters = hybrid?[MultiBioType.Identification, MultiBioSubType.UserBio, false]?.AsCounters();

                if (sDKCounters != null)
                    sDKCounters = new SDKCounters
                    (
                        null,
                        null,
                        options.HasOption(OptionType.PunchesCount) ? options[OptionType.PunchesCount].Value.ToLong() : DeviceStatus.TransientCounter,
                        options.HasOption(OptionType.UserCount) ? options[OptionType.UserCount].Value.ToInt() : DeviceStatus.TransientCounter,
                        sDKCounters.Fingerprints,
                        sDKCounters.VisibleLightFaces,
                        sDKCounters.Faces,
                        sDKCounters.PalmVeins
                    );
            }

            return sDKCounters;
        }
        #endregion
        #region Overriden

        public override string ToString()
        {
            // Renders each option on its own line using its ToString.
            string str = string.Join(Environment.NewLine, SafeSelect(o => $"{o}")) ?? "";
            return str;
        }
        #endregion
        #region IEquatable, IComparable, IComparer

        /// <summary>
        /// Two sets are equal when their serials match, regardless of which options or values they
        /// hold.
        /// </summary>
        public bool Equals(Options other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;

            return m_serial == other.m_serial;
        }

        public override bool Equals(object obj)
        {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;

            return Equals((Options)obj);
        }

        public override int GetHashCode()
        {
            return m_serial.GetHashCode();
        }

        /// <summary>
        /// Ordinal order by serial. A null other sorts before this instance.
        /// </summary>
        public int CompareTo(Options other)
        {
            if (ReferenceEquals(this, other)) return 0;
            if (other is null) return 1;

            return string.Compare(m_serial, other.m_serial, StringComparison.Ordinal);
        }

        /// <summary>
        /// Non-null objects that are not Options throw ArgumentException instead of returning an
        /// order.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is null) return 1;
            if (ReferenceEquals(this, obj)) return 0;

            return obj is Options other
                ? CompareTo(other)
                : throw new ArgumentException("Object must be of type Options");
        }
        #endregion
    }
}
