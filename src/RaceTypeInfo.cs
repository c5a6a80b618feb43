/*
 * Pairs each race type's id with two string-table ids and resolves the mode name and description
 * through i18n on every read instead of storing text.
 */
using UnityEngine;

/// <summary>
/// A kind of race; its id is a Constant.RacerType.
/// </summary>
public class RaceTypeInfo
{
	private int mId;
	private int mModeNameId;
	private int mDescId;

	public RaceTypeInfo(int id, int modeNameId, int descId)
	{
		this.mId = id;
		this.mModeNameId = modeNameId;
		this.mDescId = descId;
	}

	public int Id
	{
		get { return mId; }
	}

	public string ModeName
	{
		get { return i18n.GetString(mModeNameId); }
	}

	public string Desc
	{
		get { return i18n.GetString(mDescId); }
	}
}

public class RaceTypeInfoData
{
	/// <summary>
	/// Three types in order: Ranking, Timing, Hunter. A string id missing from the table would show
	/// as "#id".
	/// </summary>
	public static readonly RaceTypeInfo[] datas = new RaceTypeInfo[] {
		new RaceTypeInfo((int)Constant.RacerType.Ranking, 750, 753),
		new RaceTypeInfo((int)Constant.RacerType.Timing, 751, 754),
		new RaceTypeInfo((int)Constant.RacerType.Hunter, 752, 755),
	};
}
