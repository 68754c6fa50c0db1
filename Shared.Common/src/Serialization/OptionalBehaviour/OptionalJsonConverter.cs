/*
 * Json.NET converter for any closed Optional<T>, which it handles only through reflection. When
 * writing, IsValuePresent and Value are read by name. When reading, a JSON null builds the
 * instance with the parameterless constructor, and any other token builds it with the one-argument
 * constructor.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;

namespace Shared.Common.Serialization.OptionalBehaviour
{
    /// <summary>
    /// Writes an Optional as its bare value (null when absent) and reads a value back as present;
    /// a JSON null reads as absent.
    /// </summary>
    public class OptionalJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) =>
            objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeof(Optional<>);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var type = value.GetType();
            var present = (bool)type.GetProperty(nameof(Optional<object>.IsValuePresent)).GetValue(value);
            if (!present)
            {
                writer.WriteNull();
                return;
            }

            // A present value that is itself null is also written as null, so it reads back as
            // absent.
            serializer.Serialize(writer, type.GetProperty(nameof(Optional<object>.Value)).GetValue(value));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return Activator.CreateInstance(objectType);

            // For Optional<int> the token is read as an int.
            var valueType = objectType.GetGenericArguments()[0];
            var value = serializer.Deserialize(reader, valueType);
            return Activator.CreateInstance(objectType, value);
        }
    }
}
