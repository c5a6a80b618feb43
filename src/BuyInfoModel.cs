/*
 * Runs one purchase at a time through static state. Buy stores the item, the owning controller and
 * the success and failure callbacks. It then pays real money through Payment, or deducts in-game
 * coins. Coin results go straight to BuyConfirmResult, while real-money results arrive later in
 * PayConfirmResult, which may first offer another payment method. On a coin shortage the flow buys
 * a suggested coin pack as a nested inner Buy, then re-runs Buy with the saved original item and
 * callbacks. A new outer Buy overwrites all of this state.
 */
using UnityEngine;

public class BuyInfoModel
{
    /// <summary>
    /// Item currently being paid for. During a coin top-up it holds the coin pack, not the item the
    /// player asked for.
    /// </summary>
    private static BuyInfo buyInfo;
    /// <summary>
    /// Coin pack suggested to cover a shortfall. BuyConfirmResult and ShowDialogLackCoinAgain
    /// refresh it, and BuyLackCurrencyConfirm buys it.
    /// </summary>
    private static ShopInfo shopInfo = null;

    private static AbstractController parentController;
    private static Constant.VoidStringDelegate delAfterSuccess;
    private static UIEventListener.VoidDelegate delAfterFail;

    /// <summary>
    /// Incremented each time BuyItemEnough re-runs the original purchase; reset to zero by every
    /// outer Buy.
    /// </summary>
    private static int enoughTime = 0;
    /// <summary>
    /// Set once a bought coin pack still left the balance short. BuyConfirmResult then buys another
    /// pack without showing the first shortage dialog.
    /// </summary>
    private static bool lackAgain = false;
    /// <summary>
    /// Only an outer Buy sets these. Inner Buy calls replace buyInfo and the current callbacks but
    /// not these, so the flow can return to the original item once coins suffice.
    /// </summary>
    private static BuyInfo buyInfoOriginal;
    private static Constant.VoidStringDelegate delAfterSuccessOriginal;
    private static UIEventListener.VoidDelegate delAfterFailOriginal;
    /// <summary>
    /// isInnerBuy is true only for calls made from inside this class (top-up or retry). Those calls
    /// skip the pending-payment check and keep the saved original state.
    /// </summary>
    public static void Buy(BuyInfo info, AbstractController parent, Constant.VoidStringDelegate delAfterSuccessNew, UIEventListener.VoidDelegate delAfterFailNew = null, bool isInnerBuy = false)
    {
		// 钱未付成功前不能再次点击支付
		if(info != null && info.TypeCurrency == TypeInfoData.T_RMB && !isInnerBuy) {
			// A real-money purchase is refused while an earlier payment cannot be cancelled. The
			// failure callback gets null and none of the static state changes.
			if(!Payment.CancelPay()) {
				Debug.Log("Has payment in processing....");
				if(delAfterFailNew != null) {
					delAfterFailNew(null);
				}
				return;
			}
		}
		// Stored first because the confirm, pay and result handlers take no item argument and read
		// everything from these fields.
		buyInfo = info;	parentController = parent;		
		delAfterSuccess = delAfterSuccessNew;		delAfterFail = delAfterFailNew;
		
        Debug.Log("buyinfo : name :" + (info != null ? info.Name : null));

        if (!isInnerBuy)
        {
            enoughTime = 0;
            lackAgain = false;
            buyInfoOriginal = buyInfo;
            delAfterSuccessOriginal = delAfterSuccess;
            delAfterFailOriginal = delAfterFail;
        }
        Debug.Log("delAfterSuccess : " + delAfterSuccess.Method.ToString() + " , delAfterSuccessOriginal : " + delAfterSuccessOriginal.Method.ToString());
       
		if (info != null)
		{
			// Real money skips BuyConfirm when Payment says no confirm dialog is needed. Every
			// other case goes through BuyConfirm, which itself shows no dialog.
			if(buyInfo.TypeCurrency==TypeInfoData.T_RMB && !Payment.NeedShowConfirmDialog()) {
				Pay();
			} else {
				BuyConfirm(null);
			}
		}
		else
		{
			//点击需要购买的地方调用, 并且没有信息传入，直接调用成功回调
			if (delAfterSuccess != null)
			{
				delAfterSuccess(null);
			}
		}
    }

