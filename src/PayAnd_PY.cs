/*
 * Pay plugin overriding only its analytics source, reporting Paypal.
 */
using UnityEngine;

public class PayAnd_PY : AbstractPayPlugin
{
	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.Paypal;
	}
}
