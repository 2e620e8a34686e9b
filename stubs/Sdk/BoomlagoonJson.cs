// Stand-in for the Boomlagoon.JSON library: JSONObject / JSONValue / JSONArray, parsing (handed on to
// System.Text.Json) and writing of the objects PlayerInfo saves and reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace Boomlagoon.JSON
{
	internal enum JSONValueType { String, Number, Object, Array, Boolean, Null }

	public class JSONValue
	{
		internal JSONValueType Type;
		internal string Str;
		internal double Number;
		internal JSONArray Array;
		internal bool Boolean;
		public JSONObject Obj { get; private set; }

		private JSONValue(JSONValueType type) { Type = type; }

		public static implicit operator JSONValue(string s) { return s == null ? new JSONValue(JSONValueType.Null) : new JSONValue(JSONValueType.String) { Str = s }; }
		public static implicit operator JSONValue(bool b) { return new JSONValue(JSONValueType.Boolean) { Boolean = b }; }
		public static implicit operator JSONValue(JSONObject o) { return o == null ? new JSONValue(JSONValueType.Null) : new JSONValue(JSONValueType.Object) { Obj = o }; }

		internal static JSONValue From(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return new JSONValue(JSONValueType.Number) { Number = e.GetDouble() };
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				case JsonValueKind.Object: return JSONObject.From(e);
				case JsonValueKind.Array: return new JSONValue(JSONValueType.Array) { Array = JSONArray.From(e) };
				default: return new JSONValue(JSONValueType.Null);
			}
		}

		internal void Write(StringBuilder sb)
		{
			switch (Type)
			{
				case JSONValueType.String: WriteString(sb, Str); break;
				case JSONValueType.Number:
					if (Number == Math.Floor(Number) && Math.Abs(Number) < 1e15) sb.Append(((long)Number).ToString(CultureInfo.InvariantCulture));
					else sb.Append(Number.ToString("R", CultureInfo.InvariantCulture));
					break;
				case JSONValueType.Object: Obj.Write(sb); break;
				case JSONValueType.Array: Array.Write(sb); break;
				case JSONValueType.Boolean: sb.Append(Boolean ? "true" : "false"); break;
				default: sb.Append("null"); break;
			}
		}

		internal static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}

		public override string ToString() { StringBuilder sb = new StringBuilder(); Write(sb); return sb.ToString(); }
	}

	/// <summary>
	/// Boomlagoon's JSONObject also offers GetArray, ContainsKey and an indexer; this stub reads
	/// only strings, numbers, booleans and objects by key.
	/// </summary>
	public class JSONObject
	{
		// Keys keep the order they were added in; adding a key again replaces its value.
		private readonly Dictionary<string, JSONValue> values = new Dictionary<string, JSONValue>();

		public JSONObject() { }

		public void Add(string key, JSONValue value) { values[key] = value; }

		// A missing key, or a value of another kind: null, NaN, false, null.
		public string GetString(string key) { JSONValue v = Get(key); return v != null && v.Type == JSONValueType.String ? v.Str : null; }
		public double GetNumber(string key) { JSONValue v = Get(key); return v != null && v.Type == JSONValueType.Number ? v.Number : double.NaN; }
		public bool GetBoolean(string key) { JSONValue v = Get(key); return v != null && v.Type == JSONValueType.Boolean && v.Boolean; }
		public JSONObject GetObject(string key) { JSONValue v = Get(key); return v != null && v.Type == JSONValueType.Object ? v.Obj : null; }

		private JSONValue Get(string key) { JSONValue v; return values.TryGetValue(key, out v) ? v : null; }

		// Null when the text is not a JSON object.
		public static JSONObject Parse(string text)
		{
			JsonElement root;
			if (!Json.TryParse(text, out root) || root.ValueKind != JsonValueKind.Object) return null;
			return From(root);
		}

		internal static JSONObject From(JsonElement e)
		{
			JSONObject o = new JSONObject();
			foreach (JsonProperty p in e.EnumerateObject()) o.Add(p.Name, JSONValue.From(p.Value));
			return o;
		}

		internal void Write(StringBuilder sb)
		{
			sb.Append('{');
			bool first = true;
			foreach (KeyValuePair<string, JSONValue> kv in values)
			{
				if (!first) sb.Append(',');
				first = false;
				JSONValue.WriteString(sb, kv.Key);
				sb.Append(':');
				kv.Value.Write(sb);
			}
			sb.Append('}');
		}

		public override string ToString() { StringBuilder sb = new StringBuilder(); Write(sb); return sb.ToString(); }
	}

	/// <summary>
	/// Items cannot be added or read from outside in this stub, while Boomlagoon's JSONArray offers
	/// Add, an indexer and Length.
	/// </summary>
	public class JSONArray
	{
		private readonly List<JSONValue> values = new List<JSONValue>();

		internal static JSONArray From(JsonElement e)
		{
			JSONArray a = new JSONArray();
			foreach (JsonElement item in e.EnumerateArray()) a.values.Add(JSONValue.From(item));
			return a;
		}

		internal void Write(StringBuilder sb)
		{
			sb.Append('[');
			for (int i = 0; i < values.Count; i++) { if (i > 0) sb.Append(','); values[i].Write(sb); }
			sb.Append(']');
		}

		public override string ToString() { StringBuilder sb = new StringBuilder(); Write(sb); return sb.ToString(); }
	}

	internal static class Json
	{
		internal static bool TryParse(string text, out JsonElement root)
		{
			root = default(JsonElement);
			if (string.IsNullOrEmpty(text)) return false;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(text)) root = doc.RootElement.Clone();
				return true;
			}
			catch (JsonException)
			{
				Console.WriteLine("JSON: could not parse the text");
				return false;
			}
		}
	}
}
