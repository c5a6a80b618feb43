/*
 * Walks the licence exams page, the chapter map and the car view by clicks, drags and the back
 * key. It checks labels, the page indexes saved in GameSettings, and where each button leads. The
 * exams page and the map keep separate indexes, IndexExamPage and IndexLevelPage, and both are
 * read back after a view is left and reopened. The rules tests call GameSettings, ChapterInfo and
 * LevelInfoManager directly for page wrapping, clamping of saved indexes, level unlocking and exam
 * tickets.
 */
using UnityEngine;
using Xunit;

public class ExamTests
{
	/// <summary>
	/// The exams page currently shown, as saved in GameSettings.
	/// </summary>
	private static int Page()
	{
		return GameSettings.IndexExamPage;
	}

	[Fact]
	public void TheExamsPageRoundAllNineLicencesByButtonsAndByDrag()
	{
		Play.ToMainMenu();
		Play.Click("btnExam");
		Assert.Equal("Licence Exams", Play.Label("ViewExam/titleBar/labelTitle"));
		Assert.Equal("Novice Licence", Play.Label("ItemExam/labelTitle"));
		Assert.Equal("Ticket: 500", Play.Label("ItemExam/labelLevelTicketCurrency"));
		// Nine clicks from page 0 visit pages 1 to 8 and then wrap to 0, hence i % 9. The index
		// widget's matching dot is lit each time.
		for (int i = 1; i <= 9; i++)
		{
			Play.Click("imgNext");
			Assert.Equal(i % 9, Page());
			Assert.Equal("IndexOn", Object.FindObjectOfType<ItemIndexWidget>().transform.GetChild(i % 9).GetComponent<UISprite>().spriteName);
		}
		Assert.Equal("Novice Licence", Play.Label("ItemExam/labelTitle"));
		// Going back from page 0 wraps to the last page, 8.
		Play.Click("imgPrev");
		Assert.Equal(8, Page());
		Assert.Equal("Legend Licence", Play.Label("ItemExam/labelTitle"));

		// A 400 px drag to the left turns the page forward, from 8 round to 0. The 50 px drag to
		// the right below leaves the page where it is.
		Input.PressMouse(new Vector3(800, 300, 0));
		Engine.Frame();
		Input.ReleaseMouse(new Vector3(400, 300, 0));
		Engine.RunSeconds(0.1f);
		Assert.Equal(0, Page());
		Input.PressMouse(new Vector3(400, 300, 0));
		Engine.Frame();
		Input.ReleaseMouse(new Vector3(450, 300, 0));
		Engine.RunSeconds(0.1f);
		Assert.Equal(0, Page());
		Play.NoScriptErrors();
	}

	[Fact]
	public void ATicketBoughtWithCoinsOpensTheCarViewOnThatExam()
	{
		Play.ToMainMenu();
		// 600 coins less the 500 ticket leave 100, and the car view opens on the first exam.
		GameSettings.AddCountCoin(600);
		Play.Click("btnExam");
		Play.Click("ItemExam/btnExam");
		Assert.Equal(100, GameSettings.CountCoin);
		Assert.True(LevelInfoManager.IsExamBuyed(LevelInfoData.FIRST_EXAM_ID));
		Assert.StartsWith("L-1 ", Play.Label("ViewCar/labelLevel"));

		// The bought ticket now shows strings 173 and 180 in place of its price. A second click
		// opens the car view without charging again.
		Play.Back();
		Assert.NotNull(Play.Label("ItemExam/labelTitle"));
		Assert.Equal(i18n.GetString(173) + i18n.GetString(180), Play.Label("ItemExam/labelLevelTicketCurrency"));
		Play.Click("ItemExam/btnExam");
		Assert.Equal(100, GameSettings.CountCoin);
		Assert.NotNull(Play.Label("ViewCar/labelLevel"));
	}

	[Fact]
	public void WithoutCoinsTheTicketOffersCoins()
	{
		Play.ToMainMenu();
		Play.Click("btnExam");
		Play.Click("ItemExam/btnExam");
		// With no coins, the whole 500 is missing.
		Assert.Equal("500 needed, 500 missing", Play.Label("labelLackCoin"));
		Play.Click("DialogBuyWithCoin/panMain/btnCancel");
		Assert.False(LevelInfoManager.IsExamBuyed(LevelInfoData.FIRST_EXAM_ID));
		Assert.Null(Play.Label("ViewCar/labelLevel"));
	}

