using UnityEngine;

/// <summary>
/// A wealth level: it starts at wealthBegin coins; multiples is its bonus, shown in the achievement dialog.
/// </summary>
public class WealthLevel
{
	private int mId;
	private int mNameStringId;
	private int mWealthBegin;
	private int mMultiples;

	public WealthLevel(int id, int nameStringId, int wealthBegin, int multiples)
	{
		this.mId = id;
		this.mNameStringId = nameStringId;
		this.mWealthBegin = wealthBegin;
		this.mMultiples = multiples;
	}

	public int id
	{
		get { return mId; }
	}

	public int wealthBegin
	{
		get { return mWealthBegin; }
	}

	public int multiples
	{
		get { return mMultiples; }
	}

	public string GetWealthName()
	{
		return i18n.GetString(mNameStringId);
	}
}

public class WealthLevelData
{
	/// <summary>Ascending by wealthBegin: the level is the last one reached.</summary>
	public static readonly WealthLevel[] datas = new WealthLevel[] {
		new WealthLevel(0, 760, 0, 1),
		new WealthLevel(1, 761, 5000, 1),
		new WealthLevel(2, 762, 20000, 2),
		new WealthLevel(3, 763, 50000, 2),
		new WealthLevel(4, 764, 100000, 3),
		new WealthLevel(5, 765, 200000, 3),
		new WealthLevel(6, 766, 400000, 4),
		new WealthLevel(7, 767, 700000, 4),
		new WealthLevel(8, 768, 1000000, 5),
		new WealthLevel(9, 769, 2000000, 5),
	};
}
