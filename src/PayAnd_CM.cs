/*
 * Pay plugin whose pay-point code is column 1 of PayPointInfo_CM; analytics source USER_CM.
 */
using UnityEngine;

public class PayAnd_CM : AbstractPayPlugin
{
	protected override string GetPayPointCode(int payPoint)
	{
		return PaymentSettings.PayPointInfo_CM[payPoint, 1];
	}

	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.USER_CM;
	}
}
