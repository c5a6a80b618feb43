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
}
