using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of every screen and dialog controller. The controllers share one view stack: the back key
/// goes to the controller on top.
/// </summary>
public class AbstractController : MonoBehaviour
{
	private static readonly List<AbstractController> views = new List<AbstractController>();
	private static int backFrame = -1;

	private bool retained;

	public void PushView(AbstractController controller)
	{
		views.Remove(controller);
		views.Add(controller);
	}

	public void Remove()
	{
		views.Remove(this);
		Destroy(gameObject);
	}

	/// <summary>A retained controller leaves the stack only through its own Close or Remove.</summary>
	public void Retain()
	{
		retained = true;
	}

	/// <summary>Removes every controller but the retained ones, before another view is opened.</summary>
	public static void ClearViews()
	{
		foreach (AbstractController controller in views.ToArray())
			if (controller != null && !controller.retained)
				controller.Remove();
	}

	private static AbstractController TopView
	{
		get
		{
			views.RemoveAll(c => c == null);
			return views.Count > 0 ? views[views.Count - 1] : null;
		}
	}

	public virtual void Back(GameObject button)
	{
	}

	/// <summary>The first controller updated in a frame hands the back key to the top one.</summary>
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && backFrame != Time.frameCount)
		{
			backFrame = Time.frameCount;
			AbstractController top = TopView;
			if (top != null)
				top.Back(null);
		}
	}

	protected void DisableLevelView()
	{
		LevelView levelView = FindObjectOfType<LevelView>();
		if (levelView != null)
			levelView.IsMoveable = false;
	}

	protected void EnableLevelView()
	{
		LevelView levelView = FindObjectOfType<LevelView>();
		if (levelView != null)
			levelView.IsMoveable = true;
	}

	protected void DisableCarView()
	{
		CarView carView = FindObjectOfType<CarView>();
		if (carView != null)
			carView.IsMoveable = false;
	}

	protected void EnableCarView()
	{
		CarView carView = FindObjectOfType<CarView>();
		if (carView != null)
			carView.IsMoveable = true;
	}
}
