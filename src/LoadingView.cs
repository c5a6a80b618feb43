/*
 * Fills a loading screen before a race and, once loading ends, turns it into a tap-to-continue
 * prompt with an auto-continue countdown. Start picks one of three layouts from
 * SceneConstant.isAwardRank, RaceManager.IsNormal and the selected level's chapter. These are an
 * award-rank screen listing the AI opponents, an exam screen with an archive badge, or a regular
 * screen listing star, record and first-play rewards. RefreshProgress(int) shows percentages while
 * loading, and RefreshProgress(delegate) installs the continue handler and arms the countdown,
 * which Update then runs down each frame. A click on the container and the countdown reaching zero
 * both clear the countdown flag before calling the given delegate.
 */
using UnityEngine;
using System;

public class LoadingView : AbstractView
{
    /// <summary>
    /// Prefix joined with the car's class type name to form the class icon sprite name, e.g. a
    /// class named "S" gives "IconS".
    /// </summary>
    private const string STR_ICON_RANK = "Icon";
	public UILabel labelTip;
	public UILabel labelLoading;
	public UILabel labelProgress;
	public AudioClip soundLoading;
    public GameObject container;
    public UIEventListener.VoidDelegate delClickToContinue;
    //镜头模式下
    public UILabel labelTitle;
    public UILabel labelRule;
    public UILabel labelTrack;
    public UISprite imgCarClass;
    public UILabel labelCarNameHint;
    public UILabel labelCarName;
    public UISprite imgTrack;
    //普通模式下
    public GameObject panelRegular;
    public UILabel panelInfoLabelTitle;
    public UILabel panelInfoLabelRankHint;
    public UILabel panelInfoLabelStarHint;
    public UILabel panelInfoLabelCoinBenefitHint;
    public UILabel panelInfoLabelSkillPointBenefitHint;

    public GameObject panelStand1;
    public UILabel panelInfoLabelStand1;
    public UISprite panelInfoImgStand1;
    public UILabel panelInfoLabelStand1Coin;
    public UILabel panelInfoLabelStand1SkillPoint;

    public GameObject panelStand2;
    public UILabel panelInfoLabelStand2;
    public UISprite panelInfoImgStand2;
    public UILabel panelInfoLabelStand2Coin;
    public UILabel panelInfoLabelStand2SkillPoint;

    public GameObject panelStand3;
    public UILabel panelInfoLabelStand3;
    public UISprite panelInfoImgStand3;
    public UILabel panelInfoLabelStand3Coin;
    public UILabel panelInfoLabelStand3SkillPoint;

    public UILabel panelInfoLabelNewRecord;
    public UILabel panelInfoLabelNewRecordCoin;
    public UILabel panelInfoLabelNewRecordSkillPoint;

    public GameObject panelFirstPlay;
    public UILabel panelInfoLabelFirstPlay;
    public UILabel panelInfoLabelFirstPlayCoin;
    public UILabel panelInfoLabelFirstPlaySkillPoint;

    public GameObject panelFirstPlayObtained;
    public UILabel panelFirstPlayObtainedHint;
    //挑战模式
    public GameObject panelExam;
    public UILabel panelExamHint;
    public UISprite panelExamBargeBackground;
    public UISprite panelExamBargeForeground;
    //颁奖冠军赛
    public GameObject[] panelAwardItems;
    public GameObject panelAward;

    public UILabel panelNick;
    public UILabel panelLevel;
    public UILabel panelCar;

    public GameObject panelWidgetInfo;

    /// <summary>
    /// Its start color is set to white when the continue prompt is installed.
    /// </summary>
    public TweenColor tween;

    void Awake()
    {
        
    }

