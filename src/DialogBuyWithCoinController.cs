using UnityEngine;

public class DialogBuyWithCoinController : AbstractController
{
	private DialogBuyWithCoinView dialogCommonView;

	void Awake()
	{
		dialogCommonView = GetComponent<DialogBuyWithCoinView> ();
		dialogCommonView.delConfirm = Confirm;
		dialogCommonView.delCancel = Cancel;
		
		DisableLevelView ();
	}
	
	/// <summary>
	/// The caller's confirm handler runs before the dialog starts to close.
	/// </summary>
	private void Confirm(GameObject button)
	{

		if(null != dialogCommonView.delConfirmAdditional)
		{
			dialogCommonView.delConfirmAdditional(button);
		}

		Close ();
	}
	
	private void Cancel(GameObject button)
	{

		if(null != dialogCommonView.delCancelAdditional)
		{
			dialogCommonView.delCancelAdditional(button);
		}

		Close ();
	}
	
	private void Close()
	{
		// With scaling on, removal waits 0.2 s so the fade-out can play; otherwise it is removed
		// at once.
		if (dialogCommonView.ScaleAble) {
			dialogCommonView.MoveOut ();
			Invoke ("CloseInvoke", 0.2f);
		} else {
			CloseInvoke();
		}
	}
	
	protected void CloseInvoke(){

		Remove ();

	}
	
	/// <summary>
	/// Back behaves as Cancel, so the cancel callback still fires.
	/// </summary>
	public override void Back (GameObject button)
	{
		Cancel(button);
	}
}
