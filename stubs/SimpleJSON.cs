// Replacement for the SimpleJSON parser, handing on to System.Text.Json: a missing key gives an
// empty node.
using System.Text.Json;

namespace SimpleJSON {
	public static class JSON {
		public static JSONNode Parse(string text) => new JSONNode(JsonDocument.Parse(text).RootElement);
	}

	public class JSONNode {
		readonly JsonElement element;
		public JSONNode(JsonElement element) => this.element = element;

		public JSONNode this[string key] => new JSONNode(element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out JsonElement v) ? v : default);

		public bool AsBool => element.ValueKind == JsonValueKind.True
			|| element.ValueKind == JsonValueKind.String && bool.TryParse(element.GetString(), out bool b) && b;
	}
}
