using UnityEngine;

public class CarInfoManager
{
	private const string CURRENT_CAR_ID = "CurrentCarId";

	public static CarInfo GetCarInfoById(int id)
	{
		return CarInfoData.datas[id];
	}

	public static CarInfo GetCarInfoByGID(int gid)
	{
		foreach (CarInfo info in CarInfoData.datas)
		{
			if (info.GID == gid)
				return info;
		}
		return null;
	}

	/// <summary>The car the player drives; the first one until another is chosen.</summary>
	public static CarInfo GetCurrentCarInfo()
	{
		return CarInfoData.datas[PlayerPrefs.GetInt(CURRENT_CAR_ID, 0)];
	}

	/// <summary>
	/// Steps, wrapping round, to the previous (-1) or next (1) car that is not locked and makes it
	/// the current car; the first car is never locked, so with no other car it stays.
	/// </summary>
	public static void SelectOwnedCar(int step)
	{
		int count = CarInfoData.datas.Length;
		int id = PlayerPrefs.GetInt(CURRENT_CAR_ID, 0);
		do
			id = (id + step + count) % count;
		while (CarInfoData.datas[id].IsLocked());
		PlayerPrefs.SetInt(CURRENT_CAR_ID, id);
	}
}
