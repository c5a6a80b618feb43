/*
 * Checks the shared dialogs made through ComponentConstant and the purchase flow behind
 * BuyInfoModel.Buy. Dialog tests open a dialog over the main menu with MainController as owner,
 * answer it by a click or the back key, and check its callbacks, fade and removal. Purchase tests
 * set coins, queue a payment answer with PlatformUtil.Instance.AnswerNextPay or leave it
 * unanswered, then check coins, N2O, unlocked goods and the dialogs shown. The rules tests call
 * the pay-point tables, the plugins' fail-code readers, the payment cooldown and the coin-pack
 * choice directly.
 */
using UnityEngine;
using Xunit;

public class DialogTests
{
	/// <summary>
	/// Opens the main menu and returns its MainController, which each dialog test passes as the
	/// dialog's owner.
	/// </summary>
	private static MainController Menu()
	{
		Play.ToMainMenu();
		return Object.FindObjectOfType<MainController>();
	}

	[Fact]
	public void ADialogOpensBesideThePanelRootAndGoesAfterItsFade()
	{
		MainController main = Menu();
		string answer = null;
		// The two lambdas are the confirm and cancel callbacks, and answer records which one ran.
		DialogCommonController dialog = ComponentConstant.CreateDialog(null, main, "Title", "Body", b => answer = "yes", b => answer = "no");
		Engine.Frame();
		// Assert.Same on the parents shows the dialog sits next to the panel root rather than
		// inside it.
		Assert.Same(GameObject.FindGameObjectWithTag("PanelRoot").transform.parent, dialog.transform.parent);
		Assert.Equal("Body", Play.Label("DialogCommon/panMain/content"));

		UIScreen.Click("DialogCommon/panMain/btnConfirm");
		Assert.Equal("yes", answer);
		// The callback runs at the click, but the dialog object outlives it: it is still there 0.1
		// s later and destroyed by 0.3 s, so its fade ends between the two. Assert.True(dialog)
		// relies on Object's bool conversion, which turns false once the object is destroyed.
		Engine.RunSeconds(0.1f);
		Assert.True(dialog);
		Engine.RunSeconds(0.2f);
		Assert.False(dialog);
		Play.NoScriptErrors();
	}

	[Fact]
	public void TheBackKeyCancelsTheDialogOnTop()
	{
		MainController main = Menu();
		string answer = null;
		// This overload takes no title. The back key runs the cancel callback and removes the
		// dialog at once, so RemoveDialog then finds none and gives false.
		ComponentConstant.CreateDialog(null, main, "Body", b => answer = "yes", b => answer = "no");
		Play.Back();
		Assert.Equal("no", answer);
		Assert.Null(GameObject.FindGameObjectWithTag("DialogCommon"));
		Assert.False(ComponentConstant.RemoveDialog());
	}

	[Fact]
	public void AnAlertHasOneCentredButton()
	{
		MainController main = Menu();
		ComponentConstant.CreateAlert(null, main, "Title", "Body", b => { }, null);
		Engine.Frame();
		Assert.Equal("Title", Play.Label("DialogCommon/panMain/title"));
		// With a single callback the cancel button does not respond and confirm moves to x = 0.
		Assert.False(Play.CanClick("DialogCommon/panMain/btnCancel"));
		Assert.Equal(0f, UIScreen.Find("DialogCommon/panMain/btnConfirm").transform.localPosition.x);
	}

	[Fact]
	public void TheLoadingDialogStaysUntilItIsRemoved()
	{
		MainController main = Menu();
		ComponentConstant.CreateDialogLoading(null, null, main, "Wait");
		// Neither the back key nor five seconds close the loading dialog. Only RemoveDialogLoading
		// does, giving true while one exists and false once it is gone.
		Play.Back();
		Engine.RunSeconds(5);
		Assert.Equal("Wait", Play.Label("DialogLoading/panMain/content"));
		Assert.True(ComponentConstant.RemoveDialogLoading());
		Engine.Frame();
		Assert.False(ComponentConstant.RemoveDialogLoading());
	}

