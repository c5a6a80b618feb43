using UnityEngine;

public class ShopInfoAXData
{
	/// <summary>
	/// The table of the third-party pay ways, active while SMS pay is disabled: the same goods; the
	/// main menu offers the big gift only while this table is the active one.
	/// </summary>
	public static readonly ShopInfo[] datas = (ShopInfo[])ShopInfoData.smsDatas.Clone();
}
