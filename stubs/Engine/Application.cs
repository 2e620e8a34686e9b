// Stand-in for the Unity engine: Time, Application, Screen, Debug, Handheld, Cursor, SceneManager and the inspector attribute.
using System;

namespace UnityEngine
{
	public static class Time
	{
		internal const float frameStep = 1f / 60f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }
		private static double clock;   // summed in double so whole seconds stay whole

		internal static void BeginFrame()
		{
			frameCount++;
			deltaTime = frameStep * timeScale;
			clock += deltaTime;
			time = (float)clock;
		}

		internal static void Reset() { clock = 0; time = 0; deltaTime = 0; frameCount = 0; timeScale = 1; }
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
		LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, MetroPlayerX86 = 18, MetroPlayerX64 = 19, MetroPlayerARM = 20,
		WP8Player = 21, TizenPlayer = 23, PSP2 = 24, PS4 = 25, XboxOne = 27, SamsungTVPlayer = 28, WiiU = 30, tvOS = 31
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return EngineHost.Platform; } }
		public static int targetFrameRate { get; set; } = -1;

		// Loads at the end of the frame.
		public static void LoadLevel(string name) { World.pendingScene = name; }
		public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
		// Nothing to close here: it prints a line and tells the host (EngineHost.QuitRequested).
		public static void Quit() { Console.WriteLine("[Quit]"); EngineHost.QuitRequested = true; }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
		public static int sleepTimeout { get; set; } = -2;
	}

	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("[Vibrate]"); }
	}

	public enum CursorLockMode { None, Locked, Confined }

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
		public static CursorLockMode lockState { get; set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Loads at the end of the frame.
		public static void LoadScene(string name) { UnityEngine.World.pendingScene = name; }
	}
}
