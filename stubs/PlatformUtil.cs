// Stand-in for the phone's native platform layer (billing SDKs, 360 and UMeng reports, MM events,
// push, device ids, the build's channel settings). It reports with Debug.Log and decides nothing:
// every order is answered unpaid on the next frame, the way the native layer answers, unless a
// test's own call asks for another answer.
using System.Collections.Generic;
using UnityEngine;

public class PlatformUtil
{
	private static PlatformUtil instance;

	// The build's settings: the Alipay plugin, channel 1000, no SDK exit, no more-games.
	public int pluginId = 256;
	public int payWay = 256;
	public string channelId = "1000";
	public bool sdkExit = false;
	public bool moreGames = false;
	public string model = "StandIn Phone";
	public string imei = "860000000000001";
	public string imsi = "460000000000001";

	/// <summary>The online parameters of the analytics SDK: none are set.</summary>
	public readonly Dictionary<string, string> configParams = new Dictionary<string, string>();

	private string nextPayAnswer = "fail";

	public static PlatformUtil Instance
	{
		get
		{
			if (instance == null)
				instance = new PlatformUtil();
			return instance;
		}
	}

	/// <summary>Tests: a fresh platform with the build's settings.</summary>
	public static void Reset()
	{
		instance = null;
	}

	/// <summary>Tests only: the next order is answered with this result instead of "fail".</summary>
	public void AnswerNextPay(string result)
	{
		nextPayAnswer = result;
	}

	public static bool NeedShowMoreGames()
	{
		return Instance.moreGames;
	}

	public static void ShowMoreGames()
	{
		Debug.Log("PlatformUtil ShowMoreGames");
	}

	public static void ExitExtra()
	{
		Application.Quit();
	}

	public static int GetPayWay()
	{
		return Instance.payWay;
	}

	public void Sys_Update360Info(string type, string name, string a, string b, string c, string d)
	{
		Debug.Log("360 " + type + " " + name + " " + a + " " + b + " " + c + " " + d);
	}

	public string Sys_GetModel()
	{
		return model;
	}

	public string Sys_GetIMEI()
	{
		return imei;
	}

	public string Sys_GetIMSI()
	{
		return imsi;
	}

	public bool Sys_CheckAppInstalled(string packageName)
	{
		return false;
	}

	public void Push_SetArchiveIndex(int index)
	{
		Debug.Log("Push archive index " + index);
	}

	public int Pay_GetPluginID()
	{
		return pluginId;
	}

	public string Pay_GetWMChannelID()
	{
		return channelId;
	}

	public bool Pay_SetActivePlugin(int id)
	{
		payWay = id;
		return true;
	}

	/// <summary>Answers on the next frame through the ObjPay object's onPayResult.</summary>
	public void Pay_Order(string name, string id, string price, string ext)
	{
		Debug.Log("Pay_Order " + name + " " + id + " " + price);
		string answer = nextPayAnswer;
		nextPayAnswer = "fail";
		Engine.Post(delegate
		{
			GameObject pay = GameObject.FindGameObjectWithTag("ObjPay");
			if (pay != null)
				pay.SendMessage("onPayResult", answer);
		});
	}

	public void Pay_Log(string tag, string msg)
	{
		Debug.Log(tag + ": " + msg);
	}

	public void Pay_CheckMissOrder()
	{
		Debug.Log("Pay_CheckMissOrder");
	}

	public bool Pay_getSettingSDKExit()
	{
		return sdkExit;
	}

	public void MM_OnEvent(string eventId, string message)
	{
		Debug.Log("MM " + eventId + " " + message);
	}

	public string UMeng_GetConfigParams(string key)
	{
		string value;
		return configParams.TryGetValue(key, out value) ? value : string.Empty;
	}

	public void UMeng_OnEvent(string eventId, string label)
	{
		Debug.Log("UMeng event " + eventId + " " + label);
	}

	public void UMeng_Buy(string item, int amount, int price)
	{
		Debug.Log("UMeng buy " + item + " " + amount + " " + price);
	}

	public void UMeng_Pay(double cash, int source)
	{
		Debug.Log("UMeng pay " + cash + " " + source);
	}
}
