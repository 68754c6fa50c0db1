using CommonData.Devices;
using CommonData.JSON;
using CommonData.FENVOVIO;
using CommonData.PushSDK.Labels;
using ExtensionMethods;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Common.Serialization.OptionalBehaviour;
using System;
using System.Collections.Generic;

namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Contains the arguments and methods necessary to compose a biodata query command, 
    /// as well as this description. Ready to be sent to the device.
    /// </summary>
    [JsonConverter(typeof(QueryBioDataConverter))]
    public class QueryBioData : CommandTransformable<QueryBioData>, ISDKValidable<QueryBioData>, IDeviceShippable
    {
        /// <summary>
        /// Constructs a new instance of the <see cref="QueryBioData"/> class.
        /// </summary>
        public QueryBioData() : base() { }

        /// <summary>
        /// Contains the key fields of the command: its order and its task type.
        /// </summary>
        public override IDictionary<object, object> KeyFields
        {
            get
            {
                // Both values are padded to two digits, so order 3 gives "03" and a task type
                // whose enum value is 7 gives "07".
                var keyFields = new Dictionary<object, object>
                {
                    { "Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0') },
                    { "TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0') },
                };
                return keyFields;
            }
        }

        /// <summary>
        /// Gets the main subject throughout the data manipulation.
        /// </summary>
        public Enum Subject => PetitionTable.BioData;

        /// <summary>
        /// Gets the relative <see cref="CommandTaskType"/>
        /// </summary>
        public override CommandTaskType TaskType => CommandTaskType.QueryBioData;

        /// <summary>
        /// Gets or sets the type of biometry to be queried.
        /// </summary>
        public Optional<BioDataType> BioType { get; set; }

        /// <summary>
        /// Gets or sets the id associated with the employee whom biometry is queried.
        /// </summary>
        public Optional<string> EmployeeID { get; set; }

        /// <summary>
        /// Gets or sets the biometry number to be queried.
        /// </summary>
        public Optional<Enum> BioNumber { get; set; }

        /// <summary>
        /// Gets or sets the transfer index.
        /// </summary>
        public Optional<int> Index { get; set; }
        /// <summary>
        /// The command carries its own data, so the same instance is returned for every device.
        /// </summary>
        protected override QueryBioData InternalGetCommandData(DeviceLocator device)
        {
            return this;
        }

        /// <summary>
        /// Gets the device payload code without the header section.
        /// </summary>
        /// <returns>
        /// The device payload string.
        /// </returns>
        public string GetDevicePayload()
        {
            // Each field becomes "label=value" or null. A null field is dropped and the others are
            // joined with tabs. A missing BioType still emits Type with the Universal value, and
            // the PIN is parsed as a long, so "007" is sent as Pin=7.
            return EvaluateOptional(LBioData.BioTypeLabel, BioType, x => x.GetHashCode().ToString(), BioDataType.Universal).IfNullAndQuoted(null, LCommon.Tab.ToString(), string.Empty, false) +
                EvaluateOptional(LBioData.PINLabel, EmployeeID, id => long.Parse(id).ToString()).IfNullAndQuoted(null, LCommon.Tab.ToString(), string.Empty, false) +
                EvaluateOptional(LBioData.BioNumberLabel, BioNumber, bn => bn.GetHashCode().ToString()).IfNullAndQuoted(null, LCommon.Tab.ToString(), string.Empty, false) +
                EvaluateOptional(LBioData.IndexLabel, Index).IfNullAndQuoted(null, LCommon.Tab.ToString(), string.Empty, false);
        }

        /// <summary>
        /// Composes a "label=value" pair from an optional value, falling back to the transient value.
        /// </summary>
        private string EvaluateOptional<TData>(string label, Optional<TData> data, Func<TData, string> adapter = null, TData transientValue = default(TData))
        {
            // Null means the label is left out of the payload entirely.
            string result = null;

            if (data.IsValuePresent)
            {
                string value;
                if (adapter == null)
                {
                    // A present value equal to default(TData), such as 0 or null, is written as
                    // the transient value, or as empty if there is none.
                    value = !Equals(data.Value, default(TData))
                        ? data.Value.ToString()
                        : transientValue?.ToString() ?? string.Empty;
                }
                else
                {
                    value = adapter(data.Value) ?? string.Empty;
                }

                result = $"{label}{LCommon.Equal}{value}";
            }
            else if (!Equals(transientValue, default(TData)))
            {
                result = $"{label}{LCommon.Equal}{(adapter != null ? adapter(transientValue) : transientValue.ToString())}";
            }

            return result;
        }

        /// <summary>
        /// Newtonsoft.Json calls these ShouldSerialize methods, so absent optionals are left out of
        /// the JSON rather than written as defaults.
        /// </summary>
        public bool ShouldSerializeBioType()
        {
            return BioType.IsValuePresent;
        }

        public bool ShouldSerializeEmployeeID()
        {
            return EmployeeID.IsValuePresent;
        }

        public bool ShouldSerializeBioNumber()
        {
            return BioNumber.IsValuePresent;
        }

        public bool ShouldSerializeIndex()
        {
            return Index.IsValuePresent;
        }
        public SDKValidationResult<QueryBioData> Validate()
        {
            return new SDKValidationResult<QueryBioData>(this);
        }

        private string GetDate(string dateTime) => dateTime.Substring(0, 8);

        private string GetTime(string dateTime) => dateTime.Substring(8);

        public override string ToString()
        {
            // The payload comes from the generic transformation for a data query, and the subject
            // name is padded to 15 characters in front of it.
            var payload = (string)this.As(CommandType.Data, CommandOperation.Query);
            return $"{Subject.ToString().ToDatabaseField(15)}: {payload}";
        }
    }

    /// <summary>
    /// Defines how a device's biodata query will be converted into a <see cref="QueryBioData"/> object.
    /// </summary>
    public class QueryBioDataConverter : JsonCreationConverter<QueryBioData>
    {
        /// <summary>
        /// Reading only: writing uses the default serializer together with the ShouldSerialize
        /// methods.
        /// </summary>
        public override bool CanWrite => false;
        public override bool CanRead => true;

        /// <summary>
        /// Field conversion.
        /// </summary>
        /// <param name="objectType">Current object type.</param>
        /// <param name="jObject">Complete object body.</param>
        /// <returns>Converted object.</returns>
        protected override QueryBioData Create(Type objectType, JObject jObject)
        {
            var bioTypeRaw = jObject["BioType"]?.Value<int>();
            var bioType = bioTypeRaw?.ParseEnum<BioDataType>();

            var employeeId = jObject["EmployeeID"]?.Value<string>();

            var bioNumberRaw = jObject["BioNumber"]?.Value<int>();
            // A bio number can be resolved only through the biometry of a known type. GetBioNumber
            // throws when the raw number matches no member of that type's enum.
            var bioNumber = bioType != null && bioNumberRaw != null
                ? bioType.Value.Configuration().Biometry.GetBioNumber(bioNumberRaw.Value)
                : null;

            var index = jObject["Index"]?.Value<int>();

            var result = new QueryBioData();

            if (bioType != null)
            {
                result.BioType = bioType.Value;
            }

            // An empty EmployeeID is treated as absent, so it stays unset and the Pin field is
            // left out.
            if (!(string.IsNullOrEmpty(employeeId)))
            {
                result.EmployeeID = employeeId;
            }

            if (bioNumber != null)
            {
                result.BioNumber = bioNumber;
            }

            if (index != null)
            {
                result.Index = index.Value;
            }

            return result;
        }
        /// <summary>
        /// Create already sets every field, so nothing is left to populate.
        /// </summary>
        protected override void Populate(JsonReader reader, JObject jObject, QueryBioData target, JsonSerializer serializer) { }
    }
}
