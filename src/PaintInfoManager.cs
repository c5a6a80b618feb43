using UnityEngine;

public class PaintInfoManager
{
	private const string UNLOCK_ALL_PAINTS = "UnlockAllPaints";

	/// <summary>Safe to repeat; a null msg shows no toast.</summary>
	public static void UnlockAllImmediately(string msg)
	{
		if (PlayerPrefs.GetInt(UNLOCK_ALL_PAINTS, 0) == 1)
			return;
		if (msg != null)
			ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
		PlayerPrefs.SetInt(UNLOCK_ALL_PAINTS, 1);
	}
}
