using Newtonsoft.Json;

namespace Shared.Common.Serialization
{
    /// <summary>
    /// Turns objects into JSON text with the given layout and settings (the defaults when null).
    /// </summary>
    public static class Serializer
    {
        public static string SerializeJSON(object data, Formatting formatting, JsonSerializerSettings settings) =>
            JsonConvert.SerializeObject(data, formatting, settings ?? new JsonSerializerSettings());
    }
}
