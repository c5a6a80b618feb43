using UnityEngine;

/// <summary>
/// Base of the widgets: shown and hidden by activating their object.
/// </summary>
public class AbstractWidget : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Show()
	{
		gameObject.SetActive(true);
	}

	public virtual void Hide()
	{
		gameObject.SetActive(false);
	}
}
