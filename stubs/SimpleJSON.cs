// Stand-in for SimpleJSON: a small wrapper over System.Text.Json. A missing key reads as 0 or "".
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON) { return JSONNode.Wrap(JsonDocument.Parse(aJSON).RootElement); }
	}

	public class JSONNode
	{
		internal JsonElement element;
		internal bool missing;

		internal static JSONNode Wrap(JsonElement e)
		{
			// Only arrays get a subtype here; SimpleJSON also has JSONObject, JSONString and other
			// node classes.
			var n = e.ValueKind == JsonValueKind.Array ? new JSONArray() : new JSONNode();
			n.element = e;
			return n;
		}

		public JSONNode this[string key]
		{
			get
			{
				JsonElement v;
				if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out v)) return Wrap(v);
				return new JSONNode { missing = true };
			}
		}

		public JSONNode this[int index]
		{
			get
			{
				if (element.ValueKind == JsonValueKind.Array && index >= 0 && index < element.GetArrayLength()) return Wrap(element[index]);
				return new JSONNode { missing = true };
			}
		}

		public int Count
		{
			get
			{
				if (missing) return 0;
				if (element.ValueKind == JsonValueKind.Array) return element.GetArrayLength();
				if (element.ValueKind == JsonValueKind.Object) { int n = 0; foreach (var p in element.EnumerateObject()) n++; return n; }
				return 0;
			}
		}

		public string Value
		{
			get
			{
				if (missing) return "";
				switch (element.ValueKind)
				{
					case JsonValueKind.String: return element.GetString();
					case JsonValueKind.Number:
					case JsonValueKind.True:
					case JsonValueKind.False: return element.GetRawText();
					default: return "";
				}
			}
		}

		public double AsDouble
		{
			get
			{
				double d;
				return double.TryParse(Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : 0;
			}
		}
		public float AsFloat { get { return (float)AsDouble; } }
		public int AsInt { get { return (int)AsDouble; } }
		/// <summary>
		/// A node that isn't an array gives an empty, missing array here, where SimpleJSON gives
		/// null.
		/// </summary>
		public JSONArray AsArray { get { return this as JSONArray ?? new JSONArray { missing = true }; } }
		public override string ToString() { return missing ? "" : element.GetRawText(); }
	}

	public class JSONArray : JSONNode { }
}
