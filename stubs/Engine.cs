// Stand-in for the Unity engine: the engine loop that player/ and the tests drive. It wakes
// components, runs frames (Start, Update, coroutines, LateUpdate, deferred Destroy, scene loads),
// sends messages by name, and delivers the native side's UnitySendMessage calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int pendingLevel = -1, holdWake;
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<(Object obj, double at)> timedDestroys = new List<(Object, double)>();
		static List<Object> pendingDestroy = new List<Object>();
		static readonly List<(string obj, string method, string message)> messages = new List<(string, string, string)>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		static int buildDepth;

		public static bool QuitRequested;
		public static readonly List<string> Logs = new List<string>();
		public static event Action<int, string> SceneLoaded;

		internal static List<GameObject> Live => objects.Where(g => !g._destroyed).ToList();
		public static IEnumerable<GameObject> AllObjects => Live;
		public static GameObject FindAny(string name) => objects.FirstOrDefault(g => !g._destroyed && g.name == name);

		// A fresh engine: no objects (no messages sent), no scenes, no Java registrations, time 0.
		public static void Reset(string prefsFile = null)
		{
			foreach (GameObject g in objects)
			{
				g._destroyed = true;
				foreach (Component c in g._components)
					c._destroyed = true;
			}
			objects.Clear();
			scenes.Clear();
			routines.Clear();
			timedDestroys.Clear();
			pendingDestroy.Clear();
			messages.Clear();
			Logs.Clear();
			pendingLevel = -1;
			buildDepth = holdWake = 0;
			QuitRequested = false;
			Time.now = 0;
			Time.deltaTime = 0;
			Time.frameCount = 0;
			Input.Reset();
			EventSystem.current = null;
			Camera.ResetDefault();
			// Screen size and device model are fixed values in this stub; in Unity both come from
			// the device the game runs on.
			Screen.width = 1080;
			Screen.height = 1920;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			SystemInfo.deviceModel = "StandInDevice";
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
			// A fixed seed makes Random repeat the same sequence after every reset, whereas a
			// Unity player seeds it differently on each launch.
			Random.InitState(12345);
			AndroidJavaClass.registry.Clear();
			PlayerPrefs.UseFile(prefsFile);
		}

		public static void RegisterScene(int index, string name, Action build) => scenes[index] = (name, build);

		// Runs build with Awake held back, then wakes every component active in hierarchy, in creation order.
		internal static void Build(Action build)
		{
			buildDepth++;
			try { build(); }
			finally { buildDepth--; }
			if (buildDepth == 0)
				WakeList(Live.SelectMany(g => g._components).OrderBy(c => c.Id));
		}

		internal static void WakeList(IEnumerable<Component> components)
		{
			foreach (Component c in components.ToList())
				if (!c._destroyed && c.gameObject.activeInHierarchy)
					Wake(c);
		}

		internal static void Wake(Component c)
		{
			if (c._awoken || buildDepth > 0 || holdWake > 0)
				return;
			c._awoken = true;
			if (c is MonoBehaviour mb)
				Message(mb, "Awake");
		}

		// go's activeInHierarchy became `active`: wake, or stop coroutines, down the tree.
		internal static void ActiveChanged(GameObject go, bool active)
		{
			foreach (Component c in go._components.ToArray())
			{
				if (go.activeInHierarchy != active)
					return;
				if (active && !c._awoken)
					Wake(c);
				else if (!active && c is MonoBehaviour mb)
					StopRoutines(r => ReferenceEquals(r.owner, mb));
			}
			foreach (Transform t in go.transform._children.ToArray())
				if (t.gameObject._activeSelf && t.gameObject.activeInHierarchy == active)
					ActiveChanged(t.gameObject, active);
		}

		// Calls a script's method by name, public or not, declared on its class or a base class.
		// With passArg, a one-parameter method gets arg; otherwise a method without parameters is called.
		// Returns whether the script has such a method; exceptions are logged, as Unity does.
		internal static bool Message(MonoBehaviour mb, string method, object arg = null, bool passArg = false)
		{
			Type type = mb.GetType();
			if (!methodCache.TryGetValue((type, method), out MethodInfo[] found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == method && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1));
				methodCache[(type, method)] = found = list.ToArray();
			}
			MethodInfo pick = null;
			if (passArg)
				pick = found.FirstOrDefault(m => m.GetParameters().Length == 1 && (arg == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)));
			pick ??= found.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (pick == null)
				return false;
			object[] args = null;
			if (pick.GetParameters().Length == 1)
			{
				Type pt = pick.GetParameters()[0].ParameterType;
				args = new[] { arg ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
			}
			try { pick.Invoke(mb, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e, mb, method); }
			return true;
		}

		static void LogException(Exception e, MonoBehaviour owner, string method) =>
			Debug.LogError($"{e.GetType().Name}: {e.Message} (in {owner.GetType().Name}.{method})");

		internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null)
				return null;
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogError($"Coroutine couldn't be started because the the game object '{mb.name}' is inactive!");
				return null;
			}
			var c = new Coroutine(mb, routine);
			routines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopRoutines(Predicate<Coroutine> which)
		{
			foreach (Coroutine c in routines.Where(r => which(r)).ToList())
			{
				c.done = true;
				routines.Remove(c);
			}
		}

		// Runs the coroutine to its next yield; a finished one lets the coroutines waiting on it go on.
		static void Advance(Coroutine c)
		{
			while (true)
			{
				bool more;
				try { more = c.routine.MoveNext(); }
				catch (Exception e)
				{
					string n = c.routine.GetType().Name;
					LogException(e, c.owner, n.StartsWith("<") && n.Contains('>') ? n.Substring(1, n.IndexOf('>') - 1) : n);
					more = false;
				}
				if (c.done)
					return;
				if (!more)
				{
					c.done = true;
					routines.Remove(c);
					foreach (Coroutine p in routines.Where(p => p.wait == c).ToList())
						if (!p.done)
							Advance(p);
					return;
				}
				object y = c.routine.Current;
				if (y is IEnumerator nested)
					y = StartRoutine(c.owner, nested);
				if (y is Coroutine n2 && n2.done)
					continue;
				c.wait = y;
				c.frame = Time.frameCount;
				if (y is WaitForSeconds w)
					c.until = Time.now + w.seconds;
				return;
			}
		}

		static bool Ready(Coroutine c) => c.wait switch
		{
			WaitForSeconds _ => Time.frameCount > c.frame && Time.now >= c.until - 1e-5,
			Coroutine n => n.done,
			_ => Time.frameCount > c.frame,
		};

		internal static void Destroy(Object obj, float t)
		{
			if (obj is null || obj._destroyed)
				return;
			if (t > 0)
				timedDestroys.Add((obj, Time.now + t));
			else if (!pendingDestroy.Contains(obj))
				pendingDestroy.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj._destroyed)
				return;
			if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted.");
				return;
			}
			var gos = new List<GameObject>();
			void Collect(GameObject g)
			{
				gos.Add(g);
				foreach (Transform t in g.transform._children)
					Collect(t.gameObject);
			}
			var comps = new List<Component>();
			if (obj is GameObject go)
			{
				Collect(go);
				comps.AddRange(gos.SelectMany(g => g._components));
			}
			else if (obj is Component one)
				comps.Add(one);
			if (obj is GameObject root)
				root.transform._parent?._children.Remove(root.transform);
			else if (obj is Component comp)
				comp.gameObject._components.Remove(comp);
			obj._destroyed = true;
			foreach (GameObject g in gos)
				g._destroyed = true;
			foreach (Component c in comps)
			{
				c._destroyed = true;
				if (c is MonoBehaviour mb)
					StopRoutines(r => ReferenceEquals(r.owner, mb));
			}
		}

		public static void UnitySendMessage(string objectName, string method, string message) => messages.Add((objectName, method, message));

		static List<MonoBehaviour> Behaviours() => Live.SelectMany(g => g._components.OfType<MonoBehaviour>()).ToList();
		static bool Runs(MonoBehaviour mb) => !mb._destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

		// One frame: a scene load asked for between frames, messages from the native side, Start, Update, coroutines, LateUpdate,
		// deferred Destroy, then a pending scene load.
		public static void Step(float dt = 0.02f)
		{
			// A load asked for between frames (the start) happens before this frame.
			if (pendingLevel >= 0)
				LoadLevelNow();
			Time.frameCount++;
			// deltaTime is whatever the caller passes (0.02 by default), and time moves only when
			// Step runs, unlike Unity, where both follow real frame time.
			Time.deltaTime = dt;
			Time.now += Time.deltaTime;

			var queued = messages.ToList();
			messages.Clear();
			foreach (var (name, method, message) in queued)
			{
				GameObject go = GameObject.Find(name);
				if (go == null)
					Debug.LogError($"UnitySendMessage: no active object '{name}' for {method}({message})");
				else
					go.SendMessage(method, message);
			}

			foreach (MonoBehaviour mb in Behaviours())
				if (mb._awoken && !mb._started && Runs(mb))
				{
					mb._started = true;
					Message(mb, "Start");
				}
			foreach (MonoBehaviour mb in Behaviours())
				if (mb._started && Runs(mb))
					Message(mb, "Update");

			foreach (Coroutine c in routines.ToList())
				if (!c.done && Ready(c))
					Advance(c);
			foreach (var d in timedDestroys.Where(d => d.at <= Time.now + 1e-5).ToList())
			{
				timedDestroys.Remove(d);
				Destroy(d.obj, 0);
			}

			foreach (MonoBehaviour mb in Behaviours())
				if (mb._started && Runs(mb))
					Message(mb, "LateUpdate");

			while (pendingDestroy.Count > 0)
			{
				var batch = pendingDestroy;
				pendingDestroy = new List<Object>();
				foreach (Object o in batch)
					DestroyNow(o);
			}
			objects.RemoveAll(g => g._destroyed);

			if (pendingLevel >= 0)
				LoadLevelNow();
			Input.EndFrame();
		}

		public static void Run(float seconds, float dt = 0.02f)
		{
			int frames = (int)Math.Ceiling(seconds / dt - 1e-4);
			for (int i = 0; i < frames; i++)
				Step(dt);
		}

		static void LoadLevelNow()
		{
			int index = pendingLevel;
			pendingLevel = -1;
			if (!scenes.TryGetValue(index, out var scene))
			{
				Debug.LogError($"Scene with build index {index} couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject g in Live)
				if (g.transform._parent == null && !g._keep)
					DestroyNow(g);
			objects.RemoveAll(g => g._destroyed);
			Application.loadedLevel = index;
			Application.loadedLevelName = scene.name;
			Build(scene.build);
			foreach (GameObject g in Live)
				if (g.activeInHierarchy)
					foreach (MonoBehaviour mb in g._components.OfType<MonoBehaviour>().ToList())
						if (!mb._destroyed)
							Message(mb, "OnLevelWasLoaded", index, true);
			SceneLoaded?.Invoke(index, scene.name);
		}
	}
}
