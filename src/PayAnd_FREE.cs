/*
 * Pay plugin overriding only its analytics source, reporting USER_Free.
 */
using UnityEngine;

public class PayAnd_FREE : AbstractPayPlugin
{
	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.USER_Free;
	}
}
