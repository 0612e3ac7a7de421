// Stand-in for LitJson (no NuGet package of it is served here): JsonReader, JsonMapper.ToObject and JsonData as
// MarReceive uses them, on System.Text.Json.
using System.Text.Json.Nodes;

namespace LitJson
{
    public class JsonReader
    {
        internal readonly string json;

        public JsonReader(string json)
        {
            this.json = json;
        }
    }

    public static class JsonMapper
    {
        public static JsonData ToObject(JsonReader reader) => new JsonData(JsonNode.Parse(reader.json));
    }

    public class JsonData
    {
        private readonly JsonNode node;

        public JsonData() : this(new JsonObject())
        {
        }

        internal JsonData(JsonNode node)
        {
            this.node = node;
        }

        public JsonData this[string key]
        {
            // A missing key gives a JsonData around null in this stub, whereas LitJson throws
            // KeyNotFoundException.
            get => new JsonData(node[key]);
            set => node[key] = value.node;
        }

        public static implicit operator JsonData(int value) => new JsonData(JsonValue.Create(value));
        public static implicit operator JsonData(string value) => new JsonData(JsonValue.Create(value));
        public static explicit operator int(JsonData data) => data.node.GetValue<int>();

        public string ToJson() => node.ToJsonString();

        public override string ToString() => node is JsonValue value && value.TryGetValue(out string text) ? text : node.ToJsonString();
    }
}
