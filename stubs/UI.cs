// Stand-in for the Unity engine: UnityEngine.Events (UnityAction, UnityEvent), the UI components
// (Image, Text, Button, ScrollRect) and EventSystem.current.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void Invoke()
		{
			foreach (UnityAction call in calls.ToArray())
				call();
		}

		// For Instantiate: the copy's listeners on objects of the copied hierarchy call the copies.
		internal UnityEvent Copy(Func<object, object> remap)
		{
			var copy = (UnityEvent)Activator.CreateInstance(GetType(), true);
			foreach (UnityAction call in calls)
				copy.calls.Add(call.Target is Object o && remap(o) is Object to && !ReferenceEquals(o, to)
					? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), to, call.Method)
					: call);
			return copy;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1f;
		public Sprite sprite { get; set; }
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
	}

	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent { }
		public bool interactable { get; set; } = true;
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class ScrollRect : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	// A built-in instance outside the scene; Engine.Reset makes a new one.
	public class EventSystem : Behaviour
	{
		static EventSystem instance;
		public static EventSystem current
		{
			get => instance ??= new GameObject("EventSystem", false).AddComponent<EventSystem>();
			set => instance = value;
		}
		public GameObject currentSelectedGameObject { get; set; }
	}
}
