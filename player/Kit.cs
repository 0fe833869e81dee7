// Scene-building helpers for the player, which plays Unity's part: they make the objects a
// Unity scene would hold, with blank placeholders for art and clips.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Kit
{
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	public static Image Img(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
	{
		Image image = Obj(name, parent, x, y, active).AddComponent<Image>();
		image.sprite = new Sprite(name);
		return image;
	}

	public static Text Txt(string name, GameObject parent, string text = "", float x = 0, float y = 0)
	{
		Text label = Obj(name, parent, x, y).AddComponent<Text>();
		label.text = text;
		return label;
	}

	public static Button Btn(string name, GameObject parent, UnityAction onClick, float x = 0, float y = 0, bool active = true)
	{
		Button button = Img(name, parent, x, y, active).gameObject.AddComponent<Button>();
		if (onClick != null)
			button.onClick.AddListener(onClick);
		return button;
	}

	// An object the finger can touch or an item can be dropped on: an image with a trigger collider.
	public static GameObject Box(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = Img(name, parent, x, y, active).gameObject;
		go.AddComponent<BoxCollider2D>().isTrigger = true;
		return go;
	}

	public static T With<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	public static AudioSource Sound(string name, GameObject parent)
	{
		AudioSource source = Obj(name, parent).AddComponent<AudioSource>();
		source.clip = new AudioClip(name);
		return source;
	}
}