    /**
     * 玩家点购买时调用
     **/
    protected static void BuyConfirm(GameObject button)
    {
        // Settles the stored buyInfo. Coins are deducted now and reported to BuyConfirmResult, and
        // real money hands off to Pay. Any other currency type reaches BuyConfirmResult with
        // success false and code 0, which is treated as a generic failure.
        Debug.Log("Buy Confirm =====================");
        bool isPaySuccess = false;
        int payCode = 0;
        int cost = buyInfo.Currency;

        if (buyInfo.TypeCurrency == TypeInfoData.T_COIN)
        {
            //支付
            isPaySuccess = GameSettings.SubCountCoin(cost);
            if (!isPaySuccess) //金币不足
            {
                // BuyConfirmResult branches on this same code to start a coin top-up.
                payCode = -200000000;
            }
            else {
                // Analytics record the item name, a quantity of 1 and the coin cost.
                UMengConstant.Buy(buyInfo.Name, 1, cost);
            }
        }
        else if (buyInfo.TypeCurrency == TypeInfoData.T_RMB)
        {
            Pay();
            return;
        }

        Debug.Log("isPaySuccess : " + isPaySuccess);
        BuyConfirmResult(isPaySuccess, payCode);
    }

    //金币不足的情况下第一次弹提示对话框
    private static void ShowDialogLackCoinFirst(BuyInfo orgInfo, ShopInfo suggest)
    {
        // The dialog attaches under the first UIPanel among the parent's children, or gets no
        // anchor when there is no parent. Confirm buys the suggested pack and cancel reports
        // failure.
        GameObject go = null;
        if (parentController != null)
        {
            go = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
        }
        ComponentConstant.CreateBuyDialog(SceneConstant.CommonController, go, parentController, GetItemName(orgInfo), orgInfo.Currency, suggest, BuyLackCurrencyConfirm, BuyLackCurrencyCancel, 5);
    }

    //付款成功但是钱不足的情况下再次弹对话框
    private static void ShowDialogLackCoinAgain(BuyInfo orgInfo)
    {
        GameObject go = null;
        if (parentController != null)
        {
            go = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
        }
        // The label uses the amount of the previous suggested pack. That pack is read before
        // shopInfo is replaced by a new suggestion for the remaining shortfall.
        string name = orgInfo.Name + string.Format(i18n.GetString(517), shopInfo.GoodAmountOrId);
        // Example: the item costs 500 and the balance is 320, so lack is 180 and the shop is asked
        // for a coin pack suited to 180.
        int lack = orgInfo.Currency - GameSettings.CountCoin;
        shopInfo = ShopInfoManager.GetSuitedShopInfo(ShopInfoManager.ShopType.SHOP_COIN.ToString(), lack);

        // Confirm retries the original item; cancel calls the original failure callback.
        ComponentConstant.CreateBuyDialog(SceneConstant.CommonController, go, parentController, name, orgInfo.Currency, shopInfo, ContinueBuyItemConfirm, ContinueBuyItemCancel, 5);
    }

    //金币足够但是购买失败的情况下弹对话框 -- 直接继续购买
    private static void ShowDialogLackCoinFailed(int payCode, BuyInfo orgInfo, ShopInfo suggest)
    {
        GameObject go = null;
        if (parentController != null)
        {
            go = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
        }

        string name = GetItemName(orgInfo) + string.Format(i18n.GetString(518), payCode);
        // Confirm calls BuyConfirm again on the same stored buyInfo, which retries the deduction.
        ComponentConstant.CreateBuyDialog(SceneConstant.CommonController, go, parentController, name, orgInfo.Currency, suggest, BuyConfirm, BuyCancel, 500);
    }

    //购买失败的情况下弹对话框
    private static void ShowDialogRMBFailed(int payCode, BuyInfo orgInfo)
    {
        GameObject go = null;
        if (parentController != null)
        {
            go = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
        }

        string title = i18n.GetString(494);
        string content = string.Format(i18n.GetString(495), GetItemName(orgInfo), payCode);

        // Confirm goes back through BuyConfirm, which for real money calls Pay again.
        ComponentConstant.CreateDialog(SceneConstant.CommonController, go, parentController, title, content,
                                BuyConfirm, BuyCancel);
    }

