// Stand-in-only: what the player would see and tap, for the host (play/) and the tests: every
// active label's text and every clickable object (one with a click delegate), by name path. An
// object is on the screen when its position (its and its parents' local positions, and the pixel
// offsets by which their anchors place them) is within it. Objects that share a path are told apart
// by a number after the path of the second and later ("path#2").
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
			UIAnchor anchor = t.GetComponent<UIAnchor>();
			if (anchor != null)
			{
				x += anchor.pixelOffset.x;
				y += anchor.pixelOffset.y;
			}
		}
		return go.activeInHierarchy && Mathf.Abs(x) <= Screen.width / 2 && Mathf.Abs(y) <= Screen.height / 2;
	}

	public static bool IsClickable(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		Collider collider = go.GetComponent<Collider>();
		return OnScreen(go) && listener != null && listener.onClick != null && (collider == null || collider.enabled);
	}

	/// <summary>The objects on the screen, each with its path, numbered from the second of a path on.</summary>
	private static List<KeyValuePair<GameObject, string>> OnScreenPaths()
	{
		List<KeyValuePair<GameObject, string>> list = new List<KeyValuePair<GameObject, string>>();
		Dictionary<string, int> seen = new Dictionary<string, int>();
		foreach (GameObject go in Engine.AllObjects())
		{
			if (!OnScreen(go))
				continue;
			string path = PathOf(go);
			int count;
			seen.TryGetValue(path, out count);
			seen[path] = ++count;
			list.Add(new KeyValuePair<GameObject, string>(go, count == 1 ? path : path + "#" + count));
		}
		return list;
	}

	/// <summary>One line a label ("path: text"), a sprite ("path &lt;sprite&gt;") or a clickable object ("[path]").</summary>
	public static List<string> Describe()
	{
		List<string> lines = new List<string>();
		foreach (KeyValuePair<GameObject, string> pair in OnScreenPaths())
		{
			GameObject go = pair.Key;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && !string.IsNullOrEmpty(label.text))
				lines.Add(pair.Value + ": " + label.text);
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName))
				lines.Add(pair.Value + " <" + sprite.spriteName + ">");
			if (IsClickable(go))
				lines.Add("[" + pair.Value + "]");
		}
		return lines;
	}

	/// <summary>The clickable object on top (the last drawn) whose listed path is, or ends with, the name given.</summary>
	public static GameObject Find(string target)
	{
		GameObject found = null;
		foreach (KeyValuePair<GameObject, string> pair in OnScreenPaths())
		{
			if (IsClickable(pair.Key) && (pair.Value == target || pair.Value.EndsWith("/" + target)))
				found = pair.Key;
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
