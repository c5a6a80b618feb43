/*
 * Builds one page per championship contest after refreshing the contest list, and centres the grid
 * on a page when stepped. The page buttons and back reach AwardRankController through its
 * delegates, and the controller calls RefreshCurrentItem after an award is taken.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The championship: one page a contest.
/// </summary>
public class AwardRankView : AbstractView
{
	public NewTitleBarInfoWidget titleBar;
	public GameObject viewScroll;
	public GameObject itemGrid;
	public ImageButtonWidget imgPrev;
	public ImageButtonWidget imgNext;
	public ItemIndexWidget itemIndex;

	public UIEventListener.VoidDelegate delSelectPrev;
	public UIEventListener.VoidDelegate delSelectNext;
	public UIEventListener.VoidDelegate delStart;
	public UIEventListener.VoidDelegate delBack;

	public CommonController commonController;

	private List<ItemAwardRankWidget> itemList = new List<ItemAwardRankWidget>();

	void Start()
	{
		imgPrev.SetDelegate(delSelectPrev);
		imgNext.SetDelegate(delSelectNext);
		titleBar.btnBack.SetDelegate(delBack);
		titleBar.SetNeededController(GetComponent<AwardRankController>(), commonController);
		titleBar.SetStateSingleLine(i18n.GetString(227), null);

		// Refresh has to run before the count is read, since it replaces the list and clamps
		// CurrentItem into it.
		AwardRankManager.Instance.Refresh();
		itemIndex.Init(AwardRankManager.Instance.Count, 40, 121);
		for (int i = 0; i < AwardRankManager.Instance.Count; ++i)
		{
			ItemAwardRankWidget item = ItemAwardRankWidget.Create(this, itemGrid, i, GetComponent<AwardRankController>(), commonController, delStart);
			item.name = "contest" + (i + 1);
			itemList.Add(item);
		}
		// A delta of 0 recentres on the contest kept in CurrentItem, not on the first page.
		SelectPage(0);
	}

	/// <summary>Pages by the given number of contests, within the first and the last.</summary>
	public void SelectPage(int delta)
	{
		// With 4 contests and CurrentItem 3, a delta of 1 stays at 3.
		int index = Mathf.Clamp(AwardRankManager.Instance.CurrentItem + delta, 0, itemList.Count - 1);
		itemGrid.GetComponent<UICenterOnChild>().closestObj = itemList[index].transform;
		itemGrid.GetComponent<UICenterOnChild>().Recenter();
	}

	/// <summary>Only the current page and its neighbours stay visible.</summary>
	public void UpdateIndexTip()
	{
		int current = AwardRankManager.Instance.CurrentItem;
		itemIndex.SetIndex(current);
		for (int i = 0; i < itemList.Count; ++i)
		{
			// With current 3, only pages 2, 3 and 4 are shown.
			if (i < current - 1 || i > current + 1)
				itemList[i].Hide();
			else
				itemList[i].Show();
		}
	}

	public void RefreshCurrentItem()
	{
		itemList[AwardRankManager.Instance.CurrentItem].RefershStartButton();
		titleBar.UpdateData();
	}
}
