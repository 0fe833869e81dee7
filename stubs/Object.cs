// Stand-in for the Unity engine: the base Object (destroyed objects compare equal to null),
// Destroy, DontDestroyOnLoad, FindObjectOfType and Instantiate (a copy of a whole hierarchy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		int _id = ++lastId;
		string _name = "";
		internal bool _destroyed;

		public virtual string name { get => _name; set => _name = value; }
		internal int Id => _id;
		public override string ToString() => $"{name} ({GetType().FullName})";
		public override bool Equals(object other) => other is Object o ? this == o : other == null && _destroyed;
		public override int GetHashCode() => _id;

		static bool Dead(Object o) => o is null || o._destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);

		// Keeps the root of the given object (or of the component's object) across scene loads.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (!Dead(go))
				go.transform.root.gameObject._keep = true;
		}

		// The first active one, in creation order.
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in Engine.Live)
			{
				if (!g.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(g))
					return g;
				Component found = g._components.FirstOrDefault(type.IsInstanceOfType);
				if (found is not null)
					return found;
			}
			return null;
		}

		// The rotation is ignored: rotations aren't modelled (see Quaternion).
		public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, position);

		static Object Clone(Object original, Vector3? position)
		{
			if (Dead(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src is null)
			{
				var copy = (Object)original.MemberwiseClone();
				copy._id = ++lastId;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			// A template under an inactive parent stands for a prefab: a root copy, active.
			bool prefab = src.transform._parent != null && !src.transform._parent.gameObject.activeInHierarchy;
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(Component from, Component to)>();
			GameObject root;
			Engine.holdWake++;
			try
			{
				root = CopyTree(src, null, map, pairs);
				root.name = src.name + "(Clone)";
				// Unity's copy keeps the original's activeSelf and world position. Here, a
				// template under an inactive parent is copied as active, and its root stays at the
				// template's local position.
				if (prefab)
					root._activeSelf = true;
				// Every instance field is copied here, public or private. Unity's Instantiate
				// copies only serialized fields, so there private non-serialized state starts at
				// its initial value.
				foreach (var (from, to) in pairs)
					for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue(to, Remap(f.GetValue(from), map));
				Transform rt = root.transform;
				if (position.HasValue)
					rt.position = position.Value;
				else if (!prefab)
					rt.position = src.transform.position;
			}
			finally { Engine.holdWake--; }
			Engine.WakeList(pairs.Select(p => p.to));
			return original is GameObject ? root : map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var go = new GameObject(src.name) { tag = src.tag, _activeSelf = src._activeSelf };
			Transform t = go.transform, s = src.transform;
			map[src] = go;
			map[s] = t;
			t.localPosition = s.localPosition;
			t.localScale = s.localScale;
			if (parent != null)
			{
				t._parent = parent;
				parent._children.Add(t);
			}
			foreach (Component c in src._components)
			{
				if (c is Transform)
					continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n._go = go;
				go._components.Add(n);
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (Transform child in s._children.ToArray())
				CopyTree(child.gameObject, t, map, pairs);
			return go;
		}

		// References into the copied hierarchy lead to the copy; arrays and lists are new.
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object m) ? m : o;
				case string: return v;
				case UnityEvent e: return e.Copy(x => Remap(x, map));
				case Array a when a.Rank == 1:
					Array arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++)
						arr.SetValue(Remap(a.GetValue(i), map), i);
					return arr;
			}
			Type type = v.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (object x in (IList)v)
					list.Add(Remap(x, map));
				return list;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
				return Activator.CreateInstance(type, v);
			return v;
		}
	}
}
