/*
 * Pay plugin overriding only its analytics source, reporting USER_Editor.
 */
using UnityEngine;

public class Pay_Editor : AbstractPayPlugin
{
	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.USER_Editor;
	}
}
