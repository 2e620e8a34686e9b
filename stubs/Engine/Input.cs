// Stand-in for the Unity engine: Input (keys, buttons, axes and mouse buttons set by EngineHost; no pointer position, no touches), KeyCode, Touch.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Delete,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, Menu,
		Mouse0, Mouse1, Mouse2,
		JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
		JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		private static readonly StringComparer cmp = StringComparer.OrdinalIgnoreCase;
		private static HashSet<string> held = new HashSet<string>(cmp), down = new HashSet<string>(cmp), up = new HashSet<string>(cmp), releaseNext = new HashSet<string>(cmp);
		private static readonly List<KeyValuePair<string, int>> queued = new List<KeyValuePair<string, int>>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>(cmp);

		// The engine's default input settings: which keys a button name also answers to.
		private static readonly Dictionary<string, string[]> buttonKeys = new Dictionary<string, string[]>(cmp)
		{
			{ "Jump", new[] { "Space" } },
			{ "Fire1", new[] { "LeftControl", "Mouse0" } },
			{ "Fire2", new[] { "LeftAlt", "Mouse1" } },
			{ "Submit", new[] { "Return" } },
			{ "Cancel", new[] { "Escape" } },
			// An axis is also a button: its negative and positive keys (the d-pad's directions).
			{ "Horizontal", new[] { "LeftArrow", "RightArrow", "A", "D" } },
			{ "Vertical", new[] { "DownArrow", "UpArrow", "S", "W" } },
		};

		internal static void Queue(string key, int kind) { queued.Add(new KeyValuePair<string, int>(key, kind)); }

		internal static void BeginFrame()
		{
			down.Clear(); up.Clear();
			foreach (string k in releaseNext) if (held.Remove(k)) up.Add(k);
			releaseNext.Clear();
			foreach (var q in queued)
			{
				if (q.Value == 2) { if (held.Remove(q.Key)) up.Add(q.Key); continue; }
				if (held.Add(q.Key)) down.Add(q.Key);
				if (q.Value == 0) releaseNext.Add(q.Key);
			}
			queued.Clear();
		}

		internal static void Reset()
		{
			held.Clear(); down.Clear(); up.Clear(); releaseNext.Clear(); queued.Clear(); axes.Clear();
		}

		private static bool Any(HashSet<string> set, string button)
		{
			if (set.Contains(button)) return true;
			if (buttonKeys.TryGetValue(button, out string[] keys)) foreach (string k in keys) if (set.Contains(k)) return true;
			return false;
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key.ToString()); }
		/// <summary>
		/// A button name that is neither listed above nor a held key gives false here, unlike
		/// Unity, which throws an ArgumentException for a button that is not set up.
		/// </summary>
		public static bool GetButton(string name) { return Any(held, name) || GetAxisRaw(name) != 0; }
		public static bool GetButtonDown(string name) { return Any(down, name); }
		public static bool GetButtonUp(string name) { return Any(up, name); }
		public static bool GetMouseButtonDown(int b) { return down.Contains("Mouse" + b); }
		/// <summary>
		/// Returns the raw value with no smoothing, unlike Unity, whose GetAxis eases keyboard
		/// input towards its target over several frames.
		/// </summary>
		public static float GetAxis(string name) { return GetAxisRaw(name); }
		/// <summary>
		/// Private here, while Unity's GetAxisRaw is public.
		/// </summary>
		private static float GetAxisRaw(string name)
		{
			if (axes.TryGetValue(name, out float v) && v != 0) return v;
			if (cmp.Equals(name, "Horizontal")) return (held.Contains("RightArrow") || held.Contains("D") ? 1 : 0) - (held.Contains("LeftArrow") || held.Contains("A") ? 1 : 0);
			if (cmp.Equals(name, "Vertical")) return (held.Contains("UpArrow") || held.Contains("W") ? 1 : 0) - (held.Contains("DownArrow") || held.Contains("S") ? 1 : 0);
			return 0;
		}

		public static Vector3 mousePosition { get { return Vector3.zero; } }   // no pointer here
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
	}
}
