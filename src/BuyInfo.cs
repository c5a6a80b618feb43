using UnityEngine;

/// <summary>
/// What a purchase takes and gives. Id is the shop id, which PaymentSettings maps to a pay point.
/// </summary>
public class BuyInfo
{
	private int mId;
	private int mGID;
	private int mTypeCurrency;
	private int mCurrency;
	private int mTypeItem;
	private int mItemCount;

	public BuyInfo(int id, int gid, int typeCurrency, int currency, int typeItem, int itemCount, string name, string desc)
	{
		this.mId = id;
		this.mGID = gid;
		this.mTypeCurrency = typeCurrency;
		this.mCurrency = currency;
		this.mTypeItem = typeItem;
		this.mItemCount = itemCount;
		this.Name = name;
		this.Desc = desc;
	}

	public int Id
	{
		get { return mId; }
	}

	public int GID
	{
		get { return mGID; }
	}

	public string Name { get; set; }

	public string Desc { get; set; }

	/// <summary>TypeInfoData.T_RMB (the price in fen) or T_COIN.</summary>
	public int TypeCurrency
	{
		get { return mTypeCurrency; }
	}

	public int Currency
	{
		get { return mCurrency; }
	}

	public int TypeItem
	{
		get { return mTypeItem; }
	}

	public int ItemCount
	{
		get { return mItemCount; }
	}
}
