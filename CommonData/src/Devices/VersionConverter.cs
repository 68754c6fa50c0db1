/*
 * Writes a Version to JSON as its raw version string and does not support reading one back:
 * CanRead is false, Create throws and Populate does nothing.
 */
using CommonData.JSON;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace CommonData.Devices
{
    public class VersionConverter : JsonCreationConverter<Version>
    {
        public override bool CanRead => false;
        public override bool CanWrite => true;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            => writer.WriteValue(((Version)value).VersionRaw);

        protected override Version Create(Type objectType, JObject jObject)
            => throw new NotSupportedException();

        protected override void Populate(JsonReader reader, JObject jObject, Version target, JsonSerializer serializer)
        { }
    }
}
