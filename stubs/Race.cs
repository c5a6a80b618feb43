// Stand-in for the 3D race (RaceGhostManager, RaceConfig, RaceManager, RaceUIBase, VehicleInfo,
// RaceRegister): no driving. Starting a level loads the race scene, whose loading screen is the
// game's LoadingView; once the player continues, the race waits for the player's result (the host's
// "race" command, or a test's Finish call) and opens the game's result screen with the hero and the
// level's rivals placed around it.
using System.Collections.Generic;
using UnityEngine;

public class VehicleInfo
{
	public bool isHero;
	public string name;
	public string head;
	public CarInfo carInfo;

	public VehicleInfo(bool isHero, string name, string head, CarInfo carInfo, object last)
	{
		this.isHero = isHero;
		this.name = name;
		this.head = head;
		this.carInfo = carInfo;
	}
}

public class RaceRegister
{
	public VehicleInfo vehicle;
	public int standing;
	public int finishedStatus;
	public float totalTime;
	public int TotalN2OFireCount { get; set; }
	public int TotalCrashRoadCount { get; set; }
}

public class RaceConfig
{
	public LevelInfo levelInfo;
	public VehicleInfo hero;

	public static RaceConfig GetLevelConfig(LevelInfo levelInfo, VehicleInfo vehicleInfo)
	{
		RaceConfig config = new RaceConfig();
		config.levelInfo = levelInfo;
		config.hero = vehicleInfo;
		return config;
	}
}

public class RaceGhostManager
{
	public const string RACE_SCENE = "RaceScene";

	public static RaceConfig config;
	public static int racerCount;

	public static void StartNornalLevel(RaceConfig config, VehicleInfo hero, int count, bool flag)
	{
		RaceGhostManager.config = config;
		racerCount = count;
		Application.LoadLevel(RACE_SCENE);
	}
}

public class RaceUIBase : MonoBehaviour
{
	public void RestartRace()
	{
		Application.LoadLevel(RaceGhostManager.RACE_SCENE);
	}

	public static string FormatSeconds(int minutes, int seconds)
	{
		return string.Format("{0}:{1:00}", minutes + seconds / 60, seconds % 60);
	}
}

public class RaceManager : MonoBehaviour
{
	public static RaceManager instance;

	private const int RIVAL_NAME_ID = 601;

	private LoadingView loadingView;
	private int progress;
	private bool racing;

	/// <summary>A normal race, not a ghost replay: the stand-in runs no replays.</summary>
	public static bool IsNormal
	{
		get { return true; }
	}

	public RaceUIBase raceUI
	{
		get { return GetComponent<RaceUIBase>(); }
	}

	/// <summary>Waiting for the player's result.</summary>
	public bool IsRacing
	{
		get { return racing; }
	}

	void Awake()
	{
		instance = this;
		loadingView = FindObjectOfType<LoadingView>();
	}

	void Update()
	{
		if (progress >= 100)
			return;
		progress += 10;
		if (progress < 100)
			loadingView.RefreshProgress(progress);
		else
			loadingView.RefreshProgress(Continue);
	}

	void Continue(GameObject button)
	{
		if (racing)
			return;
		racing = true;
		loadingView.gameObject.SetActive(false);
	}

	/// <summary>The hero ends at the place given (1 = first) in the time given; the rivals fill the other places.</summary>
	public void Finish(int place, float seconds)
	{
		if (!racing)
			return;
		racing = false;
		List<VehicleInfo> rivals = new List<VehicleInfo>();
		if (SceneConstant.isAwardRank)
			foreach (EntityAwardRankAIInfo ai in AwardRankManager.CurrentAIInfo.aiList)
				rivals.Add(new VehicleInfo(false, ai.aiName, ai.aiIcon, CarInfoManager.GetCarInfoByGID(ai.carId.Value), null));
		else
			foreach (AIInfo ai in AIInfoManager.GetAIInfosByLevelId(RaceGhostManager.config.levelInfo.Id))
				rivals.Add(new VehicleInfo(false, i18n.GetString(RIVAL_NAME_ID) + " " + (rivals.Count + 1), null, CarInfoManager.GetCarInfoById(ai.CarId), null));

		int hero = Mathf.Clamp(place - 1, 0, rivals.Count);
		RaceRegister[] registers = new RaceRegister[rivals.Count + 1];
		for (int standing = 0, rival = 0; standing < registers.Length; standing++)
		{
			RaceRegister register = new RaceRegister();
			register.standing = standing;
			register.vehicle = standing == hero ? RaceGhostManager.config.hero : rivals[rival++];
			register.totalTime = seconds + 1.5f * (standing - hero);
			registers[standing] = register;
		}
		NewResultController.Create(registers);
	}
}
