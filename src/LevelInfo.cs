using UnityEngine;
using System.Globalization;

/// <summary>
/// One level: its race, its rewards, and the player's stars, record and first-pass reward, kept in
/// PlayerPrefs.
/// </summary>
public class LevelInfo
{
	private const string UNLOCK_STARS_TAG = "LevelUnlockStars";
	private const string RECORD_TIME_TAG = "LevelRecordTime";
	private const string SKILL_POINT_OBTAINED_TAG = "LevelSkillPointObtained";
	private const int OBTAINED_BY_PLAY = 1;

	private int mId;
	private int mGID;
	private int mChapterId;
	private int mTrackId;
	private int mRaceTypeId;
	private int mRoundAmount;
	private bool bIsReverse;
	private int mTicketShopId;
	private int mRecordRewardCoin;
	private int mRecordRewardSkillPoint;
	private int mFirstPassRewardCoin;
	private int mFirstPassRewardSkillPoint;
	private int[] mStarRewardCoin;
	private int[] mStarRewardSkillPoint;
	private float[] mTimeLimitPassStandard;

	public LevelInfo(int id, int gid, int chapterId, int trackId, int raceTypeId, int roundAmount, bool isReverse, int ticketShopId,
	                 int recordRewardCoin, int recordRewardSkillPoint, int firstPassRewardCoin, int firstPassRewardSkillPoint,
	                 int[] starRewardCoin, int[] starRewardSkillPoint, float[] timeLimitPassStandard)
	{
		this.mId = id;
		this.mGID = gid;
		this.mChapterId = chapterId;
		this.mTrackId = trackId;
		this.mRaceTypeId = raceTypeId;
		this.mRoundAmount = roundAmount;
		this.bIsReverse = isReverse;
		this.mTicketShopId = ticketShopId;
		this.mRecordRewardCoin = recordRewardCoin;
		this.mRecordRewardSkillPoint = recordRewardSkillPoint;
		this.mFirstPassRewardCoin = firstPassRewardCoin;
		this.mFirstPassRewardSkillPoint = firstPassRewardSkillPoint;
		this.mStarRewardCoin = starRewardCoin;
		this.mStarRewardSkillPoint = starRewardSkillPoint;
		this.mTimeLimitPassStandard = timeLimitPassStandard;
	}

	public int Id
	{
		get { return mId; }
	}

	public int GID
	{
		get { return mGID; }
	}

	public int ChapterId
	{
		get { return mChapterId; }
	}

	public TrackInfo TrackInfo
	{
		get { return TrackInfoData.datas[mTrackId]; }
	}

	public RaceTypeInfo RaceType
	{
		get { return RaceTypeInfoData.datas[mRaceTypeId]; }
	}

	/// <summary>The exam's ticket, bought with coins; null for the other levels.</summary>
	public ShopInfo TicketInfo
	{
		get { return mTicketShopId < 0 ? null : ShopInfoData.datas[mTicketShopId]; }
	}

	public int RoundAmount
	{
		get { return mRoundAmount; }
	}

	public bool IsReverse
	{
		get { return bIsReverse; }
	}

	public int RecordRewardCoin
	{
		get { return mRecordRewardCoin; }
	}

	public int RecordRewardSkillPoint
	{
		get { return mRecordRewardSkillPoint; }
	}

	public int FirstPassRewardCoin
	{
		get { return mFirstPassRewardCoin; }
	}

	public int FirstPassRewardSkilPoint
	{
		get { return mFirstPassRewardSkillPoint; }
	}

	/// <summary>The rewards of three, two and one star, in that order.</summary>
	public int[] StarRewardCoin
	{
		get { return mStarRewardCoin; }
	}

	public int[] StarRewardSkillPoint
	{
		get { return mStarRewardSkillPoint; }
	}

	/// <summary>The times under which a timing race gives three and two stars, and the third shown.</summary>
	public float[] TimeLimitPassStandard
	{
		get { return mTimeLimitPassStandard; }
	}

	/// <summary>The most stars won here, 0 until the level is passed.</summary>
	public int UnlockStars
	{
		get { return PlayerPrefs.GetInt(UNLOCK_STARS_TAG + mId, 0); }
		set { PlayerPrefs.SetInt(UNLOCK_STARS_TAG + mId, value); }
	}

	public bool IsSkillPointObtained
	{
		get { return PlayerPrefs.GetInt(SKILL_POINT_OBTAINED_TAG + mId, 0) != 0; }
	}

	public bool IsSkillPointObtainedByPlay
	{
		get { return PlayerPrefs.GetInt(SKILL_POINT_OBTAINED_TAG + mId, 0) == OBTAINED_BY_PLAY; }
	}

	/// <summary>The first-pass reward is taken: it is paid once.</summary>
	public void ObtainSkillPointByPlay()
	{
		PlayerPrefs.SetInt(SKILL_POINT_OBTAINED_TAG + mId, OBTAINED_BY_PLAY);
	}

	/// <summary>The best time in seconds, 0 while there is none.</summary>
	public float RecordTime
	{
		get { return float.Parse(PlayerPrefs.GetString(RECORD_TIME_TAG + mId, "0"), CultureInfo.InvariantCulture); }
	}

	public void SaveRecord(RaceRegister hero)
	{
		PlayerPrefs.SetString(RECORD_TIME_TAG + mId, hero.totalTime.ToString("R", CultureInfo.InvariantCulture));
	}
}
