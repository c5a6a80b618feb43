/*
 * Shows one exam page of a horizontally scrolled exam view: the achievement it grants, its track,
 * lap count, ticket price and pass state, plus a button that buys the ticket if needed and opens
 * car selection. Create places the page one screen width per index and calls Init. Init takes
 * level index of the exam chapter and achievement index + 1, then runs ShowInfo. Update and
 * OnFinished keep the view's index tip and GameSettings.IndexExamPage in step with scrolling.
 */
using UnityEngine;

public class ItemExamWidget : AbstractWidget {

	public const int 	WIDTH 					= 1920;

	GameObject			viewScroll;
	ExamView 			view;
	int 				index;

	LevelInfo			levelInfo;
	ArchiveInfo			archiveInfo;

	bool				isInit 					= false;
	LevelInfo			chapterInfo;
	bool				isFirstPageOfChapter 	= false;

	public UILabel			labelTitle;
	public UILabel			labelHint1;
	public UILabel			labelHint2;
	public UILabel			labelHint3;

	public UISprite			imgBargeBackground;
	public UISprite			imgBargeForeground;
	public UISprite			imgArchive;

	public UILabel			labelLevelTitle;
	public UILabel			labelLevelLapHint;
	public UILabel			labelLevelTicketCurrency;
	public UISprite			imgLevel;
	public GameObject		panelObtained;

	public	UISprite		imgObtainedBarge;
	public UILabel			labelObtained;
	public UISprite			imgPass;

	public UILabel			labelHintTitle;

	public LabelButtonWidget	btnExam;

	/// <summary>
	/// Counts index-tip refreshes while the scroll is near this page; set back to 0 when it leaves.
	/// </summary>
	int 					count = 0;

	AbstractController		controller;
	CommonController 		commonController;

	UIEventListener.VoidDelegate 	delShowCarSelect;
	UIEventListener.VoidDelegate 	delShowStore;
	UIEventListener.VoidDelegate	delRefresh;

	// Use this for initialization
	public override void Start () {
		base.Start ();
	}

	public void ShowInfo() {
		labelHintTitle.text = i18n.GetString(167);
		labelTitle.text = string.Format(i18n.GetString(166), archiveInfo.ArchiveName);
		imgBargeBackground.spriteName = archiveInfo.IconLarge;
		imgBargeForeground.spriteName = archiveInfo.IconForeground;
		imgArchive.spriteName = archiveInfo.Icon;

		// The stamp appears once the current achievement Id reaches index + 1, using one of two
		// sprite names chosen by IsObtainedByExam. Below that, the stamp stays as the prefab sets
		// it.
		if(ArchiveInfoManager.GetCurrentArchivement().Id >= index + 1) {
			imgPass.gameObject.SetActive(true);
			if(archiveInfo.IsObtainedByExam)
				imgPass.spriteName = "PASS";
			else 
				imgPass.spriteName = "PASSED";
		}

		labelHint1.text = string.Format(i18n.GetString(168), archiveInfo.ArchiveName, archiveInfo.SkillPoint);
		// The top medal has no following chapter to name, so a fixed string is used in its place.
		if(archiveInfo.Id == ArchiveInfoData.RANK_10) labelHint2.text = string.Format(i18n.GetString(169), i18n.GetString(369));
		else labelHint2.text = string.Format(i18n.GetString(169), ChapterInfoData.datas[archiveInfo.Id].NameString);
		labelHint3.text = string.Format(i18n.GetString(170), archiveInfo.N2OAddon);

		// Levels are numbered from 1 in the title, so page 0 reads L-1.
		labelLevelTitle.text = "L-" + (index + 1) + " " + i18n.GetString(379);
		imgLevel.spriteName = levelInfo.TrackInfo.TrackPic;
		labelLevelLapHint.text = string.Format(i18n.GetString(77), levelInfo.TrackInfo.TrackName, levelInfo.RoundAmount);
		// A bought exam shows a fixed string in place of the ticket price.
		if (LevelInfoManager.IsExamBuyed(levelInfo.Id))
		{
			labelLevelTicketCurrency.text = i18n.GetString(173) + i18n.GetString(180);
		}
		else labelLevelTicketCurrency.text = i18n.GetString(173) + levelInfo.TicketInfo.BuyInfo.Currency.ToString();
		btnExam.SetDelegate(BuyTicket);
		btnExam.SetLabel(172);
		// The obtained panel compares archiveInfo.Id, not index + 1, with the current achievement
		// Id.
		if(ArchiveInfoManager.GetCurrentArchivement().Id >= archiveInfo.Id) {
			panelObtained.SetActive(true);
		} else {
			panelObtained.SetActive(false);
		}
		imgObtainedBarge.spriteName = archiveInfo.Icon;
		labelObtained.text = i18n.GetString(181);
	}

