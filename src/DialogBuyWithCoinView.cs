/*
 * Shows the player's coins, the coins a product needs, and a suggested pack to buy. The controller
 * sets delConfirm and delCancel in Awake. InitDialog stores the caller's callbacks as the
 * Additional pair. Start binds the buttons to the controller's handlers, which then run the
 * Additional ones.
 */
using UnityEngine;

public class DialogBuyWithCoinView : AbstractView {
	private CommonController commonController;

	public UITexture mask;
	public GameObject panMain;

	public UILabel title;
	public UILabel titleCurrentCoin;
	public UILabel labelCurrentCoin;
	public UILabel titleLackCoin;
	public UILabel labelLackCoin;
	public UILabel titleSuggestCoin;
	public UILabel labelSuggestCoin;


	public LabelButtonWidget btnConfirm;
	public LabelButtonWidget btnCancel;

	public UIEventListener.VoidDelegate delConfirm;
	public UIEventListener.VoidDelegate delCancel;
	public UIEventListener.VoidDelegate delConfirmAdditional;
	public UIEventListener.VoidDelegate delCancelAdditional;

	private bool scaleAble = true;

	public void InitDialog(CommonController commonController, string title, int productCoins, ShopInfo suggest,
	                       UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel, int confirmStr)
	{
		this.commonController = commonController;
		this.delConfirmAdditional = delConfirm;
		this.delCancelAdditional = delCancel;
		
		this.title.text = title;

		btnCancel.SetLabel(516);
		btnConfirm.SetLabel(confirmStr);

		titleCurrentCoin.text = i18n.GetString (513);
		titleLackCoin.text = i18n.GetString (514);
		titleSuggestCoin.text = i18n.GetString (515);
		labelCurrentCoin.text = string.Format (i18n.GetString (519), GameSettings.CountCoin);
		// The shortfall is productCoins minus current coins: a 500-coin product with 120 owned
		// shows 380. With enough coins it goes negative.
		labelLackCoin.text = string.Format (i18n.GetString (520), productCoins, productCoins-GameSettings.CountCoin);
		// PharseCurrency is in fen: 600 shows as 6, and 650 as 6.5.
		string suggestMsg = string.Format (i18n.GetString (521), suggest.PharseCurrency / 100f, suggest.GoodAmountOrId);
		labelSuggestCoin.text = suggestMsg;


		// When the game is slowed or paused, scaling is turned off. Because Invoke delays use
		// scaled time, the controller then closes at once instead of waiting.
		if (Time.timeScale < 1) {
			DisableScale();
		}
	}

	/// <summary>
	/// Turns off both the panel's scale animation and the flag the controller reads in Close.
	/// </summary>
	public void DisableScale()
	{
		panMain.GetComponent<SwitchScaleWidget> ().scaleAble = false;
		scaleAble = false;
	}

	/// <summary>
	/// Runs on the first frame after InitDialog, binding the delegates the controller set in Awake.
	/// </summary>
	void Start()
	{
		btnConfirm.SetDelegate (delConfirm);
		btnCancel.SetDelegate (delCancel);
	}
	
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