	[Fact]
	public void TheInputDialogConfirmsOnlyFilledFieldsAndADigitPhone()
	{
		MainController main = Menu();
		int confirmed = -1;
		// The fields start as nick, an empty text and the phone 12a. The last number, 7, is what
		// the confirm callback receives as type.
		ComponentConstant.CreateInputDialog(null, null, main, "Who", "Tell us", "nick", "", "12a", false, false, true, false, 7,
			(go, type) => confirmed = type);
		Engine.Frame();
		UIScreen.Click("InputUserInfoCommon/btnConfirm");
		Assert.Equal(-1, confirmed);
		Assert.Equal(i18n.GetString(792), Play.Label("InputUserInfoCommon/labelHint"));

		// Only the phone changes before the second click, so the first refusal came from the
		// letter in 12a, not from the empty second text.
		Object.FindObjectOfType<InputCommonView>().inputPhoneNumber.value = "13800000000";
		UIScreen.Click("InputUserInfoCommon/btnConfirm");
		Assert.Equal(7, confirmed);
		Engine.Frame();
		// After a successful confirm the input view is gone one frame later.
		Assert.Null(Object.FindObjectOfType<InputCommonView>());
	}
}

public class PurchaseTests
{
	[Fact]
	public void EnoughCoinsPayForAChapter()
	{
		Play.ToMainMenu();
		// 3500 coins less the second chapter's 3000 leave 500.
		GameSettings.AddCountCoin(3500);
		bool told = false;
		ChapterInfoData.datas[1].UnlockChapter(Object.FindObjectOfType<MainController>(), go => told = true);
		Assert.Equal(500, GameSettings.CountCoin);
		Assert.False(ChapterInfoData.datas[1].IsLocked());
		Assert.True(told);

		// With nothing to buy, the caller goes on at once.
		bool goneOn = false;
		BuyInfoModel.Buy(null, Object.FindObjectOfType<MainController>(), msg => goneOn = true);
		Assert.True(goneOn);
	}

	[Fact]
	public void ShortOfCoinsTheSuitedPackIsOfferedAndItsPaymentBuysTheItem()
	{
		Play.ToMainMenu();
		// 100 coins against the ticket's 500 leave 400 missing. The pack offered gives 2000 coins
		// for 4 yuan, so after paying 100 + 2000 - 500 = 1600 remain.
		GameSettings.AddCountCoin(100);
		string bought = null;
		BuyInfoModel.Buy(LevelInfoData.datas[LevelInfoData.FIRST_EXAM_ID].TicketInfo.BuyInfo, Object.FindObjectOfType<MainController>(), msg => bought = msg);
		Engine.Frame();
		Assert.Equal("100 coins", Play.Label("labelCurrentCoin"));
		Assert.Equal("500 needed, 400 missing", Play.Label("labelLackCoin"));
		Assert.Equal("4 yuan for 2000 coins", Play.Label("labelSuggestCoin"));

		PlatformUtil.Instance.AnswerNextPay("success");
		Play.Click("DialogBuyWithCoin/panMain/btnConfirm");
		Assert.Equal(1600, GameSettings.CountCoin);
		Assert.NotNull(bought);
		Assert.Equal(1, GameSettings.IsCharged);
		// The 4-yuan pack is counted as 400 in Payment.CurrencyPayedBy3RD.
		Assert.Equal(400, Payment.CurrencyPayedBy3RD);

		// The same result reported twice is neither counted nor answered again.
		GameObject.FindGameObjectWithTag("ObjPay").SendMessage("onPayResult", "success");
		Assert.Equal(400, Payment.CurrencyPayedBy3RD);
		Play.NoScriptErrors();
	}

