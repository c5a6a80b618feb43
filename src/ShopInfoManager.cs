using UnityEngine;

public class ShopInfoManager
{
	public enum ShopType
	{
		SHOP_COIN
	}

	// The coin packs are the entries 0 to 2 of the table, smallest first.
	private const int COIN_PACK_COUNT = 3;

	private static int mSavedPayWay;

	/// <summary>The pay way that was active when the shop was loaded.</summary>
	public static int savedPayWay
	{
		get { return mSavedPayWay; }
	}

	public static void LoadData()
	{
		mSavedPayWay = PlatformUtil.GetPayWay();
		OnSMSPayDisabledChanged();
	}

	public static void OnSMSPayDisabledChanged()
	{
		ShopInfoData.datas = Payment.SMSPayDisabled == 1 ? ShopInfoAXData.datas : ShopInfoData.smsDatas;
	}

	/// <summary>The smallest coin pack that covers the shortfall, else the largest.</summary>
	public static ShopInfo GetSuitedShopInfo(string shopType, int lack)
	{
		for (int i = 0; i < COIN_PACK_COUNT; i++)
		{
			if (ShopInfoData.datas[i].GoodAmountOrId >= lack)
				return ShopInfoData.datas[i];
		}
		return ShopInfoData.datas[COIN_PACK_COUNT - 1];
	}
}
