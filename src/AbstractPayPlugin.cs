using UnityEngine;

/// <summary>
/// A pay plugin orders through the platform, with its own pay-point code where its pay way has a
/// table in PaymentSettings, else with the item's GID; the answer comes back through PayResult.
/// </summary>
public abstract class AbstractPayPlugin
{
	public virtual void Pay(int payPointNum)
	{
		BuyInfo info = BuyInfoModel.getCurrentPayInfo();
		string code = GetPayPointCode(payPointNum);
		PlatformUtil.Instance.Pay_Order(BuyInfoModel.GetItemName(info), code ?? info.GID.ToString(), string.Format("{0:F2}", info.Currency / 100f), string.Empty);
	}

	/// <summary>The pay way's code of the pay point; null where the pay way has no table.</summary>
	protected virtual string GetPayPointCode(int payPoint)
	{
		return null;
	}

	/// <summary>The failure code is the number the platform sent, 0 when none.</summary>
	public virtual int HandleFailedCode(string codeStr)
	{
		int code;
		return int.TryParse(codeStr, out code) ? code : 0;
	}

	public virtual bool HandleSuccessCode(string code)
	{
		return true;
	}

	public virtual bool ShowConfirmDialog()
	{
		return false;
	}

	/// <summary>Valid unless the pay way's table has NA there.</summary>
	public virtual bool IsValidPayPoint(int payPoint)
	{
		return GetPayPointCode(payPoint) != PaymentSettings.NA;
	}

	public abstract Payment.UMengPaySource GetUMengPaySource();
}
