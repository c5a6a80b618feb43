using UnityEngine;

/// <summary>
/// A drawer that slides in and out by its anchor's pixel offset; it starts out. Callers compare
/// the anchor's offset with positionOffSetIn to know whether it is open.
/// </summary>
public class DrawerAnimationWidget : MonoBehaviour
{
	public Vector2 positionOffSetIn = new Vector2(0, 0);
	public Vector2 positionOffSetOut = new Vector2(0, -600);

	void Awake()
	{
		Out();
	}

	public void In()
	{
		Anchor.pixelOffset = positionOffSetIn;
	}

	public void Out()
	{
		Anchor.pixelOffset = positionOffSetOut;
	}

	/// <summary>Its own anchor, else the first one below it (the avatar drawer's is on its content).</summary>
	private UIAnchor Anchor
	{
		get { return GetComponentInChildren<UIAnchor>(); }
	}
}
