/*
 * Shows one page of a horizontally scrolled award-rank view: title, dates, track, cost, entry
 * condition, a state-driven start button and a rank table, all read from the EntityAwardRank that
 * AwardRankManager holds at this page's index. Create instantiates the prefab, places it one
 * screen width per index and calls Init, which stores the view and callback and then runs ShowInfo
 * to fill every widget in one pass. While the strip scrolls, Update compares the scroll offset
 * with this page's position to refresh the view's index tip, and OnFinished records this page as
 * the manager's current item.
 */
using UnityEngine;

public class ItemAwardRankWidget : AbstractWidget {

	/// <summary>
	/// Page spacing before scaling: Create multiplies it by the index and Constant.ratioWidth, so
	/// page 2 sits at 3840 × ratioWidth.
	/// </summary>
	public const int 	WIDTH 					= 1920;

	/// <summary>
	/// Grandparent of the page, passed in by Create; Update negates its local x to get the scroll
	/// offset.
	/// </summary>
	GameObject			viewScroll;
	AwardRankView 		view;
	int 				index;

	EntityAwardRank 	entityAwardRank;


	public UILabel		labelTitle;
	public UILabel		labelValidityTime;
	public UILabel 		labelRoadName;
	public UILabel		labelCost;
	public UILabel		labelCondition;

	public UILabel		labelBtnText;

	public UISprite		imgLevel;
	public GameObject	panelObtained;

	/// <summary>
	/// Needs at least three entries: entry 0 swaps its sprite name, and entries 1 and 2 are shown
	/// or hidden with the enabled flag.
	/// </summary>
	public UISprite[]			spriteButton;
	public LabelButtonWidget	btnStart;
	public GameObject[]			rankItems;
	public GameObject			objStart;
	public UISprite[]			spriteState;
	public UITexture			texLine;
	/// <summary>
	/// Counts index-tip refreshes since the scroll last entered this page's ±500 window; set back
	/// to 0 when it leaves.
	/// </summary>
	int count = 0;

	AbstractController	controller;
	CommonController 	commonController;

	UIEventListener.VoidDelegate 	delStart;

	// Use this for initialization
	public override void Start () {
		base.Start ();
	}


	/// <summary>
	/// Does nothing when objStart is null; otherwise it switches sprites, label colour and collider
	/// together, so a disabled button also stops taking clicks.
	/// </summary>
	private void RefershStartButton(string text, bool enable)
	{
		if (objStart != null)
		{
			objStart.gameObject.SetActive(true);
			labelBtnText.text = text;
			if (enable)
			{
				spriteButton[0].spriteName = "BtnLightblueMiddleRight";
				spriteButton[1].enabled = true;
				labelBtnText.color = Color.white;
				spriteButton[2].enabled = true;
				btnStart.collider.enabled = true;
			}
			else
			{
				spriteButton[0].spriteName = "BtnBlackMiddleCenter";
				spriteButton[1].enabled = false;
				labelBtnText.color = Color.gray;
				spriteButton[2].enabled = false;
				btnStart.collider.enabled = false;
			}
		}
	}

