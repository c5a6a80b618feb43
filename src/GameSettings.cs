using UnityEngine;

/// <summary>
/// The player's settings and progress, kept in PlayerPrefs.
/// </summary>
public class GameSettings
{
	private const string HERO_NAME = "HeroName";
	private const string AVATAR_INDEX = "AvatarIndex";
	private const string COUNT_COIN = "CountCoin";
	private const string COUNT_N2O = "CountN2O";
	private const string FIRST_PAY = "FirstPay";
	private const string PAY_WAY = "PayWay";
	private const string IS_CHARGED = "IsCharged";
	private const string MAX_RACE_LEVEL_PASSED = "MaxRaceLevelPassed";
	private const string IS_FIRST_GAME = "IsFirstGame";
	private const string SIGN_IN_DATE_TIME = "SignInDataTime";
	private const string LOGIN_DAY_COUNT = "LoginDayCount";
	private const string GRAVITY_SENSOR_ENABLE = "GravitySensorEnable";
	private const string MUSIC_SWITCH = "sound_switch";
	private const string CONTROL_WAY = "ControlWay";
	private const string DRIVE_VIEW = "DriveView";
	private const string INDEX_EXAM_PAGE = "IndexExamPage";
	private const string INDEX_LEVEL_PAGE = "IndexLevelPage";
	private const string FIRST_LAUNCH_TIME = "FirstLaunchTime";

	private const int DEFAULT_HERO_NAME_ID = 600;

	/// <summary>The date format of the sign-in day.</summary>
	public const string DATE_FORMAT = "yyyy-MM-dd";

	public static string HeroName
	{
		get { return PlayerPrefs.GetString(HERO_NAME, i18n.GetString(DEFAULT_HERO_NAME_ID)); }
	}

	public static string HeroHead
	{
		get { return "Avatar_" + AvatarIndex; }
	}

	public static int AvatarIndex
	{
		get { return PlayerPrefs.GetInt(AVATAR_INDEX, 0); }
		set { PlayerPrefs.SetInt(AVATAR_INDEX, value); }
	}

	public static int CountCoin
	{
		get { return PlayerPrefs.GetInt(COUNT_COIN, 0); }
	}

	public static void AddCountCoin(int count)
	{
		PlayerPrefs.SetInt(COUNT_COIN, CountCoin + count);
	}

	/// <summary>Takes the coins only when there are enough.</summary>
	public static bool SubCountCoin(int count)
	{
		if (CountCoin < count)
			return false;
		PlayerPrefs.SetInt(COUNT_COIN, CountCoin - count);
		return true;
	}

	public static int CountN2O
	{
		get { return PlayerPrefs.GetInt(COUNT_N2O, 0); }
	}

	public static void AddCountN2O(int count)
	{
		PlayerPrefs.SetInt(COUNT_N2O, CountN2O + count);
	}

	/// <summary>1 until the first payment is answered, then -1.</summary>
	public static int FirstPay
	{
		get { return PlayerPrefs.GetInt(FIRST_PAY, 1); }
		set { PlayerPrefs.SetInt(FIRST_PAY, value); }
	}

	public static int PayWay
	{
		get { return PlayerPrefs.GetInt(PAY_WAY, 1); }
		set { PlayerPrefs.SetInt(PAY_WAY, value); }
	}

	/// <summary>-1 until the player has been charged once.</summary>
	public static int IsCharged
	{
		get { return PlayerPrefs.GetInt(IS_CHARGED, -1); }
	}

	public static void Charged()
	{
		PlayerPrefs.SetInt(IS_CHARGED, 1);
	}

	public static int MaxRaceLevelPassed
	{
		get { return PlayerPrefs.GetInt(MAX_RACE_LEVEL_PASSED, 0); }
		set { PlayerPrefs.SetInt(MAX_RACE_LEVEL_PASSED, value); }
	}

