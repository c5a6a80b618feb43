/*
 * Pay plugin reading pay-point codes from column 0 of PayPointInfo_CU; analytics source CU.
 */
using UnityEngine;

public class PayAnd_CU : AbstractPayPlugin
{
	protected override string GetPayPointCode(int payPoint)
	{
		return PaymentSettings.PayPointInfo_CU[payPoint, 0];
	}

	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.CU;
	}
}