	[Fact]
	public void TheTitleBarOpensItsShopsAndTheBackKeyClosesThemBeforeLeaving()
	{
		Play.ToMainMenu();
		Play.Click("btnExam");
		Assert.Equal("0", Play.Label("ViewExam/titleBar/labelCoin"));
		Assert.False(Play.CanClick("panelCoinShop/btnCoinPack"));
		// An open shop panel sits at its positionOffSetIn. Opening the N2O shop moves the coin
		// shop away from it and makes its pack button stop responding.
		Play.Click("ViewExam/titleBar/btnCoin");
		NewTitleBarInfoWidget bar = Object.FindObjectOfType<NewTitleBarInfoWidget>();
		Assert.Equal(bar.panelCoinShop.positionOffSetIn, bar.panelCoinShop.GetComponent<UIAnchor>().pixelOffset);
		Assert.Equal("2000 coins: 4 yuan", bar.btnCoinPack[0].label.text);
		Assert.True(Play.CanClick("panelCoinShop/btnCoinPack"));
		Play.Click("ViewExam/titleBar/btnN2O");
		Assert.Equal(bar.panelN2OShop.positionOffSetIn, bar.panelN2OShop.GetComponent<UIAnchor>().pixelOffset);
		Assert.NotEqual(bar.panelCoinShop.positionOffSetIn, bar.panelCoinShop.GetComponent<UIAnchor>().pixelOffset);
		Assert.False(Play.CanClick("panelCoinShop/btnCoinPack"));
		Assert.True(Play.CanClick("panelN2OShop/btnN2OPack"));
		Assert.True(Play.CanClick("ViewExam/titleBar/btnBack"));

		// The first back closes the open shop and stays in CommonScene. Only the second back
		// leaves to MainScene.
		Play.Back();
		Assert.Equal("CommonScene", Application.loadedLevelName);
		Assert.NotEqual(bar.panelN2OShop.positionOffSetIn, bar.panelN2OShop.GetComponent<UIAnchor>().pixelOffset);
		Play.Back();
		Assert.Equal("MainScene", Application.loadedLevelName);
	}
}

public class LevelMapTests
{
	[Fact]
	public void TheFirstChapterIsOpenWithItsFirstLevelAndTheOthersShowTheirPrice()
	{
		Play.ToMainMenu();
		Play.Click("btnOffline");
		// Chapter 1 is open, with no price label and only its first level playable, while chapter
		// 2 shows its price.
		Assert.Equal("1 - Rookie Streets", Play.Label("chapter1/labelTitle"));
		Assert.Null(Play.Label("chapter1/panLock/labelCurrency"));
		Assert.True(Play.CanClick("chapter1/level1"));
		Assert.False(Play.CanClick("chapter1/level2"));
		Play.Click("imgNext");
		Assert.Equal("Unlock for 3000 coins", Play.Label("chapter2/panLock/labelCurrency"));
		Assert.False(Play.CanClick("chapter2/level1"));

		Play.Click("imgPrev");
		Play.Click("chapter1/level1");
		// Level 1 of chapter 1 is level id 0.
		Assert.Equal(0, LevelInfoManager.GetSelectedLevelInfo().Id);
		Assert.Equal("1-1 Harbour, 2 laps", Play.Label("ViewCar/labelLevel"));
		Play.Back();
		Assert.Equal("1 - Rookie Streets", Play.Label("chapter1/labelTitle"));
		Play.Back();
		Assert.Equal("MainScene", Application.loadedLevelName);
		Play.NoScriptErrors();
	}

	[Fact]
	public void ALockedChapterIsBoughtWithCoins()
	{
		Play.ToMainMenu();
		GameSettings.AddCountCoin(3000);
		// IndexLevelPage is zero-based, so page 1 opens the map on chapter2. The 3000 coins
		// exactly pay for it, leaving 0.
		GameSettings.IndexLevelPage = 1;
		Play.Click("btnOffline");
		Play.Click("chapter2/panLock/btnBuyChapter");
		Assert.Equal(0, GameSettings.CountCoin);
		Assert.False(ChapterInfoData.datas[1].IsLocked());
		Assert.Null(Play.Label("chapter2/panLock/labelCurrency"));
		Assert.True(Play.CanClick("chapter2/level1"));
		Assert.Equal("0", Play.Label("ViewLevel/titleBar/labelCoin"));
	}

