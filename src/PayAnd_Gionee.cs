/*
 * Pay plugin overriding only its analytics source, Source20, like UC, Vivo and WEIXIN.
 */
using UnityEngine;

public class PayAnd_Gionee : AbstractPayPlugin
{
	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.Source20;
	}
}
