// React stand-in: React.JsonSerializer, the JSON reader and writer the game takes from its AI plug-in.
// Decode gives a Hashtable for an object, an ArrayList for an array, and strings, numbers (long or
// double), bools or null for the rest; Encode writes Hashtables, lists, values and the public fields of
// other objects. The work is handed on to System.Text.Json.
using System;
using System.Collections;
using System.Text.Json;

namespace React
{
    public static class JsonSerializer
    {
        static readonly JsonSerializerOptions ms_Options = new JsonSerializerOptions { IncludeFields = true };

        // The decoded value, or null when the text is not JSON.
        public static object Decode(string json)
        {
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                {
                    return ToValue(doc.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        // The object of the given type that the text holds, or null when the text is not JSON.
        public static object Decode(string json, Type type)
        {
            try
            {
                return System.Text.Json.JsonSerializer.Deserialize(json, type, ms_Options);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static string Encode(object value)
        {
            return System.Text.Json.JsonSerializer.Serialize(value, value == null ? typeof(object) : value.GetType(), ms_Options);
        }

        static object ToValue(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Hashtable table = new Hashtable();
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        table[p.Name] = ToValue(p.Value);
                    }
                    return table;
                case JsonValueKind.Array:
                    ArrayList list = new ArrayList();
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        list.Add(ToValue(item));
                    }
                    return list;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    long l;
                    if (e.TryGetInt64(out l))
                    {
                        return l;
                    }
                    return e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
