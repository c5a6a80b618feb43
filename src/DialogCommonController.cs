/*
 * Routes the common dialog's buttons. Close and Back both run Cancel. Confirm and Cancel each call
 * the caller's callback, if set, re-enable the level view that Awake disabled, and then close.
 * Closing fades for 0.2 s before Remove, or removes at once when scaling is off.
 */
using UnityEngine;

public class DialogCommonController : AbstractController
{
	private DialogCommonView dialogCommonView;


	void Awake()
	{
		dialogCommonView = GetComponent<DialogCommonView> ();
		dialogCommonView.delConfirm = Confirm;
		dialogCommonView.delCancel = Cancel;
		dialogCommonView.delClose = Cancel;

		DisableLevelView ();
	}
	
	private void Confirm(GameObject button)
	{

		if(null != dialogCommonView.delConfirmAdditional)
		{
			dialogCommonView.delConfirmAdditional(button);
		}

		EnableLevelView ();
		Close ();
	}
	
	private void Cancel(GameObject button)
	{

		if(null != dialogCommonView.delCancelAdditional)
		{
			dialogCommonView.delCancelAdditional(button);
		}

		EnableLevelView ();
		Close ();
	}

	/// <summary>
	/// Closes without running either caller callback.
	/// </summary>
	private void CloseWithoutDoAnything(GameObject button)
	{
		EnableLevelView ();
		Close ();
	}

	private void Close()
	{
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
	
	public override void Back (GameObject button)
	{
		dialogCommonView.delClose(button);
	}

	/// <summary>
	/// Sets the NGUI panel depth on the dialog's root, which orders it among the other panels.
	/// </summary>
	public void SetDepth(int depth)
	{
		UIPanel container = this.gameObject.GetComponent<UIPanel> ();
		container.depth = depth;
	}

}
