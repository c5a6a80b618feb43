// Stand-in-only: what the player would see and tap, for the host (play/) and the tests: every
// active label's text and every clickable object (one with a click delegate), by name path. An
// object is on the screen when its position (its and its parents' local positions) is within it.
using System.Collections.Generic;
using UnityEngine;

public static class UIScreen
{
	public static string PathOf(GameObject go)
	{
		string path = go.name;
		for (Transform t = go.transform.parent; t != null; t = t.parent)
			path = t.gameObject.name + "/" + path;
		return path;
	}

	public static bool OnScreen(GameObject go)
	{
		float x = 0, y = 0;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			x += t.localPosition.x;
			y += t.localPosition.y;
		}
		return go.activeInHierarchy && Mathf.Abs(x) <= Screen.width / 2 && Mathf.Abs(y) <= Screen.height / 2;
	}

	public static bool IsClickable(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		Collider collider = go.GetComponent<Collider>();
		return OnScreen(go) && listener != null && listener.onClick != null && (collider == null || collider.enabled);
	}

	/// <summary>One line a label ("path: text"), a sprite ("path &lt;sprite&gt;") or a clickable object ("[path]").</summary>
	public static List<string> Describe()
	{
		List<string> lines = new List<string>();
		foreach (GameObject go in Engine.AllObjects())
		{
			if (!OnScreen(go))
				continue;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && !string.IsNullOrEmpty(label.text))
				lines.Add(PathOf(go) + ": " + label.text);
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName))
				lines.Add(PathOf(go) + " <" + sprite.spriteName + ">");
			if (IsClickable(go))
				lines.Add("[" + PathOf(go) + "]");
		}
		return lines;
	}

	/// <summary>The clickable object on top (the last drawn) whose path is, or ends with, the name given.</summary>
	public static GameObject Find(string target)
	{
		GameObject found = null;
		foreach (GameObject go in Engine.AllObjects())
		{
			string path = PathOf(go);
			if (IsClickable(go) && (path == target || path.EndsWith("/" + target)))
				found = go;
		}
		return found;
	}

	public static bool Click(string target)
	{
		GameObject go = Find(target);
		if (go == null)
			return false;
		go.GetComponent<UIEventListener>().onClick(go);
		return true;
	}
}
