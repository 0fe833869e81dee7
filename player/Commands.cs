// The player's commands: what a person does on the touch screen, and the renderer's stand-in
// (screen). The trigger and mouse messages are sent here, as Unity's physics and input would.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// touched is the object the last touch hit. Release sends it OnMouseUp and clears it, and each
/// touch sets it again, so a release with no touch before it sends nothing.
/// </summary>
public static class Commands
{
	static GameObject touched;

	// Runs one command line; false when the player should stop.
	public static bool Run(string line)
	{
		// Splitting drops repeated spaces. A blank line leaves no words, returns true and keeps
		// the player running without stepping a frame.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		switch (words[0])
		{
			case "wait":
				// The parsed number goes straight to Engine.Run, so "wait 2.5" passes 2.5.
				Engine.Run(Number(words[1]));
				break;
			case "press":
				Press(words[1]);
				break;
			case "drag":
				Drag(words[1], words[2]);
				break;
			case "touch":
				Touch(new Vector3(Number(words[1]), Number(words[2]), 0));
				break;
			case "release":
				// Release keeps the pointer where the last touch or drag left it and only lifts
				// the button.
				Input.SetMouse(Input.mousePosition, false);
				Mouse(touched, "OnMouseUp");
				touched = null;
				Engine.Step();
				break;
			case "ads":
				// Only the exact word "on" turns ads on; any other word turns them off. The same
				// holds for online below.
				Boot.activity.adsAvailable = words[1] == "on";
				break;
			case "online":
				Boot.activity.online = words[1] == "on";
				break;
			case "screen":
				Console.Write(Screen());
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
		// After any command but quit, the player also stops when the frames it ran made the game
		// ask to quit.
		return !Engine.QuitRequested;
	}

	static float Number(string text)
	{
		// The invariant culture makes "0.5" parse the same on every system locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		// The lookup returns null after reporting, and each caller returns at once when it gets
		// null.
		if (go == null)
			Console.WriteLine("nothing named " + name + " on the screen");
		return go;
	}

	static void Press(string name)
	{
		GameObject go = Find(name);
		if (go == null)
			return;
		Button button = go.GetComponent<Button>();
		// A button that exists but is disabled or not interactable is only reported: nothing is
		// invoked and no frame runs.
		if (button == null || !button.enabled || !button.interactable)
		{
			Console.WriteLine(name + " can't be pressed");
			return;
		}
		// The pressed object is selected before the listeners run, so a listener that reads
		// currentSelectedGameObject sees the pressed button.
		EventSystem.current.currentSelectedGameObject = go;
		button.onClick.Invoke();
		Engine.Step();
	}

	static void Mouse(GameObject go, string message, object argument = null)
	{
		// DontRequireReceiver lets objects without a handler ignore the message, and a null object
		// sends nothing.
		if (go != null)
			go.SendMessage(message, argument, SendMessageOptions.DontRequireReceiver);
	}

	// Finger down on the item, moved onto the target, the trigger between them, finger up.
	static void Drag(string itemName, string targetName)
	{
		GameObject item = Find(itemName);
		GameObject target = Find(targetName);
		if (item == null || target == null)
			return;
		// Both world positions become screen points, because the mouse position lives in screen
		// space.
		Vector3 from = Camera.main.WorldToScreenPoint(item.transform.position);
		Vector3 to = Camera.main.WorldToScreenPoint(target.transform.position);
		// Selection is cleared, as for a tap on no button.
		EventSystem.current.currentSelectedGameObject = null;
		Input.SetMouse(from, true);
		Mouse(item, "OnMouseDown");
		// The finger moves in ten frames, reaching i/10 of the way each time. From (0,0) to
		// (100,50), frame 3 puts it at (30,15), and frame 10 puts it on the target.
		for (int i = 1; i <= 10; i++)
		{
			Input.SetMouse(Vector3.Lerp(from, to, i / 10f), true);
			Engine.Step();
		}
		Collider2D itemCollider = item.GetComponent<Collider2D>();
		Collider2D targetCollider = target.GetComponent<Collider2D>();
		// The trigger goes both ways, as physics would send it, and only if the item is still
		// active after the moving frames and both colliders are present and enabled.
		if (item.activeInHierarchy && itemCollider != null && itemCollider.enabled && targetCollider != null && targetCollider.enabled)
		{
			Mouse(item, "OnTriggerEnter2D", targetCollider);
			Mouse(target, "OnTriggerEnter2D", itemCollider);
		}
		// One frame runs between the trigger and the finger up, so trigger handlers act before
		// OnMouseUp.
		Engine.Step();
		Input.SetMouse(to, false);
		Mouse(item, "OnMouseUp");
		Engine.Step();
	}

	// Finger down on a screen point: a tap on no button clears the selection, and the topmost
	// collider under the finger gets OnMouseDown.
	static void Touch(Vector3 point)
	{
		EventSystem.current.currentSelectedGameObject = null;
		Input.SetMouse(point, true);
		Vector3 world = Camera.main.ScreenToWorldPoint(point);
		touched = null;
		// Each object whose box holds the point replaces the previous match, so the last match in
		// AllObjects order wins. The box is the collider size centred on the object's position:
		// size (100,60) at (0,0) holds (40,-30) but not (60,0).
		foreach (GameObject go in Engine.AllObjects)
		{
			Collider2D collider = go.GetComponent<Collider2D>();
			if (go.activeInHierarchy && collider != null && collider.enabled
				&& Mathf.Abs(world.x - go.transform.position.x) <= collider.size.x / 2
				&& Mathf.Abs(world.y - go.transform.position.y) <= collider.size.y / 2)
				touched = go;
		}
		// With no hit, nothing gets OnMouseDown, but the frame still runs.
		Mouse(touched, "OnMouseDown");
		Engine.Step();
	}

	// The renderer's stand-in: every active object, in its hierarchy, with its position, text,
	// fill and state.
	public static string Screen()
	{
		var text = new System.Text.StringBuilder();
		// Only root objects start a print, and Print walks each root's children, so every object
		// appears once under its parent.
		foreach (GameObject go in Engine.AllObjects)
			if (go.transform.parent == null)
				Print(go.transform, 0, text);
		return text.ToString();
	}

	static void Print(Transform t, int depth, System.Text.StringBuilder text)
	{
		GameObject go = t.gameObject;
		// An object that is inactive itself is skipped together with its whole subtree.
		if (!go.activeSelf)
			return;
		// Positions print with at most one decimal, so -100 gives "-100" and 12.34 gives "12.3".
		Vector2 at = go.GetComponent<RectTransform>().anchoredPosition;
		text.Append(new string(' ', depth * 2)).Append(go.name)
			.Append(" (").Append(at.x.ToString("0.#", CultureInfo.InvariantCulture)).Append(", ")
			.Append(at.y.ToString("0.#", CultureInfo.InvariantCulture)).Append(')');
		Text label = go.GetComponent<Text>();
		if (label != null)
			text.Append(" \"").Append(label.text).Append('"');
		Image image = go.GetComponent<Image>();
		// [hidden] wins over fill. A partly filled enabled image prints two decimals, so 0.333
		// gives "fill=0.33", and a full image prints no fill.
		if (image != null && !image.enabled)
			text.Append(" [hidden]");
		else if (image != null && image.fillAmount < 1)
			text.Append(" fill=").Append(image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
		Button button = go.GetComponent<Button>();
		if (button != null && !button.enabled)
			text.Append(" [disabled]");
		AudioSource source = go.GetComponent<AudioSource>();
		// A source can be both playing and muted, and then both marks print.
		if (source != null && source.isPlaying)
			text.Append(" [playing]");
		if (source != null && source.mute)
			text.Append(" [muted]");
		text.AppendLine();
		foreach (Transform child in t)
			Print(child, depth + 1, text);
	}
}
