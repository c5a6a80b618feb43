/*
 * Static entry point for in-game purchases: it picks a plugin for the platform's current pay way,
 * starts the order, and later delivers the outcome to the single pending callback. Pay stores the
 * callback and pay point; PayResult.onPayResult or CancelPay then reaches CallPayResult. Reading
 * the pay way also updates the payWay field, which later splits paid totals between persisted SMS
 * and third-party counters.
 */
using UnityEngine;
using System;

public class Payment {

	public const string TAG = "Payment";

	public delegate void PayResultDelegate(bool isSuccess, int code);

	/// <summary>
	/// Each member except FR is a distinct power of two, so NeedChangePayWay can test several ways
	/// packed into one plugin ID; AP is bit 30.
	/// </summary>
	public enum PayWayEnum{
		FR = 0,
		MM = 1,
		CU = 2,
		CT = 4,
		CM = 8,
		SK = 16,
		DL = 32,
		QH = 64,
		BD = 128,
		AL = 256,
		WX = 512,
		XM = 1024,
		AZ = 2048,
		OP = 4096,
		UC = 0X2000,
		PL = 0X4000,
		VV = 32*1024,
		GN = 64*1024,
		GG = 128*1024,
		PY = 256*1024,
        HW = 512*1024,
		AP = 1024*1024*1024,
	}



	public enum UMengPaySource
	{
		AppStore = 1,
		Alipay = 2,
		NetBank = 3,
		CaiFuTong = 4,
		MM = 5,
		CU = 6,
		CT = 7,
		Paypal = 8,
		Source20 = 20,
        USER_Editor = 21,
        USER_Free = 22,
        USER_Qihoo = 23,
        USER_CM = 24,
        USER_ZYF = 25,
        USER_KY = 26,
        USER_XIAOMI = 27,
        USER_ANZHI = 28,
        USER_OPPO = 29,
        USER_HUAWEI = 30,
	}



	public const string VAL_RESULT_SUCCESS = "success";
	public const int PAY_LIMITED_IN24HOURS = 1000;
	private const string KEY_PAYED_SMS = "KEY_PAYED_SMS";
	private const string KEY_PAYED_3RD = "KEY_PAYED_3RD";
	private const string KEY_SMS_PAY_DISABLED = "KEY_SMS_PAY_DISABLED_3RD";

	private static int currentPayPluginID;

	private static int payWay = 0;
	private static AbstractPayPlugin payPlugin;
	private static int currentPayPoint;
	private static PayResultDelegate currentCallback;
	private static string channelName;
	private static bool bIsSuccess;
	private static int mCode;

	private static float lastPaytime;

	private static string wmChannelID;
	private static string imei;
	private static string VAL_SWITCH_3RD;

	public static int current3rdPayID;

	private static AbstractPayPlugin CreatePayPlugin(int payWay){
		PayWayEnum limitWay = ((PayWayEnum)payWay);
		// The enum has no Flags attribute, so a value that is not a single member, such as 3,
		// becomes the text "3".
		channelName = limitWay.ToString();
		Debug.Log("CREATE PLUGIN:" + payWay + "=" + channelName);

		switch (limitWay) {
		case PayWayEnum.FR:
			return new PayAnd_FREE();
		case PayWayEnum.MM:
			return new PayAnd_MM();
		case PayWayEnum.CU:
			return new PayAnd_CU();
		case PayWayEnum.CT:
			return new PayAnd_CT();
		case PayWayEnum.CM:
			return new PayAnd_CM();
		case PayWayEnum.AP:
			return new PayIOS_Appstore();
		case PayWayEnum.QH:
			return new PayAnd_QIHOO();
		case PayWayEnum.AL:
			return new PayAnd_ALIPAY();
		case PayWayEnum.WX:
			return new PayAnd_WEIXIN();
		case PayWayEnum.XM:
			return new PayAnd_XIAOMI();
		case PayWayEnum.AZ:
			return new PayAnd_AZ();
		case PayWayEnum.OP:
			return new PayAnd_Oppo();
		case PayWayEnum.VV:
			return new PayAnd_Vivo();
		case PayWayEnum.UC:
			return new PayAnd_UC();
		case PayWayEnum.GN:
			return new PayAnd_Gionee();
		case PayWayEnum.PY:
			return new PayAnd_PY();
		case PayWayEnum.HW:
			return new PayAnd_Huawei();
		// SK, DL, BD, PL, GG and any unlisted value fall back to Pay_Editor.
		default:
			return new Pay_Editor ();
		}
	}

