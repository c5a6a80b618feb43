using UnityEngine;

public class Constant
{
	public delegate void VoidStringDelegate(string msg);

	public enum RacerType
	{
		Ranking = 0,
		Timing = 1,
		Hunter = 2
	}

	/// <summary>The trial lasts 30 days from the first launch.</summary>
	private const double TRIAL_SECONDS = 30 * 24 * 3600;

	/// <summary>The UI scale against 1920x1080; Welcome sets them.</summary>
	public static float ratioWidth = 1;
	public static float ratioHeight = 1;
	public static float ratioChanged = 1;

	public static readonly bool isRealPay = true;

	/// <summary>
	/// The trial check: true once 30 days have passed since the first launch. The first launch is
	/// stored in the phone's language, so its decimal separator may be a comma or a point.
	/// </summary>
	public static bool IsDeadTime()
	{
		string firstLaunch = GameSettings.FirstLaunchTime;
		if (string.IsNullOrEmpty(firstLaunch))
			return false;
		double now = new System.TimeSpan(System.DateTime.Now.Ticks).TotalSeconds;
		return now - double.Parse(firstLaunch.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture) >= TRIAL_SECONDS;
	}
}
