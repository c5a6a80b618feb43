/*
 * Payment plugin that orders the current item at full price, Currency / 100 with two decimals, and
 * turns the platform's failure text into a game fail code.
 */
using UnityEngine;

public class PayAnd_AZ : AbstractPayPlugin {

	public override void  Pay(int payPointNum)
	{
		PlatformUtil.Instance.Pay_Order (BuyInfoModel.GetItemName(BuyInfoModel.getCurrentPayInfo()), BuyInfoModel.getCurrentPayInfo().GID.ToString(), string.Format("{0:F2}", BuyInfoModel.getCurrentPayInfo().Currency / 100f), string.Empty);
	}

	public override int HandleFailedCode(string codeStr){
		int code = 0;
		if (!string.IsNullOrEmpty (codeStr)) {
			try {
				int status = int.Parse (codeStr);
				// Status 3 becomes Cancelled; other integers pass through unchanged, and empty or
				// unparsable text gives 0.
				if (status == 3) {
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
		return Payment.UMengPaySource.USER_ANZHI;
	}
}
