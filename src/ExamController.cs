/*
 * Drives the exam chapter screen by turning horizontal touch swipes or mouse drags into page
 * changes, routing button taps from ExamView and handling leaving the screen. Create keeps one
 * instance, building it from a prefab the first time and re-initialising and reactivating it
 * later. Awake wires the view's delegates before Init stores the CommonController. Start runs
 * after Init, so it can register the view and pass that controller on to the title bar.
 */
using UnityEngine;

public class ExamController : AbstractController {
	
	private ExamView examView;
	
	private string sceneNameCurrent;
	
	private int chapterIdNew = -1;
	
	private float posClickXBegin;
	private float posClickXEnd;
	
	private float posMaxY;
	
	private bool isBegin = false;

	private CommonController commonController;
	
	void Awake() 
	{
		examView = this.GetComponent<ExamView>();
		
		examView.delSelectPrev = this.SelectPrev;
		examView.delSelectNext = this.SelectNext;
		examView.delShowCarSelect = this.ShowDetail;
		examView.delBack = this.Back;

        // commonController is still null here because Init has not run; Init hands it to the
        // view.
        examView.commonController = commonController;
		
		// Screen y runs up from the bottom, so a press in the top sixth of the screen never starts
		// a swipe.
		posMaxY = Screen.height * 5f / 6f;
    }

    void ShowDetail(GameObject btn)
    {
        ShowCarSelectInvoke();
    }
	
	void Start() {
		PushView(this);
		
		examView.SetNeededController(this, commonController);
        
    }
	
	public override void Update () 
	{
		base.Update();
		
		if(examView.IsMoveable)
			CheckUpdateLevelPageIndex();
		else
			isBegin = false;
	}
	
	void CheckUpdateLevelPageIndex() 
	{
		if(Input.touchCount == 1) 
		{
			if(Input.GetTouch(0).position.y < posMaxY)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					posClickXBegin = Input.GetTouch(0).position.x;
					isBegin = true;
				}
				else if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if(isBegin)
					{
						posClickXEnd = Input.GetTouch(0).position.x;
						isBegin = false;
					}
				}
			}
		}
		
		if(Input.GetMouseButton(0) && Input.mousePosition.y < posMaxY) {
			if(Input.GetMouseButtonDown(0))
			{
				posClickXBegin = Input.mousePosition.x;
				isBegin = true;
			}
		}
		
		else if(Input.GetMouseButtonUp(0))
		{
			// This release check is the else of the held-button test, so a mouse release ends a
			// swipe wherever it happens on screen.
			if(isBegin)
			{
				posClickXEnd = Input.mousePosition.x;
				isBegin = false;
			}
		}
		
		// Zero doubles as "no position yet", so both ends must be recorded; a press exactly at x =
		// 0 is never counted.
		if(posClickXBegin != 0 && posClickXEnd != 0)
		{
			float distance = posClickXEnd - posClickXBegin;
			float absDistance = Mathf.Abs(distance);
			// Example at ratio 1: begin 400 and end 250 give 150 > 100, a leftward swipe, so the
			// next page is shown; shorter drags are dropped.
			if(absDistance > 100 * Constant.ratioWidth)
			{
				if(posClickXEnd > posClickXBegin)
				{
					//随播放，向左
					SelectPrevPage((int)absDistance);
					Debug.Log("absDistance : " + absDistance);
				}
				else
				{
					//随播放，向右
					SelectNextPage((int)absDistance);
				}
			}
			
			posClickXBegin = 0;
			posClickXEnd = 0;
		}
	}
	
	void SelectPrev(GameObject button) {
		SelectPrevPage();
	}
	void SelectNext(GameObject button) {
		SelectNextPage();
	}
	
	void SelectPrevPage(int? distance = null) {
		// The shared page index changes first because the view reads it when recentering.
		GameSettings.SubIndexExamPage();
		examView.StartUpdateLevelPageIndex(1, distance);
	}
	
	void SelectNextPage(int? distance = null) {
		GameSettings.AddIndexExamPage();
		examView.StartUpdateLevelPageIndex(-1, distance);
	}
	
	void ShowCarSelect(GameObject button) 
	{
		#region [UMeng 第一次点击“Car”按键]
		UMengConstant.CheckFirstClickCar();
		#endregion
		
        // Delayed by one second through Invoke by method name, so renaming ShowCarSelectInvoke
        // would silently stop this call.
        Invoke("ShowCarSelectInvoke", 1.0f);
   	}

    protected void ShowCarSelectInvoke() 
	{
		CarController.entry = 2;
		CarView.entry = 0;
		AudioUtil.PlaySoundEffect(examView.soundContinue);
		SceneConstant.ReplaceScene(this, 2, 1);
    }
	
	public void Init(CommonController controller) 
	{
		commonController = controller;
		examView.commonController = controller;

		if(commonController)
			commonController.HideCarView();

		examView.Init();
	}

	public override void Back(GameObject button) 
	{
		// If either shop panel sits at its shown offset, Back only closes the panels instead of
		// leaving the screen.
		if(examView.titleBar.panelN2OShop.positionOffSetIn == examView.titleBar.panelN2OShop.gameObject.GetComponent<UIAnchor>().pixelOffset
			|| examView.titleBar.panelCoinShop.positionOffSetIn == examView.titleBar.panelCoinShop.gameObject.GetComponent<UIAnchor>().pixelOffset)
		{
			examView.titleBar.HideAllPanels();
		}
		else
		{
	        examView.MoveOut();
	        Invoke("BackInvoke", 0.1f);
		}
    }

    protected void BackInvoke()
    {
        Application.LoadLevel("MainScene");
    }
	
#region [Create Instance]
	private static ExamController instance;
	public static void Create(CommonController commonController) 
	{
		if(instance == null)
		{
			GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/View/ViewExam"));
			instance = obj.GetComponent<ExamController>();
			instance.Init(commonController);
		}
		else
		{
			instance.Init(commonController);
			instance.examView.Resume();
			instance.gameObject.SetActive(true);
		}
	}
#endregion
}
