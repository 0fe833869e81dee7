// Stand-in for the Unity engine: Transform and RectTransform, a plain 2D mapping
// (world position = parent's world position + local position; parent scale ignored, no rotation).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal readonly List<Transform> _children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			get => _parent == null ? localPosition : _parent.position + localPosition;
			set => localPosition = _parent == null ? value : value - _parent.position;
		}
		public Quaternion rotation => default;

		public Transform parent => _parent;
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, _parent))
				return;
			for (Transform a = p; a != null; a = a._parent)
				if (ReferenceEquals(a, this))
					return;
			Vector3 wp = position;
			bool was = gameObject.activeInHierarchy;
			_parent?._children.Remove(this);
			_parent = p;
			p?._children.Add(this);
			if (worldPositionStays)
				position = wp;
			if (was != gameObject.activeInHierarchy)
				Engine.ActiveChanged(gameObject, !was);
		}

		internal Transform root
		{
			get
			{
				Transform t = this;
				while (t._parent != null)
					t = t._parent;
				return t;
			}
		}
		public int childCount => _children.Count;
		public Transform GetChild(int index) => _children[index];

		// A child by name, or a path "a/b" of children; inactive children included.
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t._children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null)
					return null;
			}
			return t;
		}
		public IEnumerator GetEnumerator() => _children.ToArray().GetEnumerator();
	}

	// Every object's transform is one, so any object answers GetComponent<RectTransform>().
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get => new Vector2(localPosition.x, localPosition.y);
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
	}
}
