/// <summary>
/// The help screen: how to play.
/// </summary>
public class HelpController : NewAboutController
{
	public new static AbstractController Create(UIEventListener.VoidDelegate delBack)
	{
		return Open("Prefab/View/ViewHelp", delBack, 796, 797);
	}
}
