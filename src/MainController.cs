/*
 * Drives the main menu by wiring MainView's buttons to handlers that open dialogs, push
 * sub-controllers or switch scenes, and by choosing which gift buttons appear from shop data. If
 * Constant.IsDeadTime() holds, no button is wired, the app quits, and Back goes straight to
 * CancelDeadline. Static isFirstIn makes first-entry work happen once per process: Awake spawns a
 * view car, and the first CheckSignin plays background music. CheckSignin runs on Start and on
 * each focus change and may open the daily sign-in dialog, guarded by static isShowed, which
 * BackToMainView clears.
 */
using UnityEngine;

public class MainController : AbstractController
{
	private string sceneNameCurrent;
    private bool isDead = false;
    [HideInInspector]
    public MainView mainView;
    private GiftDialogController giftController;
	/// <summary>
	/// Static, so it survives scene reloads; Awake reads it before Start's CheckSignin clears it.
	/// </summary>
	private static bool isFirstIn = true;
    /// <summary>
    /// Stops the sign-in dialog from reopening on every focus change until BackToMainView clears
    /// it.
    /// </summary>
    private static bool isShowed;

    void Awake()
    {
        mainView = GetComponent<MainView>();
        sceneNameCurrent = Application.loadedLevelName;
        isDead = Constant.IsDeadTime();
        if (!isDead)
        {
            mainView.delAbout = ShowAbout;
            mainView.delHelp = ShowHelp;
            mainView.delSetting = ShowSetting;
            mainView.delOffline = ShowOfflineMode;
            mainView.delQuit = Back;
            mainView.delShowGarage = ShowGarage;
            mainView.delService = ShowService;
            mainView.delExam = ShowExamMode;
            if (PlatformUtil.NeedShowMoreGames())
            {
              mainView.delMoreGame = ShowMoreGames;
            }
            mainView.btnArchive.SetDelegate(ShowArchive);
            mainView.btnUserInfo.SetDelegate(ShowAvatar);
            mainView.drawerAvatar.btnClose.SetDelegate(HideAvatar);
            mainView.drawerAvatar.delupdate = this.UpdateUserInfo;
            mainView.delAwardRank = ShowAwardRank;


            // Shop entry 73 drives the first-gift button, which is shown only while the entry is
            // not yet got and Payment.HasRMBPayPoint accepts its Id.
            ShopInfo giftInfo = ShopInfoData.datas[73];
            if (!giftInfo.IsGot && Payment.HasRMBPayPoint(giftInfo.Id))
            {
                mainView.btnGiftFirst.SetDelegate(ShowGiftFirst);
                mainView.btnGiftFirst.SetLabel(giftInfo.GoodNameId);
            }
            else
            {
                mainView.btnGiftFirst.gameObject.SetActive(false);
            }
            Debug.Log(i18n.GetString(giftInfo.GoodNameId));

            // Reference comparison of the two arrays: the big-gift button for entry 76 is offered
            // only when the shop table is the ShopInfoAXData one.
            if (ShopInfoData.datas == ShopInfoAXData.datas)
            {
                giftInfo = ShopInfoData.datas[76];
                if (!giftInfo.IsGot)
                {
                    mainView.btnBigGift.SetDelegate(ShowBigGift);
                    mainView.btnBigGift.SetLabel(giftInfo.GoodNameId);
                }
                else
                {
                    mainView.btnBigGift.gameObject.SetActive(false);
                }
            }
            else
            {
                mainView.btnBigGift.gameObject.SetActive(false);
            }
            
            mainView.delOnline = ShowOnline;
        }
        else
        {
            Application.Quit();
        }

        if (isFirstIn)
        {
            // Spawned far from the origin, and only on first entry; isFirstIn is cleared later in
            // CheckSignin.
            CarFacotry.CreateViewCar(CarInfoManager.GetCurrentCarInfo().Alias, new Vector3(-1000000, 0, 0), Quaternion.identity);
        }
    }

    void Start()
    {
        PushView(this);
        UMengConstant.CheckFirstMainView();
        UMengConstant.CheckFirstVisitMainView();
        CheckSignin();
        OnlineController.Instance.UpdateAll();
        PlatformUtil.Instance.Pay_CheckMissOrder();
    }

    void OnApplicationFocus(bool isFocus)
    {
        CheckSignin();
    }

