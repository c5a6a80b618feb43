using UnityEngine;

/// <summary>
/// The championship's controller (view 3 of the common scene): starts an open contest's race, or
/// takes the award of a judged one.
/// </summary>
public class AwardRankController : AbstractController
{
	private AwardRankView awardRankView;

	void Awake()
	{
		awardRankView = GetComponent<AwardRankView>();
		awardRankView.delSelectPrev = SelectPrev;
		awardRankView.delSelectNext = SelectNext;
		awardRankView.delStart = StartContest;
		awardRankView.delBack = Back;
	}

	void Start()
	{
		PushView(this);
	}

	void SelectPrev(GameObject button)
	{
		awardRankView.SelectPage(-1);
	}

	void SelectNext(GameObject button)
	{
		awardRankView.SelectPage(1);
	}

	void StartContest(GameObject button)
	{
		EntityAwardRank entity = AwardRankManager.CurrentEntity;
		if (entity.state == 1)
		{
			// The licence that the page names (a paid entry with a skillPoint below 10) is needed first.
			if (entity.costType != 0 && entity.skillPoint < 10 && entity.skillPoint > ArchiveInfoManager.GetCurrentArchivement().Id)
			{
				ToastWidget.Toast(string.Format(i18n.GetString(225), ArchiveInfoManager.GetArchivementById((int)entity.skillPoint).ArchiveName));
				return;
			}
			// costType 1 is paid in coins; any other entry is free.
			if (entity.costType == 1 && !GameSettings.SubCountCoin(entity.costValue))
			{
				ToastWidget.Toast(string.Format(i18n.GetString(840), entity.costValue));
				return;
			}
			SceneConstant.isAwardRank = true;
			// The contest is raced on the first level of its track.
			foreach (LevelInfo level in LevelInfoData.datas)
			{
				if (level.TrackInfo == TrackInfoData.datas[entity.trackId])
				{
					LevelInfoManager.SetSelectedLevelInfo(level.Id);
					break;
				}
			}
			VehicleInfo hero = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo(), null);
			RaceConfig raceConfig = RaceConfig.GetLevelConfig(LevelInfoManager.GetSelectedLevelInfo(), hero);
			RaceGhostManager.StartNornalLevel(raceConfig, hero, AwardRankManager.CurrentAIInfo.aiList.Count + 1, true);
		}
		else if (entity.state == 3 && entity.isUserHasAward() && !entity.GetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo))
		{
			entity.SetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo);
			GameSettings.AddCountCoin(entity.UserResult.awardCoin);
			ToastWidget.Toast(entity.UserResult.award);
			awardRankView.RefreshCurrentItem();
		}
	}

	public override void Back(GameObject button)
	{
		Application.LoadLevel("MainScene");
	}

	public static void Create(CommonController commonController)
	{
		GameObject obj = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewAwardRank"));
		obj.GetComponent<AwardRankView>().commonController = commonController;
		commonController.HideCarView();
	}
}
