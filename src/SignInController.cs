using UnityEngine;

/// <summary>
/// The daily sign-in: signing records today and counts the day.
/// </summary>
public class SignInController : AbstractController
{
	public UILabel labelTitle;
	public UILabel labelDays;
	public LabelButtonWidget btnSign;

	private UIEventListener.VoidDelegate delBack;

	public static void ShowSignIn(AbstractController parent, UIEventListener.VoidDelegate delBack)
	{
		GameObject view = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewSignIn"));
		SignInController controller = view.GetComponent<SignInController>();
		controller.delBack = delBack;
		parent.PushView(controller);
	}

	void Awake()
	{
		labelTitle.text = i18n.GetString(826);
		labelDays.text = string.Format(i18n.GetString(827), GameSettings.LoginDayCount + 1);
		btnSign.SetLabel(828);
		btnSign.SetDelegate(SignIn);
	}

	private void SignIn(GameObject button)
	{
		GameSettings.SignInDataTime = System.DateTime.Now.ToString(GameSettings.DATE_FORMAT);
		GameSettings.LoginDayCount = GameSettings.LoginDayCount + 1;
		if (delBack != null)
			delBack(button);
		Remove();
	}

	/// <summary>Closing the popup signs too, so it shows once a day.</summary>
	public override void Back(GameObject button)
	{
		SignIn(button);
	}
}
