// Replacement for the JSONObject class that JsonTest.cs uses, written from its callers: parses JSON
// text through System.Text.Json into a tree of JSONObjects.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	public Type type;
	/// <summary>
	/// The values of an object or the items of an array, in order.
	/// </summary>
	public List<JSONObject> list = new List<JSONObject> ();
	/// <summary>
	/// An object's keys, in the order of list.
	/// </summary>
	public List<string> keys = new List<string> ();
	public string str;
	public float n;
	public bool b;

	public JSONObject (string json)
	{
		using (JsonDocument doc = JsonDocument.Parse (json))
			Read (doc.RootElement);
	}

	JSONObject (JsonElement element)
	{
		Read (element);
	}

	void Read (JsonElement element)
	{
		switch (element.ValueKind) {
		case JsonValueKind.Object:
			type = Type.OBJECT;
			foreach (JsonProperty property in element.EnumerateObject ()) {
				keys.Add (property.Name);
				list.Add (new JSONObject (property.Value));
			}
			break;
		case JsonValueKind.Array:
			type = Type.ARRAY;
			foreach (JsonElement item in element.EnumerateArray ())
				list.Add (new JSONObject (item));
			break;
		case JsonValueKind.String:
			type = Type.STRING;
			str = element.GetString ();
			break;
		case JsonValueKind.Number:
			type = Type.NUMBER;
			n = element.GetSingle ();
			break;
		case JsonValueKind.True:
		case JsonValueKind.False:
			type = Type.BOOL;
			b = element.GetBoolean ();
			break;
		default:
			type = Type.NULL;
			break;
		}
	}
}
