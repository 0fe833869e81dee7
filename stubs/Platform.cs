// Stand-in for the Unity engine: Application, Time, Input, Screen, SystemInfo, Debug, and an empty
// SceneManager.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";

		// Takes effect at the end of the current frame (or of the next Engine.Step).
		public static void LoadLevel(int index) => Engine.pendingLevel = index;
		public static void Quit() => Engine.QuitRequested = true;
	}

	// Time advances only through Engine.Step.
	public static class Time
	{
		internal static double now;
		internal static int frameCount;
		public static float time => (float)now;
		public static float deltaTime { get; internal set; }
	}

	// One finger, seen as mouse button 0; player/ and the tests move it with SetMouse.
	public static class Input
	{
		static bool down, pressed;
		public static Vector3 mousePosition { get; private set; }
		public static bool multiTouchEnabled { get; set; } = true;
		public static bool GetMouseButton(int button) => button == 0 && down;
		public static bool GetMouseButtonDown(int button) => button == 0 && pressed;

		public static void SetMouse(Vector3 screenPosition, bool isDown)
		{
			mousePosition = screenPosition;
			pressed |= isDown && !down;
			down = isDown;
		}
		internal static void EndFrame() => pressed = false;
		internal static void Reset()
		{
			down = pressed = false;
			mousePosition = Vector3.zero;
			multiTouchEnabled = true;
		}
	}

	public static class Screen
	{
		internal static int width = 1080;
		public static int height = 1920;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		internal const int SystemSetting = -2;
	}

	public static class SystemInfo
	{
		public static string deviceModel { get; set; } = "StandInDevice";
	}

	// Every log line goes to standard output and to Engine.Logs.
	public static class Debug
	{
		public static void Log(object message) => Write(message);
		internal static void LogError(object message) => Write(message);
		static void Write(object message)
		{
			string line = message?.ToString() ?? "Null";
			Console.WriteLine(line);
			Engine.Logs.Add(line);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// Nothing in it is called; src/LevelManager.cs only has `using UnityEngine.SceneManagement;`.
	public static class SceneManager { }
}
