// Stand-in for the Unity engine: immediate-mode GUI that records every control drawn (GUI, GUIStyle, GUISkin, GUITexture, GuiControl).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// One control drawn in OnGUI: kind (Button, Label, Box), text or texture name, rect on screen, style name.
	public class GuiControl
	{
		public int Index;
		public string Kind;
		public string Text;
		public string Texture;
		public Rect Rect;
		public string Style;
		public override string ToString()
		{
			return Index + " " + Kind + " " + (Text != null ? "\"" + Text + "\"" : "") + (Texture != null ? " [" + Texture + "]" : "") + " " + Rect + (string.IsNullOrEmpty(Style) ? "" : " style " + Style);
		}
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();

		public GUIStyle() { }

		public static GUIStyle none { get { return new GUIStyle { name = "none" }; } }
		// A style named in the current skin.
		public static implicit operator GUIStyle(string styleName) { return GUI.skin.GetStyle(styleName); }
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle { name = "box" }, button = new GUIStyle { name = "button" }, label = new GUIStyle { name = "label" };
		public GUIStyle textField = new GUIStyle { name = "textfield" }, toggle = new GUIStyle { name = "toggle" }, window = new GUIStyle { name = "window" };
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle FindStyle(string styleName)
		{
			foreach (GUIStyle s in new[] { box, button, label, textField, toggle, window })
				if (s != null && string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase)) return s;
			foreach (GUIStyle s in customStyles)
				if (s != null && string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase)) return s;
			return null;
		}

		// A blank skin has no art: a style it lacks is added as a plain named holder.
		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle s = FindStyle(styleName);
			if (s != null) return s;
			s = new GUIStyle { name = styleName };
			List<GUIStyle> l = new List<GUIStyle>(customStyles) { s };
			customStyles = l.ToArray();
			return s;
		}
	}

	public static class GUI
	{
		private static GUISkin defaultSkin = new GUISkin { name = "default" };
		private static GUISkin currentSkin;
		private static readonly Stack<Vector2> groups = new Stack<Vector2>();
		private static List<GuiControl> controls = new List<GuiControl>();
		internal static List<GuiControl> lastControls = new List<GuiControl>();
		internal static GuiControl pendingClick;
		private static string nextName, focused;

		public static GUISkin skin { get { return currentSkin ? currentSkin : defaultSkin; } set { currentSkin = value; } }
		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;
		public static Color contentColor = Color.white;
		public static bool enabled = true;
		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		internal static void BeginFrame() { controls = new List<GuiControl>(); groups.Clear(); }
		// Each OnGUI starts with the default skin, colours and matrix, as in the engine.
		internal static void BeginCall()
		{
			currentSkin = null; groups.Clear();
			color = backgroundColor = contentColor = Color.white; enabled = true; matrix = Matrix4x4.identity;
		}
		internal static void EndFrame() { lastControls = controls; pendingClick = null; }
		internal static void Reset()
		{
			controls = new List<GuiControl>(); lastControls = new List<GuiControl>(); pendingClick = null; groups.Clear();
			currentSkin = null; defaultSkin = new GUISkin { name = "default" };
			color = backgroundColor = contentColor = Color.white; enabled = true; depth = 0; matrix = Matrix4x4.identity;
			nextName = focused = null;
		}

		private static GuiControl Record(string kind, Rect r, string text, Texture tex, GUIStyle style)
		{
			Vector2 o = groups.Count > 0 ? groups.Peek() : new Vector2(0, 0);
			Vector3 p = matrix.MultiplyPoint(new Vector3(o.x + r.x, o.y + r.y, 0));
			GuiControl c = new GuiControl
			{
				Index = controls.Count, Kind = kind, Text = text, Texture = tex != null ? tex.name : null,
				Rect = new Rect(p.x, p.y, r.width * matrix.scale.x, r.height * matrix.scale.y),
				Style = style != null ? style.name : null
			};
			controls.Add(c);
			nextName = null;
			return c;
		}

		private static bool Clicked(GuiControl c)
		{
			GuiControl p = pendingClick;
			// A click counts here only when a queued click matches this control's order in the
			// frame, its kind, text and texture, not the mouse as in Unity. It is used up once
			// matched.
			if (p == null || p.Index != c.Index || p.Kind != c.Kind || p.Text != c.Text || p.Texture != c.Texture) return false;
			pendingClick = null;
			return enabled;
		}

		public static bool Button(Rect r, string text, GUIStyle style) { return Clicked(Record("Button", r, text, null, style)); }
		public static bool Button(Rect r, Texture image, GUIStyle style) { return Clicked(Record("Button", r, null, image, style)); }

		public static void Label(Rect r, string text, GUIStyle style) { Record("Label", r, text, null, style); }

		public static void Box(Rect r, string text) { Box(r, text, skin.box); }
		public static void Box(Rect r, string text, GUIStyle style) { Record("Box", r, text, null, style); }

		/// <summary>
		/// Only the offset is kept here. Unity also clips the group's contents to its rect, so a
		/// bar cut by a narrow group is drawn whole in this stub.
		/// </summary>
		public static void BeginGroup(Rect r)
		{
			Vector2 o = groups.Count > 0 ? groups.Peek() : new Vector2(0, 0);
			groups.Push(new Vector2(o.x + r.x, o.y + r.y));
		}
		public static void EndGroup() { if (groups.Count > 0) groups.Pop(); }

		public static void SetNextControlName(string name) { nextName = name; }
		public static void FocusControl(string name) { focused = name; }
		public static string GetNameOfFocusedControl() { return focused ?? ""; }
	}

	public class GUIElement : Behaviour
	{
		// Screen rect from the transform (viewport units) and the pixel inset; y grows upwards as the mouse position.
		internal virtual Rect ScreenRect() { return new Rect(0, 0, 0, 0); }
		public bool HitTest(Vector3 screenPosition) { return ScreenRect().Contains(screenPosition); }
	}

	public class GUITexture : GUIElement
	{
		public Rect pixelInset;
		internal override Rect ScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}
}
