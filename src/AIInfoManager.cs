/// <summary>
/// Looks up the AI opponent groups for a level and defines the AIInfo subtype used for them.
/// Out-of-range ids and unmatched levels give null; AIInfoMatch copies each constructor argument
/// into its base fields and takes its RoleInfo separately.
/// </summary>
public class AIInfoManager {
	
	public static AIInfo[] GetAIInfosByLevelId(int levelId) {
		if(levelId < 0 || levelId >= LevelInfoData.LEVEL_COUNT) {
			return null;
		}
		for(int i=0; i<AIInfoData.datas.Length; ++i) {
			// Only each group's first entry is checked, so every row in a group is taken to share
			// that level id; an empty group would throw here.
			if(AIInfoData.datas[i][0].LevelId == levelId) {
				return AIInfoData.datas[i];
			}
		}
		return null;
	}
}

public class AIInfoMatch : AIInfo
{
	private RoleInfo roleInfo;
	
	public AIInfoMatch(int id, int gid, int levelId, int aiLevel,
	int carId, int carPaintId, 
	int aiGroup, int aiCompensate, int aiRotate, int ain2oAmount, string aiRhythmType, int aiCrush, int aiBlock, int aiUnfollow, int maxSpeed, int accele)
	
	{
		this.mId = id;
		this.mGID = gid;
		this.mLevelId = levelId;
		
		this.mAILevel = aiLevel;
		
		this.mCarId = carId;
		this.mCarPaintId = carPaintId;
		
		this.mAIGroup = aiGroup;
		this.mAIRotate = aiRotate;
		this.mAIRhythmType = aiRhythmType;               
		this.mAICompensate = aiCompensate;
		this.mAIN2OAmount = ain2oAmount;
		this.mAICrush = aiCrush;
		this.mAIBlock = aiBlock;
		this.mAIUnfollow = aiUnfollow;
		this.mMaxSpeed = maxSpeed;
		this.mAccele = accele;		
	}
	
	/// <summary>
	/// Stays null until SetRoleInfo is called, and then returns whatever was last set.
	/// </summary>
	public override RoleInfo RoleInfo {
		get {
			return roleInfo;
		}
	}
	public void SetRoleInfo(RoleInfo info) {
		roleInfo = info;
	}
	
}
