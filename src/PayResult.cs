/*
 * Receives the platform's payment outcome as text, closes every loading dialog, records analytics,
 * and forwards a success flag and fail code to Payment.CallPayResult for the waiting caller. Text
 * starting with "success" counts as success, and anything after the first '#' goes to the active
 * plugin to interpret.
 */
using UnityEngine;

public class PayResult : MonoBehaviour {
	public enum FailCodeEnum
	{
		NULL = 0,
		Cancelled = -100000000,
		LACK_COIN = -200000000
	}

	private static string TAG = "PayResult";

	public void onPayResult (string result)
	{
		Payment.Log (TAG, "onPayResult entry:" + result + "coin:" + GameSettings.CountCoin);

		GameObject[] dialogLoadings = GameObject.FindGameObjectsWithTag ("DialogLoading");
		foreach (GameObject dialogLoading in dialogLoadings) {
			dialogLoading.GetComponent<DialogLoadingController> ().Close ();
		}

		bool isSuccess = false;
		int failCode = 0;

		if (result.StartsWith (Payment.VAL_RESULT_SUCCESS)) {
			bool realPay = true;
			if(result.Contains("#")){
				string code = result.Substring(result.IndexOf('#') + 1);
				realPay = Payment.PayPlugin.HandleSuccessCode(code);
			}
			// Revenue events need both the plugin's verdict and Constant.isRealPay; the
			// first-charge flag is set either way.
			realPay = realPay && Constant.isRealPay;
			if (realPay){
				UMengConstant.Pay(BuyInfoModel.getCurrentPayInfo().Currency/100.0, 1);
				UMengConstant.OnEvent("Pay", string.Format("{0}_PayOK_{1}", BuyInfoModel.getCurrentPayInfo().GID, Payment.PayWayFormat));

				if (GameSettings.IsCharged == -1) {
					UMengConstant.OnEvent ("FirstPay", string.Format ("{0}_{1}", string.Format ("{0:d5}", GameSettings.MaxRaceLevelPassed), BuyInfoModel.getCurrentPayInfo().GID));
					GameSettings.Charged ();
				}
			}else {
				if (GameSettings.IsCharged == -1) {
					GameSettings.Charged ();
				}
			}
			isSuccess = true;
		}
		else {
			isSuccess = false;
			// Without a '#', failCode stays 0. For example "fail#6001" under the Alipay plugin
			// yields Cancelled, so a PayCancel event is logged instead of PayFail.
			if(result.Contains("#")){
				string code = result.Substring(result.IndexOf('#') + 1);
				failCode = Payment.PayPlugin.HandleFailedCode(code);
				if (failCode != (int)FailCodeEnum.Cancelled) {
					UMengConstant.OnEvent("Pay", string.Format("{0}_PayFail_{1}", BuyInfoModel.getCurrentPayInfo().GID, Payment.PayWayFormat));
					UMengConstant.OnEvent(string.Format("PayFail_{0}", Payment.PayWayFormat), failCode.ToString());
				} else {
					UMengConstant.OnEvent("Pay", string.Format("{0}_PayCancel_{1}", BuyInfoModel.getCurrentPayInfo().GID, Payment.PayWayFormat));
				}
				Debug.Log("code : "+code + "; failedCode : " + failCode);
			}
		}

		Payment.Log (TAG, "onPayResult entry:" + isSuccess + ", " + failCode +",coin:" + GameSettings.CountCoin);
		// CallPayResult clears the pending callback, so a repeated result reaches no caller.
		Payment.CallPayResult (isSuccess, failCode);
		Payment.Log (TAG, "onPayResult after:" + isSuccess + ", " + failCode +",coin:" + GameSettings.CountCoin);
	}
}
