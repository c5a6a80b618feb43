using UnityEngine;

/// <summary>
/// The player's wealth: the coins owned, as of the last UpdateWealth.
/// </summary>
public class WealthManager
{
	private static int mWealth;

	public static void UpdateWealth()
	{
		mWealth = GameSettings.CountCoin;
	}

	public static int Wealth
	{
		get { return mWealth; }
	}

	public static int GetWealthLevel()
	{
		for (int i = WealthLevelData.datas.Length - 1; i > 0; --i)
		{
			if (WealthLevelData.datas[i].wealthBegin <= mWealth)
				return i;
		}
		return 0;
	}

	public static WealthLevel GetCurrentWealth()
	{
		return WealthLevelData.datas[GetWealthLevel()];
	}
}
