/*
 * Shows the message as a label on a new object under the parent, or under the PanelRoot-tagged
 * object if none is given, and destroys that object after DURATION.
 */
using UnityEngine;

/// <summary>
/// A short message that shows for two seconds.
/// </summary>
public static class ToastWidget
{
	private const float DURATION = 2f;

	public static void Toast(string msg)
	{
		Toast(null, msg);
	}

	public static void Toast(GameObject parent, string msg)
	{
		if (parent == null)
			parent = GameObject.FindGameObjectWithTag("PanelRoot");
		GameObject go = new GameObject("toast");
		if (parent != null)
			go.transform.parent = parent.transform;
		go.AddComponent<UILabel>().text = msg;
		Object.Destroy(go, DURATION);
	}
}
