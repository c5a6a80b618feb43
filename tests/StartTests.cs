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
