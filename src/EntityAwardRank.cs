using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A championship contest as the server sends it. state: 0 not begun, 1 open, 2 ended and being
/// judged, 3 judged. The results are the best times, this player's last.
/// </summary>
public class EntityAwardRank
{
	public enum InterfaceEnum
	{
		writeAwardInfo
	}

	/// <summary>The text of an award: its coins.</summary>
	public const int AWARD_TEXT_ID = 839;

	private const string PREFAB_TAG = "AwardRank_";

	public int id;
	public string name;
	public int? state;
	public int? trackLap;
	public int? trackDir;
	public int? costType;
	public int costValue;
	public int? skillPoint;
	public int trackId;
	public System.DateTime matchBegin;
	public System.DateTime matchEnd;
	public EntityAwardRankAI ai;
	public readonly List<EntityAwardRankResult> results = new List<EntityAwardRankResult>();

	public EntityAwardRankResult UserResult
	{
		get { return results.Find(result => result.isUser == true); }
	}

	public bool isUserHasAward()
	{
		return UserResult != null && UserResult.award != null;
	}

	/// <summary>A flag of this contest kept on the phone, such as whether the award was written.</summary>
	public bool GetPrefabValue(InterfaceEnum key)
	{
		return PlayerPrefs.GetInt(PREFAB_TAG + id + "_" + key, 0) == 1;
	}

	public void SetPrefabValue(InterfaceEnum key)
	{
		PlayerPrefs.SetInt(PREFAB_TAG + id + "_" + key, 1);
	}

	public int GetEntityAwardRankResultNum()
	{
		return results.Count;
	}

	public EntityAwardRankResult GetEntityAwardRankResult(int index)
	{
		return results[index];
	}

	public System.DateTime GetMatchBegin()
	{
		return matchBegin;
	}

	public System.DateTime GetMatchEnd()
	{
		return matchEnd;
	}

	public string GetRoadName()
	{
		return TrackInfoData.datas[trackId].TrackName;
	}

	public string GetRoadImageName()
	{
		return TrackInfoData.datas[trackId].TrackPic;
	}
}
