/*
 * Holds the common dialog's widgets and its two layers of callbacks. The controller fills
 * delConfirm, delCancel and delClose in Awake. InitDialog or InitAlert stores the caller's
 * callbacks in the Additional fields, and Start binds the buttons. When time is scaled below 1, it
 * switches off the scale animation so closing does not wait on scaled time.
 */
using UnityEngine;

public class DialogCommonView : AbstractView {
	private CommonController commonController;

	public UITexture mask;
	public GameObject panMain;
	public UILabel title;
	public UILabel content;
	public LabelButtonWidget btnConfirm;
	public LabelButtonWidget btnCancel;
	public ImageButtonWidget btnClose;
	
	public UIEventListener.VoidDelegate delConfirm;
	public UIEventListener.VoidDelegate delCancel;
	public UIEventListener.VoidDelegate delClose;
	public UIEventListener.VoidDelegate delConfirmAdditional;
	public UIEventListener.VoidDelegate delCancelAdditional;

	private bool scaleAble = true;

	/// <summary>
	/// This overload leaves the title as the prefab set it.
	/// </summary>
	public void InitDialog(CommonController commonController, string msg,
	                       UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
	{
		this.commonController = commonController;
		this.content.text = msg;
		
		this.delConfirmAdditional = delConfirm;
		this.delCancelAdditional = delCancel;

		if (Time.timeScale < 1) {
			DisableScale();
		}
	}

	public void InitDialog(CommonController commonController, string title, string msg,
	                       UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
	{
		this.commonController = commonController;
		this.content.text = msg;
		this.title.text = title;
		
		this.delConfirmAdditional = delConfirm;
		this.delCancelAdditional = delCancel;

		if (Time.timeScale < 1) {
			DisableScale();
		}
	}

	/// <summary>
	/// Builds a one-button alert on top of the message-only InitDialog: cancel is hidden and
	/// confirm is moved to x 0, keeping its y and z, so it sits centred.
	/// </summary>
	public void InitAlert(CommonController commonController, string title, string msg,
	                            UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
	{
		InitDialog (commonController, msg, delConfirm, delCancel);

		btnCancel.Hide ();

		this.title.text = title;

		Vector3 position = btnConfirm.transform.localPosition;

		btnConfirm.transform.localPosition = new Vector3(0, position.y, position.z);
	}

	public void DisableScale()
	{
		panMain.GetComponent<SwitchScaleWidget> ().scaleAble = false;
		scaleAble = false;
	}

	/// <summary>
	/// delClose comes from the controller and runs Cancel, so the close button acts like cancel.
	/// </summary>
	void Start(){
		btnConfirm.SetDelegate (delConfirm);
		btnCancel.SetDelegate (delCancel);
		btnClose.SetDelegate(delClose);
	}
	
	/// <summary>
	/// Starts panMain's scale-out and adds a new 0.2 s fade to alpha 0; the controller removes the
	/// dialog after the same delay.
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
