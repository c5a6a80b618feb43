using UnityEngine;

/// <summary>
/// A panel moved on and off the screen.
/// </summary>
public class SwitchWidget : MonoBehaviour
{
	public Vector3 Pos
	{
		set { transform.localPosition = value; }
	}
}
