/*
 * Builds one level entry from its prefab, stacked by index under the page, and sets its labels and
 * click from the chapter's lock state and the level's saved stars; a click on an open entry stores
 * the level as selected, then calls the car-selection delegate.
 */
using UnityEngine;

/// <summary>
/// A level entry of a chapter page: its number, track and stars; locked while its index passes the
/// chapter's unlocked level. A click selects it.
/// </summary>
public class NewItemLevelWidget : MonoBehaviour
{
	public const int HEIGHT = 80;

	public UILabel labelLevel;
	public UILabel labelTrack;
	public UILabel labelStars;
	public UILabel labelLock;

	private int index;
	private LevelInfo levelInfo;
	private UIEventListener.VoidDelegate delShowCarSelect;

	public static NewItemLevelWidget Create(GameObject parent, int index, AbstractController controller,
	                                        CommonController commonController, LevelInfo levelInfo, UIEventListener.VoidDelegate delShowCarSelect)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/Component/ItemLevel"));
		go.name = "level" + (index + 1);
		go.transform.parent = parent.transform;
		// Each entry sits HEIGHT below the last: the third, index 2, at y -160.
		go.transform.localPosition = new Vector3(0, -HEIGHT * index, 0);
		NewItemLevelWidget item = go.GetComponent<NewItemLevelWidget>();
		item.index = index;
		item.levelInfo = levelInfo;
		item.delShowCarSelect = delShowCarSelect;
		item.UpdateInfo();
		return item;
	}

	public void UpdateInfo()
	{
		ChapterInfo chapter = LevelInfoManager.GetChapterInfoById(levelInfo.ChapterId);
		// Index is the place on the page, from 0; with CurrentUnlockLevel 2, entries 0 to 2 are
		// open and 3 on are locked.
		bool locked = chapter.IsLocked() || index > chapter.CurrentUnlockLevel;

		labelLevel.text = (levelInfo.ChapterId + 1) + "-" + (index + 1);
		labelTrack.text = levelInfo.TrackInfo.TrackName + " " + levelInfo.RaceType.ModeName;
		labelStars.text = string.Format(i18n.GetString(833), levelInfo.UnlockStars);
		labelLock.gameObject.SetActive(locked);
		labelLock.text = i18n.GetString(834);
		// A locked entry gets a null handler, so it has no click action.
		UIEventListener.Get(gameObject).onClick = locked ? null : new UIEventListener.VoidDelegate(Select);
	}

	private void Select(GameObject button)
	{
		LevelInfoManager.SetSelectedLevelInfo(levelInfo.Id);
		delShowCarSelect(button);
	}
}
