/*
 * Pay plugin overriding only its analytics source, reporting USER_HUAWEI.
 */
using UnityEngine;

public class PayAnd_Huawei : AbstractPayPlugin
{
	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.USER_HUAWEI;
	}
}
