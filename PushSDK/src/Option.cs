/*
 * Holds one device option as an enum key plus its string value, resolved from the label a device
 * or operation supplies. The static constructor fills one shared table from both option enums,
 * mapping each "TypeName.Label" key to its enum value and its OptionInfoAttribute. Setting the
 * label resolves the enum through that table and falls back to OptionType.Unknown while keeping
 * the raw label. Setting the value runs the validator configured on the resolved enum, recording
 * IsValid and a BadValueException. Equality, ordering, the device payload and the string
 * conversions all build on the resolved Type, the label and the value.
 */
namespace PushSDK
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    using CommonData;
    using CommonData.Devices;
    using CommonData.PushSDK;
    using Labels = CommonData.PushSDK.Labels;

    using ExtensionMethods;


    using PushSDK.Homologation;

    using Shared.Common;
    using Shared.Common.Extensions;
    using Shared.Common.Exceptions;
    using Shared.Common.ThreadSafe;

    public class Option : CommandTransformable<Option>, IDeviceShippable, IEquatable<Option>, ISDKCloneable<Option>, ICloneable, ISDKValidable<Option>, IComparable<Option>, IComparable
    {
        /// <summary>
        /// Builds the qualified lookup key from an enum type and a label; for OptionType with label
        /// "X" it yields "OptionType.X". Registration and lookup both go through it, so keys always
        /// match.
        /// </summary>
        private static Func<Type, String, String> TypedOptionLabel;
        private const Char Dot = '.';
        /// <summary>
        /// Maps each qualified label to its enum value. It is filled once in Initialize and read
        /// when an option's label is resolved, and also by OptionsExtensions.GetOption to filter
        /// operation labels.
        /// </summary>
        protected internal static readonly Dictionary<string, Enum> LabelEnums;

        private Enum m_option;
        private String m_optionLabel;
        private String m_value;
        private Boolean m_hasChanged;
        private Exception m_validationResult;

        private static List<OptionType> m_optionTypesList;
        private static List<OptionEnum> m_optionEnumList;
        /// <summary>
        /// Attribute per registered enum value; Category and DataType index into it by Type.
        /// </summary>
        private static Dictionary<Enum, OptionInfoAttribute> m_optionAttributes;

        /// <summary>
        /// TypedOptionLabel and both dictionaries are assigned before Initialize, because
        /// Initialize calls GetOptionLabel and adds to both dictionaries.
        /// </summary>
        static Option()
        {
            TypedOptionLabel = (type, label) => type.Name + Dot + label;

            LabelEnums = new Dictionary<string, Enum>();
            m_optionAttributes = new Dictionary<Enum, OptionInfoAttribute>();

            Initialize();
        }

        /// <summary>
        /// Each enum's hash code is left-padded with zeros. A TaskType hash of 3 gives "03", and a
        /// Category of 2 with a Type of 15 gives "02:015". PadLeft never shortens longer values.
        /// </summary>
        public override IDictionary<Object, Object> KeyFields =>
            new Dictionary<Object, Object>
            {
                { "TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0') },
                { "OptionType", $"{Category.GetHashCode().ToString().PadLeft(2, '0')}:{Type.GetHashCode().ToString().PadLeft(3, '0')}" }
            };

        public Enum Subject => CommandSubject.Options;
        public override CommonData.FENVOVIO.CommandTaskType TaskType => CommonData.FENVOVIO.CommandTaskType.Unknown;

        /// <summary>
        /// Throws KeyNotFoundException when Type was never registered in Initialize.
        /// </summary>
        public OptionCategory Category => m_optionAttributes[Type].Category;
        /// <summary>
        /// Uses the same attribute lookup as Category.
        /// </summary>
        public OptionDataType DataType => m_optionAttributes[Type].DataType;
        public bool IsMultiBio => IsDataType(OptionDataType.MultiBio);
        public bool IsBioSpecific => Type.HasConfiguration<Enum, MultiBioAttribute>(mb => mb.IsBioSpecific);

        public Enum Type => m_option;
        /// <summary>
        /// The setter first qualifies the raw label and then resolves the enum. SetOptionEnum reads
        /// m_optionLabel, so the two steps cannot be swapped.
        /// </summary>
        public string OptionLabel
        {
            get => m_optionLabel;
            private set
            {
                m_optionLabel = GetOptionLabel(value);
                SetOptionEnum();
            }
        }

        /// <summary>
        /// An unknown option uses its stored label; a known one uses the enum's qualified label.
        /// The text after the last dot is returned, so "OptionType.X" gives "X", and a label with
        /// no dot comes back whole.
        /// </summary>
        public string OptionName
        {
            get
            {
                var label = Unknown ? OptionLabel : GetOptionLabel(m_option);
                var elements = label.Split('.');

                return elements.Length switch
                {
                    0 => label,
                    1 => elements.ElementAt(0),
                    _ => elements.Last()
                };
            }
        }

        public String Value
        {
            get => m_value;
            // Every assignment re-runs validation against the already resolved enum.
            set
            {
                m_value = value;
                ParseValue();
            }
        }

        /// <summary>
        /// True exactly when SetOptionEnum could not find the label and fell back to
        /// OptionType.Unknown.
        /// </summary>
        public Boolean Unknown => m_option.GetHashCode() == -1;
        public Boolean IsValid { get; private set; }
        public Exception ValidationResult => m_validationResult;
        public Boolean HasChanged => m_hasChanged;

        /// <summary>
        /// Throws DuplicatedValueException when two members produce the same qualified label.
        /// OptionEnum only registers values above zero, while OptionType also includes zero and Unknown (-1).
        /// </summary>
        private static void Initialize()
        {
            m_optionEnumList = EnumExtensions.ToEnumerable<OptionEnum>(c => c.GetHashCode() > 0).ToList();
            foreach (var enumValue in m_optionEnumList)
            {
                var option = GetOptionLabel(enumValue);
                // Keys carry the enum type name as a prefix, so a clash can only come from two
                // members of the same enum sharing a Label.
                if (LabelEnums.ContainsKey(option))
                {
                    throw new DuplicatedValueException<String>(option);
                }

                LabelEnums.Add(option, enumValue);
                // The attribute is stored beside the label so that later Category, DataType and
                // InMemory lookups need no reflection per call.
                m_optionAttributes.Add(enumValue, enumValue.Configuration<OptionInfoAttribute>());
            }

            m_optionTypesList = EnumExtensions.ToEnumerable<OptionType>(c => c.GetHashCode() >= -1).ToList();
            foreach (var enumValue in m_optionTypesList)
            {
                var option = GetOptionLabel(enumValue);
                if (LabelEnums.ContainsKey(option))
                {
                    throw new DuplicatedValueException<String>(option);
                }

                LabelEnums.Add(option, enumValue);
                m_optionAttributes.Add(enumValue, enumValue.Configuration<OptionInfoAttribute>());
            }
        }

        /// <summary>
        /// Copy constructor used by Clone; m_hasChanged is not copied, so a clone starts unchanged,
        /// and m_validationResult goes with IsValid, so an invalid clone keeps its validation error.
        /// </summary>
        private Option(Option option)
        {
            m_option = option.m_option;
            m_value = option.m_value;
            IsValid = option.IsValid;
            m_validationResult = option.m_validationResult;
            m_optionLabel = option.m_optionLabel;
        }

        /// <summary>
        /// m_option is only a placeholder until the OptionLabel setter resolves it. IsValid starts
        /// true, so an option with a blank value or without validation config stays valid.
        /// ParseValue runs last because it depends on the resolved enum.
        /// </summary>
        public Option(String option, String value)
        {
            m_option = OptionEnum.None;
            m_value = value;
            IsValid = true;
            OptionLabel = option;
            ParseValue();
        }

        /// <summary>
        /// Splits on the equal sign and needs both parts: "A=1" gives label "A" and value "1",
        /// while "A" alone gives null. With "A=1=2" the value is "1" and the rest is dropped.
        /// </summary>
        public static Option GetOption(String optionRaw)
        {
            var keyValue = optionRaw.Split(Labels.LCommon.Equal);
            var option = keyValue.ElementAtOrDefault(0);
            var value = keyValue.ElementAtOrDefault(1);

            return option != null & value != null ? new Option(option, value) : null;
        }

        /// <summary>
        /// Re-checks the current value, for example after it was set through the copy constructor.
        /// </summary>
        public void ValidateData()
        {
            ParseValue();
        }

        /// <summary>
        /// A null, empty or whitespace-only value skips validation and leaves IsValid unchanged.
        /// The same happens when the enum has no validation config.
        /// </summary>
        private void ParseValue()
        {
            if (String.IsNullOrEmpty(m_value?.Trim()))
            {
                return;
            }

            var validation = m_option.Validation();
            if (validation == null)
            {
                return;
            }

            var validator = validation.GetValidatorInstance();
            // The validator receives the configured bounds. On failure the message is formatted
            // with the value, and a missing code becomes Int32.MinValue.
            IsValid = validator.Validate(m_value, validation.LowerLimit, validation.UpperLimit);

            if (!IsValid)
            {
                m_validationResult = new BadValueException(String.Format(validation.Message, m_value), validation.Code ?? Int32.MinValue, m_option);
            }
        }

        private static String GetOptionLabel(Enum option) => TypedOptionLabel(option.GetType(), GetEnumLabel(option));
        /// <summary>
        /// Tries the OptionType prefix before OptionEnum. "X" registered under OptionType gives
        /// "OptionType.X". An already qualified "OptionType.X" yields "OptionType.OptionType.X" on
        /// both tries, so it is returned unchanged and still resolves. Any other unregistered text
        /// is returned raw and maps to Unknown.
        /// </summary>
        private static String GetOptionLabel(String option)
        {
            return LabelEnums.ContainsKey(TypedOptionLabel(typeof(OptionType), option)) ? TypedOptionLabel(typeof(OptionType), option) :
                LabelEnums.ContainsKey(TypedOptionLabel(typeof(OptionEnum), option)) ? TypedOptionLabel(typeof(OptionEnum), option) :
                option;
        }

        private static String GetEnumLabel(Enum option)
        {
            return option.GetAttributeValue<OptionInfoAttribute, String>(i => i.Label);
        }

        private void SetOptionEnum()
        {
            m_option = LabelEnums.ContainsKey(m_optionLabel) ? LabelEnums[m_optionLabel] : OptionType.Unknown;
        }

        private void SetOptionEnumTest()
        {
            Func<String, String[]> SplitLabels = s => s.Split(Dot)[1].Split(Labels.LCommon.Comma);
            Func<String, String, Boolean> ContainsAnyLabel = (toSplit, label) => SplitLabels(toSplit).Any(l => l == label);
            var filtered = LabelEnums.Where(kvp => ContainsAnyLabel(kvp.Key, m_optionLabel));
            var exactlyOne = filtered.Count() == 1;

            if (exactlyOne)
            {
                m_option = filtered.Single().Value;
            }
            else
            {
                m_option = OptionType.Unknown;
            }
        }

        /// <summary>
        /// A change is recorded only for options whose attribute marks them InMemory. The
        /// non-short-circuit &amp; always evaluates InMemory().
        /// </summary>
        public void MarkChanged(Boolean hasChanged) => m_hasChanged = InMemory() & hasChanged;
        public Boolean IsDataType(OptionDataType dataType) => DataType == dataType;
        public Boolean InMemory() => Type.Configuration<Enum, OptionInfoAttribute>().InMemory;

        /// <summary>
        /// An option is its own command payload.
        /// </summary>
        protected override Option InternalGetCommandData(DeviceLocator device)
        {
            return this;
        }

        /// <summary>
        /// Writes the bare name, so "OptionType.X" with value "5" becomes "X=5" followed by the
        /// newline label.
        /// </summary>
        public String GetDevicePayload()
        {
            return $"{OptionName}{Labels.LCommon.Equal}{Value}{Labels.LCommon.NewLine}";
        }

        /// <summary>
        /// Sorts by category first and then by enum within the same category.
        /// </summary>
        public Int32 CompareTo(Option value)
        {
            return Category.Equals(value.Category) ? Type.CompareTo(value.Type) : Category.CompareTo(value.Category);
        }

        public Int32 CompareTo(Object value)
        {
            // A null argument sorts before this option.
            if (value == null) return 1;
            if (!(value is Option)) throw new ArgumentException();

            return CompareTo((Option)value);
        }

        public Boolean Equals(Option option)
        {
            if (option == null)
            {
                return false;
            }

            // All unknown options share the same Type, so they are told apart by their labels,
            // compared ignoring case. Known options compare by enum.
            var equal = Unknown || option.Unknown ?
                String.Equals(OptionLabel, option.OptionLabel, StringComparison.InvariantCultureIgnoreCase) :
                EqualityComparer<Enum>.Default.Equals(Type, option.Type);
            // Values also ignore case, so "X=ON" equals "X=on".
            var isValueEqual = String.Equals(Value, option.Value, StringComparison.InvariantCultureIgnoreCase);

            return equal & isValueEqual;
        }

        public override Boolean Equals(Object value)
        {
            if (value == null) return false;
            if (!(value is Option)) return false;

            return Equals((Option)value);
        }

        public override Int32 GetHashCode()
        {
            // Combines the enum hash and the value hash with XOR.
            var hash = Type.GetHashCode() ^ Value.GetHashCode();
            return hash;
        }

        public Object Clone()
        {
            // Goes through the private copy constructor.
            return new Option(this);
        }
        public Option AsCloned()
        {
            return CloneableExtensions.Clone<Option>(this);
        }

        /// <summary>
        /// Wraps the stored validation outcome. An invalid option adds its BadValueException
        /// message at Mid importance.
        /// </summary>
        public SDKValidationResult<Option> Validate()
        {
            var result = new SDKValidationResult<Option>(this);
            if (!IsValid)
            {
                result.AddError(ImportanceLevel.Mid, m_validationResult.Message);
            }

            return result;
        }


        #region Operators

        /// <summary>
        /// Yields null for text without an equal-sign pair, as GetOption does.
        /// </summary>
        public static implicit operator Option(String optionRaw)
        {
            return GetOption(optionRaw);
        }

        /// <summary>
        /// Writes the bare enum label without the type prefix, e.g. "X=5"; an unknown option
        /// writes the label the device gave it.
        /// </summary>
        public static implicit operator String(Option option)
        {
            return $"{(option.Unknown ? option.OptionLabel : GetEnumLabel(option.Type))}{Labels.LCommon.Equal}{option.Value}";
        }

        /// <summary>
        /// The line starts with "*" when the option has changed and a space otherwise, followed by
        /// the category with no separators. When the enum name and OptionName match ignoring case
        /// only the enum name is printed; otherwise both are printed. The value is shown through
        /// the validator's TransformValue when one exists.
        /// </summary>
        public override String ToString()
        {
            var changed = $"{$"{(HasChanged ? "*" : " ")}"}";
            var category = $"{$"{Category}"}";
            var raw = $"{$"{Type}"}";
            var name = $"{$"{OptionName}"}";
            var optionName = String.Equals(raw, name, StringComparison.InvariantCultureIgnoreCase) ? raw : null;
            name = optionName == null ? name : null;

            var transformedValue = Type?.Validation()?.GetValidatorInstance()?.TransformValue(Value);
            var value = $"{$"{transformedValue ?? Value}"}";

            var result = $"{changed}{category}{optionName ?? raw}{name}{value}";
            return result;
        }
        #endregion Operators
    }
}
