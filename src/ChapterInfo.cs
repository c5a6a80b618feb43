/*
 * Holds one chapter's lock state and level-unlock progress, persisted in PlayerPrefs under the tag
 * plus the chapter id. A stored -1, or no entry, means locked; 0 means unlocked with no levels
 * progressed, and UnlockNextLevel counts up to LEVELS_PER_CHAPTER. Paid unlocking goes through
 * BuyInfoModel, which calls UnlockChapterImmidietly on success or UnlockFail on failure. In
 * between, delUpdateUI holds the caller's refresh callback.
 */
using UnityEngine;

public class ChapterInfo {
	
	private const string UNLOCK_CHAPTER_LEVEL_TAG = "UnlockChapterLevel";
	
	private int mId;
	private int mGID;
	private int mNameStringId;
	private int mHintStringId;
	
	private int mShopInfoId;
	private int mRankId;
		
	private int mChapterType;
	
	private ShopInfo mShopInfo;
	
	private	UIEventListener.VoidDelegate	delUpdateUI;
	
	private bool bIsLocked;
	private int mUnlockLevel = -1;
	
	public ChapterInfo(int id, int gid, int nameStringId, int hintStringId, int chapterType, int shopInfoId, int rankId) {
		this.mId = id;
		this.mGID = gid;
		this.mNameStringId = nameStringId;
		this.mHintStringId = hintStringId;
		this.mChapterType = chapterType;
		
		this.mShopInfoId = shopInfoId;
		this.mRankId = rankId;
		
		this.mUnlockLevel = PlayerPrefs.GetInt(UNLOCK_CHAPTER_LEVEL_TAG + mId, -1);
		this.bIsLocked = mUnlockLevel == -1;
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
	
	public string NameString {
		get {
			return i18n.GetString(mNameStringId);					
		}
	}
	
	public string HintString {
		get {
			return i18n.GetString(mHintStringId);
		}
	}
		
	/// <summary>
	/// Each read rewrites the shared ShopInfoData entry's buy name and description by formatting
	/// its localized templates with this chapter's name.
	/// </summary>
	public ShopInfo UnlockChapterShopInfo {
		get {
			mShopInfo = ShopInfoData.datas[mShopInfoId];
			mShopInfo.BuyInfo.Name = string.Format(i18n.GetString(mShopInfo.GoodNameId), this.NameString);
			mShopInfo.BuyInfo.Desc = string.Format(i18n.GetString(mShopInfo.HintId), this.NameString);
			return mShopInfo;
		}
	}
	
	public int ChapterType {
		get {
			return mChapterType;
		}
	}
	
	public int RankId {
		get {
			return mRankId;
		}
	}
	
	public System.Collections.Generic.List<LevelInfo> LevelInfos {
		get {
			return LevelInfoManager.GetLevelInfosByChapterId(mId);
		}
	}
	
	/// <summary>
	/// Sums the stars of the first LEVELS_PER_CHAPTER levels, rebuilding the level list on each
	/// index.
	/// </summary>
	public int StarCount {
		get {			
			int total = 0;
			for(int i=0; i<LevelInfoData.LEVELS_PER_CHAPTER; ++i) {
				total += LevelInfos[i].UnlockStars;
			}
			return total;
		}
	}
	
	public void UnlockChapter(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess) {
		if(!bIsLocked)
			return;
		
		// A non-null callback means a purchase is already pending, so repeat taps are ignored
		// until it succeeds or fails.
		if(delUpdateUI != null)
			return;

		delUpdateUI = delAfterSuccess;
		
		BuyInfoModel.Buy(this.UnlockChapterShopInfo.BuyInfo, parent, UnlockChapterImmidietly, UnlockFail, false);
	}
	
	public void UnlockChapterImmidietly(string msg) {
        if (!bIsLocked)
            return;
        // Direct unlocks from the rank code pass null, so no toast is shown for them.
        if (msg != null)
            ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
		bIsLocked = false;
		mUnlockLevel = 0;
		PlayerPrefs.SetInt(UNLOCK_CHAPTER_LEVEL_TAG + mId, 0);
		
		if(delUpdateUI != null) {
			delUpdateUI(null);
			delUpdateUI = null;
		}
	}
	
	private void UnlockFail(GameObject obj) {
		if(delUpdateUI != null) {
			delUpdateUI = null;
		}
	}
	
	public void UnlockNextLevel() {
		if(mUnlockLevel >= LevelInfoData.LEVELS_PER_CHAPTER)
			return;
		mUnlockLevel ++;
		PlayerPrefs.SetInt(UNLOCK_CHAPTER_LEVEL_TAG + mId, this.mUnlockLevel);
	}
	
	public int CurrentUnlockLevel {
		get {
			return this.mUnlockLevel;
		}
	}
	
	public bool IsLocked() {
		return bIsLocked;
	}
	
}