	/// <summary>
	/// An exam already bought goes straight to ShowDetail; otherwise BuyInfoModel.Buy receives
	/// ShowDetail as its callback, and car selection opens only through that callback.
	/// </summary>
	void BuyTicket(GameObject button) {
		if (LevelInfoManager.IsExamBuyed(levelInfo.Id))
		{
			ShowDetail(null);
		}
		else 
		{
			BuyInfoModel.Buy(levelInfo.TicketInfo.BuyInfo, controller, ShowDetail);
		}
	}
	
	/// <summary>
	/// Records the exam as bought and selects its level before the car-select delegate runs with
	/// null. On the already-bought path, BuyExam records the purchase again.
	/// </summary>
	void ShowDetail(string msg) {
		LevelInfoManager.BuyExam(levelInfo.Id);
		LevelInfoManager.SetSelectedLevelInfo(levelInfo.Id);
		delShowCarSelect(null);
	}
	


	/// <summary>
	/// Refreshes the tip once on entering ±500 of this page's x, then again within ±5 of centre
	/// until count passes 5; leaving the window sets count back to 0.
	/// </summary>
	void Update () {
		
		float t_thisX = base.transform.localPosition.x;
		float t_leftX = t_thisX - 500;
		float t_rightX = t_thisX + 500;
		float t_curX = -1 * viewScroll.transform.localPosition.x;
		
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
			CancelInvoke("UpdatePageInfo");
			count = 0;
		}
		
	}
	
	protected void UpdatePageInfo() {
		view.UpdateIndexTip();
		count ++;
	}
	
	public void OnFinished() {
		GameSettings.IndexExamPage = index;
		view.UpdateIndexTip();
	}
	
	public void OnDragFinished() {
		view.itemGrid.GetComponent<UICenterOnChild>().Recenter();
	}

	public override void Show() {
		if(!gameObject.activeSelf) gameObject.SetActive(true);
	}
	
	
	/// <summary>
	/// Exam page i reads level i of the exam chapter and achievement i + 1, so both lists must be
	/// long enough for the index. ShowInfo then runs at once.
	/// </summary>
	public void Init(GameObject viewScroll, 
	                 ExamView view, 
	                 int index, 
	                 AbstractController controller, 
	                 CommonController commonController,
	                 UIEventListener.VoidDelegate delShowCarSelect,
	                 UIEventListener.VoidDelegate delRefresh) {
		this.viewScroll = viewScroll;
		this.view = view;
		this.index = index;
		this.controller = controller;
		this.commonController = commonController;
		this.levelInfo = LevelInfoManager.GetExamChapter().LevelInfos[index];
		this.archiveInfo = ArchiveInfoData.datas[index + 1];
		this.delShowCarSelect = delShowCarSelect;
		this.delRefresh = delRefresh;
		
		ShowInfo();
	}
	
	public static ItemExamWidget Create(ExamView view,
	                                       GameObject parent, 
	                                       int index,
	                                       AbstractController controller,
	                                       CommonController commonController,
	                                       UIEventListener.VoidDelegate delShowCarSelect,
	                                       UIEventListener.VoidDelegate delRefresh) {
		
		GameObject go 				= (GameObject)Instantiate(Resources.Load("Prefab/Component/ItemExam"));
		go.transform.parent 		= parent.transform;
		// Pages sit WIDTH × index × Constant.ratioWidth apart, 20 units below the parent's origin,
		// and the parent's parent becomes the scroll object.
		go.transform.localPosition 	= new Vector3(WIDTH * index * Constant.ratioWidth, -20, 0);
		go.transform.localScale 	= parent.transform.localScale;
		go.transform.localEulerAngles = parent.transform.localEulerAngles;
		go.GetComponent<ItemExamWidget>().Init(parent.transform.parent.gameObject,
		                                          view,
		                                          index,
		                                          controller,
		                                          commonController,
		                                          delShowCarSelect,
		                                          delRefresh);
		
		return go.GetComponent<ItemExamWidget>();

	}

	public LevelInfo ExamInfo {
		get {return chapterInfo;}
	}
}