	/// <summary>1 on the first game, -1 once the main menu has been reached.</summary>
	public static int IsFirstGame
	{
		get { return PlayerPrefs.GetInt(IS_FIRST_GAME, 1); }
		set { PlayerPrefs.SetInt(IS_FIRST_GAME, value); }
	}

	public static string SignInDataTime
	{
		get { return PlayerPrefs.GetString(SIGN_IN_DATE_TIME, System.DateTime.Now.ToString(DATE_FORMAT)); }
		set { PlayerPrefs.SetString(SIGN_IN_DATE_TIME, value); }
	}

	public static int LoginDayCount
	{
		get { return PlayerPrefs.GetInt(LOGIN_DAY_COUNT, 1); }
		set { PlayerPrefs.SetInt(LOGIN_DAY_COUNT, value); }
	}

	public static bool GravitySensorEnable
	{
		get { return PlayerPrefs.GetInt(GRAVITY_SENSOR_ENABLE, 0) == 1; }
		set { PlayerPrefs.SetInt(GRAVITY_SENSOR_ENABLE, value ? 1 : 0); }
	}

	/// <summary>Turns the gravity sensor on once the device reports an acceleration.</summary>
	public static void CheckGravitySensor()
	{
		if (!GravitySensorEnable && !Vector3.zero.Equals(Input.acceleration))
			GravitySensorEnable = true;
	}

	/// <summary>1 plays the background music, 0 stops it.</summary>
	public static int MusicSwitch
	{
		get { return PlayerPrefs.GetInt(MUSIC_SWITCH, 1); }
		set { PlayerPrefs.SetInt(MUSIC_SWITCH, value); }
	}

	/// <summary>0 steers by tilting, 1 by touch.</summary>
	public static int ControlWay
	{
		get { return PlayerPrefs.GetInt(CONTROL_WAY, 0); }
		set { PlayerPrefs.SetInt(CONTROL_WAY, value); }
	}

	/// <summary>0 the near camera, 1 the far one.</summary>
	public static int DriveView
	{
		get { return PlayerPrefs.GetInt(DRIVE_VIEW, 0); }
		set { PlayerPrefs.SetInt(DRIVE_VIEW, value); }
	}

	public static int IndexExamPage
	{
		get { return PlayerPrefs.GetInt(INDEX_EXAM_PAGE, 0); }
		set { PlayerPrefs.SetInt(INDEX_EXAM_PAGE, value); }
	}

	public static int IndexLevelPage
	{
		get { return PlayerPrefs.GetInt(INDEX_LEVEL_PAGE, 0); }
		set { PlayerPrefs.SetInt(INDEX_LEVEL_PAGE, value); }
	}

	/// <summary>The exam pages loop: before the first comes the last.</summary>
	public static void SubIndexExamPage()
	{
		int count = LevelInfoManager.GetExamChapter().LevelInfos.Count;
		IndexExamPage = (IndexExamPage + count - 1) % count;
	}

	public static void AddIndexExamPage()
	{
		IndexExamPage = (IndexExamPage + 1) % LevelInfoManager.GetExamChapter().LevelInfos.Count;
	}

	public static string FirstLaunchTime
	{
		get { return PlayerPrefs.GetString(FIRST_LAUNCH_TIME, string.Empty); }
		set { PlayerPrefs.SetString(FIRST_LAUNCH_TIME, value); }
	}

	/// <summary>
	/// Runs at the preload, before the menus: the medals, the shop table, the sign-in day, and on
	/// the first game the first chapter.
	/// </summary>
	public static void LoadData()
	{
		ArchiveInfoManager.Init();
		ShopInfoManager.LoadData();
		if (!PlayerPrefs.HasKey(SIGN_IN_DATE_TIME))
			SignInDataTime = System.DateTime.Now.ToString(DATE_FORMAT);
		if (IsFirstGame > 0)
			ChapterInfoData.datas[0].UnlockChapterImmidietly(null);
	}
}