    private void CheckSignin()
    {
        // A positive IsFirstGame is turned to -1 on the first visit to this menu.
        if (GameSettings.IsFirstGame > 0)
        {
            GameSettings.IsFirstGame = -1;
        }
        if(isFirstIn)
        {
            isFirstIn = false;
            Init();
        }

        Debug.Log("get SignInDataTime");
        // Whole days between today and the saved sign-in date. DateTime.Parse throws if
        // SignInDataTime is not a parseable date. Example: saved yesterday gives Days 1 and may
        // show the dialog, while saved today gives 0 and shows nothing.
        System.TimeSpan pastdays = System.DateTime.Now.Date - System.DateTime.Parse(GameSettings.SignInDataTime);
        if (pastdays.Days > 0 && !isShowed && GameSettings.LoginDayCount > 0)
        {
            SignInController.ShowSignIn(this, BackToMainViewFromSign);
            isShowed = true;

        }
    }

    
    /// <summary>
    /// After the sign-in dialog closes, the big gift is offered automatically under the same
    /// conditions as its button.
    /// </summary>
    void BackToMainViewFromSign(GameObject obj)
    {
        BackToMainView(obj);
        if(ShopInfoData.datas == ShopInfoAXData.datas)
        {
            ShopInfo giftInfo = ShopInfoData.datas[76];
            if (!giftInfo.IsGot)
            {
                ShowBigGift(null);
            }
        }
    }

    public override void Back (GameObject button)
    {
        if (!isDead)
        {
            // When the avatar drawer sits at its "in" offset it is open, so Back closes it rather
            // than exiting.
            if (mainView.panelAvatar.positionOffSetIn == mainView.drawerAvatar.gameObject.GetComponent<UIAnchor>().pixelOffset)
            {
                HideAvatar(null);
            }
            else
            {
                ExitGame();
            }
        }
        else
        {
            CancelDeadline(button);
        }
    }

    private void Init()
    {
        mainView.PlayBackgroundMusic();
    }

    public override void Update()
    {
        base.Update();
        // Turns the gravity setting on the first frame any nonzero acceleration is read; nothing
        // here turns it off again.
        if (!GameSettings.GravitySensorEnable)
        {
            if (new Vector3(0f, 0f, 0f).Equals(Input.acceleration) == false)
            {
                GameSettings.GravitySensorEnable = true;
            }
        }
    }

	private void ExitGame()
    {
        int payid = PlatformUtil.Instance.Pay_GetPluginID();
        PlatformUtil.Instance.Sys_Update360Info("exitServer", GameSettings.HeroName, "1", "Coin", string.Empty + GameSettings.CountCoin,
            string.Empty + ArchiveInfoManager.SkillIndex);
        // Plugin ids with the OP or BD bit set, or an SDK that asks for its own exit, use the
        // platform exit flow instead of the in-game confirm dialog.
        if (PlatformUtil.Instance.Pay_getSettingSDKExit()
            || ((payid & (int)Payment.PayWayEnum.OP) > 0)
            || ((payid & (int)Payment.PayWayEnum.BD) > 0))
        {
            PlatformUtil.ExitExtra();
        }
		else
        {
            // Confirming quits through ConfirmExit; cancelling goes to BackToMainView, which only
            // clears isShowed.
            ComponentConstant.CreateDialog(null,this,i18n.GetString(64),i18n.GetString(270),
            ConfirmExit,BackToMainView);
        }
    }

    private void ConfirmExit(GameObject button)
    {
        Application.Quit();
    }

    public void ConfirmDeadline(GameObject button)
    {
        ShowAbout(button);
    }

    public void CancelDeadline(GameObject button)
    {
        Application.Quit();
    }

    public void UpdateUserInfo(GameObject obj)
    {
        mainView.btnUserInfo.SetFGImg("Avatar_" + GameSettings.AvatarIndex);
        mainView.btnUserInfo.SetLabel(GameSettings.HeroName);
    }

    private void ShowAvatar(GameObject btn)
    {
        UMengConstant.CheckFirstPersonalView();
        HideArchive(null);
        mainView.panelAvatar.In();
        // The same button now closes the drawer, and HideAvatar swaps it back, so one button
        // toggles both ways.
        mainView.btnUserInfo.SetDelegate(HideAvatar);
    }

    private void HideAvatar(GameObject btn)
    {
        mainView.panelAvatar.Out();
        mainView.btnUserInfo.SetDelegate(ShowAvatar);
    }

