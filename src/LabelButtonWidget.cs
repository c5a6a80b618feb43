using UnityEngine;

/// <summary>
/// A button with a text label and a foreground image.
/// </summary>
public class LabelButtonWidget : AbstractWidget
{
	public UILabel label;
	public UISprite fg;

	public void SetDelegate(UIEventListener.VoidDelegate del)
	{
		UIEventListener.Get(gameObject).onClick = del;
	}

	public void SetLabel(int stringId)
	{
		SetLabel(i18n.GetString(stringId));
	}

	public void SetLabel(string text)
	{
		label.text = text;
	}

	public void SetFGImg(string spriteName)
	{
		fg.spriteName = spriteName;
	}
}
