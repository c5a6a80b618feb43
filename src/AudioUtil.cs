using UnityEngine;

/// <summary>
/// Plays the sound effects on one shared source while the sound switch is on.
/// </summary>
public class AudioUtil
{
	private const string SOUND_SWITCH = "sound_switch";

	private static AudioSource source;

	public static void PlaySoundEffect(AudioClip clip)
	{
		if (clip == null || PlayerPrefs.GetInt(SOUND_SWITCH, 1) == 0)
			return;
		if (source == null)
		{
			GameObject go = new GameObject("AudioUtil");
			Object.DontDestroyOnLoad(go);
			source = go.AddComponent<AudioSource>();
		}
		source.PlayOneShot(clip);
	}
}