	[Fact]
	public void APaidPackThatLeavesTooFewOffersAgainAndCancelTellsTheCaller()
	{
		Play.ToMainMenu();
		bool failed = false;
		ChapterInfo last = ChapterInfoData.datas[9];
		// The player has no coins. The offered pack gives 35000, which still falls short of the
		// last chapter's price, so the dialog comes back with the new balance in its title, and
		// cancelling runs the fail callback while the chapter stays locked.
		BuyInfoModel.Buy(last.UnlockChapterShopInfo.BuyInfo, Object.FindObjectOfType<MainController>(), msg => { }, go => failed = true);
		Engine.Frame();
		Assert.Equal("50 yuan for 35000 coins", Play.Label("labelSuggestCoin"));

		PlatformUtil.Instance.AnswerNextPay("success");
		Play.Click("DialogBuyWithCoin/panMain/btnConfirm");
		Assert.Equal(35000, GameSettings.CountCoin);
		Assert.Contains(string.Format(i18n.GetString(517), 35000), Play.Label("DialogBuyWithCoin/panMain/title"));

		Play.Click("DialogBuyWithCoin/panMain/btnCancel");
		Assert.True(failed);
		Assert.True(last.IsLocked());
	}

	[Fact]
	public void AnRMBPurchaseIsAnsweredUnpaidAndOffersToRetry()
	{
		Play.ToMainMenu();
		bool bought = false;
		// No pay answer is queued, so the payment comes back unpaid. After 0.5 s the failure
		// dialog (title string 494) shows, nothing is bought and FirstPay stays -1.
		BuyInfoModel.Buy(ShopInfoData.datas[0].BuyInfo, Object.FindObjectOfType<MainController>(), msg => bought = true);
		Engine.RunSeconds(0.5f);
		Assert.Equal(i18n.GetString(494), Play.Label("DialogCommon/panMain/title"));
		Assert.False(bought);
		Assert.Equal(0, GameSettings.CountCoin);
		Assert.Equal(-1, GameSettings.FirstPay);

		// Confirming retries the payment. It fails again, so a dialog is still up and IsCharged
		// stays -1.
		Play.Click("DialogCommon/panMain/btnConfirm");
		Assert.NotNull(GameObject.FindGameObjectWithTag("DialogCommon"));
		Assert.Equal(0, GameSettings.CountCoin);
		Assert.Equal(-1, GameSettings.IsCharged);
	}

	[Fact]
	public void AFirstFailedPaymentOffersTheOtherPayWayWhereTheChannelSwitchesIt()
	{
		Play.Fresh();
		// With this plugin id and the channel switch set to 1, a fresh start makes the first
		// failure offer the other pay way (content string 266). Confirming sets PayWay to 0, and
		// the retry fails with the usual dialog.
		PlatformUtil.Instance.pluginId = 1 | 256;
		PlatformUtil.Instance.configParams["switch_3rd#1000"] = "1";
		Engine.LoadFirstScene("WelcomeScene");
		Engine.RunSeconds(6);
		BuyInfoModel.Buy(ShopInfoData.datas[0].BuyInfo, Object.FindObjectOfType<MainController>(), msg => { });
		Engine.RunSeconds(0.5f);
		Assert.Equal(i18n.GetString(266), Play.Label("DialogCommon/panMain/content"));

		Play.Click("DialogCommon/panMain/btnConfirm");
		Assert.Equal(0, GameSettings.PayWay);
		Assert.Equal(i18n.GetString(494), Play.Label("DialogCommon/panMain/title"));
	}

