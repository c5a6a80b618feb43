using UnityEngine;

/// <summary>
/// A button that is only an image.
/// </summary>
public class ImageButtonWidget : AbstractWidget
{
	public void SetDelegate(UIEventListener.VoidDelegate del)
	{
		UIEventListener.Get(gameObject).onClick = del;
	}
}