	[Fact]
	public void ALockedChapterLeadsToItsExamAndBackToTheFirstUnfinishedChapter()
	{
		Play.ToMainMenu();
		GameSettings.IndexLevelPage = 3;
		Play.Click("btnOffline");
		Assert.Equal("Or win the Silver licence to open it", Play.Label("chapter4/panLock/labelExamHint"));
		// This button sends the map back to page 0, while btnLockChapter below opens the exam
		// named in the hint.
		Play.Click("chapter4/panLock/btnBackToUnlockedChapter");
		Assert.Equal(0, GameSettings.IndexLevelPage);
		Assert.True(Play.CanClick("chapter1/level1"));

		GameSettings.IndexLevelPage = 3;
		Play.Click("ViewLevel/titleBar/btnBack");
		Play.Click("btnOffline");
		Play.Click("chapter4/panLock/btnLockChapter");
		Assert.Equal("Silver Licence", Play.Label("ItemExam/labelTitle"));
	}

	[Fact]
	public void TheExamsKeepTheMapsPageAndTheExamChapterLeadsToTheLegendLicence()
	{
		Play.ToMainMenu();
		// One next on the map and four on the exams page, yet the map reopens on page 1, so
		// turning exam pages leaves IndexLevelPage alone.
		Play.Click("btnOffline");
		Play.Click("imgNext");
		Play.Back();
		Play.Click("btnExam");
		for (int i = 0; i < 4; i++)
			Play.Click("imgNext");
		Play.Back();
		Play.Click("btnOffline");
		Assert.Equal(1, GameSettings.IndexLevelPage);
		Assert.NotNull(Play.Label("chapter2/labelTitle"));

		// Eight more clicks reach page 9, the tenth chapter, whose hint and button lead to the
		// Legend licence.
		for (int i = 1; i < 9; i++)
			Play.Click("imgNext");
		Assert.Equal("Or win the Legend licence to open it", Play.Label("chapter10/panLock/labelExamHint"));
		Play.Click("chapter10/panLock/btnLockChapter");
		Assert.Equal("Legend Licence", Play.Label("ItemExam/labelTitle"));
	}
}

public class CarViewTests
{
	[Fact]
	public void TheGarageShowsTheCarAndGoesBackToTheMenu()
	{
		Play.ToMainMenu();
		Play.Click("btnGarage");
		Assert.Equal("Rookie R1", Play.Label("ViewCar/labelCarName"));
		Assert.Equal("Class D", Play.Label("ViewCar/labelCarClass"));
		// Opened from the garage rather than from a level, the start button does not respond.
		Assert.False(Play.CanClick("ViewCar/btnStart"));
		Assert.Contains(Engine.AllObjects(), go => go.name == "rookie" && go.activeSelf);
		Play.Click("ViewCar/titleBar/btnBack");
		Assert.Equal("MainScene", Application.loadedLevelName);
	}

	[Fact]
	public void TheStartButtonStartsTheSelectedLevelsRace()
	{
		Play.ToMainMenu();
		Play.Click("btnOffline");
		Play.Click("chapter1/level1");
		Play.Click("ViewCar/btnStart");
		Assert.Equal(RaceGhostManager.RACE_SCENE, Application.loadedLevelName);
		// Starting level id 0 loads the race scene with six racers and that level's data, not as a
		// championship race.
		Assert.Equal(6, RaceGhostManager.racerCount);
		Assert.Same(LevelInfoData.datas[0], RaceGhostManager.config.levelInfo);
		Assert.False(SceneConstant.isAwardRank);
	}

