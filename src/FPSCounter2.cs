using UnityEngine;

/// <summary>
/// Measures the frame rate while it runs (in the race scene): the lowest and the average.
/// </summary>
public class FPSCounter2 : MonoBehaviour
{
	public static float minimumFPS;
	public static float averageFPS;

	private float lowest = float.MaxValue;
	private float total;
	private int frames;

	protected void Measure()
	{
		if (Time.deltaTime <= 0)
			return;
		float fps = Time.timeScale / Time.deltaTime;
		lowest = Mathf.Min(lowest, fps);
		total += fps;
		frames++;
	}

	protected float Lowest
	{
		get { return lowest; }
	}

	protected float Average
	{
		get { return frames == 0 ? 0 : total / frames; }
	}

	void Update()
	{
		Measure();
		minimumFPS = Lowest;
		averageFPS = Average;
	}
}
