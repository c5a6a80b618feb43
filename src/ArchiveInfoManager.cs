/*
 * Tracks the player's total skill points and rank index, both cached as strings and persisted in
 * PlayerPrefs. Init must run before any getter, since the getters parse the cached strings. Both
 * setters only ever raise the stored value. AddSkillPoint derives the current rank from the new
 * total, raises the rank index and unlocks every chapter up to that rank.
 */
using UnityEngine;

public class ArchiveInfoManager {
	
	private const string CURRENT_ARCHIVEMENT_SKILL_POINT = "CurrentArchivementSkillPoint";
	private const string CURRENT_ARCHIVEMENT_SKILL_INDEX = "CurrentArchivementSkillIndex";
	
	private static string mSkillPoint;
	private static string mSkillIndex;
	
	public static int SkillPoint {
		get {
			return int.Parse(mSkillPoint);
		}
        set {
            if (SkillPoint < value) {
                mSkillPoint = value.ToString();
                PlayerPrefs.SetString(CURRENT_ARCHIVEMENT_SKILL_POINT, mSkillPoint);
            }
        }
	}
	
	public static int SkillIndex {
		get {
			return int.Parse(mSkillIndex);
		}
        set {
            if (SkillIndex < value) {
                mSkillIndex = value.ToString();
                PlayerPrefs.SetString(CURRENT_ARCHIVEMENT_SKILL_INDEX, mSkillIndex);
                // A raised rank index is also reported to the platform layer together with the
                // hero name and coin count.
                PlatformUtil.Instance.Sys_Update360Info("levelUp", GameSettings.HeroName, "1", "Coin", "" + GameSettings.CountCoin, mSkillIndex);
            }
        }
	}
	
	public static void AddSkillPoint(int count) {
		Debug.Log("Add skill point : " + count);
		// Example: 1000 points plus 3500 gives 4500; the highest threshold not above it is 4000
		// (rank id 2), so SkillIndex becomes 3 and chapters 0 to 2 are unlocked.
		SkillPoint = int.Parse(mSkillPoint) + count;
		
		ArchiveInfo ai = GetCurrentArchivement();
		SkillIndex = ai.Id + 1;		
		
		if(ai.Id != ArchiveInfoData.RANK_10) {
			for(int i = 0; i <= ai.Id ; ++i) {
				ChapterInfoData.datas[i].UnlockChapterImmidietly(null);
				Debug.Log("Unlock chapter : " + ChapterInfoData.datas[i].NameString);
			}
		}
    }
	
	public static void Init() {
		mSkillPoint = PlayerPrefs.GetString(CURRENT_ARCHIVEMENT_SKILL_POINT, "0");
		mSkillIndex = PlayerPrefs.GetString(CURRENT_ARCHIVEMENT_SKILL_INDEX, "1");

        ArchiveInfoManager.GetCurrentArchivement();
	}
	
	public static ArchiveInfo GetCurrentArchivement() {
		// Scanning from the top rank down makes the first threshold not above the total the
		// highest one reached; the index is also pushed to the platform layer, which is why Init
		// calls this.
		for(int i = ArchiveInfoData.RANK_10; i >= 0 ; --i){
			if(ArchiveInfoData.datas[i].SkillPoint <= SkillPoint){
                PlatformUtil.Instance.Push_SetArchiveIndex(i);
                return ArchiveInfoData.datas[i];
			}
		}
        return ArchiveInfoData.datas[0];
	}
	
	public static ArchiveInfo GetArchivementBySkillPoint(int skillPoint) {
		for(int i = ArchiveInfoData.RANK_10; i >= 0 ; --i){
			if(ArchiveInfoData.datas[i].SkillPoint <= skillPoint){
				return ArchiveInfoData.datas[i];
			}
		}
        return ArchiveInfoData.datas[0];
	}
	
	public static ArchiveInfo GetArchivementById(int id) {
		return ArchiveInfoData.datas[id];
	}
	
	public static int PassCount {
		get {
			int count = 0;
			
			for(int i = ArchiveInfoData.RANK_10; i >= 0 ; --i) {
				if(ArchiveInfoData.datas[i].IsObtainedByExam) {
					++count;
				}
			}
			
			return count;
		}
	}
}
