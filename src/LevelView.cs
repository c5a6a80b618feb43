/*
 * Builds one chapter page per chapter into the item grid, wires the arrows, back button and title
 * bar, then pages through them. GameSettings.IndexLevelPage is the shared page index: SelectPage
 * shifts it, and RefreshAllItems clamps it, lights its dot, shows it and its neighbours and
 * centres the grid on it. Each page gets Refresh, which updates the title bar's coins and N2O, and
 * RefreshAllItems as callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level map: one page a chapter, paged on GameSettings.IndexLevelPage.
/// </summary>
public class LevelView : AbstractView
{
	public NewTitleBarInfoWidget titleBar;
	public GameObject viewScroll;
	public GameObject itemGrid;
	public ImageButtonWidget imgPrev;
	public ImageButtonWidget imgNext;
	public ItemIndexWidget itemIndex;

	public UIEventListener.VoidDelegate delSelectPrev;
	public UIEventListener.VoidDelegate delSelectNext;
	public UIEventListener.VoidDelegate delShowCarSelect;
	public UIEventListener.VoidDelegate delBack;

	public CommonController commonController;

	/// <summary>
	/// Kept in chapter order, so a page index is also a chapter index and a dot index.
	/// </summary>
	private List<ItemChapterWidget> itemChapterList = new List<ItemChapterWidget>();

	private bool isMoveable = true;
	public bool IsMoveable
	{
		get { return isMoveable; }
		set { isMoveable = value; }
	}

	void Start()
	{
		imgPrev.SetDelegate(delSelectPrev);
		imgNext.SetDelegate(delSelectNext);
		titleBar.btnBack.SetDelegate(delBack);
		titleBar.SetNeededController(GetComponent<LevelController>(), commonController);
		titleBar.SetStateSingleLine(i18n.GetString(i18n.LANG_59), null);

		// One dot per chapter, so SetIndex with a page index lights that page's dot.
		itemIndex.Init(ChapterInfoData.datas.Length, 40, 121);
		for (int i = 0; i < ChapterInfoData.datas.Length; ++i)
		{
			ItemChapterWidget item = ItemChapterWidget.Create(this, itemGrid, i, GetComponent<LevelController>(), commonController,
				delShowCarSelect, null, Refresh, null, RefreshAllItems);
			item.name = "chapter" + (i + 1);
			itemChapterList.Add(item);
			// Hiding builds the page's content.
			item.Hide();
		}
		RefreshAllItems(null);
	}

	void Refresh(GameObject obj)
	{
		titleBar.UpdateData();
	}

	/// <summary>Pages by the given number of chapters, within the first and the last.</summary>
	public void SelectPage(int delta)
	{
		GameSettings.IndexLevelPage += delta;
		RefreshAllItems(null);
	}

	/// <summary>Centres the page of GameSettings.IndexLevelPage, brought within the chapters.</summary>
	void RefreshAllItems(GameObject obj)
	{
		// Paging past either end comes back here: from page 0, SelectPage(-1) makes -1, clamped
		// back to 0.
		GameSettings.IndexLevelPage = Mathf.Clamp(GameSettings.IndexLevelPage, 0, itemChapterList.Count - 1);
		UpdateIndexTip();
		itemGrid.GetComponent<UICenterOnChild>().closestObj = itemChapterList[GameSettings.IndexLevelPage].transform;
		itemGrid.GetComponent<UICenterOnChild>().Recenter();
	}

	/// <summary>Only the current page and its neighbours stay visible.</summary>
	public void UpdateIndexTip()
	{
		int current = GameSettings.IndexLevelPage;
		itemIndex.SetIndex(current);
		for (int i = 0; i < itemChapterList.Count; ++i)
		{
			// With current at 3, pages 2 to 4 are shown; with current at 0, only pages 0 and 1.
			if (i < current - 1 || i > current + 1)
				itemChapterList[i].Hide();
			else
				itemChapterList[i].Show();
		}
	}
}
