// Stand-in for the Unity engine: assets and their loading (Resources, TextAsset, Texture2D, AudioClip, Material), WWW and the Java bridge.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public void Apply() { }
		// There is no rendered screen: the read pixels are blank.
		public void ReadPixels(Rect source, int destX, int destY) { }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class TextAsset : Object
	{
		private readonly string content;
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { if (source != null) { color = source.color; mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale; mainTexture = source.mainTexture; name = source.name; } }
	}

	public static class Resources
	{
		private static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

		internal static void Reset() { placeholders.Clear(); }

		public static Object Load(string path) { return Load(path, null); }

		public static Object Load(string path, Type type)
		{
			if (World.prefabs.TryGetValue(path, out GameObject prefab) && (type == null || type.IsInstanceOfType(prefab))) return prefab;
			if (type == null || type == typeof(TextAsset) || type == typeof(Object))
			{
				foreach (string ext in new[] { ".xml", ".txt", ".json" })
				{
					string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
					if (File.Exists(file)) return Cached(path, typeof(TextAsset), () => new TextAsset(File.ReadAllText(file)));
				}
			}
			if (type == null || type == typeof(Object)) type = KindOf(path);
			if (type == null || type == typeof(TextAsset)) return null;
			// A path with no asset still yields a blank object of the guessed kind here, cached by
			// path, while Unity returns null for a missing asset.
			return Cached(path, type, () => Blank(type));
		}

		// What an untyped Load finds in a folder: the art files are not in the repository, so the folder says what they were.
		private static Type KindOf(string path)
		{
			string top = path.Split('/')[0];
			switch (top)
			{
				case "Audio": return typeof(AudioClip);
				case "Skins": return typeof(GUISkin);
				case "GUI": return typeof(Texture2D);
				case "XML": return typeof(TextAsset);
				default: return typeof(GameObject);
			}
		}

		private static Object Blank(Type type)
		{
			if (type == typeof(GameObject) || type == typeof(Transform)) { GameObject g = new GameObject(); g.isAssetRoot = true; return type == typeof(GameObject) ? (Object)g : g.transform; }
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject g = new GameObject(); g.isAssetRoot = true;
				return g.AddComponent(type);
			}
			return (Object)Activator.CreateInstance(type);
		}

		private static Object Cached(string path, Type type, Func<Object> make)
		{
			string key = type.FullName + ":" + path;
			if (!placeholders.TryGetValue(key, out Object o) || !o)
			{
				o = make();
				o.name = path;
				placeholders[key] = o;
			}
			return o;
		}

		/// <summary>
		/// Only registered prefabs are returned here, not text or other assets, unlike Unity, which
		/// loads every asset under the folder.
		/// </summary>
		public static Object[] LoadAll(string folder)
		{
			string prefix = folder.TrimEnd('/') + "/";
			List<Object> l = new List<Object>();
			foreach (var p in World.prefabs) if (p.Key.StartsWith(prefix, StringComparison.Ordinal)) l.Add(p.Value);
			return l.ToArray();
		}
	}

	public class WWWForm
	{
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		public WWWForm() { }
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
	}

	// No network here: a request is printed.
	public class WWW
	{
		public WWW(string url, WWWForm form) { Console.WriteLine("[WWW] POST " + url + " " + string.Join("&", form.fields.Keys)); }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }
	}

	// No Java here: calls go nowhere, but on Android those to the language plugin's stand-in (stubs/Sdk).
	public class AndroidJavaObject : IDisposable
	{
		protected string className;
		protected AndroidJavaObject() { }
		public void CallStatic(string methodName, params object[] args)
		{
			if (Application.platform == RuntimePlatform.Android && className == IdiomaPlugin.Classe) IdiomaPlugin.CallStatic(methodName, args);
		}
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { this.className = className; }
	}
}
