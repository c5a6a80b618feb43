// Test helpers: a new player's game from its first scene, and the taps, keys and looks of a player.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	private const BindingFlags ANY = BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	/// <summary>The ranking's exam as a launch starts it, read before any test passes an exam.</summary>
	private static readonly int launchExam = ViewOnline.CurrentExam;

	/// <summary>
	/// An empty world and a new player. The game's tables keep their state in memory from the
	/// first read, as on a phone between two launches of the same process; they are set back to
	/// what a new player's empty prefs would give.
	/// </summary>
	public static void Fresh()
	{
		Engine.Reset();
		PlatformUtil.Reset();
		OnlineController.Reset(DateTime.Now);
		foreach (ChapterInfo chapter in ChapterInfoData.datas)
		{
			Set(chapter, "mUnlockLevel", -1);
			Set(chapter, "bIsLocked", true);
			Set(chapter, "delUpdateUI", null);
		}
		foreach (ArchiveInfo archive in ArchiveInfoData.datas)
			Set(archive, "bIsObtainedByExam", false);
		Set(typeof(MainController), "isFirstIn", true);
		Set(typeof(MainController), "isShowed", false);
		Set(typeof(AbstractController), "backFrame", -1);
		foreach (string field in new[] { "payPlugin", "currentCallback", "wmChannelID", "imei", "VAL_SWITCH_3RD" })
			Set(typeof(Payment), field, null);
		Set(typeof(Payment), "lastPaytime", 0f);
		Set(typeof(Payment), "currentPayPluginID", 0);
		Set(typeof(Payment), "current3rdPayID", 0);
		LevelInfoManager.SetSelectedLevelInfo(-1);
		SceneConstant.isAwardRank = false;
		AwardRankManager.Instance.CurrentItem = 0;
		ViewOnline.CurrentLevel = 0;
		ViewOnline.CurrentExam = launchExam;
		ShopInfoData.datas = ShopInfoData.smsDatas;
	}

	private static void Set(object target, string field, object value)
	{
		Type type = target as Type ?? target.GetType();
		type.GetField(field, ANY).SetValue(target is Type ? null : target, value);
	}

	/// <summary>
	/// A new player's launch, through the splash and the preload to the main menu, and past the
	/// first five seconds in which Payment refuses a new payment.
	/// </summary>
	public static void ToMainMenu()
	{
		Fresh();
		Engine.LoadFirstScene("WelcomeScene");
		Engine.RunSeconds(6);
		Assert.Equal("MainScene", Application.loadedLevelName);
	}

	/// <summary>A tap, then the half second that a scene load or a fade takes.</summary>
	public static void Click(string name)
	{
		Assert.True(UIScreen.Click(name), "nothing to click is named " + name);
		Engine.RunSeconds(0.5f);
	}

	public static void Back()
	{
		Input.PressKey(KeyCode.Escape);
		Engine.RunSeconds(0.5f);
	}

	public static bool CanClick(string name)
	{
		return UIScreen.Find(name) != null;
	}

	/// <summary>The text of the first label on the screen whose path ends with the one given.</summary>
	public static string Label(string path)
	{
		foreach (GameObject go in Engine.AllObjects())
		{
			UILabel label = go.GetComponent<UILabel>();
			string full = UIScreen.PathOf(go);
			if (label != null && UIScreen.OnScreen(go) && (full == path || full.EndsWith("/" + path)))
				return label.text;
		}
		return null;
	}

	public static bool Shows(string text)
	{
		return UIScreen.Describe().Exists(line => line.EndsWith(": " + text));
	}

	public static void NoScriptErrors()
	{
		Assert.Equal(string.Empty, string.Join("\n", Engine.Errors));
	}
}