	[Fact]
	public void PreviousAndNextStepAmongTheOwnedCarsAndALevelRacesTheChosenOne()
	{
		Play.ToMainMenu();
		ShopInfo bigGift = ShopInfoData.datas[76];
		// Unlocks the big gift's three cars by the ids stored in its shop item.
		foreach (int car in new[] { bigGift.GoodAmountOrId, bigGift.GoodAmountOrId2, bigGift.GoodAmountOrId3 })
			CarInfoManager.GetCarInfoById(car).UnlockCarImmediately(null);
		Play.Click("btnGarage");
		Play.Click("ViewCar/imgNext");
		Assert.Equal("Veloce V13", Play.Label("ViewCar/labelCarName"));
		Assert.Equal("Class S", Play.Label("ViewCar/labelCarClass"));
		Assert.Contains(Engine.AllObjects(), go => go.name == "veloce" && go.activeSelf);
		// From Veloce V13, two steps back reach Shelby: the first returns to the starting car and
		// the second wraps to the end of the owned cars.
		Play.Click("ViewCar/imgPrev");
		Play.Click("ViewCar/imgPrev");
		Assert.Equal("Shelby", Play.Label("ViewCar/labelCarName"));

		Play.Back();
		Play.Click("btnOffline");
		Play.Click("chapter1/level1");
		Play.Click("ViewCar/btnStart");
		// The race uses the car last shown in the garage, Shelby, rather than the first car.
		Assert.Equal("Shelby", Play.Label("Loading/panelWidgetInfo/labelCarName"));
	}
}

public class ExamLevelRulesTests
{
	[Fact]
	public void TheExamPagesLoopBothWays()
	{
		Play.Fresh();
		// From page 0, one step back wraps to 8, and one step forward from 8 wraps to 0.
		GameSettings.SubIndexExamPage();
		Assert.Equal(8, GameSettings.IndexExamPage);
		GameSettings.AddIndexExamPage();
		Assert.Equal(0, GameSettings.IndexExamPage);
	}

	[Fact]
	public void APageIndexSavedPastTheEndIsBroughtBack()
	{
		Play.ToMainMenu();
		// Saved indexes past the end are clamped, not wrapped. Exam page 12 becomes 8, the last of
		// nine (12 mod 9 would give 3), and level page 15 becomes 9.
		GameSettings.IndexExamPage = 12;
		Play.Click("btnExam");
		Assert.Equal(8, GameSettings.IndexExamPage);
		Assert.Equal("Legend Licence", Play.Label("ItemExam/labelTitle"));
		Play.Click("ViewExam/titleBar/btnBack");
		GameSettings.IndexLevelPage = 15;
		Play.Click("btnOffline");
		Assert.Equal(9, GameSettings.IndexLevelPage);
	}

	[Fact]
	public void AChapterOpensOnceAtItsFirstLevelAndALevelOpensWhenTheOneBeforeIsPassed()
	{
		Play.Fresh();
		ChapterInfo chapter = ChapterInfoData.datas[4];
		Assert.True(chapter.IsLocked());
		// Unlocking chapter 5 opens its level 0. Unlocking it again after one UnlockNextLevel
		// keeps level 1 rather than going back to 0.
		chapter.UnlockChapterImmidietly(null);
		Assert.False(chapter.IsLocked());
		Assert.Equal(0, chapter.CurrentUnlockLevel);
		chapter.UnlockNextLevel();
		chapter.UnlockChapterImmidietly(null);
		Assert.Equal(1, chapter.CurrentUnlockLevel);
		// Eight more steps from 1 would reach 9, but CurrentUnlockLevel stops at 6.
		for (int i = 0; i < 8; i++)
			chapter.UnlockNextLevel();
		Assert.Equal(6, chapter.CurrentUnlockLevel);
	}

	[Fact]
	public void ATicketIsBoughtOnceAndServesOneRace()
	{
		Play.Fresh();
		int exam = LevelInfoData.FIRST_EXAM_ID + 2;
		Assert.False(LevelInfoManager.IsExamBuyed(exam));
		// Buying marks only this exam, and UseExam clears the mark again, so one ticket serves one
		// race.
		LevelInfoManager.BuyExam(exam);
		Assert.True(LevelInfoManager.IsExamBuyed(exam));
		Assert.False(LevelInfoManager.IsExamBuyed(exam + 1));
		LevelInfoManager.UseExam(exam);
		Assert.False(LevelInfoManager.IsExamBuyed(exam));
		// The ticket for the first exam plus 2 is shop item 65, while level 0 has no ticket.
		Assert.Equal(ShopInfoData.datas[65], LevelInfoData.datas[exam].TicketInfo);
		Assert.Null(LevelInfoData.datas[0].TicketInfo);
	}
}
