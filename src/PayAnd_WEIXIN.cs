/*
 * Pay plugin overriding only its analytics source, Source20, like Gionee, UC and Vivo.
 */
using UnityEngine;

public class PayAnd_WEIXIN : AbstractPayPlugin
{
	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.Source20;
	}
}
