using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The title bar of the exam, level and car views: the title, the back button, the coins and N2O,
/// and the drawers of the coin and N2O shops, each with its three packs.
/// </summary>
public class NewTitleBarInfoWidget : MonoBehaviour
{
	// The coin packs are the shop entries 0 to 2, the N2O packs 3 to 5.
	private const int FIRST_COIN_PACK = 0;
	private const int FIRST_N2O_PACK = 3;

	private static readonly List<NewTitleBarInfoWidget> openBars = new List<NewTitleBarInfoWidget>();

	public ImageButtonWidget btnBack;
	public ImageButtonWidget btnCoin;
	public ImageButtonWidget btnN2O;
	public UILabel labelTitle;
	public UILabel labelCoin;
	public UILabel labelN2O;
	public DrawerAnimationWidget panelCoinShop;
	public DrawerAnimationWidget panelN2OShop;
	public LabelButtonWidget[] btnCoinPack;
	public LabelButtonWidget[] btnN2OPack;

	public UIEventListener.VoidDelegate delBackToLastView;

	private AbstractController controller;
	private CommonController commonController;

	/// <summary>Refreshes every open title bar after coins or N2O changed.</summary>
	public static void UpdateDataAfterGetReward()
	{
		openBars.RemoveAll(bar => bar == null);
		foreach (NewTitleBarInfoWidget bar in openBars)
			bar.UpdateData();
	}

	void Awake()
	{
		openBars.Add(this);
		btnCoin.SetDelegate(ShowCoinShop);
		btnN2O.SetDelegate(ShowN2OShop);
		InitPacks(btnCoinPack, FIRST_COIN_PACK);
		InitPacks(btnN2OPack, FIRST_N2O_PACK);
		UpdateData();
	}

	void Start()
	{
		GetComponent<DrawerAnimationWidget>().In();
	}

	private void InitPacks(LabelButtonWidget[] buttons, int firstShopId)
	{
		for (int i = 0; i < buttons.Length; i++)
		{
			ShopInfo pack = ShopInfoData.datas[firstShopId + i];
			buttons[i].SetLabel(string.Format(i18n.GetString(739), BuyInfoModel.GetItemName(pack.BuyInfo), pack.PharseCurrency / 100f));
			buttons[i].SetDelegate(delegate { BuyInfoModel.Buy(pack.BuyInfo, controller, PackBought); });
		}
	}

	private void PackBought(string msg)
	{
		ToastWidget.Toast(msg);
		UpdateDataAfterGetReward();
	}

	private void ShowCoinShop(GameObject button)
	{
		panelN2OShop.Out();
		panelCoinShop.In();
	}

	private void ShowN2OShop(GameObject button)
	{
		panelCoinShop.Out();
		panelN2OShop.In();
	}

	public void HideAllPanels()
	{
		panelCoinShop.Out();
		panelN2OShop.Out();
	}

	public void UpdateData()
	{
		labelCoin.text = GameSettings.CountCoin.ToString();
		labelN2O.text = GameSettings.CountN2O.ToString();
	}

	/// <summary>The controller whose view holds the bar: the parent of its purchases.</summary>
	public void SetNeededController(AbstractController controller, CommonController commonController)
	{
		this.controller = controller;
		this.commonController = commonController;
	}

	public void SetStateSingleLine(string title, string second)
	{
		labelTitle.text = title;
	}
}
