using UnityEngine;

/// <summary>
/// The about screen, and the base of the main menu's other plain screens: opened over the menu,
/// its back button and the back key call delBack and remove it.
/// </summary>
public class NewAboutController : AbstractController
{
	public ImageButtonWidget btnBack;
	public UILabel labelTitle;
	public UILabel labelContent;

	private UIEventListener.VoidDelegate delBack;

	public static AbstractController Create(UIEventListener.VoidDelegate delBack)
	{
		return Open("Prefab/View/ViewAbout", delBack, i18n.LANG_234, 793);
	}

	protected static AbstractController Open(string prefab, UIEventListener.VoidDelegate delBack, int titleId, int contentId)
	{
		GameObject view = (GameObject)Instantiate(Resources.Load(prefab));
		NewAboutController controller = view.GetComponent<NewAboutController>();
		controller.delBack = delBack;
		controller.labelTitle.text = i18n.GetString(titleId);
		controller.labelContent.text = i18n.GetString(contentId);
		controller.btnBack.SetDelegate(controller.Back);
		return controller;
	}

	public override void Back(GameObject button)
	{
		if (delBack != null)
			delBack(button);
		Remove();
	}
}
