/*
 * Reads function key settings from JSON into SimpleFunctionKeyConfig objects. The converter only
 * reads, as CanWrite is false, and Create builds each object from the parsed JObject.
 */
using CommonData.JSON;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System;
using System.Linq;

using static ExtensionMethods.StringExtensions;
using static ExtensionMethods.EnumExtensions;

namespace CommonData.Communications.FunctionKeys
{
    public class SimpleFunctionKeyConfigConverter : JsonCreationConverter<SimpleFunctionKeyConfig>
    {
        public override bool CanWrite => false;

        public override bool CanRead => true;

        /// <summary>
        /// FunctionKey keeps the characters IsDigit accepts, then ToInt. A missing Purpose falls
        /// back to StatusKey; otherwise its text becomes a number parsed as FunctionKeyPurpose.
        /// Missing state fields stay null.
        /// </summary>
        protected override SimpleFunctionKeyConfig Create(Type objectType, JObject jObject)
            => new SimpleFunctionKeyConfig
            {
                FunctionKey = new string(jObject["FunctionKey"].Value<string>().Where(c => c.IsDigit()).ToArray()).ToInt(),
                Purpose = jObject["Purpose"] == null
                    ? FunctionKeyPurpose.StatusKey.GetHashCode()
                    : jObject["Purpose"].Value<string>().ToInt().ParseEnum<FunctionKeyPurpose>().GetHashCode(),
                StateCode = jObject["StateCode"]?.Value<string>(),
                StateName = jObject["StateName"]?.Value<string>()
            };

        protected override void Populate(JsonReader reader, JObject jObject, SimpleFunctionKeyConfig target, JsonSerializer serializer)
        { }
    }
}
