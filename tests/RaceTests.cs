/*
 * Runs races through the menus without driving: each test ends a race with
 * RaceManager.instance.Finish(place, seconds). It then checks the result screen, rewards, unlocks
 * and where the result buttons lead. RaceTests enters from the level map or the exam list.
 * RaceRulesTests starts races directly through RaceGhostManager and checks pass rules, stars,
 * records and once-only rewards. Every Finish is followed by half a second so the result screen is
 * up before labels are read.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
	/// <summary>From the level map: the level's car view, its start, the loading screen, the race.</summary>
	private static void RaceFromTheMap(string level, int place, float seconds)
	{
		// Only the main menu needs the map opened; after a Back from a result screen the map is
		// already loaded.
		if (Application.loadedLevelName == "MainScene")
			Play.Click("btnOffline");
		Play.Click(level);
		Play.Click("ViewCar/btnStart");
		Play.Click("Loading/container");
		RaceManager.instance.Finish(place, seconds);
		Engine.RunSeconds(0.5f);
	}

	[Fact]
	public void AWonLevelShowsItsResultPaysItsRewardsAndOpensTheNextLevel()
	{
		Play.ToMainMenu();
		Play.Click("btnOffline");
		Play.Click("chapter1/level1");
		Play.Click("ViewCar/btnStart");
		// Before the tap, the loading screen shows the level title, the +300 coins for first place
		// and a progress text starting with string 107, and the race has not begun.
		Assert.Equal("1-1 Harbour Race", Play.Label("Loading/panelWidgetInfo/labelTitle"));
		Assert.Equal("+300", Play.Label("panelInfoLabelStand1Coin"));
		Assert.StartsWith(i18n.GetString(107), Play.Label("Loading/container/labelProgress"));
		Assert.False(RaceManager.instance.IsRacing);
		Play.Click("Loading/container");
		Assert.True(RaceManager.instance.IsRacing);
		// A first place in 80 seconds passes with three stars and pays 900 coins and 500 skill
		// points, which the main menu shows afterwards.
		RaceManager.instance.Finish(1, 80);
		Engine.RunSeconds(0.5f);

		Assert.Equal("Passed!", Play.Label("labelResult"));
		Assert.Equal("Place 1", Play.Label("labelStanding"));
		Assert.Equal("1:20.00", Play.Label("labelTime"));
		Assert.Equal("Stars 3/3", Play.Label("labelStars"));
		Assert.Equal("Coins +900", Play.Label("labelRewardCoin"));
		Assert.Equal("Skill points +500", Play.Label("labelRewardSkillPoint"));
		// Describe lines read "path: text", so splitting once at ": " gives the second racer's
		// row.
		Assert.Equal("2. Rival 1  1:21.50", UIScreen.Describe().Find(l => l.Contains("labelRacer#2: ")).Split(new[] { ": " }, 2, System.StringSplitOptions.None)[1]);

		Play.Click("btnReturn");
		// Winning level 1 unlocks level 2 on the map and stores its stars.
		Assert.True(Play.CanClick("chapter1/level2"));
		Assert.Equal("Stars 3/3", Play.Label("chapter1/level1/labelStars"));
		Play.Back();
		Assert.Equal("900", GameSettings.CountCoin.ToString());
		Assert.Equal("500", Play.Label("btnArchive/label"));
		Play.NoScriptErrors();
	}

	[Fact]
	public void AWonExamRaisesTheMedalOnTheMainMenu()
	{
		Play.ToMainMenu();
		// 500 coins is the first exam's price, which Retry later takes from 1000 down to 500.
		GameSettings.AddCountCoin(500);
		Play.Click("btnExam");
		Play.Click("ItemExam/btnExam");
		Play.Click("ViewCar/btnStart");
		// The rule label has six characters ahead of string 380, so they are skipped before
		// comparing.
		Assert.Equal(i18n.GetString(380), Play.Label("labelRule").Substring(6));
		Play.Click("Loading/container");
		RaceManager.instance.Finish(1, 100);
		Engine.RunSeconds(0.5f);
		Assert.Equal("Passed!", Play.Label("labelResult"));
		Assert.Equal("Skill points +1000", Play.Label("labelRewardSkillPoint"));
		Assert.True(ArchiveInfoData.datas[1].IsObtainedByExam);
		// After the pass, the first exam no longer counts as bought.
		Assert.False(LevelInfoManager.IsExamBuyed(LevelInfoData.FIRST_EXAM_ID));

		Play.Click("btnContinue");
		Assert.NotNull(Play.Label("ItemExam/labelTitle"));
		Play.Back();
		Assert.Equal("1000", Play.Label("btnArchive/label"));
		// 1000 points show medal_02, matching the 1000-point threshold for medal 1.
		Assert.Equal("medal_02", UIScreen.Find("btnArchive").GetComponent<LabelButtonWidget>().fg.spriteName);
	}

	[Fact]
	public void TheLoadingScreenGoesOnOnceWhetherTappedOrAtTheCountdownsEnd()
	{
		// Both ways must run the loading callback exactly once: by a tap, or by waiting out the
		// countdown.
		foreach (bool tap in new[] { true, false })
		{
			Play.ToMainMenu();
			Play.Click("btnOffline");
			Play.Click("chapter1/level1");
			Play.Click("ViewCar/btnStart");
			int goneOn = 0;
			// The view's progress callback is replaced with a counter to see how often the screen
			// goes on.
			Object.FindObjectOfType<LoadingView>().RefreshProgress(go => goneOn++);
			if (tap)
				Play.Click("Loading/container");
			// 11 seconds lets the countdown end after a tap too, so a second call would show.
			Engine.RunSeconds(11);
			Assert.Equal(1, goneOn);
		}
	}

	[Fact]
	public void RetryRunsTheRaceAgainAndAnExamBuysItsTicketFirst()
	{
		Play.ToMainMenu();
		// Fifth place in 90 seconds fails; after Retry, second place gives two stars.
		RaceFromTheMap("chapter1/level1", 5, 90);
		Assert.Equal("Failed", Play.Label("labelResult"));
		Play.Click("btnRetry");
		Assert.Equal("1-1 Harbour Race", Play.Label("Loading/panelWidgetInfo/labelTitle"));
		Play.Click("Loading/container");
		RaceManager.instance.Finish(2, 90);
		Engine.RunSeconds(0.5f);
		Assert.Equal("Stars 2/3", Play.Label("labelStars"));

		// This sets the coins to exactly 1000, whatever the earlier races paid.
		GameSettings.AddCountCoin(1000 - GameSettings.CountCoin);
		LevelInfoManager.SetSelectedLevelInfo(LevelInfoData.FIRST_EXAM_ID);
		// Retrying a selected exam first buys its ticket for 500 coins, then loads the race scene.
		Play.Click("btnRetry");
		Assert.Equal(500, GameSettings.CountCoin);
		Assert.True(LevelInfoManager.IsExamBuyed(LevelInfoData.FIRST_EXAM_ID));
		Assert.Equal(RaceGhostManager.RACE_SCENE, Application.loadedLevelName);
	}

	[Fact]
	public void TheResultLeadsToTheCarViewTheRankingAndBackToTheMap()
	{
		Play.ToMainMenu();
		RaceFromTheMap("chapter1/level1", 1, 80);
		// From a level's result, the ranking opens on its Levels tab.
		Play.Click("btnOnline");
		Assert.Equal("Levels", Play.Label("ViewOnline/labelTitle"));
		Assert.Equal("1. " + GameSettings.HeroName + "  1:20.00", Play.Label("ViewOnline/labelRow"));
		Play.Back();
		Assert.Null(Object.FindObjectOfType<ViewOnline>());

		Play.Click("btnCarView");
		Assert.NotNull(Play.Label("ViewCar/labelCarName"));
		Play.Back();
		Assert.Equal("1 - Rookie Streets", Play.Label("chapter1/labelTitle"));

		// The same holds after a second race: Back from the result returns to the chapter map.
		RaceFromTheMap("chapter1/level1", 1, 80);
		Play.Back();
		Assert.Equal("1 - Rookie Streets", Play.Label("chapter1/labelTitle"));
	}
}

public class RaceRulesTests
{
	private static void Race(int levelId, int place, float seconds)
	{
		LevelInfoManager.SetSelectedLevelInfo(levelId);
		// The hero uses the current car; the race starts directly without the menus, then waits
		// half a second for the loading screen before tapping it.
		VehicleInfo hero = new VehicleInfo(true, GameSettings.HeroName, null, CarInfoManager.GetCurrentCarInfo(), null);
		RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(LevelInfoData.datas[levelId], hero), hero, 0, true);
		Engine.RunSeconds(0.5f);
		Play.Click("Loading/container");
		RaceManager.instance.Finish(place, seconds);
		Engine.RunSeconds(0.5f);
	}

	private static void Fresh()
	{
		Play.Fresh();
		// LoadData reads the reset prefs back into GameSettings so that records and coins start
		// empty.
		GameSettings.LoadData();
	}

	[Fact]
	public void EachRaceTypeHasItsPassRuleAndItsStars()
	{
		Fresh();
		// 1-1 is a race: the first three pass, with 3, 2, 1 stars.
		Race(0, 3, 90);
		Assert.Equal("Stars 1/3", Play.Label("labelStars"));
		Race(0, 4, 90);
		Assert.Equal("Failed", Play.Label("labelResult"));

		// 1-4 is a hunt: the first two pass.
		Assert.Equal((int)Constant.RacerType.Hunter, LevelInfoData.datas[3].RaceType.Id);
		Race(3, 2, 90);
		Assert.Equal("Stars 2/3", Play.Label("labelStars"));
		Race(3, 3, 90);
		Assert.Equal("Failed", Play.Label("labelResult"));

		// 1-2 is a time trial: finishing passes, the stars come from the time standards.
		LevelInfo trial = LevelInfoData.datas[1];
		Assert.Equal((int)Constant.RacerType.Timing, trial.RaceType.Id);
		// A time trial ignores the place: beating standard 0 gives three stars, beating standard 1
		// gives two, and missing it still passes with one.
		Race(1, 2, trial.TimeLimitPassStandard[0] - 1);
		Assert.Equal("Stars 3/3", Play.Label("labelStars"));
		Race(1, 1, trial.TimeLimitPassStandard[1] - 1);
		Assert.Equal("Stars 2/3", Play.Label("labelStars"));
		Race(1, 1, trial.TimeLimitPassStandard[1] + 1);
		Assert.Equal("Stars 1/3", Play.Label("labelStars"));
		Assert.Equal("Passed!", Play.Label("labelResult"));
		// Passing an earlier level keeps the furthest level passed.
		Assert.Equal(LevelInfoData.datas[3].GID, GameSettings.MaxRaceLevelPassed);
	}

	[Fact]
	public void AnExamIsPassedOnlyInFirstPlace()
	{
		Fresh();
		// The second exam fails in second place without a medal, and passes only in first,
		// bringing the total to 4000 skill points and unlocking chapter 2.
		Race(LevelInfoData.FIRST_EXAM_ID + 1, 2, 60);
		Assert.Equal("Failed", Play.Label("labelResult"));
		Assert.False(ArchiveInfoData.datas[2].IsObtainedByExam);
		Assert.Equal(0, GameSettings.MaxRaceLevelPassed);
		Race(LevelInfoData.FIRST_EXAM_ID + 1, 1, 60);
		Assert.True(ArchiveInfoData.datas[2].IsObtainedByExam);
		Assert.Equal(4000, ArchiveInfoManager.SkillPoint);
		Assert.False(ChapterInfoData.datas[2].IsLocked());
	}

	[Fact]
	public void ARecordIsNewOnlyWhenFasterAndEachRewardIsPaidOnce()
	{
		Fresh();
		// The first second place in 90 seconds sets the record and pays 800 coins.
		Race(0, 2, 90);
		Assert.Equal(90f, LevelInfoData.datas[0].RecordTime);
		Assert.Equal("Coins +800", Play.Label("labelRewardCoin"));
		// A repeat with no better time is no record and pays nothing.
		Race(0, 2, 90);
		Assert.NotEqual(i18n.GetString(17), Play.Label("labelRecord"));
		Assert.Equal("Coins +0", Play.Label("labelRewardCoin"));
		// First place pays its 300 once even though 95 is slower, and the 90-second record stays.
		Race(0, 1, 95);
		Assert.Equal("Coins +300", Play.Label("labelRewardCoin"));
		Assert.Equal(90f, LevelInfoData.datas[0].RecordTime);
		// Only a faster time is a record: 85 shows string 17 and adds 100, for 1200 coins in all.
		Race(0, 1, 85);
		Assert.Equal(i18n.GetString(17), Play.Label("labelRecord"));
		Assert.Equal("Coins +100", Play.Label("labelRewardCoin"));
		Assert.Equal(85f, LevelInfoData.datas[0].RecordTime);
		Assert.Equal(800 + 300 + 100, GameSettings.CountCoin);
		Assert.Equal(1, ChapterInfoData.datas[0].CurrentUnlockLevel);
	}
}