    /**
     * 购买结果处理方法 -- 钱足够直接购买，钱不足再次买了物品
     **/
    public static void BuyConfirmResult(bool isPaySuccess, int payCode)
    {
        // On success GetItem grants the item even when no success callback is set. Its message is
        // then passed to the callback.
        if (isPaySuccess)
        {
            string msg = GetItem(buyInfo);
            if (delAfterSuccess != null)
            {
				// 1 is TypeInfoData.T_COIN, so coin-priced purchases also log an exchange event
				// with the item GID.
				if (buyInfo.TypeCurrency == 1)
				{
					UMengConstant.OnEvent("Exchange", buyInfo.GID.ToString());
				}
                delAfterSuccess(msg);
            }
        }
        else
        {
            //金币不足的情况下
            if (payCode == -200000000)
            {
                // Same shortfall arithmetic as ShowDialogLackCoinAgain: original price minus
                // current balance.
                int lack = buyInfo.Currency - GameSettings.CountCoin;
                shopInfo = ShopInfoManager.GetSuitedShopInfo(ShopInfoManager.ShopType.SHOP_COIN.ToString(), lack);

                // After one pack has already failed to cover the price, the next pack is bought
                // without asking. Otherwise the first shortage dialog is shown for the original
                // item.
                if (lackAgain)
                {
                    BuyLackCurrencyConfirm(null);
                }
                else
                {
                    ShowDialogLackCoinFirst(buyInfoOriginal, shopInfo);
                }
            }
            else if (payCode == -100000000)
            {
                // This code is handled like a cancellation: only the failure callback runs, with
                // no dialog.
                BuyCancel(null);
            }
            else
            {
                // The dialog is chosen by the original item's currency, even when the failing
                // purchase was an inner coin pack.
                if (buyInfoOriginal.TypeCurrency == TypeInfoData.T_RMB)
                {
					ShowDialogRMBFailed(payCode, buyInfoOriginal);
                }
                else
                {
                    ShowDialogLackCoinFailed(payCode, buyInfoOriginal, shopInfo);
                }
            }
        }
    }

    //支付是否成功后处理
    public static void PayConfirmResult(bool isPaySuccess, int payCode)
    {
        // The switch offer needs all of these: this is the first payment, it failed, Payment
        // allows switching, PayWay is 1, and the third-party ID is not 1024. FirstPay becomes -1
        // on both branches, so the offer appears at most once.
        if (GameSettings.FirstPay == 1 && Payment.NeedChangePayWay() && Payment.current3rdPayID != 1024 && !isPaySuccess && GameSettings.PayWay == 1)
        {//第一次支付并且出错则换一种支付试试
            GameSettings.FirstPay = -1;
            GameObject go = null;
            if (parentController != null)
            {
                go = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
            }
            ComponentConstant.CreateDialog(SceneConstant.CommonController,
                                            go, parentController,
                                            i18n.GetString(265),
                                            i18n.GetString(266),
                                            ChangePayWay, BuyCancel);
        }
        else
        {
            GameSettings.FirstPay = -1;
            BuyConfirmResult(isPaySuccess, payCode);
        }
    }

    protected static void ChangePayWay(GameObject obj)
    {
        // Activates the saved payment plugin and sets PayWay to 0, so the switch condition cannot
        // match again. It then retries payment for the same buyInfo.
        Payment.SetActivePlugin(ShopInfoManager.savedPayWay);
        GameSettings.PayWay = 0;
        Pay();
    }

    protected static void BuyCancel(GameObject button)
    {
        // During a top-up this is whatever failure callback was passed into the inner Buy.
        if (delAfterFail != null)
        {
            delAfterFail(null);
        }
    }

    private static void Pay()
    {
        // FindGameObjectWithTag looks up by tag. The instance counts as present only if the prefab
        // carries the ObjPay tag; otherwise a new one is created on every Pay.
        if(!GameObject.FindGameObjectWithTag("ObjPay")) {
				Object.Instantiate(Resources.Load("Prefab/Component/ObjPay")).name = "ObjPay";   
			}
        // The outcome arrives later through PayConfirmResult.
        Payment.Pay(buyInfo.Id, PayConfirmResult);
    }

