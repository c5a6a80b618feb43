using UnityEngine;

/// <summary>
/// The dialog that asks for the player's nick name, real name and phone number.
/// </summary>
public class InputCommonView : AbstractView
{
	public UILabel labelTitle;
	public UILabel labelHint;
	public UIInput inputNickName;
	public UIInput inputRelName;
	public UIInput inputPhoneNumber;
	public LabelButtonWidget btnConfirm;
	public ImageButtonWidget btnClose;

	public UIEventListener.VoidDelegate delConfirm;
	public UIEventListener.VoidDelegate delClose;
	public UIEventListener.IntDelegate delConfirmAdditional;

	private CommonController commonController;
	private bool nickCheck;
	private bool nameCheck;
	private bool phoneCheck;
	private bool needUpload;
	private int type;

	public void InitDialog(CommonController commonController, string title, string hint, string nickName, string relName,
	                       string phoneNumber, bool nickCheck, bool nameCheck, bool phoneCheck, bool needUpload, int type,
	                       UIEventListener.IntDelegate delConfirm)
	{
		this.commonController = commonController;
		this.labelTitle.text = title;
		this.labelHint.text = hint;
		this.inputNickName.value = nickName;
		this.inputRelName.value = relName;
		this.inputPhoneNumber.value = phoneNumber;
		this.nickCheck = nickCheck;
		this.nameCheck = nameCheck;
		this.phoneCheck = phoneCheck;
		this.needUpload = needUpload;
		this.type = type;
		this.delConfirmAdditional = delConfirm;
	}

	void Start()
	{
		btnConfirm.SetLabel(5);
		btnConfirm.SetDelegate(delConfirm);
		btnClose.SetDelegate(delClose);
	}

	/// <summary>
	/// The fields whose check is on must be filled, and the phone number must be digits; a failed
	/// check says which field in the hint.
	/// </summary>
	public bool CheckInput()
	{
		if (nickCheck && string.IsNullOrEmpty(inputNickName.value))
			return Fail(790);
		if (nameCheck && string.IsNullOrEmpty(inputRelName.value))
			return Fail(791);
		if (phoneCheck && !IsDigits(inputPhoneNumber.value))
			return Fail(792);
		return true;
	}

	private bool Fail(int hintId)
	{
		labelHint.text = i18n.GetString(hintId);
		return false;
	}

	private static bool IsDigits(string text)
	{
		if (string.IsNullOrEmpty(text))
			return false;
		foreach (char c in text)
		{
			if (c < '0' || c > '9')
				return false;
		}
		return true;
	}

	public int Type
	{
		get { return type; }
	}
}
