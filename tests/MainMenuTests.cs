/*
 * Plays the main menu the way a player would, through the Play helpers. Each test starts a new
 * player's launch, taps named widgets, presses Back, and then checks labels, saved settings and
 * the loaded scene. MainMenuTests covers the avatar drawer, achievements, sign-in, the exit
 * dialog, the plain screens, settings, the online ranking and the end of the trial.
 * MainMenuRulesTests calls the managers directly for the medal, wealth and SMS rules. Within one
 * test, state carries from call to call, so the order of taps matters. Each Click or Back runs
 * half a second so that a fade or scene load finishes before the next check.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	/// <summary>Whether the drawer is in; only then are its buttons on the screen.</summary>
	private static bool DrawerOpen()
	{
		MainView view = Object.FindObjectOfType<MainView>();
		// The drawer counts as in only when its anchor's pixel offset equals the panel's
		// in-position offset; any other offset means it is out or still sliding.
		bool open = view.panelAvatar.positionOffSetIn == view.drawerAvatar.GetComponent<UIAnchor>().pixelOffset;
		// This cross-checks the drawer's position against whether its close button can be found,
		// so a drawer that is in without its buttons, or the reverse, fails the test.
		Assert.Equal(open, Play.CanClick("drawerAvatar/btnClose"));
		return open;
	}

	[Fact]
	public void TheAvatarDrawerOpensPicksAnAvatarAndClosesBeforeTheExitIsOffered()
	{
		Play.ToMainMenu();
		Assert.False(DrawerOpen());
		Play.Click("btnUserInfo");
		Assert.True(DrawerOpen());
		// One Next from a new player's avatar leaves index 1, and the user-info button must switch
		// to the matching sprite.
		Play.Click("drawerAvatar/btnNext");
		Assert.Equal(1, GameSettings.AvatarIndex);
		Assert.Equal("Avatar_1", UIScreen.Find("btnUserInfo").GetComponent<LabelButtonWidget>().fg.spriteName);
		Play.Click("drawerAvatar/btnPrevious");
		// Two Previous taps from index 1 pass 0 and land on AVATAR_COUNT - 1, so the index wraps
		// instead of stopping at the first avatar.
		Play.Click("drawerAvatar/btnPrevious");
		Assert.Equal(DrawerAvatar.AVATAR_COUNT - 1, GameSettings.AvatarIndex);

		// With the drawer open, Back only closes the drawer; the exit dialog that Back opens on
		// the bare menu must not appear.
		Play.Back();
		Assert.False(DrawerOpen());
		Assert.Null(GameObject.FindGameObjectWithTag("DialogCommon"));
		Play.Click("btnUserInfo");
		// The user-info button toggles, so a second tap closes the drawer the first one opened.
		Play.Click("btnUserInfo");
		Assert.False(DrawerOpen());
		Play.Click("btnUserInfo");
		Play.Click("drawerAvatar/btnClose");
		Assert.False(DrawerOpen());
	}

	[Fact]
	public void TheAchievementDialogShowsTheMedalsAndTheWealthThreeAPage()
	{
		Play.ToMainMenu();
		// Both values sit between thresholds, so the labels show the reached level over the next
		// threshold: 4500 of 8000 for Bronze, and 25000 of 50000 for Comfortable.
		GameSettings.AddCountCoin(25000);
		ArchiveInfoManager.AddSkillPoint(4500);
		Play.Click("btnArchive");
		Assert.Equal("Licence: Bronze", Play.Label("labelArchivement"));
		Assert.Equal("4500 / 8000", Play.Label("labelScore"));
		Assert.Equal("Wealth: Comfortable", Play.Label("labelWealth"));
		Assert.Equal("25000 / 50000", Play.Label("labelWealthScoreValue"));
		// Only the current medal's name carries the colour tag; Silver on the next page is plain.
		Assert.Equal("[FFE400]Bronze[-]", Play.Label("btnIconRight/labelArchiveName"));

		Play.Click("containerArchivement/btnNext");
		Assert.Equal("Silver", Play.Label("btnIconLeft/labelArchiveName"));
		// Tapping a medal icon changes the licence label to that medal, not only to the one
		// earned.
		Play.Click("containerArchivement/btnIconMiddle");
		Assert.Equal("Licence: Gold", Play.Label("labelArchivement"));

		Play.Click("DialogArchivement/mask");
		// Once the mask tap has closed the dialog, there is nothing left for RemoveDialogArchive
		// to remove.
		Assert.False(ComponentConstant.RemoveDialogArchive());
		Play.NoScriptErrors();
	}

	[Fact]
	public void TheAchievementPagesStopAtTheFirstAndTheLastMedal()
	{
		Play.ToMainMenu();
		Play.Click("btnArchive");
		// Four Next taps reach the page with Master and Legend; four Previous taps bring back
		// Learner, highlighted as a new player's medal.
		for (int i = 0; i < 4; i++)
			Play.Click("containerArchivement/btnNext");
		Assert.Equal("Master", Play.Label("btnIconLeft/labelArchiveName"));
		Assert.Equal("Legend", Play.Label("btnIconRight/labelArchiveName"));
		for (int i = 0; i < 4; i++)
			Play.Click("containerArchivement/btnPrevious");
		Assert.Equal("[FFE400]Learner[-]", Play.Label("btnIconLeft/labelArchiveName"));
		Play.Click("btnCloseArchivement");
		Assert.False(ComponentConstant.RemoveDialogArchive());
	}

	[Fact]
	public void TheSignInShowsOnANewDayOnlyAndCountsTheDay()
	{
		Play.Fresh();
		// A sign-in date of yesterday, in the game's own format, makes this launch a new day.
		GameSettings.SignInDataTime = System.DateTime.Now.AddDays(-1).ToString(GameSettings.DATE_FORMAT);
		Engine.LoadFirstScene("WelcomeScene");
		Engine.RunSeconds(6);
		Assert.Equal("Day 2", Play.Label("ViewSignIn/labelDays"));
		Play.Click("ViewSignIn/btnSign");
		// Signing stores today's date, counts the second day and removes the sign-in controller.
		Assert.Equal(System.DateTime.Now.ToString(GameSettings.DATE_FORMAT), GameSettings.SignInDataTime);
		Assert.Equal(2, GameSettings.LoginDayCount);
		Assert.Null(Object.FindObjectOfType<SignInController>());

		// Regaining focus on the same day must not bring the sign-in back.
		Object.FindObjectOfType<MainController>().gameObject.SendMessage("OnApplicationFocus", true);
		Engine.Frame();
		Assert.Null(Object.FindObjectOfType<SignInController>());
	}

	[Fact]
	public void ExitAsksFirstThenQuits()
	{
		Play.ToMainMenu();
		Play.Click("btnQuit");
		Assert.Equal(i18n.GetString(270), Play.Label("DialogCommon/panMain/content"));
		// Cancel closes the dialog without a quit request; a later Back on the menu opens it
		// again, and Confirm then requests the quit.
		Play.Click("DialogCommon/panMain/btnCancel");
		Assert.False(Application.quitRequested);
		Assert.Null(GameObject.FindGameObjectWithTag("DialogCommon"));

		Play.Back();
		Play.Click("DialogCommon/panMain/btnConfirm");
		Assert.True(Application.quitRequested);
	}

	[Theory]
	[InlineData("btnAbout", "ViewAbout")]
	[InlineData("btnHelp", "ViewHelp")]
	[InlineData("btnService", "ViewService")]
	public void EachPlainScreenOpensAndBackReturns(string button, string view)
	{
		Play.ToMainMenu();
		Play.Click(button);
		Assert.False(string.IsNullOrEmpty(Play.Label(view + "/labelContent")));
		Play.Back();
		// Label returns null once the view is off screen, so null here means the view is gone.
		Assert.Null(Play.Label(view + "/labelContent"));
		Play.Click(button);
		Play.Click(view + "/btnBack");
		Assert.Null(Play.Label(view + "/labelContent"));
		Play.Back();
		Assert.NotNull(GameObject.FindGameObjectWithTag("DialogCommon"));
	}

	[Fact]
	public void TheSettingsSwitchTheMusicTheControlAndTheView()
	{
		Play.ToMainMenu();
		AudioSource music = GameObject.FindGameObjectWithTag("SoundBackground").audio;
		Assert.True(music.isPlaying);
		Play.Click("btnSetting");
		// The settings view's camera must carry an enabled AudioListener for its sounds to play.
		Assert.True(UIScreen.Find("ViewSetting/btnMusic").transform.parent.GetComponentInChildren<Camera>().GetComponent<AudioListener>().enabled);
		Play.Click("ViewSetting/btnMusic");
		Play.Click("ViewSetting/btnControl");
		Play.Click("ViewSetting/btnDrive");
		Assert.False(music.isPlaying);
		Assert.Equal("Music: off", Play.Label("btnMusic/label"));
		// After one tap each, music is off (0), and control and view are both 1.
		Assert.Equal(new[] { 0, 1, 1 }, new[] { GameSettings.MusicSwitch, GameSettings.ControlWay, GameSettings.DriveView });
		Play.Back();
		Assert.Null(Play.Label("btnMusic/label"));

		// The next launch keeps them: the music stays off.
		Set(typeof(MainController), "isFirstIn", true);
		Application.LoadLevel("WelcomeScene");
		Engine.Frame();
		// One frame in, the welcome sound is already disabled by the saved music switch.
		Assert.False(Object.FindObjectOfType<Welcome>().sound.enabled);
		Engine.RunSeconds(6);
		Assert.False(GameObject.FindGameObjectWithTag("SoundBackground").audio.isPlaying);
	}

	private static void Set(System.Type type, string field, object value)
	{
		// Only static non-public fields are looked up; the null target suits a static field.
		type.GetField(field, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, value);
	}

	[Fact]
	public void TheOnlineRankingShowsThisPlayer()
	{
		Play.ToMainMenu();
		ArchiveInfoManager.AddSkillPoint(1200);
		LevelInfoData.datas[0].SaveRecord(new RaceRegister { totalTime = 80 });
		LevelInfoData.datas[LevelInfoData.FIRST_EXAM_ID].SaveRecord(new RaceRegister { totalTime = 100 });
		// The records are saved directly, and UpdateAll refreshes the ranking so the view shows
		// them.
		OnlineController.Instance.UpdateAll();
		Play.Click("btnOnline");
		Assert.Equal("Skill", Play.Label("ViewOnline/labelTitle"));
		// A row is rank, name, two spaces and the value; 80 seconds prints as 1:20.00 and 100
		// seconds as 1:40.00.
		Assert.Equal("1. " + GameSettings.HeroName + "  1200", Play.Label("ViewOnline/labelRow"));
		Play.Click("ViewOnline/btnLevel");
		Assert.Equal("1. " + GameSettings.HeroName + "  1:20.00", Play.Label("ViewOnline/labelRow"));
		Play.Click("ViewOnline/btnExam");
		Assert.Equal("1. " + GameSettings.HeroName + "  1:40.00", Play.Label("ViewOnline/labelRow"));
		Play.Back();
		Assert.Null(Object.FindObjectOfType<ViewOnline>());
	}

	[Theory]
	[InlineData('.')]
	[InlineData(',')]
	public void AfterTheTrialTheMainMenuQuitsWhateverTheDecimalSeparator(char separator)
	{
		Play.Fresh();
		// These are seconds since the TimeSpan origin minus 31 days, just past the 30-day trial;
		// the extra half second keeps a fraction so a decimal separator appears.
		double firstLaunch = new System.TimeSpan(System.DateTime.Now.Ticks).TotalSeconds - 31 * 86400 + 0.5;
		// Invariant culture prints '.', which is replaced by the given separator so that both
		// forms are read back.
		GameSettings.FirstLaunchTime = firstLaunch.ToString(System.Globalization.CultureInfo.InvariantCulture).Replace('.', separator);
		Engine.LoadFirstScene("WelcomeScene");
		Engine.RunSeconds(3);
		// An expired trial still reaches MainScene but requests a quit and offers no career
		// button.
		Assert.Equal("MainScene", Application.loadedLevelName);
		Assert.True(Application.quitRequested);
		Assert.False(Play.CanClick("btnOffline"));
	}
}

public class MainMenuRulesTests
{
	[Fact]
	public void AMedalIsTheHighestWhoseThresholdIsReached()
	{
		Assert.Equal(0, ArchiveInfoManager.GetArchivementBySkillPoint(999).Id);
		// Thresholds are inclusive: 999 points give medal 0 and 1000 give medal 1.
		Assert.Equal(1, ArchiveInfoManager.GetArchivementBySkillPoint(1000).Id);
		Assert.Equal(9, ArchiveInfoManager.GetArchivementBySkillPoint(500000).Id);
	}

	[Fact]
	public void SkillPointsRaiseTheMedalAndOpenItsChapters()
	{
		Play.Fresh();
		ArchiveInfoManager.Init();
		ArchiveInfoManager.AddSkillPoint(4500);
		// 4500 points give medal 2, skill index 3, and unlock chapter 2 but not chapter 3.
		Assert.Equal(2, ArchiveInfoManager.GetCurrentArchivement().Id);
		Assert.Equal(3, ArchiveInfoManager.SkillIndex);
		Assert.False(ChapterInfoData.datas[2].IsLocked());
		Assert.True(ChapterInfoData.datas[3].IsLocked());
	}

	[Fact]
	public void TheWealthLevelIsTheLastOneReached()
	{
		Play.Fresh();
		WealthManager.UpdateWealth();
		Assert.Equal(0, WealthManager.GetWealthLevel());
		GameSettings.AddCountCoin(50000);
		// The level is recomputed only by UpdateWealth, so coins added before the call leave it at
		// 0.
		Assert.Equal(0, WealthManager.GetWealthLevel());
		WealthManager.UpdateWealth();
		Assert.Equal(3, WealthManager.GetWealthLevel());
		// 5,050,000 coins in total reach wealth id 9.
		GameSettings.AddCountCoin(5000000);
		WealthManager.UpdateWealth();
		Assert.Equal(9, WealthManager.GetCurrentWealth().id);
	}

	[Fact]
	public void TheSMSSupportIsAskedOnceADayAndSwitchesTheShopTable()
	{
		Play.Fresh();
		Engine.LoadFirstScene("PreloadScene");
		Engine.RunSeconds(1);
		// The first preload checks SMS support and stores today's short date; with the default
		// plugin, SMS stays disabled and the shop uses the AX table.
		Assert.Equal(System.DateTime.Now.ToShortDateString(), PreloadController.LastCheckSmsSupportDay);
		Assert.Equal(1, Payment.SMSPayDisabled);
		Assert.Same(ShopInfoAXData.datas, ShopInfoData.datas);

		PlatformUtil.Instance.pluginId = (int)Payment.PayWayEnum.MM;
		// Reloading on the same day with the MM plugin skips the check, so SMS stays disabled.
		Application.LoadLevel("PreloadScene");
		Engine.RunSeconds(1);
		Assert.Equal(1, Payment.SMSPayDisabled);

		// Any stored day other than today forces a new check, which with MM enables SMS and
		// switches the shop to the SMS table.
		PreloadController.LastCheckSmsSupportDay = "yesterday";
		Application.LoadLevel("PreloadScene");
		Engine.RunSeconds(1);
		Assert.Equal(0, Payment.SMSPayDisabled);
		Assert.Same(ShopInfoData.smsDatas, ShopInfoData.datas);
		Assert.False(Play.CanClick("btnBigGift"));
	}
}