	public static void Pay(int buyId, PayResultDelegate callback, int? data = null){
		currentPayPoint = PaymentSettings.GetPayPointFromBuyID (buyId);
		Log(TAG, "current paypoint:" + buyId + " => " + currentPayPoint + ",coin:" + GameSettings.CountCoin);
		UMengConstant.OnEvent("Pay", string.Format("{0}_PayStart_{1}", BuyInfoModel.getCurrentPayInfo().GID, PayWayFormat));
		// Only one purchase is tracked: a new Pay replaces any callback still waiting.
		currentCallback = callback;
		if (Constant.isRealPay) {
			if (!IsRIAChannel ()) {
				lastPaytime = Time.realtimeSinceStartup;
				PayPlugin.Pay (currentPayPoint);
				return;
			} else {
				// The same handler serves both outcomes, so the plugin payment starts whether or
				// not the passport request succeeds; lastPaytime is then 0, so CancelPay's
				// five-second guard measures from app start.
				RIA.instance.RequestWIFIPassport (OnRequestWIFIResult,OnRequestWIFIResult);
			}
		} else {
			new Pay_Editor ().Pay (currentPayPoint);
		}
		lastPaytime = 0;
	}

	static void OnRequestWIFIResult ()
	{
		PayPlugin.Pay (currentPayPoint);
	}

	public static string GetWMChannelID(){
		if (wmChannelID == null) {
			wmChannelID = PlatformUtil.Instance.Pay_GetWMChannelID ();
		}
		return wmChannelID;
	}

	public static bool IsRIAChannel(){
		return GetWMChannelID().StartsWith ("572");
	}

	public static void CallPayResult(bool isSuccess, int code){
		// The callback is cleared before it runs, so a callback that starts a new Pay keeps its
		// new callback, and a second result finds null and is dropped.
		lastPaytime = 0;
		PayResultDelegate callback = currentCallback;
		currentCallback = null;
		Log ("Payment", "before callback:" + callback + ",coin:" + GameSettings.CountCoin);
		if(callback == null){
			return;
		}

		if(isSuccess){
			UpdatePayedRMB();
		}
		callback(isSuccess, code);
	}


	private static void UpdatePayedRMB(){
		int currency = BuyInfoModel.getCurrentPayInfo().Currency;
		// payWay is the value last read by CurrentPayWay: MM, CU, CT and CM (1, 2, 4, 8) count as
		// SMS, every other way as third-party.
		if (payWay == 0) {
			CurrencyPayedBy3RD += currency;
		} else if (payWay == 1 || payWay == 8 || payWay == 2 || payWay == 4){
			CurrencyPayedBySMS += currency;
		} else {
			CurrencyPayedBy3RD += currency;
		}

		// For these two channel IDs the purchase is also sent as a comma-separated CPS event with
		// the pay point's MM code, price, operator label and the IMEI, fetched once and cached.
		if (GetWMChannelID ().Equals ("1017") || GetWMChannelID ().Equals ("1010")) {
			if (imei == null) {
				imei = PlatformUtil.Instance.Sys_GetIMEI ();
			}
			string message = string.Format (",{0},{1},{2},{3},{4},MM_APP_ID,{5},",
				                DateTime.Now,
				                GetWMChannelID (),
				                PaymentSettings.PayPointInfo_MM [PaymentSettings.GetPayPointFromBuyID (BuyInfoModel.getCurrentPayInfo ().Id)],
				                currency,
				                GetOperatorName (),
				                imei);
			PlatformUtil.Instance.MM_OnEvent ("CPS", message);
		}
	}

	private static string GetOperatorName(){
		// Uses the ID of the last created plugin, not payWay; anything other than CU or CT gets
		// the default label.
		switch (currentPayPluginID) {
		case (int)PayWayEnum.CU:
			return "联通";
		case (int)PayWayEnum.CT:
			return "电信";
		default:
			return "移动";
		}
	}

	/// <summary>
	/// Running totals in Currency units, kept across sessions in PlayerPrefs and 0 until first
	/// written.
	/// </summary>
	public static int CurrencyPayedBySMS{
		get{
			return PlayerPrefs.GetInt(KEY_PAYED_SMS, 0);
		}
		set{
			PlayerPrefs.SetInt(KEY_PAYED_SMS, value);
		}
	}
	public static int CurrencyPayedBy3RD{
		get{
			return PlayerPrefs.GetInt(KEY_PAYED_3RD, 0);
		}
		set{
			PlayerPrefs.SetInt(KEY_PAYED_3RD, value);
		}
	}
	public static int SMSPayDisabled{
		get{
			return PlayerPrefs.GetInt(KEY_SMS_PAY_DISABLED, 0);
		}
		set{
			PlayerPrefs.SetInt(KEY_SMS_PAY_DISABLED, value);
		}
	}

