using UnityEngine;

/// <summary>
/// The car view's controller (view 1 of the common scene). entry says where it was opened from,
/// and so where back goes: 0 the garage of the main menu, 1 the level map, 2 the exams, 3 a result.
/// </summary>
public class CarController : AbstractController
{
	public static int entry;

	private CarView carView;

	void Awake()
	{
		carView = GetComponent<CarView>();
		carView.delSelectPrev = SelectPrev;
		carView.delSelectNext = SelectNext;
		carView.delBack = Back;
		carView.delStart = StartRace;
	}

	void Start()
	{
		PushView(this);
	}

	void SelectPrev(GameObject button)
	{
		SelectCar(-1);
	}

	void SelectNext(GameObject button)
	{
		SelectCar(1);
	}

	void SelectCar(int step)
	{
		CarInfoManager.SelectOwnedCar(step);
		carView.ShowCar();
		SceneConstant.CommonController.ShowCarView();
	}

	void StartRace(GameObject button)
	{
		SceneConstant.isAwardRank = false;
		LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();

		VehicleInfo vehicleInfo = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead,
			CarInfoManager.GetCurrentCarInfo(), null);

		AIInfo[] ais = AIInfoManager.GetAIInfosByLevelId(levelInfo.Id);
		RaceConfig raceConfig = RaceConfig.GetLevelConfig(levelInfo, vehicleInfo);
		RaceGhostManager.StartNornalLevel(raceConfig, vehicleInfo, (ais.Length + 1), true);
	}

	public override void Back(GameObject button)
	{
		if (entry == 0)
			Application.LoadLevel("MainScene");
		else if (entry == 2)
			SceneConstant.ReplaceScene(this, 1, 2);
		else
			SceneConstant.ReplaceScene(this, 1, 0);
	}

	public static void Create(CommonController commonController)
	{
		Instantiate(Resources.Load("Prefab/View/ViewCar"));
		commonController.ShowCarView();
	}
}
