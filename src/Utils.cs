/*
 * Formats a race time given in seconds, rounded to hundredths, as minutes:seconds.hundredths; for
 * example 83.456 gives 1:23.46.
 */
using UnityEngine;

public class Utils
{
	/// <summary>Seconds as m:ss.ff.</summary>
	public static string ConvertTime2String(float time)
	{
		int hundredths = (int)System.Math.Round(time * 100);
		return string.Format("{0}:{1:00}.{2:00}", hundredths / 6000, hundredths / 100 % 60, hundredths % 100);
	}
}
