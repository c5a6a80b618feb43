/*
 * Pay plugin overriding only its analytics source, Source20, like Gionee, UC and WEIXIN.
 */
using UnityEngine;

public class PayAnd_Vivo : AbstractPayPlugin
{
	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.Source20;
	}
}
