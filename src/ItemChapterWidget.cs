/*
 * Shows one chapter page of a horizontally scrolled level view: level items, title, lock panel,
 * unlock price, exam hint and a way back to an earlier chapter. Create places the page and calls
 * the long Init, which only stores references. The parameterless Init builds the items and labels,
 * and Hide runs it the first time it is needed. Buttons unlock the chapter through ChapterInfo,
 * open the exam scene or move the level page back. Update and OnFinished keep the index tip and
 * GameSettings.IndexLevelPage in step with scrolling.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// 每一个Item
/// </summary>
public class ItemChapterWidget : AbstractWidget {

	public const int 	WIDTH 					= 1920;

	GameObject			viewScroll;
	LevelView 			view;
	int 				index;

	UIEventListener.VoidDelegate 	delShowCarSelect;
	UIEventListener.VoidDelegate 	delShowStore;
	UIEventListener.VoidDelegate	delRefresh;
	UIEventListener.VoidDelegate	delUnlockAllPages;
	UIEventListener.VoidDelegate	delRefreshAllItems;
	
	/// <summary>
	/// Set at the end of the parameterless Init; Hide checks it so the page is built only once.
	/// </summary>
	bool				isInit 					= false;
	bool				isFirstPageOfChapter 	= false;

	public GameObject				panLock;
	public GameObject				mask;

	public UILabel					labelTitle;
	public UILabel					labelDesc;
	public UILabel					labelCurrency;
	public LabelButtonWidget		btnBuyChapter;

	public UISprite 				imgExamBargeBackground;
	public UISprite 				imgExamBargeForeground;
	public UILabel					labelExamHint;
	public LabelButtonWidget		btnLockChapter;

	public UISprite					imgBackBargeBackground;
	public UISprite 				imgBackBargeForeground;
	public UILabel					labelBackHint;
	public LabelButtonWidget		btnBackToUnlockedChapter;

	/// <summary>
	/// Counts index-tip refreshes while the scroll is near this page; set back to 0 when it leaves.
	/// </summary>
	int 					count = 0;

	AbstractController		controller;
	CommonController 		commonController;

	/// <summary>
	/// Filled by the parameterless Init, so it is empty until that runs; Unlock and
	/// NewItemLevelList see only the items already built.
	/// </summary>
	private List<NewItemLevelWidget> itemLevelList = new List<NewItemLevelWidget>();

	// Use this for initialization
	public override void Start () {
		base.Start ();

	}

	public void Init() {

		List<LevelInfo> levelInfoList = LevelInfoManager.GetLevelInfosByChapterId(index);
		// This local holds the number of level infos and shadows the scroll counter field. An item
		// is made only when i is below both this count and LEVELS_PER_CHAPTER.
		int count = levelInfoList.Count;
		for(int i = 0; i < LevelInfoData.LEVELS_PER_CHAPTER; i++) {
			LevelInfo levelInfo = null;
			if(i < count) {
				levelInfo = levelInfoList[i];
				NewItemLevelWidget itemLevel = NewItemLevelWidget.Create(gameObject, i, controller, commonController, levelInfo, delShowCarSelect);
				itemLevelList.Add(itemLevel);
			}
		}

		// Only indices below 10 get a title, numbered from 1, so index 2 reads 3 followed by the
		// chapter name.
		if (index < 10) labelTitle.text = (index + 1).ToString() + " - " + ChapterInfo.NameString;
		// While the chapter is locked, the lock panel shows and the title depth rises from 10 to
		// 70.
		if (!ChapterInfo.IsLocked()) 
		{
			panLock.SetActive(false);
			labelTitle.depth = 10;
		}
		else 
		{
			panLock.SetActive(true);
			labelTitle.depth = 70;
		}

		labelCurrency.text = string.Format(i18n.GetString(80), ChapterInfo.UnlockChapterShopInfo.PharseCurrency.ToString());
		btnBuyChapter.SetLabel(83);
		
		// The exam hint and badge name achievement datas[Id]; chapters from 10 up skip this block.
		if (ChapterInfo.Id < 10) {
			labelExamHint.text = string.Format(i18n.GetString(81), ArchiveInfoData.datas[ChapterInfo.Id].ArchiveName);

			imgExamBargeForeground.spriteName = ArchiveInfoData.datas[ChapterInfo.Id].IconForeground;
			imgExamBargeBackground.spriteName = ArchiveInfoData.datas[ChapterInfo.Id].IconLarge;
			btnLockChapter.SetLabel(84);
		}
		labelBackHint.text = i18n.GetString(82);
		// The back badge uses the previous achievement: Id 3 shows datas[2]. Chapter 0 and
		// chapters from 10 up use datas[0].
		if (ChapterInfo.Id == 0 || ChapterInfo.Id >= 10)
		{
			imgBackBargeForeground.spriteName = ArchiveInfoData.datas[0].IconForeground;
			imgBackBargeBackground.spriteName = ArchiveInfoData.datas[0].IconLarge;
		}
		else
		{
			imgBackBargeForeground.spriteName = ArchiveInfoData.datas[ChapterInfo.Id - 1].IconForeground;
			imgBackBargeBackground.spriteName = ArchiveInfoData.datas[ChapterInfo.Id - 1].IconLarge;
		}
		btnBackToUnlockedChapter.SetLabel(85);

		
		btnBuyChapter.SetDelegate(UnlockChapter);
		btnLockChapter.SetDelegate(GotoExamView);
		btnBackToUnlockedChapter.SetDelegate(BackToUnlockedChapter);

		labelDesc.text = string.Format(i18n.GetString(79), ChapterInfo.HintString);
		isInit = true;
	}

	void BackToUnlockedChapter(GameObject btn)
	{
		// Picks the first chapter in data order that is unlocked and still has locked levels. If
		// none matches, IndexLevelPage keeps its value, and the refresh delegate runs in both
		// cases.
		for (int i = 0; i < ChapterInfoData.datas.Length; i++)
		{
			if (!ChapterInfoData.datas[i].IsLocked() && ChapterInfoData.datas[i].CurrentUnlockLevel < LevelInfoData.LEVELS_PER_CHAPTER)
			{
				GameSettings.IndexLevelPage = i;
				break;
			}
		}
		delRefreshAllItems(null);
	}

	void GotoExamView(GameObject btn)
	{
		// The stored exam page is index - 1, kept within the exam list: the exam chapter (index 9)
		// leads to the last exam, whose licence its hint names.
		GameSettings.IndexExamPage = Mathf.Clamp(index - 1, 0, LevelInfoManager.GetExamChapter().LevelInfos.Count - 1);
		SceneConstant.ShowCommonScene(2);
	}

	
	void UnlockChapter(GameObject button) {
		// ChapterInfo carries out the unlock, with UnlockChapterSuccess as its callback.
		ChapterInfo.UnlockChapter(controller, new UIEventListener.VoidDelegate(UnlockChapterSuccess));
	}

	
	void UnlockChapterSuccess(GameObject obj) {
		NewTitleBarInfoWidget.UpdateDataAfterGetReward();
		Unlock();
	}

	/// <summary>
	/// Refreshes only the items already built and does not rebuild them.
	/// </summary>
	public void Unlock() {
		panLock.SetActive(false);

		foreach (NewItemLevelWidget itemLevel in itemLevelList)
		{
			itemLevel.UpdateInfo();
		}	
	}


	void Update () {
		// While the view cannot move, this returns before the window checks, so count is neither
		// advanced nor reset.
		if(!view.IsMoveable) return;

		float t_thisX = base.transform.localPosition.x;
		float t_leftX = t_thisX - 500;
		float t_rightX = t_thisX + 500;
		float t_curX = -1 * viewScroll.transform.localPosition.x;

		// Refreshes the tip once on entering ±500 of this page's x, then again within ±5 of centre
		// until count passes 5.
		if(t_curX >= t_leftX && t_curX <= t_rightX) {
			if(count == 0) {
				view.UpdateIndexTip();
				count++;
			}
			
			if(t_curX >= t_thisX - 5 && t_curX <= t_thisX + 5 && count <= 5) {
				view.UpdateIndexTip();
				count++;
			}
		} else {
			// UpdatePageInfo is cancelled by its name, so renaming it breaks this call.
			CancelInvoke("UpdatePageInfo");
			count = 0;
		}

	}

	protected void UpdatePageInfo() {
		view.UpdateIndexTip();
		count ++;
	}
	
	public void OnFinished() {
		GameSettings.IndexLevelPage = index;
		view.UpdateIndexTip();
	}
	
	public void OnDragFinished() {
		view.itemGrid.GetComponent<UICenterOnChild>().Recenter();
	}

	/// <summary>
	/// The page is deactivated first and built on its first Hide, not in Create.
	/// </summary>
	public override void Hide ()	{
		gameObject.SetActive(false);
		if (!isInit) Init();
	}

	public override void Show() {
		if(!gameObject.activeSelf) gameObject.SetActive(true);
	}


	public void Init(GameObject viewScroll,
	                 LevelView view, 
	                 int index, 
	                 AbstractController controller, 
	                 CommonController commonController,
	                 UIEventListener.VoidDelegate delShowCarSelect,
	                 UIEventListener.VoidDelegate delShowStore,
	                 UIEventListener.VoidDelegate delRefresh,
					 UIEventListener.VoidDelegate delUnlockAllPages,
					 UIEventListener.VoidDelegate delRefreshAllItems) {
		this.viewScroll = viewScroll;
		this.view = view;
		this.index = index;
		this.controller = controller;
		this.commonController = commonController;
		this.delShowCarSelect = delShowCarSelect;
		this.delUnlockAllPages = delUnlockAllPages;
		this.delShowStore = delShowStore;
		this.delRefresh = delRefresh;
		this.delRefreshAllItems = delRefreshAllItems;
	}
	
	public static ItemChapterWidget Create(LevelView view,
	                                       GameObject parent, 
	                                       int index,
	                                       AbstractController controller,
	                                       CommonController commonController,
	                                       UIEventListener.VoidDelegate delShowCarSelect,
	                                       UIEventListener.VoidDelegate delShowStore,
	                                       UIEventListener.VoidDelegate delRefresh,
	                                       UIEventListener.VoidDelegate delUnlockAllPages,
	                                       UIEventListener.VoidDelegate delRefreshAllItems) {

		GameObject go 				= (GameObject)Instantiate(Resources.Load("Prefab/Component/ItemChapter"));
		go.transform.parent 		= parent.transform;
		// Pages sit WIDTH × index × Constant.ratioWidth apart, and the parent's parent becomes the
		// scroll object that Update reads.
		go.transform.localPosition 	= new Vector3(WIDTH * index * Constant.ratioWidth, 0, 0);
		go.transform.localScale 	= parent.transform.localScale;
		go.transform.localEulerAngles = parent.transform.localEulerAngles;
		go.GetComponent<ItemChapterWidget>().Init(parent.transform.parent.gameObject,
		                                          view,
		                                          index,
		                                          controller,
		                                          commonController,
		                                          delShowCarSelect,
		                                          delShowStore,
		                                          delRefresh,
												  delUnlockAllPages,
												  delRefreshAllItems);

		return go.GetComponent<ItemChapterWidget>();

	}

	public List<NewItemLevelWidget> NewItemLevelList {
		// Returns the live list, not a copy.
		get {return itemLevelList;}
	}
	
	public ChapterInfo ChapterInfo {
		// Looked up fresh on every access by index.
		get {return LevelInfoManager.GetChapterInfoById(index);}
	}

}
