using UnityEngine;

/// <summary>
/// The race result: pass or fail, place, time, stars, the standings, and on a pass the progress it
/// gives: the stars, the rewards, the chapter's next level and an exam's medal. A championship
/// race sends its time to the server instead.
/// </summary>
public class NewResultView : AbstractView
{
	public UILabel labelResult;
	public UILabel labelStanding;
	public UILabel labelTime;
	public UILabel labelStars;
	public UILabel labelRecord;
	public UILabel labelRewardCoin;
	public UILabel labelRewardSkillPoint;
	public UILabel[] labelRacer;

	public LabelButtonWidget btnRetry;
	public LabelButtonWidget btnContinue;
	public LabelButtonWidget btnReturn;
	public LabelButtonWidget btnCarView;
	public LabelButtonWidget btnOnline;

	public GameObject parentPan;

	public UIEventListener.VoidDelegate delBackToCarView;
	public UIEventListener.VoidDelegate delRetry;
	public UIEventListener.VoidDelegate delContinue;
	public UIEventListener.VoidDelegate delReturnToLevel;
	public UIEventListener.VoidDelegate delViewOnline;

	// The record as it stood before this race: the controller saves the new one before the view is told.
	private float recordBefore;

	void Awake()
	{
		recordBefore = LevelInfoManager.GetSelectedLevelInfo().RecordTime;
	}

	void Start()
	{
		btnRetry.SetLabel(841);
		btnRetry.SetDelegate(delRetry);
		btnContinue.SetLabel(842);
		btnContinue.SetDelegate(delContinue);
		btnReturn.SetLabel(843);
		btnReturn.SetDelegate(delReturnToLevel);
		btnCarView.SetLabel(835);
		btnCarView.SetDelegate(delBackToCarView);
		btnOnline.SetLabel(i18n.LANG_286);
		btnOnline.SetDelegate(delViewOnline);
	}

	public void UpdateResult(bool isPass, int standing, RaceRegister hero, RaceRegister[] registers, bool unlocked, int unlockedStars)
	{
		labelResult.text = i18n.GetString(isPass ? 844 : 845);
		labelStanding.text = string.Format(i18n.GetString(16), standing);
		labelTime.text = Utils.ConvertTime2String(hero.totalTime);
		for (int i = 0; i < labelRacer.Length; i++)
		{
			labelRacer[i].gameObject.SetActive(i < registers.Length);
			foreach (RaceRegister r in registers)
			{
				if (r.standing == i)
					labelRacer[i].text = (i + 1) + ". " + r.vehicle.name + "  " + Utils.ConvertTime2String(r.totalTime);
			}
		}

		if (SceneConstant.isAwardRank)
		{
			AwardRankManager.Instance.SendResult(hero.totalTime);
			labelStars.text = labelRewardCoin.text = labelRewardSkillPoint.text = labelRecord.text = string.Empty;
			return;
		}

		LevelInfo info = LevelInfoManager.GetSelectedLevelInfo();
		int coin = 0;
		int skillPoint = 0;
		bool newRecord = isPass && (recordBefore <= 0 || hero.totalTime < recordBefore);
		if (isPass)
		{
			// Each reward is paid once: the stars' when they beat the best, the first pass's, and
			// the record's when the time beats it.
			if (unlockedStars > info.UnlockStars)
			{
				coin += info.StarRewardCoin[3 - unlockedStars];
				skillPoint += info.StarRewardSkillPoint[3 - unlockedStars];
				info.UnlockStars = unlockedStars;
			}
			if (!info.IsSkillPointObtained)
			{
				coin += info.FirstPassRewardCoin;
				skillPoint += info.FirstPassRewardSkilPoint;
				info.ObtainSkillPointByPlay();
			}
			if (newRecord)
			{
				coin += info.RecordRewardCoin;
				skillPoint += info.RecordRewardSkillPoint;
			}
			GameSettings.AddCountCoin(coin);
			if (skillPoint > 0)
				ArchiveInfoManager.AddSkillPoint(skillPoint);

			ChapterInfo chapter = LevelInfoManager.GetChapterInfoById(info.ChapterId);
			if (info.ChapterId == ChapterInfoData.CPT_EXAM)
			{
				// The licence raises the skill points to its threshold; the figure shown counts it.
				int skillPointBefore = ArchiveInfoManager.SkillPoint;
				ArchiveInfoData.datas[info.Id - LevelInfoData.FIRST_EXAM_ID + 1].ObtainByExam();
				skillPoint += ArchiveInfoManager.SkillPoint - skillPointBefore;
			}
			else if (info.Id % LevelInfoData.LEVELS_PER_CHAPTER == chapter.CurrentUnlockLevel)
				chapter.UnlockNextLevel();
		}
		labelStars.text = string.Format(i18n.GetString(833), unlockedStars);
		labelRecord.text = newRecord ? i18n.GetString(17) : string.Empty;
		labelRewardCoin.text = string.Format(i18n.GetString(846), coin);
		labelRewardSkillPoint.text = string.Format(i18n.GetString(847), skillPoint);
	}
}
