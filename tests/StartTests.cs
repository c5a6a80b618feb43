/*
 * Checks the first launch and the rules it rests on. StartTests steps a new player's launch one
 * frame at a time, recording each scene change and each distinct preload text, then checks the
 * menu it lands on. StartRulesTests checks the 30-day trial and coin spending, then scans the
 * game's source. For each i18n id a script asks for, the scan checks the id exists in the table
 * and gets as many values as the string has placeholders.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void ANewPlayerReachesTheMainMenuThroughSplashAndPreload()
	{
		Play.Fresh();
		Engine.LoadFirstScene("WelcomeScene");
		List<string> seen = new List<string> { Application.loadedLevelName };
		List<string> progress = new List<string>();
		for (int frame = 0; frame < 150; frame++)
		{
			Engine.Frame();
			// A scene is added only when it differs from the last one, so seen lists the scenes in
			// order without repeats.
			if (seen[seen.Count - 1] != Application.loadedLevelName)
				seen.Add(Application.loadedLevelName);
			string shown = Play.Label("Preload/labelProgress");
			if (shown != null && !progress.Contains(shown))
				progress.Add(shown);
		}

		Assert.Equal(new[] { "WelcomeScene", "PreloadScene", "MainScene" }, seen);
		Assert.Contains("50%", progress);
		Assert.Equal("Career", Play.Label("btnOffline/label"));
		Assert.Equal("Licence Exams", Play.Label("btnExam/label"));
		Assert.Equal(GameSettings.HeroName, Play.Label("btnUserInfo/label"));
		Assert.Equal("0", Play.Label("btnArchive/label"));
		Assert.Equal("medal_01", UIScreen.Find("btnArchive").GetComponent<LabelButtonWidget>().fg.spriteName);
		Assert.True(Play.CanClick("btnGiftFirst"));
		Assert.False(string.IsNullOrEmpty(GameSettings.FirstLaunchTime));
		Assert.False(Application.quitRequested);
		Play.NoScriptErrors();
	}
}

public class StartRulesTests
{
	private static string SecondsAgo(double seconds)
	{
		// Builds the game's FirstLaunchTime form, seconds since the TimeSpan origin, printed in
		// the current culture.
		return (new System.TimeSpan(System.DateTime.Now.Ticks).TotalSeconds - seconds) + "";
	}

	[Fact]
	public void TheTrialEndsThirtyDaysAfterTheFirstLaunch()
	{
		Play.Fresh();
		Assert.False(Constant.IsDeadTime());
		// One minute inside 30 days is still the trial; one minute past it ends the trial.
		GameSettings.FirstLaunchTime = SecondsAgo(30 * 86400 - 60);
		Assert.False(Constant.IsDeadTime());
		GameSettings.FirstLaunchTime = SecondsAgo(30 * 86400 + 60);
		Assert.True(Constant.IsDeadTime());
	}

	[Fact]
	public void CoinsAreTakenOnlyWhenThereAreEnough()
	{
		Play.Fresh();
		GameSettings.AddCountCoin(500);
		// A charge above the balance returns false and takes nothing.
		Assert.False(GameSettings.SubCountCoin(501));
		Assert.Equal(500, GameSettings.CountCoin);
		Assert.True(GameSettings.SubCountCoin(500));
		Assert.Equal(0, GameSettings.CountCoin);
	}

	/// <summary>Every id the scripts ask for is in the table, with as many placeholders as the caller fills.</summary>
	[Fact]
	public void TheStringsMatchTheirCallers()
	{
		string src = System.IO.Path.Combine(Root(), "src");
		// Group 1 marks a call wrapped in string.Format; group 2 holds the GetString id and group
		// 3 the SetLabel id.
		System.Text.RegularExpressions.Regex call = new System.Text.RegularExpressions.Regex(@"(string\.Format\s*\(\s*)?i18n\.GetString\s*\(\s*(\d+)\s*\)|SetLabel\((\d+)\)");
		int checkedCalls = 0;
		foreach (string file in System.IO.Directory.GetFiles(src, "*.cs"))
		{
			string code = System.IO.File.ReadAllText(file);
			foreach (System.Text.RegularExpressions.Match m in call.Matches(code))
			{
				int id = int.Parse(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value);
				Assert.True(i18nData.datas.ContainsKey(id), System.IO.Path.GetFileName(file) + " asks for string " + id);
				// Only Format-wrapped calls are filled. For example,
				// string.Format(i18n.GetString(5), a, b) fills 2, which must match a text such as
				// "{0} {1}".
				int filled = m.Groups[1].Success ? CountArguments(code, m.Index + m.Length) : 0;
				Assert.True(filled == Placeholders(i18nData.datas[id]), "string " + id + " in " + System.IO.Path.GetFileName(file) + " gets " + filled + " values");
				checkedCalls++;
			}
		}
		// This guards against a pattern that silently matches almost nothing.
		Assert.True(checkedCalls > 150);
	}

	[Fact]
	public void TheTablesNameOnlyStringsThatExist()
	{
		foreach (ShopInfo shop in ShopInfoData.smsDatas)
			if (shop != null)
				Assert.True(i18nData.datas.ContainsKey(shop.GoodNameId) && i18nData.datas.ContainsKey(shop.HintId), "shop " + shop.Id);
		foreach (CarInfo car in CarInfoData.datas)
			Assert.DoesNotContain("#", car.CarName);
		foreach (ChapterInfo chapter in ChapterInfoData.datas)
			Assert.DoesNotContain("#", chapter.NameString + chapter.HintString);
		foreach (ArchiveInfo archive in ArchiveInfoData.datas)
			Assert.DoesNotContain("#", archive.ArchiveName);
		foreach (LevelInfo level in LevelInfoData.datas)
			Assert.DoesNotContain("#", level.TrackInfo.TrackName + level.RaceType.ModeName + level.RaceType.Desc);
		foreach (WealthLevel wealth in WealthLevelData.datas)
			Assert.DoesNotContain("#", wealth.GetWealthName());
	}

	private static int Placeholders(string text)
	{
		int count = 0;
		// The count is the highest index plus one, so "{0} and {2:F1}" needs 3; the format part
		// after the index is allowed.
		foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(text, @"\{(\d+)[^}]*\}"))
			count = System.Math.Max(count, int.Parse(m.Groups[1].Value) + 1);
		return count;
	}

	/// <summary>The values after the format string, up to the call's closing parenthesis.</summary>
	private static int CountArguments(string code, int at)
	{
		// Depth starts at 1 for Format's open parenthesis; only commas at that depth and outside
		// quotes count, so nested calls add none.
		int depth = 1, count = 0;
		bool inString = false;
		for (int i = at; depth > 0; i++)
		{
			char c = code[i];
			if (c == '"')
				inString = !inString;
			else if (inString)
				continue;
			else if (c == '(')
				depth++;
			else if (c == ')')
				depth--;
			else if (c == ',' && depth == 1)
				count++;
		}
		return count;
	}

	public static string Root()
	{
		string dir = System.AppContext.BaseDirectory;
		// Walks up from the test binary's folder until it reaches the folder holding Game.csproj.
		while (!System.IO.File.Exists(System.IO.Path.Combine(dir, "Game.csproj")))
			dir = System.IO.Path.GetDirectoryName(dir);
		return dir;
	}
}
