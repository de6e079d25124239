// Stand-in for the small JSON library: JSON.Load and JSONObject, handing on to System.Text.Json.
using System.Text.Json;

public static class JSON
{
	// Null when the text is not JSON.
	public static JSONObject Load(string json)
	{
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
				return new JSONObject(doc.RootElement.Clone());
		}
		catch (JsonException)
		{
			return null;
		}
	}
}

public class JSONObject
{
	readonly JsonElement e;

	internal JSONObject(JsonElement e) { this.e = e; }

	public int Count { get { return e.ValueKind == JsonValueKind.Array ? e.GetArrayLength() : 0; } }

	// A JSON null entry gives null.
	public JSONObject this[int index] { get { JsonElement v = e[index]; return v.ValueKind == JsonValueKind.Null ? null : new JSONObject(v); } }

	public static explicit operator short(JSONObject o) { return o.e.GetInt16(); }

	// A string gives its text; anything else its JSON.
	public static explicit operator string(JSONObject o) { return o.e.ValueKind == JsonValueKind.String ? o.e.GetString() : o.e.GetRawText(); }
}
