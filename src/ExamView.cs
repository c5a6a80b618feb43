/*
 * Lays out the exam chapter as a horizontally scrolling carousel of one ItemExamWidget per exam
 * level, with an index indicator and prev/next arrows. GameSettings.IndexExamPage is the shared
 * current page: ExamController changes it and then calls StartUpdateLevelPageIndex. That call
 * shows only the current page and its neighbours, recenters the grid on the current item and moves
 * far items to the other end so the strip wraps around. Items are created over several frames by
 * the Init coroutine started from Start, after which the saved page is clamped and restored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ExamView : AbstractView  
{
	public enum EntryEnum
	{
		unknow          = 0,    //一般情况下进入...ok
		normal          = 1,    //Level出战-地图还原
		result          = 2,    //Level完成-结果页
	}
	
	public GameObject panelRoot;
	
	public NewTitleBarInfoWidget titleBar;

	public GameObject panMain;
	
    private  bool   isChapterNewShow ;                      //是否展示ChapterNew窗口
    public   bool   IsChapterNewShow 
	{
        get {
            return isChapterNewShow;
        }
        set {
            isChapterNewShow = value;
        }
    }
	
	public GameObject viewScroll;
	private List<ItemExamWidget> itemExamList = new List<ItemExamWidget>();
	public GameObject[] imgLoadingArray ;

	public GameObject itemGrid;
	private const int DEPTH_VIEW_SCROLL = 0;
	
	/// <summary>
	/// Computed when the component is created, so Constant.ratioWidth must already hold its final
	/// value by then.
	/// </summary>
	private int itemWidth = (int)(ItemExamWidget.WIDTH * Constant.ratioWidth);
	
	public ImageButtonWidget imgPrev;
	public ImageButtonWidget imgNext;
	
	public ItemIndexWidget itemIndex;
	
	public AudioClip soundContinue;
	
	public	UIEventListener.VoidDelegate    delSelectPrev       ;
    public  UIEventListener.VoidDelegate    delSelectNext       ;
    public  UIEventListener.VoidDelegate    delShowCarSelect    ;
	public	UIEventListener.VoidDelegate    delShowStore        ;
	public	UIEventListener.VoidDelegate    delRefresh          ;
    public  UIEventListener.VoidDelegate	delBack             ;

	private Vector3 sourceViewScrollPos ;		
	private Vector4 sourceViewScrollClipRange ;
	private Vector3 deltaViewScrollPos ;                       
	private Vector4 deltaViewScrollClipRange ;                 
	private float   duration2ViewScroll ;                      
	private float   elapsed2ViewScroll ;

    public UITexture imgBackground;

	public CommonController commonController;
	public static int entry = (int)EntryEnum.unknow;
	private int entryCurrent;

    private bool isMoveable = true;
    public bool IsMoveable 
	{
        get {
            return isMoveable;
        }
        set {
            isMoveable = value;
        }
    }
	
	void Awake() 
	{
		viewScroll.GetComponent<UIPanel>().depth = DEPTH_VIEW_SCROLL;
		titleBar.gameObject.AddComponent<UIPanel>();
		//save entry current
		entryCurrent = entry;
		// The static entry is a one-shot hand-off: it is copied for this view and reset so a later
		// view starts from unknow.
		entry = (int)EntryEnum.unknow;
	}
	
	public void Resume() {
		titleBar.UpdateData();

		foreach(ItemExamWidget w in itemExamList) {
			w.ShowInfo();
		}
	}

	// Use this for initialization
	void Start () 
	{
        // These delegates are set by ExamController.Awake on the same object, which has run before
        // any Start.
        imgPrev.SetDelegate ( delSelectPrev );
        imgNext.SetDelegate ( delSelectNext );
        TweenPosition tp = imgPrev.GetComponentInChildren<TweenPosition>();
        // Tween endpoints are authored at reference size and scaled to the screen ratios.
        tp.from = Vector3.Scale(tp.from, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
        tp.to = Vector3.Scale(tp.to, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
		TweenPosition tpl = imgNext.GetComponentInChildren<TweenPosition>();
        tpl.from = Vector3.Scale(tpl.from, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
        tpl.to = Vector3.Scale(tpl.to, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));

		titleBar.btnBack     .SetDelegate ( delBack );
		titleBar.SetNeededController ( GetComponent<ExamController>() , commonController );
		titleBar.SetStateSingleLine ( i18n.GetString ( 174 ) , null );

        StartCoroutine(Init());
	}
	
	public IEnumerator Init() 
	{
		itemIndex.Init ( LevelInfoManager.GetExamChapter().LevelInfos.Count , 40 , 121 );
		
		// Yielding a frame between steps spreads the widget creation while the loading images stay
		// up.
		yield return 0;

		for(int i=0; i<LevelInfoManager.GetExamChapter().LevelInfos.Count; ++i) {
			ItemExamWidget item = ItemExamWidget.Create(this, itemGrid, i, GetComponent<ExamController>(), commonController, delShowCarSelect, Refresh);
			itemExamList.Add(item);
			// Items start hidden and are all shown together once every one exists.
			item.Hide();
		}
		
		
		yield return 0;
		
		foreach(GameObject g in imgLoadingArray) {
			g.SetActive(false);
		}
		
		foreach(ItemExamWidget item in itemExamList) {
			item.Show();
		}
        // Restoring needs the full list, since it indexes items by page.
        RestoreLevelPageIndex();
		yield return 0;
	}

	void RefreshAllItem (GameObject obj){
        titleBar.delBackToLastView = null;
    }

	void Refresh(GameObject obj) {
		titleBar.UpdateData();
	}

    //保证无限的右移或者左移的时候能正确的调整
	void UpdateTransform()
	{
		float baseValue = itemExamList[GameSettings.IndexExamPage].transform.localPosition.x;
		
		for(int i = 0; i < itemExamList.Count; i ++ )
		{
			float itemX = itemExamList[i].transform.localPosition.x;
			
			// With 5 pages at a ratio of 1, an item 3840 units left of the current one has
			// pageOffset = 2, meets 5/2 = 2, and shifts right by 9600.
			int pageOffset = (int)((baseValue - itemX) / (ItemExamWidget.WIDTH * Constant.ratioWidth));
			
			// Items at least half the level count away on either side move one full strip width to
			// the opposite end, keeping the current page roughly centered in an endless ring.
			if(pageOffset >= LevelInfoManager.GetExamChapter().LevelInfos.Count/2)
			{
				itemExamList[i].transform.localPosition += new Vector3(ItemExamWidget.WIDTH * LevelInfoManager.GetExamChapter().LevelInfos.Count * Constant.ratioWidth, 0, 0);
				Debug.Log("Update tranform moved : " + i);
			}
			else if(pageOffset <= -LevelInfoManager.GetExamChapter().LevelInfos.Count/2)
			{
				itemExamList[i].transform.localPosition -= new Vector3(ItemExamWidget.WIDTH * LevelInfoManager.GetExamChapter().LevelInfos.Count * Constant.ratioWidth, 0, 0);
				Debug.Log("Update tranform moved : " + i);
			}
			
		}
	}
	
	void RestoreLevelPageIndex() {
		// Clamps the saved page into 0 to count - 1 before it is used as an index.
		if(GameSettings.IndexExamPage < 0)
			GameSettings.IndexExamPage = 0;
		
		if(GameSettings.IndexExamPage > LevelInfoManager.GetExamChapter().LevelInfos.Count - 1)
			GameSettings.IndexExamPage = LevelInfoManager.GetExamChapter().LevelInfos.Count - 1;
		
        // Scroll position and clip center move in opposite directions by the same amount; page 2
        // with itemWidth 100 puts the scroll at x = -200 and the clip center at 200, keeping that
        // page in view.
        viewScroll.transform.localPosition = new Vector3(-itemWidth * GameSettings.IndexExamPage, -50 * Constant.ratioChanged, 0);
		viewScroll.GetComponent<UIPanel>().clipRange = new Vector4(itemWidth * GameSettings.IndexExamPage, 0, 800, 400);
        
		StartUpdateLevelPageIndex(0, 0);
	}
	
	public void StartUpdateLevelPageIndex(int direction, int? distance) 
	{
		UpdateIndexTip();
		
		// GameSettings.IndexExamPage must already hold the new page when this runs.
		itemGrid.GetComponent<UICenterOnChild>().closestObj = itemExamList[GameSettings.IndexExamPage].transform;
		itemGrid.GetComponent<UICenterOnChild>().Recenter();
		
		UpdateTransform();
	}
	
	public void UpdateIndexTip() {
		itemIndex.SetIndex(GameSettings.IndexExamPage);
		
		imgPrev.Show();
		imgNext.Show();
		// Resetting the arrow tweens restarts their animation on each page change.
		imgPrev.GetComponentInChildren<TweenPosition>().Reset();
		imgPrev.GetComponentInChildren<TweenAlpha>().Reset();
		imgNext.GetComponentInChildren<TweenPosition>().Reset();
		imgNext.GetComponentInChildren<TweenAlpha>().Reset();
		
		for(int i = 0; i < itemExamList.Count; ++i) {
			
			if(i < GameSettings.IndexExamPage -1 || i > GameSettings.IndexExamPage + 1) {
				itemExamList[i].Hide();
			}
			else {
				itemExamList[i].Show();
			}
		}
		
		// At either end the item on the opposite end is shown too, as its wrapped neighbour; with
		// 5 items on page 0, items 0, 1 and 4 are visible.
		if(GameSettings.IndexExamPage == 0) {
			itemExamList[itemExamList.Count -1].Show();
		}
		if(GameSettings.IndexExamPage == itemExamList.Count - 1) {
			itemExamList[0].Show();
		}
		
	}
	
	public void SetNeededController( AbstractController controller , CommonController commonController ) {
        titleBar.SetNeededController(controller, commonController);
    }
	
	public void ShowPanMain() {
		viewScroll.GetComponent<UIPanel>().depth = DEPTH_VIEW_SCROLL;
		titleBar.GetComponent<DrawerAnimationWidget>().In();
		panMain.GetComponent<SwitchWidget>().Pos = new Vector3(0, 0, 0);
		isMoveable = true;
	}
	public void HidePanMain() {
		// Lowers the scroll panel's depth by 2, and clearing isMoveable makes ExamController stop
		// reading swipes.
		viewScroll.GetComponent<UIPanel>().depth = DEPTH_VIEW_SCROLL - 2;
		titleBar.GetComponent<DrawerAnimationWidget>().Out();
		panMain.GetComponent<SwitchWidget>().Pos = new Vector3(-1000, 0, 0);
		isMoveable = false;
	}

    public void MoveIn()
    {
    }
    public void MoveOut()
    {
    }

	public int ItemWidth {
		get {
			return itemWidth;
		}
	}
}
