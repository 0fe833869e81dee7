// Stand-in for the Unity engine: GameObject (name, tag, active state, components, messages, Find).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _activeSelf = true, _keep;
		readonly Transform _transform;

		public GameObject(string name) : this(name, true) { }

		// inScene false: an object kept outside the scene (the default camera, the event system).
		internal GameObject(string name, bool inScene)
		{
			this.name = name ?? "";
			_transform = new RectTransform { _go = this };
			_components.Add(_transform);
			if (inScene)
				Engine.objects.Add(this);
		}

		public Transform transform => _transform;
		public string tag { get; set; } = "Untagged";
		public bool activeSelf => _activeSelf;
		public bool activeInHierarchy => !_destroyed && _activeSelf && (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value == _activeSelf || _destroyed)
				return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			if (was != activeInHierarchy)
				Engine.ActiveChanged(this, !was);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in _components)
				if (c is T t)
					return t;
			return default;
		}

		// Depth first, this object first; objects inactive in hierarchy only with includeInactive.
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			void Walk(GameObject g)
			{
				if (includeInactive || g.activeInHierarchy)
					found.AddRange(g._components.OfType<T>());
				foreach (Transform child in g._transform._children)
					Walk(child.gameObject);
			}
			Walk(this);
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			c._go = this;
			_components.Add(c);
			if (activeInHierarchy)
				Engine.Wake(c);
			return c;
		}

		// Calls the method on every script of this object that has it (public or not).
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in _components.ToArray())
				if (c is MonoBehaviour mb && Engine.Message(mb, methodName, value, true))
					received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError($"SendMessage {methodName} has no receiver!");
		}

		// Active objects only; "A/B" is a path from a root object.
		public static GameObject Find(string name)
		{
			if (!name.Contains('/'))
				return Engine.Live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject g in Engine.Live)
			{
				if (g._transform._parent != null || g.name != first || !g.activeInHierarchy)
					continue;
				Transform t = slash < 0 ? g._transform : g._transform.Find(path.Substring(slash + 1));
				if (t != null && t.gameObject.activeInHierarchy)
					return t.gameObject;
			}
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}
}
