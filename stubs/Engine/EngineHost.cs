// Stand-in for the Unity engine: the player loop itself, driven by the host program and tests (settings, scenes, prefabs, frames, input, clicks).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		private static bool settingsRead;
		private static string prefsPath;
		private static RuntimePlatform platform;

		private static void ReadSettings()
		{
			settingsRead = true;
			string p = Environment.GetEnvironmentVariable("GAME_PREFS");
			prefsPath = string.IsNullOrEmpty(p) ? "playerprefs.txt" : p;
			string plat = Environment.GetEnvironmentVariable("GAME_PLATFORM");
			if (string.IsNullOrEmpty(plat) || !Enum.TryParse(plat, true, out platform)) platform = RuntimePlatform.LinuxPlayer;
			PlayerPrefs.Load(prefsPath);
		}

		public static string PrefsPath
		{
			get { if (!settingsRead) ReadSettings(); return prefsPath; }
			set { if (!settingsRead) ReadSettings(); prefsPath = value; PlayerPrefs.Load(value); }
		}

		public static RuntimePlatform Platform
		{
			get { if (!settingsRead) ReadSettings(); return platform; }
			set { if (!settingsRead) ReadSettings(); platform = value; }
		}

		internal static void EnsureSettings() { if (!settingsRead) ReadSettings(); }

		public static void Reset()
		{
			World.Clear();
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Physics.Reset();
			Resources.Reset();
			AudioListener.pause = false;
			AudioListener.volume = 1;
			Application.targetFrameRate = -1;
			Screen.sleepTimeout = -2;
			Cursor.visible = true;
			Cursor.lockState = CursorLockMode.None;
			QuitRequested = false;
			ReadSettings();
			SdkStandIns.Reset();
		}

		public static void RegisterScene(string name, Action build) { World.scenes[name] = build; }

		public static GameObject CreatePrefab(string path)
		{
			int i = path.LastIndexOf('/');
			GameObject g = new GameObject(i < 0 ? path : path.Substring(i + 1));
			g.isAssetRoot = true;
			World.prefabs[path] = g;
			return g;
		}

		public static void LoadScene(string name) { EnsureSettings(); World.LoadScene(name); }

		// One frame: Start, FixedUpdate, physics, Update, coroutines, LateUpdate, OnGUI, then destroys and scene loads.
		public static void Frame()
		{
			EnsureSettings();
			// Each frame advances time by a fixed 1/60 s times timeScale, unlike Unity, where
			// deltaTime is the measured length of the last frame.
			Time.BeginFrame();
			Input.BeginFrame();
			World.Each("Start");
			// FixedUpdate runs once per frame here, using the frame's deltaTime, and not at all
			// when timeScale is zero. Unity instead runs it zero or more times per frame at its
			// fixed timestep.
			if (Time.deltaTime > 0)
			{
				World.Each("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			World.Each("Update");
			World.StepCoroutines();
			World.Each("LateUpdate");
			GUI.BeginFrame();
			World.Each("OnGUI");
			GUI.EndFrame();
			World.EndOfFrame();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / Time.frameStep);
			for (int i = 0; i < frames; i++) Frame();
		}

		public static IReadOnlyList<GuiControl> Controls { get { return GUI.lastControls; } }

		public static void Click(int index)
		{
			if (index < 0 || index >= GUI.lastControls.Count) return;
			GUI.pendingClick = GUI.lastControls[index];
		}

		public static bool Click(string text)
		{
			foreach (GuiControl c in GUI.lastControls)
				if (c.Text == text || c.Texture == text) { GUI.pendingClick = c; return true; }
			return false;
		}

		public static IEnumerable<GameObject> Objects { get { return World.LiveObjects(); } }

		public static void Press(string key) { Input.Queue(key, 0); }
		public static void Hold(string key) { Input.Queue(key, 1); }
		public static void Release(string key) { Input.Queue(key, 2); }
		public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }

		// Beyond the contract: exceptions thrown by scripts since the last Reset (the frame goes on, as in the engine).
		public static IReadOnlyList<Exception> Errors { get { return World.errors; } }
		// Beyond the contract: set once the game called Application.Quit.
		public static bool QuitRequested { get; internal set; }
		// Beyond the contract: the scene loaded last.
		public static string Scene { get { return World.currentScene; } }
	}
}
