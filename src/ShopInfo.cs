using UnityEngine;

/// <summary>
/// One entry of the shop table: its purchase, the goods it gives (an amount, or ids of cars) and
/// its texts. Whether a one-time entry (a gift) was got is kept in PlayerPrefs.
/// </summary>
public class ShopInfo
{
	private const string SHOP_INFO_GOT = "ShopInfoGot";

	private int mId;
	private BuyInfo mBuyInfo;
	private int mGoodAmountOrId;
	private int mGoodAmountOrId2;
	private int mGoodAmountOrId3;
	private int mGoodNameId;
	private int mHintId;

	public ShopInfo(int id, int gid, int typeCurrency, int currency, int typeItem,
	                int goodAmountOrId, int goodAmountOrId2, int goodAmountOrId3, int goodNameId, int hintId)
	{
		this.mId = id;
		this.mGoodAmountOrId = goodAmountOrId;
		this.mGoodAmountOrId2 = goodAmountOrId2;
		this.mGoodAmountOrId3 = goodAmountOrId3;
		this.mGoodNameId = goodNameId;
		this.mHintId = hintId;
		this.mBuyInfo = new BuyInfo(id, gid, typeCurrency, currency, typeItem, goodAmountOrId,
			string.Format(i18n.GetString(goodNameId), goodAmountOrId, goodAmountOrId2),
			string.Format(i18n.GetString(hintId), goodAmountOrId, goodAmountOrId2));
	}

	public int Id
	{
		get { return mId; }
	}

	public BuyInfo BuyInfo
	{
		get { return mBuyInfo; }
	}

	public int GoodAmountOrId
	{
		get { return mGoodAmountOrId; }
	}

	public int GoodAmountOrId2
	{
		get { return mGoodAmountOrId2; }
	}

	public int GoodAmountOrId3
	{
		get { return mGoodAmountOrId3; }
	}

	public int GoodNameId
	{
		get { return mGoodNameId; }
	}

	public int HintId
	{
		get { return mHintId; }
	}

	/// <summary>The price shown: fen for RMB goods, coins for coin goods.</summary>
	public int PharseCurrency
	{
		get { return mBuyInfo.Currency; }
	}

	public bool IsGot
	{
		get { return PlayerPrefs.GetInt(SHOP_INFO_GOT + mId, 0) == 1; }
		set { PlayerPrefs.SetInt(SHOP_INFO_GOT + mId, value ? 1 : 0); }
	}
}
