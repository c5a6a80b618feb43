/*
 * Pay plugin reading pay-point codes from column 1 of the PayPointInfo_QH row; analytics source
 * USER_Qihoo.
 */
using UnityEngine;

public class PayAnd_QIHOO : AbstractPayPlugin
{
	protected override string GetPayPointCode(int payPoint)
	{
		return PaymentSettings.PayPointInfo_QH[payPoint, 1];
	}

	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.USER_Qihoo;
	}
}
