/*
 * Drives the championship screen through the Play and Engine helpers and checks what each contest
 * page shows: title, road, entry fee, button text and whether the button responds, rank rows and
 * award rows. Each test starts from the main menu and sets the coins and skill points it needs.
 * Contests are numbered from one in click paths (contest1), but are reached from zero through the
 * grid's children and AwardRankManager.Instance.CurrentItem. The helpers below convert between the
 * two.
 */
using UnityEngine;
using Xunit;

public class ChampionshipTests
{
	/// <summary>
	/// Builds a click path such as contest2/labelTitle from a one-based contest number and returns
	/// that label's text.
	/// </summary>
	private static string Page(int contest, string label)
	{
		return Play.Label("contest" + contest + "/" + label);
	}

	/// <summary>
	/// Takes the first contest's widget (grid child 0) and reads one column of its last rank row,
	/// which OnlyTheBestTimesAndThisPlayersRowShow finds holding the player's name. Column 0 gives
	/// the rank and column 3 the time, as the race test reads them.
	/// </summary>
	private static string MyRow(int child)
	{
		ItemAwardRankWidget page = Object.FindObjectOfType<AwardRankView>().itemGrid.transform.GetChild(0).GetComponent<ItemAwardRankWidget>();
		return page.rankItems[page.rankItems.Length - 1].transform.GetChild(child).GetComponent<UILabel>().text;
	}

	/// <summary>
	/// CurrentItem is zero-based, so ToContest(4) clicks next until it reaches 3. Asking for a
	/// contest already shown or passed clicks nothing.
	/// </summary>
	private static void ToContest(int contest)
	{
		while (AwardRankManager.Instance.CurrentItem < contest - 1)
			Play.Click("ViewAwardRank/imgNext");
	}

	[Fact]
	public void EveryContestShowsItsStateAndItsButton()
	{
		Play.ToMainMenu();
		Play.Click("btnAwardRank");
		Assert.Equal("Open Cup", Page(1, "labelTitle"));
		Assert.Equal("Harbour, 2 laps (forward)", Page(1, "labelRoadName"));
		Assert.Equal("Entry: 500 coins", Page(1, "labelCost"));
		Assert.Equal("Race", Page(1, "objStart/btnStart/labelBtnText"));
		Assert.True(Play.CanClick("contest1/objStart/btnStart"));
		// texts[i - 1] pairs each contest with its button text. texts[0] belongs to contest 1,
		// already checked above, so the loop uses entries 1 to 3 for contests 2 to 4, none of
		// which responds to a click.
		string[] texts = { "Race", "Not started", "Judging", "No award" };
		for (int i = 2; i <= 4; i++)
		{
			ToContest(i);
			Assert.Equal(texts[i - 1], Page(i, "objStart/btnStart/labelBtnText"));
			Assert.False(Play.CanClick("contest" + i + "/objStart/btnStart"));
		}
		// Grid child 3 is contest 4, whose button reads No award. Column 4 of its first rank row
		// shows the prize.
		ItemAwardRankWidget ended = Object.FindObjectOfType<AwardRankView>().itemGrid.transform.GetChild(3).GetComponent<ItemAwardRankWidget>();
		Assert.True(ended.spriteState[0].gameObject.activeSelf);
		Assert.Equal("5000 coins", ended.rankItems[0].transform.GetChild(4).GetComponent<UILabel>().text);
		Play.Back();
		Assert.Equal("MainScene", Application.loadedLevelName);
		Play.NoScriptErrors();
	}

	[Fact]
	public void AnOpenContestRacedShowsThePlayersTimeAndAnEndedOneGivesItsAwardOnce()
	{
		Play.ToMainMenu();
		// The 500 coins are exactly the entry fee, so paying leaves 0. The skill points meet the
		// Novice licence, which the licence test below shows is checked apart from coins.
		GameSettings.AddCountCoin(500);
		ArchiveInfoManager.AddSkillPoint(1000);
		Play.Click("btnAwardRank");
		Play.Click("contest1/objStart/btnStart");
		Assert.Equal(0, GameSettings.CountCoin);
		Assert.True(SceneConstant.isAwardRank);
		Assert.Equal("Open Cup", Play.Label("Loading/panelWidgetInfo/labelTitle"));
		Assert.Equal("Blaze", Play.Label("panelAwardItems/aiName"));
		Play.Click("Loading/container");
		// A first place in 70 seconds shows as 1:10.00 on the result label and as 1:10 in the rank
		// row.
		RaceManager.instance.Finish(1, 70);
		Engine.RunSeconds(0.5f);
		Assert.Equal("1. " + GameSettings.HeroName + "  1:10.00", Play.Label("labelRacer"));

		SceneConstant.ShowCommonScene(3);
		Engine.RunSeconds(0.5f);
		Assert.Equal("1", MyRow(0));
		Assert.Equal("1:10", MyRow(3));

		// After a week the contest has ended. Claiming turns its button text from string 204 to
		// 203 and pays 5000 coins once, and a reload keeps both.
		OnlineController.Instance.PassTime(System.TimeSpan.FromDays(7));
		SceneConstant.ShowCommonScene(3);
		Engine.RunSeconds(0.5f);
		Assert.Equal(i18n.GetString(204), Page(1, "objStart/btnStart/labelBtnText"));
		Play.Click("contest1/objStart/btnStart");
		Assert.Equal(5000, GameSettings.CountCoin);
		Assert.Equal(i18n.GetString(203), Page(1, "objStart/btnStart/labelBtnText"));
		Assert.False(Play.CanClick("contest1/objStart/btnStart"));

		SceneConstant.ShowCommonScene(3);
		Engine.RunSeconds(0.5f);
		Assert.Equal(i18n.GetString(203), Page(1, "objStart/btnStart/labelBtnText"));
		Assert.Equal(5000, GameSettings.CountCoin);
	}

