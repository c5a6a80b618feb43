/*
 * Buys the gift shown by the view when confirm is pressed. BuyInfoModel.Buy receives GetGift as
 * its success callback. GetGift marks the gift as got, grants its goods, shows a toast, and
 * notifies the handler from SetOnGiftGotHandler. It then removes the dialog.
 */
using UnityEngine;

using fastJSON;
using System.Text;


public class GiftDialogController : AbstractController
{
	private GiftDialogView dialogView;
	
	private UIEventListener.VoidDelegate onGiftGot;
	
	void Awake()
	{
		dialogView = GetComponent<GiftDialogView> ();
		dialogView.btnConfirm.SetDelegate(BuyGiftConfirm);
	}
	
	private void BuyGiftConfirm(GameObject go)
	{
		ShopInfo giftInfo = this.dialogView.CurrentGiftInfo;
		
		BuyInfoModel.Buy(giftInfo.BuyInfo, this, GetGift, null, false);
	}
	
	public void GetGift(string msg)
	{
		ShopInfo giftInfo = this.dialogView.CurrentGiftInfo;
		AudioUtil.PlaySoundEffect(dialogView.soundObtain);
		giftInfo.IsGot = true;

		// Id 76 grants 1000 N2O and unlocks the three cars whose ids sit in the GoodAmountOrId
		// fields, and its hint text is used as is. Other gifts read GoodAmountOrId as coins and
		// GoodAmountOrId2 as N2O, and format both into the hint. Either way, the incoming msg is
		// replaced.
		if (giftInfo.Id == 76)
		{
			GameSettings.AddCountN2O(1000);

			CarInfo carInfo = CarInfoManager.GetCarInfoById(giftInfo.GoodAmountOrId);
			carInfo.UnlockCarImmediately(null);
			
			CarInfo carInfo2 = CarInfoManager.GetCarInfoById(giftInfo.GoodAmountOrId2);
			carInfo2.UnlockCarImmediately(null);
			
			CarInfo carInfo3 = CarInfoManager.GetCarInfoById(giftInfo.GoodAmountOrId3);
			carInfo3.UnlockCarImmediately(null);

			msg = i18n.GetString (giftInfo.HintId);
		}
		else
		{
			GameSettings.AddCountCoin(giftInfo.GoodAmountOrId);
			GameSettings.AddCountN2O(giftInfo.GoodAmountOrId2);

			msg = string.Format (i18n.GetString (giftInfo.HintId), giftInfo.GoodAmountOrId, giftInfo.GoodAmountOrId2);
		}

		ToastWidget.Toast (dialogView.GetParentPanel (), msg);

		// The handler is called with null before the dialog is removed.
		if (null != onGiftGot) {
			onGiftGot(null);
		}
		
		Remove();
	}
	
	public override void Back(GameObject button)
	{
		Remove ();
	}
	
	public void SetOnGiftGotHandler(UIEventListener.VoidDelegate onGot)
	{ 
		this.onGiftGot = onGot;
	}
}
