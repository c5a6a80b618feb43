/*
 * Pay plugin taking each pay-point code straight from PayPointInfo_CT; analytics source CT.
 */
using UnityEngine;

public class PayAnd_CT : AbstractPayPlugin
{
	protected override string GetPayPointCode(int payPoint)
	{
		return PaymentSettings.PayPointInfo_CT[payPoint];
	}

	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.CT;
	}
}
