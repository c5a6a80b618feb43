/*
 * Drives the end-of-race result screen. Create instantiates the result prefab, so Awake wires the
 * view's buttons first; then Init finds the hero register and calls AnalyzeResult. AnalyzeResult
 * logs analytics, decides pass or fail, stars and records, and hands everything to NewResultView.
 * The buttons switch common scenes, open the online view or restart the race. Retrying a chapter 9
 * level first pays for a ticket through BuyInfoModel.
 */
using UnityEngine;

public class NewResultController : AbstractController
{
	private NewResultView resultView;
	
	private RaceRegister[] registers;
	
	/// <summary>
	/// Register whose vehicle is the hero. If several qualify, the last one in the array wins.
	/// </summary>
	private RaceRegister hero;

	private bool isPass;
	
	private int medalCount;
	
	private CarInfo carInfo;

	/// <summary>
	/// Back button target, set in Awake to ReturnToLevel.
	/// </summary>
	private UIEventListener.VoidDelegate delBack;
	
	/// <summary>
	/// Set in the inspector. resultAudio plays at the start of a normal result, win or lose by
	/// outcome, and the star clip through PlayStarSound.
	/// </summary>
	public AudioClip resultAudio;
	public AudioClip winAudio;
	public AudioClip loseAudio;
	public AudioClip starAudio;
	
	void Awake()
	{
		resultView = gameObject.GetComponent<NewResultView>();		
		
		resultView.delBackToCarView = this.BackToCarView;	
		resultView.delRetry = this.Retry;
		resultView.delContinue = this.Continue;
		resultView.delReturnToLevel = this.ReturnToLevel;
		resultView.delViewOnline = this.ShowOnlineView;
		delBack = this.ReturnToLevel;
		
	}
	
	// Use this for initialization
	void Start () {
		PushView(this);
	}
	
	public override void Update () 
	{
		base.Update();
	}
	
	void BackToCarView(GameObject button)
	{
        CarController.entry = 3;
		SceneConstant.ShowCommonScene(1);		
	}
	
