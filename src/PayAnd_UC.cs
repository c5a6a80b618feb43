/*
 * Pay plugin overriding only its analytics source, Source20, like Gionee, Vivo and WEIXIN.
 */
using UnityEngine;

public class PayAnd_UC : AbstractPayPlugin
{
	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.Source20;
	}
}
