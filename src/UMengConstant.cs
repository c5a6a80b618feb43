/*
 * Forwards analytics events, purchases and payments to PlatformUtil.Instance, formats frame-rate
 * labels, and wraps one-time events that are each tied to their own PlayerPrefs flag.
 */
using UnityEngine;

/// <summary>
/// The game's analytics events, handed on to the platform. Each CheckFirst event is sent once per
/// install.
/// </summary>
public class UMengConstant
{
	/// <summary>
	/// Prefixed to the event id to form the flag's PlayerPrefs key, for example
	/// UMengFirst_FirstLaunch.
	/// </summary>
	private const string FIRST_TAG = "UMengFirst_";

	public static void OnEvent(string eventId, string label)
	{
		PlatformUtil.Instance.UMeng_OnEvent(eventId, label);
	}

	public static void Buy(string item, int amount, int price)
	{
		PlatformUtil.Instance.UMeng_Buy(item, amount, price);
	}

	public static void Pay(double cash, int source)
	{
		PlatformUtil.Instance.UMeng_Pay(cash, source);
	}

	public static string FormatFPS(float minimumFPS, float averageFPS)
	{
		// The casts truncate toward zero, so 29.8 and 55.4 give "29_55".
		return (int)minimumFPS + "_" + (int)averageFPS;
	}

	/// <summary>
	/// The flag is written before OnEvent runs, so the event goes out at most once even if OnEvent
	/// throws.
	/// </summary>
	private static void CheckFirst(string eventId)
	{
		// Any other stored value, including the default 0, lets the event be sent.
		if (PlayerPrefs.GetInt(FIRST_TAG + eventId, 0) == 1)
			return;
		PlayerPrefs.SetInt(FIRST_TAG + eventId, 1);
		OnEvent(eventId, string.Empty);
	}

	public static void CheckFirstLaunch()
	{
		CheckFirst("FirstLaunch");
	}

	public static void CheckFirstMainView()
	{
		CheckFirst("FirstMainView");
	}

	public static void CheckFirstVisitMainView()
	{
		CheckFirst("FirstVisitMainView");
	}

	public static void CheckFirstPersonalView()
	{
		CheckFirst("FirstPersonalView");
	}

	public static void CheckFirstRankView()
	{
		CheckFirst("FirstRankView");
	}

	public static void CheckFirstHelpView()
	{
		CheckFirst("FirstHelpView");
	}

	public static void CheckFirstLevelView()
	{
		CheckFirst("FirstLevelView");
	}

	public static void CheckFirstClickLevel()
	{
		CheckFirst("FirstClickLevel");
	}

	public static void CheckFirstExamView()
	{
		CheckFirst("FirstExamView");
	}

	public static void CheckFirstGarageView()
	{
		CheckFirst("FirstGarageView");
	}

	public static void CheckFirstClickCar()
	{
		CheckFirst("FirstClickCar");
	}
}