	void Continue(GameObject button)
	{
        // Exam chapter levels continue to common scene 2; all others behave like ReturnToLevel
        // (scene 0).
        if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == ChapterInfoData.CPT_EXAM)
        {
            SceneConstant.ShowCommonScene(2);
        }
        else
        {
            this.ReturnToLevel(null);
        }
	}
	
	void ReturnToLevel(GameObject btn)
	{
        SceneConstant.ShowCommonScene(0);
	}
	
    void RetrySuccess(string msg)
    {
        // The result screen is removed and destroyed before the race restarts. Chapter 9 levels
        // also record the exam purchase through BuyExam.
        Remove();
        Destroy(gameObject);
        if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == 9)
        {
            LevelInfoManager.BuyExam(LevelInfoManager.GetSelectedLevelInfo().Id);
        }
        RaceManager.instance.raceUI.RestartRace();
    }
    /*
     *  点击再次挑战按钮后触发
     */
	void Retry(GameObject button)
	{
        // Chapter 9 retries cost a ticket. A null ticket BuyInfo makes Buy call RetrySuccess
        // directly. No failure callback is given, so a failed payment leaves the result screen
        // open.
        if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == 9)
        {
			BuyInfoModel.Buy(LevelInfoManager.GetSelectedLevelInfo().TicketInfo.BuyInfo, this, RetrySuccess, null);
        }
        else
        {
            RetrySuccess(null);
        }
	}
	
	void NextLevel(GameObject btn)
	{
		// When the next id is the first exam level, the player returns to common scene 0 instead
		// of starting it.
		if( (LevelInfoManager.GetSelectedLevelInfo().Id+1)==LevelInfoManager.GetExamChapter().LevelInfos[0].Id )
        {
            SceneConstant.ShowCommonScene(0);
        }
        else
        {
			//进入下一关
			LevelInfoManager.SetSelectedLevelInfo(LevelInfoManager.GetSelectedLevelInfo().Id+1);
			LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
			
			// The hero vehicle is rebuilt from saved settings and the currently selected car.
			VehicleInfo vehicleInfo = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, 
				CarInfoManager.GetCurrentCarInfo(), null);
			
			AIInfo[] ais = AIInfoManager.GetAIInfosByLevelId(levelInfo.Id);
            RaceConfig raceConfig = RaceConfig.GetLevelConfig(levelInfo, vehicleInfo);
		    // Participant count is the level's AIs plus the hero.
		    RaceGhostManager.StartNornalLevel(raceConfig, vehicleInfo,(ais.Length+1),true);
        }
	}
			
	void Init(RaceRegister[] registers)
	{
        this.registers = registers;
		// Scans every register to pick out the hero and its car before analysis needs them.
		for(int i=0;i<this.registers.Length;i++)
		{
			RaceRegister r = registers[i];
			if(r.vehicle.isHero)
			{
				hero = r;
				carInfo = r.vehicle.carInfo;
			}
		}
		AnalyzeResult();
	}
	
	protected void PlayStarSound()
    {
		NGUITools.PlaySound(starAudio, NGUITools.soundVolume);
	}
	
	private void UpdateResultUMeng()
	{
		LevelInfo info = LevelInfoManager.GetSelectedLevelInfo();
		
        // The per-level FPS report is sent once per GID, only for exam or chapter 0 levels. It is
        // guarded by a PlayerPrefs flag named "FPSR" plus the GID.
        if(info.ChapterId == ChapterInfoData.CPT_EXAM || info.ChapterId == 0)
        {
            string fpsrk = "FPSR" + info.GID;
            if (PlayerPrefs.GetInt(fpsrk, 0) == 0)
            {
                PlayerPrefs.SetInt(fpsrk, 1);
				UMengConstant.OnEvent("FPSR", string.Format("{0}_FPS_{1}_{2}", info.GID, UMengConstant.FormatFPS(FPSCounter2.minimumFPS, FPSCounter2.averageFPS), QualityManager.GetQualityLevel()));
            }
        }		
		
        string fpsck = "FPSC";
        // The global FPSC report is sent only once, until PlayerPrefs is cleared.
        if (PlayerPrefs.GetInt(fpsck, 0) == 0)
        {
            PlayerPrefs.SetInt(fpsck, 1);
			UMengConstant.OnEvent("FPSC", string.Format("FPS_{0}_{1}_{2}", 
				UMengConstant.FormatFPS(QualityManager.minimumFPS, QualityManager.averageFPS), 
				UMengConstant.FormatFPS(FPSCounter2.minimumFPS, FPSCounter2.averageFPS), 
				QualityManager.GetQualityLevel()));
        }		
	}
	
	private void AnalyzeResult()
	{
		UpdateResultUMeng();
		
		LevelInfo info = LevelInfoManager.GetSelectedLevelInfo();
		//nitrous & crash
		if(hero.TotalN2OFireCount > 10)
		{
			 UMengConstant.OnEvent("Tool", string.Format("{0}_N2_{1}", info.GID, 10));
		}
		else
		{
			UMengConstant.OnEvent("Tool", string.Format("{0}_N2_{1:D2}", info.GID, hero.TotalN2OFireCount));
		}
		
		// Same capping and padding as the nitro event, applied to road crashes.
		if(hero.TotalCrashRoadCount > 10)
		{
			UMengConstant.OnEvent("Crash", string.Format("{0}_Crash_{1}", info.GID, 10));
		}
		else
		{
			UMengConstant.OnEvent("Crash", string.Format("{0}_Crash_{1:D2}", info.GID, hero.TotalCrashRoadCount));
		}
		
		// tilt or touch
		if(GameSettings.ControlWay == 0)
		{
			UMengConstant.OnEvent("Drive", string.Format("{0}_GS", info.GID));
		}
		else if(GameSettings.ControlWay == 1)
		{
			UMengConstant.OnEvent("Drive", string.Format("{0}_TS", info.GID));
		}
		
		// near or far
		if(GameSettings.DriveView == 0)
		{
			UMengConstant.OnEvent("Drive", string.Format("{0}_Near", info.GID));
		}
		else if(GameSettings.DriveView == 1)
		{
			UMengConstant.OnEvent("Drive", string.Format("{0}_Far", info.GID));
		}
		
        // Normal results consume an exam use and compute pass, stars and records. Award-rank
        // results only compare the hero's time with the saved record.
        if (!SceneConstant.isAwardRank)
        {
            LevelInfoManager.UseExam(info.Id);

            NGUITools.PlaySound(resultAudio, NGUITools.soundVolume);
            bool isPass = false;//是否过关了
            bool unlocked = false;//是否解锁新的星星
            int unlockedStars = 0;
            switch (info.RaceType.Id)
            {
                //竞速
                case (int)Constant.RacerType.Ranking:
                    // standing is zero-based. Places 0, 1 and 2 pass with 3, 2 and 1 stars; fourth
                    // or worse fails.
                    if (hero.standing < 3)
                    {
                        isPass = true;//是否通关
                        if (info.ChapterId != ChapterInfoData.CPT_EXAM)
                        {
                            unlockedStars = 3 - hero.standing;
                            // unlocked is set only when the level had no stars yet, so it flags a
                            // first clear.
                            if (info.UnlockStars == 0)
                            {
                                unlocked = true;
                            }
                        }
                    }
                    break;
                //刷弯
                case (int)Constant.RacerType.Hunter:
                    // Hunter passes only if the hero finished (status 0) in first or second place,
                    // giving 3 or 2 stars.
                    if (hero.finishedStatus == 0 && hero.standing < 2)
                    {
                        isPass = true;//是否通关
                        if (info.ChapterId != ChapterInfoData.CPT_EXAM)
                        {
                            unlockedStars = 3 - hero.standing;
                            if (info.UnlockStars == 0)
                            {
                                unlocked = true;
                            }
                        }
                    }
                    break;
                //计时
                case (int)Constant.RacerType.Timing:
                    if (hero.finishedStatus == 0)
                    {
                        isPass = true;//是否通关
                        if (info.ChapterId != ChapterInfoData.CPT_EXAM)
                        {
                            // Example with limits [60, 90]: 55 seconds earns 3 stars, 75 earns 2
                            // and 100 earns 1, as long as the race was finished.
                            if (hero.totalTime < info.TimeLimitPassStandard[0])
                            {
                                unlockedStars = 3;
                            }
                            else if (hero.totalTime < info.TimeLimitPassStandard[1])
                            {
                                unlockedStars = 2;
                            }
                            else
                            {
                                unlockedStars = 1;
                            }

                            if (info.UnlockStars == 0)
                            {
                                unlocked = true;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            
            // 考试关没奖杯
            if (info.ChapterId == ChapterInfoData.CPT_EXAM && hero.standing != 0)
            {
                isPass = false;   
            }

            //保存记录
            float rec = info.RecordTime;
            // Passing raises MaxRaceLevelPassed by GID. The record is saved when none exists (0 or
            // less) or the hero was faster.
            if (isPass)
            {
                if (info.GID > GameSettings.MaxRaceLevelPassed)
                    GameSettings.MaxRaceLevelPassed = info.GID;
                Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~"+GameSettings.MaxRaceLevelPassed);
                if (rec <= 0 || (hero.totalTime < rec))
                {
                    info.SaveRecord(hero);
                }
            }
			
            // standing + 1 turns the zero-based standing into the place shown to the player.
            resultView.UpdateResult(isPass, hero.standing + 1, hero, registers, unlocked, unlockedStars);
			
            //胜利或失败音效
            if (isPass)
            {
                // Remembers the cleared exam or level for ViewOnline before the online data is
                // refreshed.
                if (info.ChapterId == ChapterInfoData.CPT_EXAM)
                {
                    ViewOnline.CurrentExam = info.Id;
                }
                else
                {
                    ViewOnline.CurrentLevel = info.Id;
                }
                NGUITools.PlaySound(winAudio, NGUITools.soundVolume);
                OnlineController.Instance.UpdateAll();
            }
            else
            {
                NGUITools.PlaySound(loseAudio, NGUITools.soundVolume);
            }
        }
        else
        {
            // Award-rank pass means beating the saved record or having none. Nothing is saved and
            // no stars are awarded.
            bool isPass = false;
            float rec = info.RecordTime;
            if (rec <= 0 || (hero.totalTime < rec))
            {
                isPass = true;
            }

            if (isPass)
            {
                NGUITools.PlaySound(winAudio, NGUITools.soundVolume);
            }
            else
            {
                NGUITools.PlaySound(loseAudio, NGUITools.soundVolume);
            }
            resultView.UpdateResult(isPass, hero.standing + 1, hero, registers, false, 0);
        }
    }
	
	void ShowOnlineView(GameObject go)
	{
		LevelInfo info = LevelInfoManager.GetSelectedLevelInfo();
		// Exam levels open the exam tab and other levels the level tab, each focused on the
		// selected level id.
		if (info.ChapterId == ChapterInfoData.CPT_EXAM)
		{
			ViewOnline.Show(null, resultView.parentPan, ViewOnline.TabEnum.Exam, ViewOnline.CurrentLevel, LevelInfoManager.GetSelectedLevelInfo().Id);
		}
		else
		{
			ViewOnline.Show(null, resultView.parentPan, ViewOnline.TabEnum.Level, LevelInfoManager.GetSelectedLevelInfo().Id, ViewOnline.CurrentExam);
		}
    }
    public override void	Back(GameObject button)
	{
		// Routes the back button to delBack, set in Awake to ReturnToLevel.
		delBack(button);	
	}
	
	public static AbstractController Create(RaceRegister[] registers)
	{
		// Init runs immediately after instantiation, so the result is analysed before Create
		// returns.
		GameObject obj = (GameObject)Instantiate(Resources.Load("Prefab/View/NewViewResult"));
		NewResultController nrc = obj.GetComponent<NewResultController>();
		nrc.Init(registers);
		return nrc;
	}
}
