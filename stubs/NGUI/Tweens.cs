// Stand-in for NGUI's tweens: the value moves from "from" to "to" over the duration, once;
// Reset() starts it again. TweenPosition moves its object; alpha and colour are only kept.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseOut
	}

	public float duration = 1f;
	public Method method;
	protected float factor;

	public void Reset()
	{
		factor = 0f;
		Sample(0f);
	}

	void Update()
	{
		factor = duration > 0f ? Mathf.Clamp01(factor + Time.deltaTime / duration) : 1f;
		Sample(factor);
	}

	protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	public float alpha { get; private set; }

	protected override void Sample(float factor)
	{
		alpha = from + (to - from) * factor;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from { get; set; }
	public Vector3 to { get; set; }

	protected override void Sample(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}

public class TweenColor : UITweener
{
	public Color from { get; set; }
	public Color to { get; set; }
	public Color color { get; private set; }

	protected override void Sample(float factor)
	{
		color = new Color(from.r + (to.r - from.r) * factor, from.g + (to.g - from.g) * factor,
			from.b + (to.b - from.b) * factor, from.a + (to.a - from.a) * factor);
	}
}

public static class NGUITools
{
	public static float soundVolume = 1f;

	/// <summary>No sound is made; a null clip plays nothing.</summary>
	public static void PlaySound(AudioClip clip, float volume)
	{
	}
}
