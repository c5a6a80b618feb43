/*
 * iOS pay plugin taking each pay-point code straight from PayPointInfo_APPSTORE; analytics source
 * AppStore.
 */
using UnityEngine;

public class PayIOS_Appstore : AbstractPayPlugin
{
	protected override string GetPayPointCode(int payPoint)
	{
		return PaymentSettings.PayPointInfo_APPSTORE[payPoint];
	}

	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.AppStore;
	}
}
