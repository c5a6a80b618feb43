/*
 * Builds on the about screen with three toggle buttons; each flips its stored setting between 0
 * and 1, then relabels all three from the saved values.
 */
using UnityEngine;

/// <summary>
/// The settings screen: music on or off (the background music follows), the control way and the
/// drive view.
/// </summary>
public class NewSettingController : NewAboutController
{
	public LabelButtonWidget btnMusic;
	public LabelButtonWidget btnControl;
	public LabelButtonWidget btnDrive;

	public new static AbstractController Create(UIEventListener.VoidDelegate delBack)
	{
		return Open("Prefab/View/ViewSetting", delBack, i18n.LANG_251, 798);
	}

	void Awake()
	{
		btnMusic.SetDelegate(SwitchMusic);
		btnControl.SetDelegate(SwitchControl);
		btnDrive.SetDelegate(SwitchDrive);
		// Labels are set in Awake so they show the saved values from the first frame.
		UpdateLabels();
	}

	private void SwitchMusic(GameObject button)
	{
		// 1 - value turns 1 into 0 and 0 into 1.
		GameSettings.MusicSwitch = 1 - GameSettings.MusicSwitch;
		// The main view is looked up each time; with none in the scene the music is left alone.
		MainView mainView = FindObjectOfType<MainView>();
		if (mainView != null)
			mainView.PlayBackgroundMusic();
		UpdateLabels();
	}

	private void SwitchControl(GameObject button)
	{
		GameSettings.ControlWay = 1 - GameSettings.ControlWay;
		UpdateLabels();
	}

	private void SwitchDrive(GameObject button)
	{
		GameSettings.DriveView = 1 - GameSettings.DriveView;
		UpdateLabels();
	}

	private void UpdateLabels()
	{
		btnMusic.SetLabel(GameSettings.MusicSwitch == 1 ? 820 : 821);
		btnControl.SetLabel(GameSettings.ControlWay == 0 ? 822 : 823);
		btnDrive.SetLabel(GameSettings.DriveView == 0 ? 824 : 825);
	}
}
