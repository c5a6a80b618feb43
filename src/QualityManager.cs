using UnityEngine;

/// <summary>
/// Measures the frame rate of the menus (in the main scene) and holds the graphics quality level.
/// </summary>
public class QualityManager : FPSCounter2
{
	public new static float minimumFPS;
	public new static float averageFPS;

	private static int qualityLevel = 2;

	public static int GetQualityLevel()
	{
		return qualityLevel;
	}

	void Update()
	{
		Measure();
		minimumFPS = Lowest;
		averageFPS = Average;
	}
}
