/*
 * Runs the input dialog: confirm closes it only once the view's check passes, telling the caller
 * first.
 */
using UnityEngine;

public class InputCommonController : AbstractController
{
	private InputCommonView inputView;

	void Awake()
	{
		inputView = GetComponent<InputCommonView>();
		// Set in Awake so the view's Start finds them for its buttons.
		inputView.delConfirm = Confirm;
		inputView.delClose = Close;
	}

	private void Confirm(GameObject button)
	{
		if (!inputView.CheckInput())
			return;
		if (inputView.delConfirmAdditional != null)
			inputView.delConfirmAdditional(gameObject, inputView.Type);
		Remove();
	}

	private void Close(GameObject button)
	{
		Remove();
	}

	public override void Back(GameObject button)
	{
		Close(button);
	}
}
