using UnityEngine;

/// <summary>
/// A dialog panel that scales away when it goes out, unless scaling is turned off.
/// </summary>
public class SwitchScaleWidget : MonoBehaviour
{
	public bool scaleAble = true;

	public void Out()
	{
		if (scaleAble)
			transform.localScale = Vector3.zero;
	}
}
