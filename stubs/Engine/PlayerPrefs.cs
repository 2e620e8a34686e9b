// Stand-in for the Unity engine: PlayerPrefs kept in memory, written by Save() to the file EngineHost.PrefsPath names and read from it at start.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// File: one entry a line, "type<TAB>key<TAB>value" (type s, i or f); backslash, tab and line breaks escaped.
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		private static Dictionary<string, object> Values { get { EngineHost.EnsureSettings(); return values; } }

		internal static void Load(string path)
		{
			values.Clear();
			if (string.IsNullOrEmpty(path) || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[1]), v = Unescape(p[2]);
				switch (p[0])
				{
					case "i": values[key] = int.Parse(v, CultureInfo.InvariantCulture); break;
					case "f": values[key] = float.Parse(v, CultureInfo.InvariantCulture); break;
					default: values[key] = v; break;
				}
			}
		}

		public static void Save()
		{
			string path = EngineHost.PrefsPath;
			StringBuilder sb = new StringBuilder();
			foreach (var kv in values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
		}

		private static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		private static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }

		/// <summary>
		/// Unlike Unity's PlayerPrefs, which also has GetInt, DeleteKey and DeleteAll, this stub
		/// gives no way to read an int back or to remove a key, so a value set by SetInt is seen
		/// only by HasKey and in the file that Save writes.
		/// </summary>
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
	}
}