    private void ShowArchive(GameObject btn)
    {
        // The avatar drawer and archive dialog are kept apart: each opener first closes the other.
        HideAvatar(null);
        UMengConstant.CheckFirstRankView();
        ComponentConstant.CreateArchiveDialog(mainView.panelMain, this,HideArchive);
    }

    private void HideArchive(GameObject btn)
    {
        ComponentConstant.RemoveDialogArchive();
    }

	private void ShowAbout(GameObject button)
    {
		AbstractController controller = NewAboutController.Create(BackToMainView);
        PushView(controller);
    }

    private void ShowService(GameObject button)
    {
        AbstractController controller = NewHelpController.Create(BackToMainView);
        PushView(controller);
    }

    private void ShowHelp(GameObject button)
    {
		UMengConstant.CheckFirstHelpView();
        AbstractController controller = HelpController.Create(BackToMainView);
        PushView(controller);
    }

    private void ShowSetting(GameObject button)
    {
        AbstractController controller = NewSettingController.Create(BackToMainView);
        // Needs the settings controller to have a child Camera carrying an AudioListener, or this
        // line throws.
        controller.gameObject.GetComponentInChildren<Camera>().GetComponent<AudioListener>().enabled = true;
        PushView(controller);   
    }

    private void ShowOfflineMode(GameObject button)
    {
        AudioUtil.PlaySoundEffect(mainView.soundContinue);
        UMengConstant.CheckFirstLevelView();
        UMengConstant.CheckFirstClickLevel();
        // Scene indices passed to ShowCommonScene: offline 0, garage 1, exam 2, award rank 3.
        SceneConstant.ShowCommonScene(0);
    }

    private void ShowExamMode(GameObject button)
    {
        UMengConstant.CheckFirstExamView();
        AudioUtil.PlaySoundEffect(mainView.soundContinue);
        SceneConstant.ShowCommonScene(2);
    }

    private void ShowGarage(GameObject button)
    {
        UMengConstant.CheckFirstGarageView();
        CarController.entry = 0;
        CarView.entry = 1;
        UMengConstant.CheckFirstClickCar();
        // Clearing the award-rank flag makes LoadingView.Start take the non-award layout later.
        SceneConstant.isAwardRank = false;
        SceneConstant.ShowCommonScene(1);
    }

    private void ShowMoreGames(GameObject go)
    {
        PlatformUtil.ShowMoreGames();
    }
	
    private void ShowAwardRank(GameObject button)
    {
        AudioUtil.PlaySoundEffect(mainView.soundContinue);
        SceneConstant.ShowCommonScene(3);
    }
    //显示大礼包
    private void ShowBigGift(GameObject go)
    {
        // Both gift dialogs close through HideGiftFirst, which removes whichever controller
        // giftController holds.
        giftController = ComponentConstant.CreateGiftDialog(76, null, this, HideGiftFirst);
        giftController.SetOnGiftGotHandler(OnBigGiftGot);
    }
    /// <summary>
    /// Hides the big-gift button only if the purchase actually marked entry 76 as got.
    /// </summary>
    private void OnBigGiftGot(GameObject go)
    {
        ShopInfo giftInfo = ShopInfoData.datas[76];
        if (giftInfo.IsGot)
        {
            mainView.btnBigGift.gameObject.SetActive(false);
        }
    }

    private void ShowGiftFirst(GameObject go)
    {
        giftController = ComponentConstant.CreateGiftDialog(73, null, this, HideGiftFirst);
        giftController.SetOnGiftGotHandler(OnGiftGot);
    }

    private void OnGiftGot(GameObject go)
    {
        ShopInfo giftInfo = ShopInfoData.datas[73];
        if (giftInfo.IsGot)
        {
            mainView.btnGiftFirst.gameObject.SetActive(false);
        }
    }

    private void HideGiftFirst(GameObject go)
    {
        // The null check makes a second close call do nothing.
        if (giftController != null)
        {
            giftController.Remove();
            giftController = null;
        }
    }

    private void BackToMainView(GameObject obj)
    {
        // Each return from a pushed view or dialog allows the sign-in check to show its dialog
        // again.
        isShowed = false;        
    }

    private void ShowOnline(GameObject go)
    {
        ViewOnline.Show(this, mainView.panelMain, ViewOnline.TabEnum.Skill, ViewOnline.CurrentLevel, ViewOnline.CurrentExam);
    }
}
