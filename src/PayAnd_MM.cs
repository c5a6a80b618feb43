/*
 * Pay plugin taking each pay-point code straight from PayPointInfo_MM; analytics source MM.
 */
using UnityEngine;

public class PayAnd_MM : AbstractPayPlugin
{
	protected override string GetPayPointCode(int payPoint)
	{
		return PaymentSettings.PayPointInfo_MM[payPoint];
	}

	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.MM;
	}
}