    protected static void BuyLackCurrencyConfirm(GameObject button)
    {
        Debug.Log("Change backup");
        // Inner Buy of the suggested pack. Success goes to BuyLackCurrencySuccess, failure keeps
        // the current callback, and the original item stays saved.
        Buy(shopInfo.BuyInfo, parentController, BuyLackCurrencySuccess, delAfterFail, true);
    }

    //小助手购买几个小助手成功后回调函数
    protected static void BuyLackCurrencySuccess(string msg)
    {
        // Runs after GetItem has already added the pack's coins. The title bar is refreshed before
        // the balance is compared with the original price.
        NewTitleBarInfoWidget.UpdateDataAfterGetReward();
        if (GameSettings.CountCoin >= buyInfoOriginal.Currency) //钱足够了
        {
            Debug.Log("BuyLackCurrencySuccess : isEnough");
            lackAgain = false;
            BuyItemEnough(null);
        }
        else
        {
            // On channel 1030 a still-short balance ends the flow: failure is reported and a toast
            // shows the coins just added.
            if (Payment.GetWMChannelID().Equals("1030"))
            {
                BuyCancel(null);
                ToastWidget.Toast(string.Format(i18n.GetString(449), shopInfo.BuyInfo.ItemCount));
            }
            else
            {
                // Marks the shortage as repeated so the next failed coin purchase buys another
                // pack directly.
                lackAgain = true;
                ShowDialogLackCoinAgain(buyInfoOriginal);
            }

        }
    }

    protected static void BuyLackCurrencyCancel(GameObject button)
    {
        BuyCancel(button);
    }

    //购买完小助手后，钱足够了执行这个函数
    protected static void BuyItemEnough(GameObject button)
    {
        Debug.Log("Buy item enough");
        // Inner Buy, so the saved original state survives. With coins now sufficient, BuyConfirm
        // deducts them and the original success callback runs.
        enoughTime++;
        Buy(buyInfoOriginal, parentController, delAfterSuccessOriginal, delAfterFailOriginal, true);
    }

    protected static void ContinueBuyItemConfirm(GameObject button)
    {
        // Same retry as BuyItemEnough but without incrementing enoughTime. If coins are still
        // short, lackAgain sends BuyConfirmResult straight to the next pack.
        Debug.Log("ContinueBuyItemConfirm lack again");
        //继续购买
        Buy(buyInfoOriginal, parentController, delAfterSuccessOriginal, delAfterFailOriginal, true);
    }

    protected static void ContinueBuyItemCancel(GameObject button)
    {
        // Uses the original failure callback, not the inner one.
        if (delAfterFailOriginal != null)
        {
            delAfterFailOriginal(null);
        }
    }

    public static string GetItemName(BuyInfo info)
    {
        // Display text only, with no side effects. Coin and nitro items show as a localized count;
        // other types show their Name.
        Debug.Log("Get item");
        string msg = string.Empty;
        switch (info.TypeItem)
        {
            case TypeInfoData.T_COIN:
                msg = string.Format(i18n.GetString(446), info.ItemCount);
                break;
            case TypeInfoData.T_N2O:
                msg = string.Format(i18n.GetString(450), info.ItemCount);
                break;
            default:
                msg = info.Name;
                break;
        }
        return msg;
    }

    public static string GetItem(BuyInfo info)
    {
        // Unlike GetItemName, this changes player totals. Coins and nitro are added, and other
        // types change nothing here and return Desc.
        Debug.Log("Get item");
        string msg = string.Empty;
        switch (info.TypeItem)
        {
            case TypeInfoData.T_COIN:
                GameSettings.AddCountCoin(info.ItemCount);
                msg = string.Format(i18n.GetString(449), info.ItemCount);
                break;
            case TypeInfoData.T_N2O:
                GameSettings.AddCountN2O(info.ItemCount);
                msg = string.Format(i18n.GetString(453), info.ItemCount);
                break;
            default:
			msg = info.Desc;
                break;
        }
        return msg;
    }

    public static BuyInfo getCurrentPayInfo() {
        // During a top-up this returns the coin pack, not the original item.
        return buyInfo;
    }
}
