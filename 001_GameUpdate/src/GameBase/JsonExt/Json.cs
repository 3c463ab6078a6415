using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace GameBase.JsonExt
{
    public static class Json
    {
        /// <summary>
        /// Objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;, numbers long or double,
        /// and strings, booleans and null themselves. Text that is not JSON gives null.
        /// </summary>
        public static object Deserialize(string json)
        {
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                {
                    return ToObject(doc.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static object ToObject(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    return e.EnumerateObject().ToDictionary(p => p.Name, p => ToObject(p.Value));
                case JsonValueKind.Array:
                    return e.EnumerateArray().Select(ToObject).ToList();
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    long whole;
                    return e.TryGetInt64(out whole) ? (object)whole : e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }

    /// <summary>A read-only view of a deserialized value: a missing key or a wrong kind reads as null.</summary>
    public class JsonNode
    {
        readonly object _value;

        public JsonNode(object value) { _value = value; }

        public JsonNode this[string key]
        {
            get
            {
                Dictionary<string, object> dict = _value as Dictionary<string, object>;
                object value;
                return new JsonNode(dict != null && dict.TryGetValue(key, out value) ? value : null);
            }
        }

        /// <summary>The items of an array; empty for anything else.</summary>
        public List<JsonNode> toList()
        {
            List<object> list = _value as List<object>;
            return list == null ? new List<JsonNode>() : list.Select(v => new JsonNode(v)).ToList();
        }

        public static explicit operator string(JsonNode node)
        {
            return node._value == null ? null : System.Convert.ToString(node._value, CultureInfo.InvariantCulture);
        }
    }
}