    void Start()
    {
        // Award-rank races take this branch. Normal ones fill the race details from
        // AwardRankManager.CurrentEntity. Otherwise the title, track image, regular panel and info
        // widget are only hidden, and RefreshProgress(delegate) later continues at once without a
        // countdown.
        if (SceneConstant.isAwardRank)
        {
            if (RaceManager.IsNormal)
            {
                labelTitle.text = AwardRankManager.CurrentEntity.name;
                labelRule.text = string.Format(i18n.GetString(103), i18n.GetString(381));
                // trackDir 0 appends string 88 to the track line and any other value appends
                // string 87; the regular path makes the same choice from levelInfo.IsReverse.
                if (AwardRankManager.CurrentEntity.trackDir.Value == 0)
                {
                    labelTrack.text = string.Format(i18n.GetString(104), AwardRankManager.CurrentEntity.GetRoadName(), AwardRankManager.CurrentEntity.trackLap.Value) + " " + i18n.GetString(88);
                }
                else
                {
                    labelTrack.text = string.Format(i18n.GetString(104), AwardRankManager.CurrentEntity.GetRoadName(), AwardRankManager.CurrentEntity.trackLap.Value) + " " + i18n.GetString(87);
                }
                labelCarNameHint.text = string.Format(i18n.GetString(105), CarInfoManager.GetCurrentCarInfo().ClassType.ClassTypeName, CarInfoManager.GetCurrentCarInfo().CarName);
                imgCarClass.spriteName = STR_ICON_RANK + CarInfoManager.GetCurrentCarInfo().ClassType.ClassTypeName;
                labelCarName.text = CarInfoManager.GetCurrentCarInfo().CarName;
                panelRegular.SetActive(false);
                panelExam.SetActive(false);
                panelAward.SetActive(true);
                panelNick.text = i18n.GetString(292);
                panelLevel.text = i18n.GetString(293);
                panelCar.text = i18n.GetString(299);
                // With 5 slots and 3 AIs, slots 0 to 2 are filled and slots 3 and 4 hidden; AIs
                // beyond the slot count are not shown at all.
                for (int i = 0; i < panelAwardItems.Length; i++)
                {
                    if (i >= AwardRankManager.CurrentAIInfo.aiList.Count)
                    {
                        panelAwardItems[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        panelAwardItems[i].gameObject.SetActive(true);
                        EntityAwardRankAIInfo info = AwardRankManager.CurrentAIInfo.aiList[i];
                        UILabel[] label = panelAwardItems[i].GetComponentsInChildren<UILabel>();
                        // Label and sprite indices follow child order in the slot's hierarchy, so
                        // reordering a slot's children changes which field each one shows.
                        label[0].text = info.aiName;
                        // The second label shows the name of the archive that matches the AI's
                        // skill point total.
                        label[1].text = ArchiveInfoManager.GetArchivementBySkillPoint(info.skillPoint.Value).ArchiveName;
                        label[2].text = CarInfoManager.GetCarInfoByGID(info.carId.Value).CarName;
                        UISprite[] sprite = panelAwardItems[i].GetComponentsInChildren<UISprite>();
                        sprite[0].spriteName = "Avatar_" + info.aiIcon;
                    }
                }
                // The track picture still comes from the selected level, not from the award-rank
                // entity.
                LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
                imgTrack.spriteName = levelInfo.TrackInfo.TrackPic;
            }
            else
            {
                labelTitle.gameObject.SetActive(false);
                imgTrack.gameObject.SetActive(false);
                panelRegular.SetActive(false);
                panelWidgetInfo.SetActive(false);
            }
        }
        else
        {
            labelTip.text = TipInfoModel.GetRandomTip();
            LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
            // Chapter ids are zero-based, so ChapterId 0 is shown as "1".
            string strChapter = (levelInfo.ChapterId + 1).ToString();
            String trackName = levelInfo.TrackInfo.TrackName;
            // One-based level number within its chapter: if LEVELS_PER_CHAPTER were 10, Id 23
            // would show as level 4.
            int levelNumber = levelInfo.Id % LevelInfoData.LEVELS_PER_CHAPTER + 1;
            // Chapter ids from the exam chapter up show "L" as the chapter and number levels from 1
            // by their offset from the first exam level.
            if (levelInfo.ChapterId >= ChapterInfoData.CPT_EXAM)
            {
                strChapter = "L";
                // Example: if the first exam level's Id is 100, Id 102 gives levelNumber 3. That
                // number also indexes ArchiveInfoData.datas here and below, so the table needs an
                // entry for every exam level number.
                levelNumber = levelInfo.Id - LevelInfoManager.GetExamChapter().LevelInfos[0].Id + 1;
                trackName = ArchiveInfoData.datas[levelNumber].ArchiveName;
                labelRule.text = string.Format(i18n.GetString(103), i18n.GetString(380));
                labelTitle.text = string.Format(i18n.GetString(75), strChapter, levelNumber, string.Format(i18n.GetString(166), trackName));
            }
            else
            {
                // Regular titles append the race mode name to the track name.
                trackName = trackName + " " + levelInfo.RaceType.ModeName;
                labelRule.text = string.Format(i18n.GetString(103), levelInfo.RaceType.Desc);
                labelTitle.text = string.Format(i18n.GetString(75), strChapter, levelNumber, trackName);
            }
            labelCarNameHint.text = string.Format(i18n.GetString(105), CarInfoManager.GetCurrentCarInfo().ClassType.ClassTypeName, CarInfoManager.GetCurrentCarInfo().CarName);
            imgCarClass.spriteName = STR_ICON_RANK + CarInfoManager.GetCurrentCarInfo().ClassType.ClassTypeName;
            labelCarName.text = CarInfoManager.GetCurrentCarInfo().CarName;
            if (!levelInfo.IsReverse)
            {
                labelTrack.text = string.Format(i18n.GetString(104), levelInfo.TrackInfo.TrackName, levelInfo.RoundAmount) + " " + i18n.GetString(88);
            }
            else
            {
                labelTrack.text = string.Format(i18n.GetString(104), levelInfo.TrackInfo.TrackName, levelInfo.RoundAmount) + " " + i18n.GetString(87);
            }
            imgTrack.spriteName = levelInfo.TrackInfo.TrackPic;
            // Same chapter test as above; here levelNumber is already the exam-relative number.
            if (levelInfo.ChapterId >= ChapterInfoData.CPT_EXAM)
            {
                panelRegular.SetActive(false);
                panelExam.SetActive(true);
                panelExamBargeBackground.spriteName = ArchiveInfoData.datas[levelNumber].IconLarge;
                panelExamBargeForeground.spriteName = ArchiveInfoData.datas[levelNumber].IconForeground; ;
                // While the player's current archive Id is below this exam's number, the hint is
                // string 16 formatted with 1 plus string 110 with the archive's skill points. Once
                // that Id is reached or passed, string 109 is shown instead.
                if (ArchiveInfoManager.GetCurrentArchivement().Id < levelNumber)
                {
                    panelExamHint.text = string.Format(i18n.GetString(16), 1) + string.Format(i18n.GetString(110), ArchiveInfoData.datas[levelNumber].SkillPoint);
                }
                else
                {
                    panelExamHint.text = i18n.GetString(109);
                }
            }
            else
            {
                panelRegular.SetActive(true);
                panelExam.SetActive(false);
                // Reward values get a leading "+", e.g. a RecordRewardCoin of 50 shows "+50".
                panelInfoLabelTitle.text = i18n.GetString(8);
                panelInfoLabelRankHint.text = i18n.GetString(12);
                panelInfoLabelStarHint.text = i18n.GetString(13);
                panelInfoLabelCoinBenefitHint.text = i18n.GetString(14);
                panelInfoLabelSkillPointBenefitHint.text = i18n.GetString(15);
                panelInfoLabelNewRecord.text = i18n.GetString(17);
                panelInfoLabelNewRecordCoin.text = "+" + levelInfo.RecordRewardCoin;
                panelInfoLabelNewRecordSkillPoint.text = "+" + levelInfo.RecordRewardSkillPoint;
                panelInfoLabelFirstPlay.text = i18n.GetString(18);
                panelInfoLabelFirstPlayCoin.text = "+" + levelInfo.FirstPassRewardCoin;
                panelInfoLabelFirstPlaySkillPoint.text = "+" + levelInfo.FirstPassRewardSkilPoint;
                // StarRewardCoin, StarRewardSkillPoint and, below, TimeLimitPassStandard are read
                // at indices 0 to 2, so each needs at least three entries.
                panelInfoLabelStand1Coin.text = "+" + levelInfo.StarRewardCoin[0];
                panelInfoLabelStand1SkillPoint.text = "+" + levelInfo.StarRewardSkillPoint[0];
                panelInfoLabelStand2Coin.text = "+" + levelInfo.StarRewardCoin[1];
                panelInfoLabelStand2SkillPoint.text = "+" + levelInfo.StarRewardSkillPoint[1];
                panelInfoLabelStand3Coin.text = "+" + levelInfo.StarRewardCoin[2];
                panelInfoLabelStand3SkillPoint.text = "+" + levelInfo.StarRewardSkillPoint[2];
                // The three race-type checks are separate ifs; a type matching none leaves the
                // stand labels as authored in the scene.
                if (levelInfo.RaceType.Id == (int)Constant.RacerType.Ranking)//排名赛
                {
                    panelInfoLabelStand1.text = string.Format(i18n.GetString(16), 1);
                    panelInfoLabelStand2.text = string.Format(i18n.GetString(16), 2);
                    panelInfoLabelStand3.text = string.Format(i18n.GetString(16), 3);
                }
                if (levelInfo.RaceType.Id == (int)Constant.RacerType.Timing)//计时赛
                {
                    // Timing races show the three time thresholds in place of positions.
                    panelInfoLabelStand1.text = Utils.ConvertTime2String(levelInfo.TimeLimitPassStandard[0]);
                    panelInfoLabelStand2.text = Utils.ConvertTime2String(levelInfo.TimeLimitPassStandard[1]);
                    panelInfoLabelStand3.text = Utils.ConvertTime2String(levelInfo.TimeLimitPassStandard[2]);
                }
                if (levelInfo.RaceType.Id == (int)Constant.RacerType.Hunter)//猎鹰赛
                {
                    panelInfoLabelStand1.text = string.Format(i18n.GetString(16), 1);
                    panelInfoLabelStand2.text = string.Format(i18n.GetString(16), 2);
                    panelInfoLabelStand3.text = string.Format(i18n.GetString(16), 3);
                    // Hunter races show only two tiers, though the third tier's reward labels are
                    // still filled above.
                    panelStand3.gameObject.SetActive(false);
                }
                // Exactly one of the obtained and first-play panels ends up active. The obtained
                // hint uses string 108 when the skill points were earned by playing and string 148
                // otherwise.
                if (levelInfo.IsSkillPointObtained)
                {
                    panelFirstPlayObtained.SetActive(true);
                    panelFirstPlay.SetActive(false);
                    if (levelInfo.IsSkillPointObtainedByPlay)
                    {
                        panelFirstPlayObtainedHint.text = i18n.GetString(108);
                    }
                    else
                    {
                        panelFirstPlayObtainedHint.text = i18n.GetString(148);
                    }
                }
                else
                {
                    panelFirstPlayObtained.SetActive(false);
                    panelFirstPlay.SetActive(true);
                }
            }
        }
    }

    void Update()
    {
        // Only runs after RefreshProgress(delegate) has armed the countdown.
        if (waitForCountdown)
        {
            // At zero the click handler runs once: it stops the countdown.
            countdown -= Time.deltaTime;
            if (countdown <= 0f)
            {
                // This invokes the handler assigned in RefreshProgress(delegate). It throws if
                // the delegate given there is null.
                UIEventListener.Get(container).onClick(null);
            }
            else
            {
                // Seconds are truncated for display, e.g. 9.7 remaining shows "(9)".
                labelProgress.text = i18n.GetString(107) + " (" + ((int)countdown) + ")";
            }
        }
    }

    /// <summary>
    /// Seconds left before the prompt continues on its own; Update subtracts each frame's time from
    /// it.
    /// </summary>
    private float countdown = 10f;
    /// <summary>
    /// Set by RefreshProgress(delegate) and cleared by the wrapped click handler, so the countdown
    /// fires at most once per arming.
    /// </summary>
    private bool waitForCountdown = false;

    public void RefreshProgress(int progress)
    {
        // Used while loading; the delegate overload below replaces this text with the continue
        // prompt.
        labelProgress.text = "LOADING... " + progress + "%";
    }

    public void RefreshProgress(UIEventListener.VoidDelegate delClickToContinue)
    {
        tween.from = new Color(1,1,1);
		// The wrapper clears waitForCountdown before calling the caller's delegate, so a manual
		// click stops Update from firing it again at zero. It captures the parameter, not the
		// field of the same name.
		UIEventListener.Get(container).onClick = delegate(GameObject go) { waitForCountdown = false; delClickToContinue(go); };
        // Non-normal award-rank races skip the prompt and continue immediately with a null
        // GameObject.
        if (SceneConstant.isAwardRank && !RaceManager.IsNormal)
        {
            UIEventListener.Get(container).onClick(null);
        }
        else
        {
            // The first prompt shows the number without parentheses, e.g. "... 10"; Update then
            // rewrites it in the "(9)" form.
            labelProgress.text = i18n.GetString(107) + " " + ((int)countdown);
            waitForCountdown = true;
        }
	}
	
}
