/*
 * Alipay payment plugin: it sends the current item's order to the platform at a discounted price,
 * and turns the platform's failure text into a game fail code, with 6001 mapped to Cancelled and
 * empty or non-numeric text to 0.
 */
using UnityEngine;

public class PayAnd_ALIPAY : AbstractPayPlugin {

	public const float ALI_DISCOUNT = 0.87f;

	public override void  Pay(int payPointNum)
	{
		string name = BuyInfoModel.GetItemName(BuyInfoModel.getCurrentPayInfo()) + string.Format(i18n.GetString(324), ALI_DISCOUNT * 10);
		// Currency is divided by 100 and discounted, so 600 is sent as 6 × 0.87 = "5.22".
		PlatformUtil.Instance.Pay_Order (name, BuyInfoModel.getCurrentPayInfo().GID.ToString(), string.Format("{0:F2}", BuyInfoModel.getCurrentPayInfo().Currency / 100f * ALI_DISCOUNT), string.Empty);
	}

	public override int HandleFailedCode(string codeStr){
		int code = 0;
		if (!string.IsNullOrEmpty (codeStr)) {
			try {
				int status = int.Parse (codeStr);
				if (status == 6001) {
					return (int)PayResult.FailCodeEnum.Cancelled;
				}
				return status;
			} catch (System.Exception) {
			} 
		}
		return code;
	}

	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.Alipay;
	}
}
