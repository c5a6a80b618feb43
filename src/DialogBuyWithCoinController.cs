/*
 * Binds the buy dialog's buttons to Confirm and Cancel on Awake. Each runs the caller's callback,
 * if set, and then closes. Closing fades out for 0.2 s before Remove unless scaling is disabled.
 * Back acts as Cancel.
 */
using UnityEngine;

public class DialogBuyWithCoinController : AbstractController
{
	private DialogBuyWithCoinView dialogBuyWithCoinView;

	void Awake()
	{
		dialogBuyWithCoinView = GetComponent<DialogBuyWithCoinView> ();
		dialogBuyWithCoinView.delConfirm = Confirm;
		dialogBuyWithCoinView.delCancel = Cancel;
		
		DisableLevelView ();
	}
	
	private void Confirm(GameObject button)
	{

		if(null != dialogBuyWithCoinView.delConfirmAdditional)
		{
			dialogBuyWithCoinView.delConfirmAdditional(button);
		}

		Close ();
	}
	
	private void Cancel(GameObject button)
	{

		if(null != dialogBuyWithCoinView.delCancelAdditional)
		{
			dialogBuyWithCoinView.delCancelAdditional(button);
		}

		Close ();
	}
	
	private void Close()
	{
		if (dialogBuyWithCoinView.ScaleAble) {
			dialogBuyWithCoinView.MoveOut ();
			// The delay matches the 0.2 s fade started by MoveOut.
			Invoke ("CloseInvoke", 0.2f);
		} else {
			CloseInvoke();
		}
	}
	
	protected void CloseInvoke(){

		Remove ();

	}
	
	public override void Back (GameObject button)
	{
		Cancel(button);
	}
}