	[Fact]
	public void TheGiftIsShownAndWhenPaidGivesItsGoodsAndLeavesTheMenu()
	{
		Play.ToMainMenu();
		Play.Click("btnGiftFirst");
		Assert.Equal("Starter Gift", Play.Label("DialogGift/panMain/labelTitle"));
		Assert.Equal("10000 coins and 30 N2O", Play.Label("DialogGift/panMain/labelContent"));
		Assert.Equal("Only 10 yuan", Play.Label("DialogGift/panMain/labelPrice"));

		// A first confirm with no queued answer fails. Cancelling that failure leaves the gift
		// unclaimed and its button live.
		Play.Click("DialogGift/panMain/btnConfirm");
		Play.Click("DialogCommon/panMain/btnCancel");
		Assert.True(Play.CanClick("btnGiftFirst"));
		Assert.False(ShopInfoData.datas[73].IsGot);

		PlatformUtil.Instance.AnswerNextPay("success");
		Play.Click("DialogGift/panMain/btnConfirm");
		// The paid gift adds 10000 coins and 30 N2O, marks shop item 73 as got, removes its button
		// and closes the gift dialog.
		Assert.Equal(10000, GameSettings.CountCoin);
		Assert.Equal(30, GameSettings.CountN2O);
		Assert.True(ShopInfoData.datas[73].IsGot);
		Assert.False(Play.CanClick("btnGiftFirst"));
		Assert.True(Play.Shows("You got 10000 coins and 30 N2O!"));
		Assert.Null(Object.FindObjectOfType<GiftDialogController>());
		Play.NoScriptErrors();
	}

	[Fact]
	public void TheBigGiftGivesItsThreeCars()
	{
		Play.ToMainMenu();
		Play.Click("btnBigGift");
		Assert.Equal("1000 N2O and the cars Veloce V13, Lykan and Shelby", Play.Label("DialogBigGift/panMain/labelContent"));
		PlatformUtil.Instance.AnswerNextPay("success");
		Play.Click("DialogBigGift/panMain/btnConfirm");
		Assert.Equal(1000, GameSettings.CountN2O);
		// The three cars are ids 13, 14 and 15, and any one still locked fails the test.
		Assert.False(CarInfoManager.GetCarInfoById(13).IsLocked() || CarInfoManager.GetCarInfoById(14).IsLocked() || CarInfoManager.GetCarInfoById(15).IsLocked());
		Assert.False(Play.CanClick("btnBigGift"));
	}

	[Fact]
	public void RestoreGivesEachPayPointsProduct()
	{
		Play.ToMainMenu();
		RestorePurchase restore = Object.FindObjectOfType<RestorePurchase>();
		restore.UnlockProduct(PaymentSettings.PayPointNum.COIN_20);
		restore.UnlockProduct(PaymentSettings.PayPointNum.N2O_150);
		restore.UnlockProduct(PaymentSettings.PayPointNum.CAR_KONEI);
		restore.UnlockProduct(PaymentSettings.PayPointNum.GIFT_2);
		// Each total is written as the sum of two grants among the four products restored above.
		Assert.Equal(12000 + 25000, GameSettings.CountCoin);
		Assert.Equal(150 + 80, GameSettings.CountN2O);
		Assert.False(CarInfoManager.GetCarInfoById(12).IsLocked());

		// Only the App Store plugin restores; this build's plugin is Alipay.
		restore.OnRestorePurchasesSuccess(((int)PaymentSettings.PayPointNum.CAR_SHELBY).ToString());
		Assert.True(CarInfoManager.GetCarInfoById(15).IsLocked());
	}
}

public class PaymentRulesTests
{
	[Fact]
	public void ABuyIdMapsToItsPayPoint()
	{
		// Buy id 73 is the starter gift bought in the purchase tests. Id 63 has no pay point and
		// gives -1.
		Assert.Equal((int)PaymentSettings.PayPointNum.GIFT_1, PaymentSettings.GetPayPointFromBuyID(73));
		Assert.Equal((int)PaymentSettings.PayPointNum.COIN_HIDE, PaymentSettings.GetPayPointFromBuyID(75));
		Assert.Equal(-1, PaymentSettings.GetPayPointFromBuyID(63));
	}