	[Fact]
	public void AnOpenContestNeedsItsEntryInCoins()
	{
		Play.ToMainMenu();
		ArchiveInfoManager.AddSkillPoint(1000);
		Play.Click("btnAwardRank");
		Play.Click("contest1/objStart/btnStart");
		Assert.Equal("CommonScene", Application.loadedLevelName);
		Assert.True(Play.Shows(string.Format(i18n.GetString(840), 500)));
	}

	[Fact]
	public void AnOpenContestNeedsTheLicenceItShowsBeforeAnyCoinIsTaken()
	{
		Play.ToMainMenu();
		GameSettings.AddCountCoin(800);
		Play.Click("btnAwardRank");
		Play.Click("contest1/objStart/btnStart");
		Assert.Equal("CommonScene", Application.loadedLevelName);
		Assert.Equal("Licence needed: Novice", Play.Label("toast"));
		// The coins stay at 800 although they cover the fee, so the licence is checked before any
		// coin is taken.
		Assert.Equal(800, GameSettings.CountCoin);
	}

	[Fact]
	public void AwardRowsKeepTheirLastMedalsOrBreakWithoutThem()
	{
		Play.ToMainMenu();
		GameObject parent = GameObject.FindGameObjectWithTag("PanelRoot");
		// The assertions below expect rows[0] to be this Create row and rows[1] the Create4Break
		// row.
		ItemAwardWidget.Create(parent, 2, 2, "Win twice", 100, 1);
		ItemAwardWidget.Create4Break(parent, 3, 100);
		Engine.Frame();
		ItemAwardWidget[] rows = parent.GetComponentsInChildren<ItemAwardWidget>();
		Assert.Equal(-60f, rows[0].transform.localPosition.y);
		Assert.Equal(2, rows[0].medalList.FindAll(m => m != null).Count);
		Assert.False(rows[0].imgRecord);
		Assert.Equal("Win twice", rows[0].labelCondition.text);
		Assert.Empty(rows[1].medalList.FindAll(m => m != null));
		Assert.False(rows[1].imgTreasure);
		Assert.Equal(1f, rows[1].labelCondition.color.r);
	}
}

public class ChampionshipRulesTests
{
	private static ItemAwardRankWidget Contest(int index)
	{
		return Object.FindObjectOfType<AwardRankView>().itemGrid.transform.GetChild(index).GetComponent<ItemAwardRankWidget>();
	}

	private static int RowsShown(ItemAwardRankWidget page)
	{
		// Counts the rank rows that are active themselves, whatever the state of their parents.
		return System.Array.FindAll(page.rankItems, row => row.activeSelf).Length;
	}

	[Fact]
	public void OnlyTheBestTimesAndThisPlayersRowShow()
	{
		Play.ToMainMenu();
		Play.Click("btnAwardRank");
		// Contest 2 shows a single row, the player's own at index 4, while contest 1 shows all
		// five.
		Assert.Equal(1, RowsShown(Contest(1)));
		Assert.True(Contest(1).rankItems[4].activeSelf);
		Assert.Equal(5, RowsShown(Contest(0)));
		Transform mine = Contest(0).rankItems[4].transform;
		Assert.Equal(GameSettings.HeroName, mine.GetChild(2).GetComponent<UILabel>().text);
		Assert.False(mine.GetChild(1).gameObject.activeSelf);
		Assert.True(mine.GetChild(5).gameObject.activeSelf);
		Assert.Equal("Blaze", Contest(0).rankItems[0].transform.GetChild(2).GetComponent<UILabel>().text);
	}

	[Fact]
	public void TheLicenceConditionShowsUnlessTheEntryIsFree()
	{
		Play.ToMainMenu();
		Play.Click("btnAwardRank");
		Assert.False(Contest(1).panelObtained.activeSelf);
		Assert.Equal("Licence needed: Novice", Contest(0).labelCondition.text);
		Assert.False(Contest(0).texLine.gameObject.activeSelf);
		Assert.Equal("Licence needed: Learner", Contest(2).labelCondition.text);
		Assert.True(Contest(2).texLine.gameObject.activeSelf);
	}
}
