/*
 * Caps the frame rate at 50 and silences its sound when the sound_switch preference is 0. Start
 * computes screen ratios against a 1080×1920 reference. Once more than 1.1 s has passed, it loads
 * PreloadScene.
 */
using UnityEngine;

public class Welcome : MonoBehaviour
{
	private float timeUpdate ;
	private float timeInterval = 1.1f;
	public AudioSource sound;
	
	void Awake()
	{
		Application.targetFrameRate = 50;
		if (Payment.IsRIAChannel()) {
			RIA.instance.RequestWIFIPassport(null, null);
		}
		
		int soundSwitch = PlayerPrefs.GetInt("sound_switch",1);
		
		if(soundSwitch == 0)
		{
			this.sound.enabled = false;
		}
	}
	
	void Start ()
    {
		UMengConstant.CheckFirstLaunch();

		// True for screens wider than 16:9. For a 2340×1080 screen, ratioHeight = 1920·1080 /
		// (1080·2340) ≈ 0.82 and ratioWidth stays 1.
		if (1080f / Screen.height > 1920f / Screen.width)
		{
			Constant.ratioWidth = 1;
			Constant.ratioHeight = 1920f * Screen.height / (1080f * Screen.width);
			Constant.ratioChanged = Constant.ratioHeight;
		}
		else {
			Constant.ratioWidth = 1080f * Screen.width / (1920f * Screen.height);
			Constant.ratioHeight = 1;
			Constant.ratioChanged = Constant.ratioWidth;
		}
    }


	private void Update () {
		timeUpdate += Time.deltaTime;
		if(timeUpdate > timeInterval)
		{
			Application.LoadLevel("PreloadScene");
		}
	}
}