	[Fact]
	public void APluginRefusesThePayPointsItsTableLacks()
	{
		Assert.False(new PayAnd_MM().IsValidPayPoint((int)PaymentSettings.PayPointNum.COIN_HIDE));
		Assert.True(new PayAnd_MM().IsValidPayPoint((int)PaymentSettings.PayPointNum.COIN_4));
		Assert.False(new PayAnd_CU().IsValidPayPoint((int)PaymentSettings.PayPointNum.CAR_LYKAN));
		Assert.True(new PayAnd_ALIPAY().IsValidPayPoint((int)PaymentSettings.PayPointNum.GIFT_3));

		Play.Fresh();
		// With MM active, buy id 75 maps to COIN_HIDE, which MM's table lacks, so it has no RMB
		// pay point.
		PlatformUtil.Instance.Pay_SetActivePlugin((int)Payment.PayWayEnum.MM);
		Assert.False(Payment.HasRMBPayPoint(75));
		Assert.True(Payment.HasRMBPayPoint(0));
	}

	[Fact]
	public void EachPluginReadsItsOwnCancelCode()
	{
		// Alipay reads 6001 and AZ reads 3 as a cancel. Alipay's 4000 and MM's 12 come back
		// unchanged, and MM gives 0 for text that is not a number.
		Assert.Equal((int)PayResult.FailCodeEnum.Cancelled, new PayAnd_ALIPAY().HandleFailedCode("6001"));
		Assert.Equal(4000, new PayAnd_ALIPAY().HandleFailedCode("4000"));
		Assert.Equal((int)PayResult.FailCodeEnum.Cancelled, new PayAnd_AZ().HandleFailedCode("3"));
		Assert.Equal(12, new PayAnd_MM().HandleFailedCode("12"));
		Assert.Equal(0, new PayAnd_MM().HandleFailedCode("x"));
	}

	[Fact]
	public void ACancelledPaymentTellsTheFailCallbackWithoutADialog()
	{
		Play.ToMainMenu();
		bool failed = false;
		BuyInfoModel.Buy(ShopInfoData.datas[0].BuyInfo, Object.FindObjectOfType<MainController>(), msg => { }, go => failed = true);
		// The result string takes the form fail#code. 6001 reads as a cancel (see
		// EachPluginReadsItsOwnCancelCode), so the fail callback runs and no failure dialog opens.
		GameObject.FindGameObjectWithTag("ObjPay").GetComponent<PayResult>().onPayResult("fail#6001");
		Assert.True(failed);
		Assert.Null(GameObject.FindGameObjectWithTag("DialogCommon"));
	}

	[Fact]
	public void ANewPaymentWaitsFiveSecondsAfterTheLast()
	{
		Play.ToMainMenu();
		MainController main = Object.FindObjectOfType<MainController>();
		int failed = 0;
		// The second Buy comes at once and is refused. Only its fail callback runs, and the
		// message shown is string 28 formatted with 6.
		BuyInfoModel.Buy(ShopInfoData.datas[0].BuyInfo, main, msg => { }, go => failed++);
		BuyInfoModel.Buy(ShopInfoData.datas[1].BuyInfo, main, msg => { }, go => failed++);
		Assert.Equal(1, failed);
		Assert.True(Play.Shows(string.Format(i18n.GetString(28), 6)));

		Assert.True(Payment.IsPaying());
		Engine.RunSeconds(0.01f);
		Assert.False(Payment.IsPaying());
		Assert.True(Payment.CancelPay());
	}

	[Fact]
	public void TheSuitedCoinPackIsTheSmallestThatCovers()
	{
		Play.Fresh();
		string coin = ShopInfoManager.ShopType.SHOP_COIN.ToString();
		// 1 coin picks pack 0 and 2001 picks pack 1, so pack 0 holds fewer than 2001 coins. 99999
		// gives pack 2.
		Assert.Equal(0, ShopInfoManager.GetSuitedShopInfo(coin, 1).Id);
		Assert.Equal(1, ShopInfoManager.GetSuitedShopInfo(coin, 2001).Id);
		Assert.Equal(2, ShopInfoManager.GetSuitedShopInfo(coin, 99999).Id);
	}
}
