// Replacement for the SimpleJson library, written from the game's calls: the parsing is handed on to
// System.Text.Json. Strings stay strings, numbers become long or double, true/false become bool.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace SimpleJson
{
    public class JsonObject : Dictionary<string, object> { }

    public class JsonArray : List<object> { }

    public static class SimpleJson
    {
        public static T DeserializeObject<T>(string json) where T : class
        {
            using (var doc = JsonDocument.Parse(json)) return Convert(doc.RootElement) as T;
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var o = new JsonObject();
                    foreach (var p in e.EnumerateObject()) o[p.Name] = Convert(p.Value);
                    return o;
                case JsonValueKind.Array:
                    var a = new JsonArray();
                    a.AddRange(e.EnumerateArray().Select(Convert));
                    return a;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: long l; return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