	public static bool NeedChangePayWay(){
		int iPluginID = PlatformUtil.Instance.Pay_GetPluginID ();
		// The first set bit in the order AL, WX, AZ, XM, VV wins; if none is set, current3rdPayID
		// keeps its earlier value.
		if ((iPluginID & (int)PayWayEnum.AL) > 0) {//支付宝
			current3rdPayID = (int)PayWayEnum.AL;
		} else if ((iPluginID & (int)PayWayEnum.WX) > 0) {//微信
			current3rdPayID = (int)PayWayEnum.WX;
		} else if ((iPluginID & (int)PayWayEnum.AZ) > 0) {//安智
			current3rdPayID = (int)PayWayEnum.AZ;
		} else if ((iPluginID & (int)PayWayEnum.XM) > 0) {//小米
			current3rdPayID = (int)PayWayEnum.XM;
		} else if ((iPluginID & (int)PayWayEnum.VV) > 0) {
			current3rdPayID = (int)PayWayEnum.VV;
		}
		Log (TAG, "pluginID:" + iPluginID + ", 3RD:" + current3rdPayID);
		// Example: plugin ID 257 holds AL (256) plus MM (1); since 256 is one of its bits, 257 >
		// 256 means another way is also available, so the remote switch decides.
		if(current3rdPayID != 0 && iPluginID > current3rdPayID){
			// Fetched once per run and cached even if current3rdPayID later changes; an empty
			// value, or WX without its app, forces "0", and only "1" returns true.
			if(VAL_SWITCH_3RD == null){
				string keySwitch = "switch_3rd" + "#" + PlatformUtil.Instance.Pay_GetWMChannelID ();
				VAL_SWITCH_3RD = PlatformUtil.Instance.UMeng_GetConfigParams (keySwitch);
				Log(TAG, "NeedChangePayWay:" + keySwitch + ", ==" + VAL_SWITCH_3RD);
				if(string.IsNullOrEmpty(VAL_SWITCH_3RD) || (current3rdPayID == (int)PayWayEnum.WX && !Is3rdApplicationExists())){
					VAL_SWITCH_3RD = "0";
				}
			}


			return VAL_SWITCH_3RD.Equals("1");
		}
		return false;
	}

	public static bool Is3rdApplicationExists(){
		if(current3rdPayID == (int)PayWayEnum.WX){
			return PlatformUtil.Instance.Sys_CheckAppInstalled ("com.tencent.mm");
		} else if(current3rdPayID == (int)PayWayEnum.AL){
			return PlatformUtil.Instance.Sys_CheckAppInstalled ("com.eg.android.AlipayGphone");
		} else if(current3rdPayID == (int)PayWayEnum.AZ){
			return true;
		} else if(current3rdPayID == (int)PayWayEnum.XM){
			return true;
		}

		return false;
	}

	public static bool SetActivePlugin(int id){
		return PlatformUtil.Instance.Pay_SetActivePlugin (id);
	}

	public static bool NeedShowConfirmDialog(){
		return PayPlugin.ShowConfirmDialog();
	}

	public static int CurrentPayPoint {
		get {
			return currentPayPoint;
		}
	}

	public static PayResultDelegate CurrentCallBack {
		get {
			return currentCallback;
		}
	}

	public static int CurrentPayWay{
		get {
			payWay = PlatformUtil.GetPayWay();
			return payWay;
		}
	}

	public static UMengPaySource GetPaySource(){
		return PayPlugin.GetUMengPaySource ();
	}

	public static string PayWayFormat{
		get{
			return channelName;
		}
	}

	/// <summary>
	/// Every access rereads the pay way from the platform, so the plugin can change between calls;
	/// channelName is set only through CreatePayPlugin here.
	/// </summary>
	public static AbstractPayPlugin PayPlugin {
		get {
			if (currentPayPluginID != CurrentPayWay || payPlugin == null) {
				payPlugin = CreatePayPlugin (payWay);
				currentPayPluginID = payWay;
			}
			return payPlugin;
		}
	}

	public static bool IsChinaTelecom(){
		return CurrentPayWay == (int)PayWayEnum.CT;
	}

	public static void Log(string tag, string msg){
		PlatformUtil.Instance.Pay_Log (tag, msg);
	}

	public static bool HasRMBPayPoint(int shopinfoID){
		int payPoint = PaymentSettings.GetPayPointFromBuyID (shopinfoID);
		return payPoint >= 0 && PayPlugin.IsValidPayPoint(payPoint);
	}

	public static bool IsPaying(){
		return currentCallback != null;
	}

	public static bool CancelPay(){
		float time = Time.realtimeSinceStartup - lastPaytime;
		// Refuses cancelling within 5 seconds of a plugin payment starting and shows the seconds
		// left: at 2.3 s the toast gets 6 − 2.3 truncated to 3.
		if(time < 5){
			Log("Payment", "pay in 5sec");
			ToastWidget.Toast(string.Format(i18n.GetString(28), (int)(6 - time)));
			return false;
		}
		// A pending order is reported as Cancelled through the normal result path; with nothing
		// pending it just returns true.
		if(currentCallback != null){
			Log("Payment", "callback is not null");
			CallPayResult(false, (int)PayResult.FailCodeEnum.Cancelled);
		}
		return true;
	}
}
