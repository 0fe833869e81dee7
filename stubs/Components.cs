// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour (coroutines, Invoke),
// yield instructions, the engine's own components, blank assets and the inspector attributes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject _go;
		internal bool _awoken, _started;

		public GameObject gameObject => _go;
		public Transform transform => _go.transform;
		public override string name { get => _go.name; set => _go.name = value; }
		public string tag { get => _go.tag; set => _go.tag = value; }
		public bool CompareTag(string tag) => _go.CompareTag(tag);
		public T GetComponent<T>() => _go.GetComponent<T>();
		public Component GetComponent(Type type) => _go.GetComponent(type);
		public T[] GetComponents<T>() => _go.GetComponents<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => _go.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => _go.GetComponentsInChildren<T>(includeInactive);
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => _go.SendMessage(methodName, value, options);
		public void SendMessage(string methodName, SendMessageOptions options) => _go.SendMessage(methodName, options);
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get => _enabled;
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				if (_awoken && !_destroyed && gameObject.activeInHierarchy && this is MonoBehaviour mb)
					Engine.Message(mb, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled => _enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
		public void StopCoroutine(Coroutine routine) => Engine.StopRoutines(c => c == routine);
		public void StopCoroutine(IEnumerator routine) => Engine.StopRoutines(c => ReferenceEquals(c.owner, this) && c.routine == routine);
		public void StopAllCoroutines() => Engine.StopRoutines(c => ReferenceEquals(c.owner, this));
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.now + time));
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this));
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName);
		public static void print(object message) => Debug.Log(message);
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitUntil
	{
		internal readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
	}
	// A running coroutine; yielding it waits until it has finished.
	public sealed class Coroutine : YieldInstruction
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
	public class CircleCollider2D : Collider2D { public float radius = 50f; }
	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 velocity;
	}

	public class Animator : Behaviour
	{
		public string CurrentState;
		public float speed = 1f;
		public Dictionary<string, object> Parameters = new Dictionary<string, object>();
		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => CurrentState = stateName;
		public void SetTrigger(string name) => Parameters[name] = true;
		public void SetBool(string name, bool value) => Parameters[name] = value;
		public void SetInteger(string name, int value) => Parameters[name] = value;
		public void SetFloat(string name, float value) => Parameters[name] = value;
		public bool GetBool(string name) => Parameters.TryGetValue(name, out object v) && v is bool b && b;
		public int GetInteger(string name) => Parameters.TryGetValue(name, out object v) && v is int i ? i : 0;
		public float GetFloat(string name) => Parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
	}

	public class ParticleSystem : Component
	{
		bool playing;
		public bool isPlaying => playing;
		public void Play() => playing = true;
		public void Stop() => playing = false;
		public void Clear() { }
	}

	// No clip length: a source plays until Stop. playCount (stand-in) counts Play and PlayOneShot.
	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip;
		public bool mute, loop;
		public float volume = 1f, pitch = 1f;
		public int playCount;
		public bool isPlaying => playing;
		public void Play() { playing = true; playCount++; }
		public void Stop() => playing = false;
		public void Pause() => playing = false;
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => playCount++;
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
	public class Texture2D : Object { public Texture2D(string name = null) { this.name = name ?? ""; } }
	public class Material : Object { public Material(string name = null) { this.name = name ?? ""; } }
	public class Font : Object { public Font(string name = null) { this.name = name ?? ""; } }

	// Inspector attributes: markers only.
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height = 8) { } }
	// AddComponent adds the required components first, as Unity does.
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent, Type requiredComponent2 = null, Type requiredComponent3 = null)
		{
			m_Type0 = requiredComponent;
			m_Type1 = requiredComponent2;
			m_Type2 = requiredComponent3;
		}
	}
}
