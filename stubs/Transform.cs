// Stand-in for the Unity engine: Transform and RectTransform, a plain 2D mapping
// (world position = parent's world position + local position; parent scale and rotation ignored).
using System;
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
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			get => _parent == null ? localPosition : _parent.position + localPosition;
			set => localPosition = _parent == null ? value : value - _parent.position;
		}
		public Quaternion rotation
		{
			get => _parent == null ? localRotation : _parent.rotation * localRotation;
			set => localRotation = _parent == null ? value : Quaternion.Euler(value.eulerAngles - _parent.rotation.eulerAngles);
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

		public Transform parent { get => _parent; set => SetParent(value); }
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, _parent))
				return;
			for (Transform a = p; a != null; a = a._parent)
				if (ReferenceEquals(a, this))
					return;
			Vector3 wp = position;
			Quaternion wr = rotation;
			bool was = gameObject.activeInHierarchy;
			_parent?._children.Remove(this);
			_parent = p;
			p?._children.Add(this);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
			}
			if (was != gameObject.activeInHierarchy)
				Engine.ActiveChanged(gameObject, !was);
		}

		public Transform root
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

		List<Transform> Siblings => _parent != null ? _parent._children : Engine.Live.Where(g => g.transform._parent == null).Select(g => g.transform).ToList();
		public int GetSiblingIndex() => Siblings.IndexOf(this);
		public void SetSiblingIndex(int index)
		{
			if (_parent == null)
				return;
			_parent._children.Remove(this);
			_parent._children.Insert(Math.Clamp(index, 0, _parent._children.Count), this);
		}
		public void SetAsFirstSibling() => SetSiblingIndex(0);
		public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
		public void Translate(Vector3 translation) => position += translation;
	}

	// Every object's transform is one, so any object answers GetComponent<RectTransform>().
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get => new Vector2(localPosition.x, localPosition.y);
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
	}
}
