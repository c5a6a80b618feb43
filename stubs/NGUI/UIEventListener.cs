// Stand-in for NGUI's UIEventListener: the click delegate of an object; the host's and the tests'
// clicks call it (UIScreen.Click).
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void IntDelegate(GameObject go, int value);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}
