/// <summary>
/// The customer service screen.
/// </summary>
public class NewHelpController : NewAboutController
{
	public new static AbstractController Create(UIEventListener.VoidDelegate delBack)
	{
		return Open("Prefab/View/ViewService", delBack, 794, 795);
	}
}
