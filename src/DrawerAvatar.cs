/*
 * Keeps the chosen avatar in GameSettings and shows its sprite. Each pick also calls delupdate.
 */
using UnityEngine;

/// <summary>
/// The main menu's avatar drawer: picks the previous or next avatar, then calls delupdate.
/// </summary>
public class DrawerAvatar : MonoBehaviour
{
	public const int AVATAR_COUNT = 6;

	public ImageButtonWidget btnClose;
	public ImageButtonWidget btnPrevious;
	public ImageButtonWidget btnNext;
	public UISprite imgAvatar;

	public UIEventListener.VoidDelegate delupdate;

	void Awake()
	{
		btnPrevious.SetDelegate(SelectPrevious);
		btnNext.SetDelegate(SelectNext);
		imgAvatar.spriteName = "Avatar_" + GameSettings.AvatarIndex;
	}

	private void SelectPrevious(GameObject button)
	{
		// Adding AVATAR_COUNT - 1 keeps the index from going negative, so 0 steps back to 5.
		Select(GameSettings.AvatarIndex + AVATAR_COUNT - 1);
	}

	private void SelectNext(GameObject button)
	{
		Select(GameSettings.AvatarIndex + 1);
	}

	private void Select(int index)
	{
		GameSettings.AvatarIndex = index % AVATAR_COUNT;
		imgAvatar.spriteName = "Avatar_" + GameSettings.AvatarIndex;
		if (delupdate != null)
			delupdate(null);
	}
}
