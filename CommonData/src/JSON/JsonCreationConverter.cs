using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CommonData.JSON
{
    /// <summary>
    /// Create a custom object
    /// </summary>
    /// <typeparam name="T">The object type to create</typeparam>
    public abstract class JsonCreationConverter<T> : JsonConverter
    {
        /// <summary>
        /// Create an instance of objectType, based properties in the JSON object
        /// </summary>
        /// <param name="objectType">type of object expected</param>
        /// <param name="jObject">contents of JSON object that will be deserialized</param>
        /// <returns></returns>
        protected abstract T Create(Type objectType, JObject jObject);

        /// <summary>
        /// Handles T and every type assignable to it.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }

        /// <summary>
        /// Writing uses the serializer's default handling.
        /// </summary>
        public override bool CanWrite
        {
            get { return false; }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null maps to null without calling Create.
            if (reader.TokenType == JsonToken.Null) return null;
            JObject jObject = JObject.Load(reader);
            T target = Create(objectType, jObject);
            // The reader passed to the serializer is rebuilt from the loaded JObject, because the
            // original reader has already been consumed by Load.
            Populate(reader, jObject, target, serializer);
            return target;
        }

        protected virtual void Populate(JsonReader reader, JObject jObject, T target, JsonSerializer serializer)
        {
            JsonReader jObjectReader = CreateReader(reader, jObject);
            serializer.Populate(jObjectReader, target);
        }

        protected JsonReader CreateReader(JsonReader reader, JObject jObject)
        {
            JsonReader jObjectReader;
            jObjectReader = jObject.CreateReader();
            // Copies the parse settings so dates and floats read the same way as from the original
            // reader.
            jObjectReader.Culture = reader.Culture;
            jObjectReader.DateParseHandling = reader.DateParseHandling;
            jObjectReader.DateTimeZoneHandling = reader.DateTimeZoneHandling;
            jObjectReader.FloatParseHandling = reader.FloatParseHandling;
            return jObjectReader;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            try
            {
                serializer.Serialize(writer, value, typeof(T));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
