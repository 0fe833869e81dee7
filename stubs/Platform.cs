// Stand-in for the Unity engine: Application, SceneManager, Time, Input, Screen, SystemInfo, Debug.
using System;
using System.Globalization;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";

		// Takes effect at the end of the current frame (or of the next Engine.Step).
		public static void LoadLevel(int index) => Engine.pendingLevel = index;
		public static void LoadLevel(string name)
		{
			int index = Engine.SceneIndex(name);
			if (index < 0)
				Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings.");
			else
				Engine.pendingLevel = index;
		}
		public static void Quit() => Engine.QuitRequested = true;
		public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);
	}

	// Time advances only through Engine.Step.
	public static class Time
	{
		internal static double now, unscaledNow;
		public static float time => (float)now;
		public static float unscaledTime => (float)unscaledNow;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
	}

	// One finger, seen as mouse button 0; player/ and the tests move it with SetMouse.
	public static class Input
	{
		static bool down, pressed, released;
		public static Vector3 mousePosition { get; private set; }
		public static bool multiTouchEnabled { get; set; } = true;
		public static int touchCount => down ? 1 : 0;
		public static bool GetMouseButton(int button) => button == 0 && down;
		public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
		public static bool GetMouseButtonUp(int button) => button == 0 && released;

		public static void SetMouse(Vector3 screenPosition, bool isDown)
		{
			mousePosition = screenPosition;
			pressed |= isDown && !down;
			released |= !isDown && down;
			down = isDown;
		}
		internal static void EndFrame() => pressed = released = false;
		internal static void Reset()
		{
			down = pressed = released = false;
			mousePosition = Vector3.zero;
			multiTouchEnabled = true;
		}
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class SystemInfo
	{
		public static string deviceModel { get; set; } = "StandInDevice";
	}

	// Every log line goes to standard output and to Engine.Logs.
	public static class Debug
	{
		public static void Log(object message) => Write(message);
		public static void LogWarning(object message) => Write(message);
		public static void LogError(object message) => Write(message);
		public static void LogFormat(string format, params object[] args) => Write(string.Format(CultureInfo.InvariantCulture, format, args));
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
	public struct Scene
	{
		public int buildIndex { get; internal set; }
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Application.LoadLevel(sceneBuildIndex);
		public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
		public static Scene GetActiveScene() => new Scene { buildIndex = Application.loadedLevel, name = Application.loadedLevelName };
	}
}