	/// <summary>
	/// Hides every state sprite, then shows at most one: state 3 picks sprite 0, 2 picks 1, 0 picks
	/// 2, and any other state, such as 1, leaves all of them hidden.
	/// </summary>
	private void ShowMatchState(int state)
	{
		for (int i = 0; i < spriteState.Length; i++)
		{	
			spriteState[i].gameObject.SetActive(false);
		}
		if (state == 3)
		{
			spriteState[0].gameObject.SetActive(true);
		}
		else if (state == 2)
		{
			spriteState[1].gameObject.SetActive(true);
		}
		else if (state == 0)
		{
			spriteState[2].gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Maps state to a text and an enabled flag: 1 is enabled, 0 and 2 are disabled. For 3, the
	/// button is enabled only if the user has an award whose writeAwardInfo value is false. A null
	/// or unlisted state reaches the last branch, which hides the button.
	/// </summary>
	public void RefershStartButton()
	{
		if (entityAwardRank.state == 1)
		{
			RefershStartButton(i18n.GetString(319), true);
		}
		else if (entityAwardRank.state == 0)
		{
			RefershStartButton(i18n.GetString(218), false);
		}
		else if (entityAwardRank.state == 2)
		{
			RefershStartButton(i18n.GetString(219), false);
		}
		else if (entityAwardRank.state == 3)
		{
			if (entityAwardRank.isUserHasAward())
			{
				bool isGot;

				isGot = entityAwardRank.GetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo);

				if (isGot)
				{
					RefershStartButton(i18n.GetString(203), false);
				}
				else RefershStartButton(i18n.GetString(204), true);
			}
			else RefershStartButton(i18n.GetString(205), false);

		}
		else
		{
			objStart.gameObject.SetActive(false);
		}
	
	}

	/// <summary>
	/// With n results, slots below n - 1 show results in order and the last slot always gets one
	/// more row; every other slot is hidden, and n = 0 hides all of them. Example with 6 slots and
	/// 3 results: slots 0 and 1 show results 0 and 1, slots 2 to 4 are hidden, and slot 5 shows
	/// result 2 because i ≥ n falls back to the last result.
	/// </summary>
	public void RefreshAwardRankList()
	{
		for (int i = 0; i < rankItems.Length; i++)
		{
			if ((i >= entityAwardRank.GetEntityAwardRankResultNum() - 1 && i != rankItems.Length - 1) || entityAwardRank.GetEntityAwardRankResultNum() == 0)
			{
				rankItems[i].gameObject.SetActive(false);
				continue;
			}
			else
			{
				rankItems[i].gameObject.SetActive(true);
			}
			EntityAwardRankResult entityRankResult = null;
			if (i >= entityAwardRank.GetEntityAwardRankResultNum())
			{
				entityRankResult = entityAwardRank.GetEntityAwardRankResult(entityAwardRank.GetEntityAwardRankResultNum() - 1);
			}
			else entityRankResult = entityAwardRank.GetEntityAwardRankResult(i);

			// Only an explicit true in the nullable isUser counts. The user's row is always
			// written into the last slot, whatever i is, and that slot's texture is shown.
			if (entityRankResult.isUser != null && entityRankResult.isUser == true)
			{
				// Label indices follow GetComponentsInChildren order in the prefab: 0 gets the
				// match number, 2 the name, 3 the time and 4 the award, so reordering the prefab's
				// labels breaks this.
				UILabel[] localItemAwards = rankItems[rankItems.Length - 1].GetComponentsInChildren<UILabel>();
				UITexture local = rankItems[rankItems.Length - 1].GetComponentInChildren<UITexture>();

				if (local != null) local.gameObject.SetActive(true);

				localItemAwards[2].text = GameSettings.HeroName;
				localItemAwards[1].gameObject.SetActive(false);

				// A null or zero matchNo shows placeholder strings, and the award text then
				// depends only on whether the state is 2 or 3.
				if (entityRankResult.matchNo == null || entityRankResult.matchNo == 0)
				{
					localItemAwards[0].text = i18n.GetString(229);
					localItemAwards[3].text = i18n.GetString(217);
					if (entityAwardRank.state == 3 || entityAwardRank.state == 2)
					{
						localItemAwards[4].text = i18n.GetString(221);
					}
					else localItemAwards[4].text = i18n.GetString(220);
				}
				else
				{
					localItemAwards[0].text = "" + entityRankResult.matchNo;
					localItemAwards[3].text = RaceUIBase.FormatSeconds(0,(int) entityRankResult.matchTime);
					if (entityRankResult.award != null)
					{
						localItemAwards[4].text = entityRankResult.award;
					}
					else
					{
						// With no award text, the fallback string is picked by state: 2, 3 and 0
						// each have a branch, and any other state gets the last string.
						if (entityAwardRank.state == 2)
						{
							localItemAwards[4].text = i18n.GetString(223);
						}
						else if (entityAwardRank.state == 3)
						{
							localItemAwards[4].text = i18n.GetString(229);
						}
						else if (entityAwardRank.state == 0)
						{
							localItemAwards[4].text = i18n.GetString(229);
						}
						else localItemAwards[4].text = i18n.GetString(228);
					}
				}

			}
			else
			{
				// Another player's row goes into its own slot i and hides the texture that the
				// user's row shows.
				UILabel[] localItemAwards = rankItems[i].GetComponentsInChildren<UILabel>();
				UITexture local = rankItems[i].GetComponentInChildren<UITexture>();

				if (local != null) local.gameObject.SetActive(false);
				localItemAwards[0].text = "" + entityRankResult.matchNo;
				// An empty name gets one of two placeholders, picked by whether the row has a
				// non-zero match time.
				if (entityRankResult.userName == null || entityRankResult.userName == string.Empty)
				{
					if (entityRankResult.matchTime == null || entityRankResult.matchTime == 0)
					{
						localItemAwards[2].text = i18n.GetString(214);
					}
					else localItemAwards[2].text = i18n.GetString(222);
				}
				else localItemAwards[2].text = entityRankResult.userName;
				if (entityRankResult.matchTime == null || entityRankResult.matchTime == 0) localItemAwards[3].text = i18n.GetString(217);
				else localItemAwards[3].text = RaceUIBase.FormatSeconds(0,(int) entityRankResult.matchTime);
				if (entityRankResult.award != null) localItemAwards[4].text = entityRankResult.award;
				else localItemAwards[4].text = i18n.GetString(229);

			}
		}
	}

	/// <summary>
	/// Init calls this once. The state must have a value, because ShowMatchState is passed
	/// state.Value.
	/// </summary>
	public void ShowInfo () {

		if (entityAwardRank.name == null) labelTitle.text = string.Empty;
		else labelTitle.text = entityAwardRank.name;

		labelValidityTime.text = string.Format(i18n.GetString(224), entityAwardRank.GetMatchBegin().Month, entityAwardRank.GetMatchBegin().Day, entityAwardRank.GetMatchEnd().Month, entityAwardRank.GetMatchEnd().Day);

		// A trackDir of 1 selects one direction string; any other value selects the other.
		labelRoadName.text = string.Format(i18n.GetString(226), entityAwardRank.GetRoadName(), entityAwardRank.trackLap, entityAwardRank.trackDir == 1 ? i18n.GetString(87) : i18n.GetString(88));

		imgLevel.spriteName = entityAwardRank.GetRoadImageName();

		if (entityAwardRank.costType == 0)
		{
			labelCost.text = i18n.GetString(231);
		}
		else labelCost.text = string.Format(i18n.GetString(230), entityAwardRank.costValue);

		// Hidden when skillPoint is 10 or more or the race is free. Otherwise, if the current
		// achievement Id already reaches skillPoint, the current achievement is named and the line
		// shown; if not, achievement skillPoint is named and the line hidden. Example: skillPoint
		// 4 with current Id 6 takes the middle branch; with current Id 2 it takes the last.
		if (entityAwardRank.skillPoint >= 10 || entityAwardRank.costType == 0)
		{
			panelObtained.gameObject.SetActive(false);
			texLine.gameObject.SetActive(false);
		}
		else if (entityAwardRank.skillPoint <= ArchiveInfoManager.GetCurrentArchivement().Id)
		{
			labelCondition.text = string.Format(i18n.GetString(225), ArchiveInfoManager.GetArchivementById(ArchiveInfoManager.GetCurrentArchivement().Id).ArchiveName);
			panelObtained.gameObject.SetActive(true);
			texLine.gameObject.SetActive(true);
		}
		else 
		{
			labelCondition.text = string.Format(i18n.GetString(225), ArchiveInfoManager.GetArchivementById((int)entityAwardRank.skillPoint).ArchiveName);
			panelObtained.gameObject.SetActive(true);
			texLine.gameObject.SetActive(false);
		}

		RefershStartButton();

		ShowMatchState(entityAwardRank.state.Value);

		btnStart.SetDelegate(ShowDetail);

		RefreshAwardRankList();
		
		
	}

	/// <summary>
	/// Ignores the pressed button and passes null to the delegate given to Init.
	/// </summary>
	void ShowDetail(GameObject button)
	{
		delStart(null);
	}


	/// <summary>
	/// Entering the ±500 window around this page's x refreshes the tip once; within ±5 of centre it
	/// refreshes again until count passes 5, so there are at most six refreshes per visit. Example:
	/// a page at 3840 with the scroll at -3600 gives 3600, which is inside the window.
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
			// CancelInvoke finds UpdatePageInfo by its method name, so renaming that method breaks
			// the cancel.
			CancelInvoke("UpdatePageInfo");
			count = 0;
		}

	}

	protected void UpdatePageInfo() {
		view.UpdateIndexTip();
		count ++;
	}

	public void OnFinished() {
		AwardRankManager.Instance.CurrentItem = index;
		view.UpdateIndexTip();
	}


	public void OnDragFinished() {
		view.itemGrid.GetComponent<UICenterOnChild>().Recenter();
	}

	public override void Show() {
		if(!gameObject.activeSelf) gameObject.SetActive(true);
	}


	/// <summary>
	/// The entity is fetched before ShowInfo runs, because ShowInfo reads it throughout.
	/// </summary>
	public void Init(GameObject viewScroll,
	                 AwardRankView view, 
	                 int index, 
	                 AbstractController controller, 
	                 CommonController commonController,
	                 UIEventListener.VoidDelegate delStart) {
		this.viewScroll = viewScroll;
		this.view = view;
		this.index = index;
		this.controller = controller;
		this.commonController = commonController;
		this.entityAwardRank = AwardRankManager.Instance.GetEntityAwardRank(index);
		this.delStart = delStart;
	
		ShowInfo();
	}

	public static ItemAwardRankWidget Create(AwardRankView view,
	                                      GameObject parent, 
	                                      int index,
	                                      AbstractController controller,
	                                      CommonController commonController,
	                                      UIEventListener.VoidDelegate delStart) {
		
		GameObject go 				= (GameObject)Instantiate(Resources.Load("Prefab/Component/ItemAwardRank"));
		go.transform.parent 		= parent.transform;
		go.transform.localPosition 	= new Vector3(WIDTH * index * Constant.ratioWidth, -20, 0);
		go.transform.localScale 	= parent.transform.localScale;
		go.transform.localEulerAngles = parent.transform.localEulerAngles;

		go.GetComponent<ItemAwardRankWidget>().Init(parent.transform.parent.gameObject,
		                                            view,
		                                            index,
		                                            controller,
		                                            commonController,
		                                            delStart);
		
		return go.GetComponent<ItemAwardRankWidget>();
		
	}

	public EntityAwardRank AwardRankInfo {
		get {return entityAwardRank;}
	}

}
