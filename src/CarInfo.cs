using UnityEngine;

public class CarInfo
{
	private const string UNLOCK_CAR_TAG = "UnlockCar";

	private int mId;
	private int mGID;
	private string mAlias;
	private int mNameStringId;
	private int mClassTypeId;

	public CarInfo(int id, int gid, string alias, int nameStringId, int classTypeId)
	{
		this.mId = id;
		this.mGID = gid;
		this.mAlias = alias;
		this.mNameStringId = nameStringId;
		this.mClassTypeId = classTypeId;
	}

	public int GID
	{
		get { return mGID; }
	}

	/// <summary>The name of the car's model.</summary>
	public string Alias
	{
		get { return mAlias; }
	}

	public string CarName
	{
		get { return i18n.GetString(mNameStringId); }
	}

	public ClassTypeInfo ClassType
	{
		get { return ClassTypeInfoData.datas[mClassTypeId]; }
	}

	/// <summary>The first car is the player's from the start.</summary>
	public bool IsLocked()
	{
		return mId != 0 && PlayerPrefs.GetInt(UNLOCK_CAR_TAG + mId, 0) == 0;
	}

	/// <summary>Safe to repeat, as ChapterInfo.UnlockChapterImmidietly; a null msg shows no toast.</summary>
	public void UnlockCarImmediately(string msg)
	{
		if (!IsLocked())
			return;
		if (msg != null)
			ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
		PlayerPrefs.SetInt(UNLOCK_CAR_TAG + mId, 1);
	}
}
