using UnityEngine;

/// <summary>
/// The gift dialog: the gift's name, what it holds and its price.
/// </summary>
public class GiftDialogView : AbstractView
{
	private const int BIG_GIFT_ID = 76;

	public UITexture mask;
	public GameObject panMain;
	public UILabel labelTitle;
	public UILabel labelContent;
	public UILabel labelPrice;
	public LabelButtonWidget btnConfirm;
	public ImageButtonWidget btnClose;
	public AudioClip soundObtain;

	private ShopInfo giftInfo;
	private GameObject parentPanel;

	public void InitDialog(int shopInfoId, UIEventListener.VoidDelegate delClose, GameObject parentPanel)
	{
		this.giftInfo = ShopInfoData.datas[shopInfoId];
		this.parentPanel = parentPanel;

		labelTitle.text = i18n.GetString(giftInfo.GoodNameId);
		// The big gift's goods are the ids of its three cars; the other gifts' are coins and N2O.
		if (shopInfoId == BIG_GIFT_ID)
		{
			labelContent.text = string.Format(i18n.GetString(736), CarInfoManager.GetCarInfoById(giftInfo.GoodAmountOrId).CarName,
				CarInfoManager.GetCarInfoById(giftInfo.GoodAmountOrId2).CarName, CarInfoManager.GetCarInfoById(giftInfo.GoodAmountOrId3).CarName);
		}
		else
		{
			labelContent.text = string.Format(i18n.GetString(735), giftInfo.GoodAmountOrId, giftInfo.GoodAmountOrId2);
		}
		labelPrice.text = string.Format(i18n.GetString(737), giftInfo.PharseCurrency / 100f);
		btnConfirm.SetLabel(738);
		btnClose.SetDelegate(delClose);
	}

	public ShopInfo CurrentGiftInfo
	{
		get { return giftInfo; }
	}

	/// <summary>The panel the dialog was opened over; its toasts stay there after it closes.</summary>
	public GameObject GetParentPanel()
	{
		return parentPanel;
	}
}
