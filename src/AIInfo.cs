using UnityEngine;

/// <summary>
/// A rival of a level: its car and how it drives.
/// </summary>
public class AIInfo
{
	protected int mId;
	protected int mGID;
	protected int mLevelId;
	protected int mAILevel;
	protected int mCarId;
	protected int mCarPaintId;
	protected int mAIGroup;
	protected int mAIRotate;
	protected int mAICompensate;
	protected int mAIN2OAmount;
	protected string mAIRhythmType;
	protected int mAICrush;
	protected int mAIBlock;
	protected int mAIUnfollow;
	protected int mMaxSpeed;
	protected int mAccele;

	public int LevelId
	{
		get { return mLevelId; }
	}

	public int CarId
	{
		get { return mCarId; }
	}

	public virtual RoleInfo RoleInfo
	{
		get { return null; }
	}
}
