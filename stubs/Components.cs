// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour (coroutines), WaitForSeconds,
// the engine's own components, blank assets and the HideInInspector attribute.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject _go;
		internal bool _awoken, _started;

		public GameObject gameObject => _go;
		public Transform transform => _go.transform;
		public override string name { get => _go.name; set => _go.name = value; }
		public T GetComponent<T>() => _go.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
		public void StopCoroutine(IEnumerator routine) => Engine.StopRoutines(c => c.routine == routine);
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	// A running coroutine; yielding it waits until it has finished.
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done;
		internal object wait;
		internal int frame;
		internal double until;
		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
	}

	// Colliders only carry what the player's hit tests and the scripts read.
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size = new Vector2(100, 100);
	}
	public class BoxCollider2D : Collider2D { }

	public class Animator : Behaviour
	{
		public string CurrentState;
		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => CurrentState = stateName;
	}

	// Nothing reads a particle system's state.
	public class ParticleSystem : Component
	{
		public void Play() { }
		public void Stop() { }
	}

	// No clip length: a source plays until Stop. playCount (stand-in) counts Play.
	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip;
		public bool mute;
		public float volume = 1f;
		public int playCount;
		public bool isPlaying => playing;
		public void Play() { playing = true; playCount++; }
		public void Stop() => playing = false;
	}

	public class Camera : Behaviour
	{
		static Camera fallback;
		internal static void ResetDefault() => fallback = null;

		// The first active, enabled camera tagged "MainCamera", else a default one outside the scene.
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.Live)
					if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled)
						return c;
				return fallback ??= new GameObject("Main Camera", false).AddComponent<Camera>();
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, p.z);
		public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(p.x + Screen.width / 2f, p.y + Screen.height / 2f, p.z);
	}

	// Blank assets.
	public class AudioClip : Object { public AudioClip(string name = null) { this.name = name ?? ""; } }
	public class Sprite : Object { public Sprite(string name = null) { this.name = name ?? ""; } }

	// Inspector attribute: a marker only.
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
}
