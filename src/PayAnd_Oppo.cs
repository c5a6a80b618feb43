/*
 * Pay plugin overriding only its analytics source, reporting USER_OPPO.
 */
using UnityEngine;

public class PayAnd_Oppo : AbstractPayPlugin
{
	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.USER_OPPO;
	}
}
