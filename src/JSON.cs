using System.Collections;
using System.Text.Json;

/// <summary>
/// JSON text to plain values: an object gives a Hashtable, an array an ArrayList, a string a
/// string, true/false a bool, null null, and a number an int (a long when it does not fit, a double
/// when it has a fraction or exponent).
/// </summary>
public static class JSON {

	/// <summary>
	/// The value of the JSON text, or null when the text is null or not valid JSON.
	/// </summary>
	public static object JsonDecode (string json) {
		if (json == null) {
			return null;
		}
		try {
			using (JsonDocument doc = JsonDocument.Parse (json)) {
				return toValue (doc.RootElement);
			}
		} catch (System.Text.Json.JsonException) {
			return null;
		}
	}

	static object toValue (JsonElement e) {
		switch (e.ValueKind) {
		case JsonValueKind.Object:
			Hashtable map = new Hashtable ();
			foreach (JsonProperty p in e.EnumerateObject ()) {
				map [p.Name] = toValue (p.Value);
			}
			return map;
		case JsonValueKind.Array:
			ArrayList list = new ArrayList ();
			foreach (JsonElement item in e.EnumerateArray ()) {
				list.Add (toValue (item));
			}
			return list;
		case JsonValueKind.String:
			return e.GetString ();
		case JsonValueKind.Number:
			int i;
			if (e.TryGetInt32 (out i)) {
				return i;
			}
			long l;
			if (e.TryGetInt64 (out l)) {
				return l;
			}
			return e.GetDouble ();
		case JsonValueKind.True:
			return true;
		case JsonValueKind.False:
			return false;
		default:
			return null;
		}
	}
}
