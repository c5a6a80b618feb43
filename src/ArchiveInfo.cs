/*
 * Defines the ten achievement ranks and whether each has been earned through an exam. Each
 * ArchiveInfo reads its exam flag from PlayerPrefs when the static table is built, keyed by the
 * tag plus its id. ObtainByExam writes the flag back, raises the manager's skill point total to
 * the rank's threshold and unlocks chapters. Rank ids equal their index in ArchiveInfoData.datas,
 * which code elsewhere relies on when indexing by id.
 */
using UnityEngine;

public class ArchiveInfo {
	private const string OBTAIN_ARCHIVE_BY_EXAM = "ObtainArchiveByExam";
	
	private int mId;
	private int mGID;
	private int mNameStringId;
	private string mIcon;
	
	private int mSkillPoint;
	private bool bIsObtainedByExam;
	
	private int mN2OAddon;
	
	public ArchiveInfo(int id, int gid, int nameStringId, string icon, int skillPoint, int n2oAddon) {
		this.mId = id;
		this.mGID = gid;
		this.mNameStringId = nameStringId;
		this.mIcon = icon;
		
		this.mSkillPoint = skillPoint;
		
		// Stored as 1 once earned; a missing key defaults to 0, which reads as not earned.
		this.bIsObtainedByExam = PlayerPrefs.GetInt(OBTAIN_ARCHIVE_BY_EXAM + mId, 0) == 1;
		
		this.mN2OAddon = n2oAddon;
	}
	
	public int Id {
		get {
			return mId;
		}
	}
	
	public int GID {
		get {
			return mGID;
		}
	}
	
	public string ArchiveName {
		get {
			return i18n.GetString(mNameStringId);
		}
	}
	
	public string Icon {
		get {
			return mIcon;
		}
	}
	
	public string IconForeground {
		get {
			return mIcon + "_foreground";
		}
	}
	
	/// <summary>
	/// Ranks below RANK_5 show their own icon; rank 4 and above all use the icon of the entry at
	/// index RANK_5.
	/// </summary>
	public string IconLarge {
		get {
			if(mId < ArchiveInfoData.RANK_5) {
				return mIcon;
			} else {
				return ArchiveInfoData.datas[ArchiveInfoData.RANK_5].Icon;
			}
		}
	}
	
	public int SkillPoint {
		get {
			return mSkillPoint;
		}
	}
	
	public bool IsObtainedByExam {
		get {
			return bIsObtainedByExam;
		}
	}
	
	public int N2OAddon {
		get {
			return mN2OAddon;
		}
	}
	
	public void ObtainByExam() {
		
		this.bIsObtainedByExam = true;
		
		PlayerPrefs.SetInt(OBTAIN_ARCHIVE_BY_EXAM + mId, 1);
		
		// The manager's setter itself ignores lower values, so this only lifts the total to at
		// least the threshold; earning rank 3 with 2500 points sets 8000.
		if(ArchiveInfoManager.SkillPoint < mSkillPoint)
			ArchiveInfoManager.SkillPoint = mSkillPoint;
		
		for(int i = 0; i < this.Id + 1; i ++ )
		{
			ChapterInfoData.datas[i].UnlockChapterImmidietly(null);
		}
	}
}

public class ArchiveInfoData {
	
	public static readonly ArchiveInfo[] datas = new ArchiveInfo[] {	
		new ArchiveInfo(0, 50001, 527, "medal_01", 0, 30),
		new ArchiveInfo(1, 50002, 528, "medal_02", 1000, 35),
		new ArchiveInfo(2, 50003, 529, "medal_03", 4000, 40),
		new ArchiveInfo(3, 50004, 530, "medal_04", 8000, 45),
		new ArchiveInfo(4, 50005, 531, "medal_05", 15000, 50),
		new ArchiveInfo(5, 50006, 532, "medal_06", 25000, 55),
		new ArchiveInfo(6, 50007, 533, "medal_07", 40000, 60),			
		new ArchiveInfo(7, 50008, 534, "medal_08", 60000, 65),
		new ArchiveInfo(8, 50009, 535, "medal_09", 100000, 70),
		new ArchiveInfo(9, 50010, 536, "medal_10", 200000, 75),		
	};
	
	
	public const int RANK_1 = 0;
	public const int RANK_2 = 1;
	public const int RANK_3 = 2;
	public const int RANK_4 = 3;
	public const int RANK_5 = 4;
	public const int RANK_6 = 5;
	public const int RANK_7 = 6;
	public const int RANK_8 = 7;
	public const int RANK_9 = 8;
	public const int RANK_10 = 9;
	public const int _ID_MAX = 10 ;
}
