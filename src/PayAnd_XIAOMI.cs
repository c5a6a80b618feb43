/*
 * Pay plugin taking each pay-point code straight from PayPointInfo_XM; analytics source
 * USER_XIAOMI.
 */
using UnityEngine;

public class PayAnd_XIAOMI : AbstractPayPlugin
{
	protected override string GetPayPointCode(int payPoint)
	{
		return PaymentSettings.PayPointInfo_XM[payPoint];
	}

	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.USER_XIAOMI;
	}
}
