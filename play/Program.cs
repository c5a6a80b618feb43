// The start: the host's part (the phone). It loads the first scene and runs the frames, feeds the
// taps, the back key and the race result from standard input, and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

static class Program
{
	private static List<string> shown = new List<string>();
	private const float SETTLE_SECONDS = 0.5f;

	private static string shownLevel;
	private static int errorsShown;

	static int Main(string[] args)
	{
		PlayerPrefs.Load(args.Length > 0 ? args[0] : "progress.prefs");
		Engine.LoadFirstScene("WelcomeScene");
		Engine.Frame();
		Show(true);

		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			Console.WriteLine("> " + line.Trim());
			if (words[0] == "quit")
				break;
			Run(words);
			Show(true);
			PlayerPrefs.Save();
		}
		PlayerPrefs.Save();
		return 0;
	}

	private static void Run(string[] words)
	{
		float number;
		switch (words[0])
		{
			case "click":
				if (words.Length < 2 || !UIScreen.Click(words[1]))
					Console.WriteLine("nothing to click is named " + (words.Length < 2 ? "" : words[1]));
				else
					Settle();
				break;
			case "back":
				Input.PressKey(KeyCode.Escape);
				Settle();
				break;
			case "wait":
				if (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				{
					Console.WriteLine("wait <seconds>");
					break;
				}
				for (int i = 0; i < Math.Ceiling(number / Engine.Step - 0.0001) && !Application.quitRequested; i++)
				{
					Engine.Frame();
					Show(false);
				}
				break;
			case "race":
				int place;
				if (words.Length < 3 || !int.TryParse(words[1], out place)
					|| !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
					Console.WriteLine("race <standing> <seconds>");
				else if (RaceManager.instance == null || !RaceManager.instance.IsRacing)
					Console.WriteLine("no race is waiting for a result");
				else
				{
					RaceManager.instance.Finish(place, number);
					Settle();
				}
				break;
			default:
				Console.WriteLine("commands: click <name or path>, back, wait <seconds>, race <standing> <seconds>, quit");
				break;
		}
	}

	/// <summary>What a tap starts (a scene load, a dialog's fade) takes a few frames to show.</summary>
	private static void Settle()
	{
		Engine.RunSeconds(SETTLE_SECONDS);
	}

	/// <summary>
	/// Prints the whole screen when asked or when another scene is up; else only the lines that
	/// changed since the last print.
	/// </summary>
	private static void Show(bool always)
	{
		for (; errorsShown < Engine.Errors.Count; errorsShown++)
			Console.WriteLine("! " + Engine.Errors[errorsShown].Split('\n')[0]);
		List<string> lines = UIScreen.Describe();
		if (always || Application.loadedLevelName != shownLevel)
		{
			Console.WriteLine("== " + Application.loadedLevelName + " ==");
			foreach (string text in lines)
				Console.WriteLine(text);
		}
		else
		{
			HashSet<string> before = new HashSet<string>(shown);
			foreach (string text in lines)
				if (!before.Contains(text))
					Console.WriteLine("~ " + text);
		}
		shown = lines;
		shownLevel = Application.loadedLevelName;
		if (Application.quitRequested)
			Console.WriteLine("(the game quit)");
	}
}
