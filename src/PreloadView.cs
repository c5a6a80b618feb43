/*
 * Shows load progress as a bare percentage, e.g. 45 gives "45%".
 */
using UnityEngine;

public class PreloadView : AbstractView
{
    public UILabel labelLoading;
	public UILabel labelProgress;
	public AudioClip soundLoading;

    public void RefreshProgress(int progress)
    {
        labelProgress.text = progress + "%";
    }
}
