/*
 * Shows a loading message with a spinning icon. Like the other dialog views, it turns off scaling
 * when time is slowed.
 */
using UnityEngine;

public class DialogLoadingView : AbstractView {
	private CommonController commonController;
	
	public GameObject panMain;
	public UILabel content;
	public UISprite iconLoading;

	private bool scaleAble = true;

	public void Init(CommonController commonController, string msg)
	{
		this.commonController = commonController;
		this.content.text = msg;

		if (Time.timeScale < 1) {
			DisableScale();
		}
	}

	// Use this for initialization
	void Start () {
	
	}

	public void DisableScale()
	{
		panMain.GetComponent<SwitchScaleWidget> ().scaleAble = false;
		scaleAble = false;
	}

	/// <summary>
	/// Turns the icon 1 degree per physics step, so its speed follows the fixed timestep rather
	/// than frame rate: at a 0.02 s step that is 50 degrees per second.
	/// </summary>
	void FixedUpdate()
	{
		iconLoading.gameObject.transform.Rotate (0, 0, -1);
	}

	/// <summary>
	/// Scale-out plus a 0.2 s fade; nothing in the controller's Close calls it.
	/// </summary>
	public void MoveOut()
	{
		
		panMain.GetComponent<SwitchScaleWidget>().Out();
		
		TweenAlpha tweenAlpha = gameObject.AddComponent<TweenAlpha>();
		tweenAlpha.from = 1;
		tweenAlpha.to = 0;
		tweenAlpha.duration = 0.2f;
		tweenAlpha.method = UITweener.Method.EaseOut;
	}
	
	public CommonController CommonController
	{
		get
		{
			return this.commonController;
		}
	}

	public bool ScaleAble
	{
		get
		{
			return this.scaleAble;
		}
	}
}
