// Stand-in for SimpleJSON's JSONNode (outside code): only what SimpleJSON.JSON and MultiLang use.
// The parsing is handed on to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly JsonElement element;

        JSONNode(JsonElement element) { this.element = element; }

        public static JSONNode Parse(string aJSON)
        {
            using JsonDocument document = JsonDocument.Parse(aJSON);
            return new JSONNode(document.RootElement.Clone());
        }

        // A key that is not there gives null.
        public JSONNode this[string aKey] =>
            element.ValueKind == JsonValueKind.Object && element.TryGetProperty(aKey, out JsonElement child) ? new JSONNode(child) : null;

        public string Value => element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText();
    }
}
