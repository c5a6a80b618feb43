/*
 * Runs the boot screen. On Start it records the first launch, starts loading MainScene
 * asynchronously, loads saved game settings, and checks at most once per day whether SMS payment
 * support should change. A coroutine and Update both push load progress to PreloadView as a whole
 * percentage. The SMS check sends a request, and its callback flips Payment.SMSPayDisabled when
 * the server's answer disagrees with it.
 */
using UnityEngine;
using System.Collections;

public class PreloadController : AbstractController
{
    private const string KEY_SCHECK_SMSSUPPORT_DATE = "CHECK_SMSSUPPORT_DATE";
    private PreloadView preloadView;

	private string scene2Load;

	private AsyncOperation async;

	private int progress;
	
	private bool isLoaded = false;

	void Awake()
	{
		preloadView = GetComponent<PreloadView>();
	}
	
	void Start()
	{
        if (string.IsNullOrEmpty(GameSettings.FirstLaunchTime))
        {
            // Stores total seconds since DateTime's zero point as text; only whether it is empty
            // is tested here.
            GameSettings.FirstLaunchTime = new System.TimeSpan(System.DateTime.Now.Ticks).TotalSeconds + "";
            PlatformUtil.Instance.Sys_Update360Info("createRole", PlatformUtil.Instance.Sys_GetModel(), "1", "Coin", "0", "1");
        }       
		
		AudioUtil.PlaySoundEffect(preloadView.soundLoading);
	
		scene2Load = "MainScene";
		
		// The coroutine yields before creating async, so LoadData below still sees async as null.
		StartCoroutine(loadScene());
		
		LoadData();
	}

    private IEnumerator loadScene()
	{
        yield return new WaitForEndOfFrame();
		async = Application.LoadLevelAsync(scene2Load);
		async.allowSceneActivation = true;
		// The loop stops at 0.9 progress, e.g. 0.45 shows "45%"; Update keeps refreshing the label
		// after that.
		while(async.progress < 0.9f)
		{
			preloadView.RefreshProgress((int)(async.progress*100));
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
	}
	
	public override void Update ()
    {
        GameSettings.CheckGravitySensor();
		if(async != null)
		{
			progress = (int)(async.progress * 100);
		}
		preloadView.RefreshProgress(progress);
	}
	
	public override void Back (GameObject button)
	{
		
	}
	
	protected void LoadData()
	{
		// isLoaded keeps GameSettings.LoadData from running twice.
		if(isLoaded)
		{
			return;
		}
		isLoaded = true;
        
		GameSettings.LoadData();
		
		if(async != null)
		{
			async.allowSceneActivation = true;
		}
        CheckSMSPayDisabled();
	}

    public static string LastCheckSmsSupportDay 
    {
        get
        {
            return PlayerPrefs.GetString(KEY_SCHECK_SMSSUPPORT_DATE, string.Empty);
        }
        set
        {
            PlayerPrefs.SetString(KEY_SCHECK_SMSSUPPORT_DATE, value);
        }
    }

    private void CheckSMSPayDisabled()
    {
        // The short date string depends on the current culture and is compared as plain text with
        // the saved value; a match means today's check is done.
        string today = System.DateTime.Now.ToShortDateString();
        Debug.Log("CheckSMSPayDisabled =="+today +" = "+ LastCheckSmsSupportDay);
        if (today == LastCheckSmsSupportDay)
        {
            Debug.Log("CheckSMSPayDisabled =="+today);
            return;
        }
        RequestSmsSupport request = new RequestSmsSupport();
        request.activePluginId = ShopInfoManager.savedPayWay;
        request.pluginId = PlatformUtil.Instance.Pay_GetPluginID();
        request.imsi = PlatformUtil.Instance.Sys_GetIMSI();
        request.protocolVer = 1;
        OnlineController.Instance.QuerySmsSupport(request, this.OnSMSSupportCallback);
    }

    public void OnSMSSupportCallback(object req, object res, int error)
    {
        if (res == null)
        {
            Debug.Log("OnUpdateAllCallback error!");
            return;
        }
        ResponseSmsSupport response = res as ResponseSmsSupport;
        if (response != null)
        {
            // Saved only when a typed response arrives, so a failed query is retried on the next
            // boot.
            LastCheckSmsSupportDay = System.DateTime.Now.ToShortDateString();
            var enabled = Payment.SMSPayDisabled == 0;
            var supported = response.support;
            if (enabled != supported)
            {
                // Flips between 0 and 1: SMSPayDisabled 1 with support true becomes 0, and the
                // shop is then notified.
                Payment.SMSPayDisabled = 1 - Payment.SMSPayDisabled;
                ShopInfoManager.OnSMSPayDisabledChanged();
            }
        }
    }
}
