/*
 * Grants content for restored purchases. OnRestorePurchasesSuccess parses the product string as a
 * PayPointNum and passes it to UnlockProduct, but only when the active payment plugin ID is
 * 524288. UnlockProduct adds coins or nitro from fixed ShopInfoData entries, unlocks cars by fixed
 * id, or unlocks every paint. The object survives scene loads, so the notification can arrive
 * after a scene change.
 */
using UnityEngine;

public class RestorePurchase : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }


    public void OnRestorePurchasesSuccess(string product)
    {
        Debug.Log("OnRestorePurchasesSuccess ============ " + product);
        // The product string must be the enum's numeric value, e.g. "5" becomes PayPointNum 5.
        // int.Parse throws on non-numeric text.
        int id = PlatformUtil.Instance.Pay_GetPluginID();
        if (id == 524288)
        {
            UnlockProduct((PaymentSettings.PayPointNum)(int.Parse(product)));
        }
    }


    //购买物品成功
    public void UnlockProduct(PaymentSettings.PayPointNum product)
    {
        // Coin and nitro amounts come from fixed ShopInfoData indexes (0 to 2 for coins, 3 to 5
        // for nitro), so reordering that table changes what each pay point grants.
        switch (product)
        {
			// coin
            case PaymentSettings.PayPointNum.COIN_4:
                GameSettings.AddCountCoin(ShopInfoData.datas[0].GoodAmountOrId);	//4低价金币
                break;
            case PaymentSettings.PayPointNum.COIN_20:
                GameSettings.AddCountCoin(ShopInfoData.datas[1].GoodAmountOrId);	//20中价金币
                break;
			case PaymentSettings.PayPointNum.COIN_50:
                GameSettings.AddCountCoin(ShopInfoData.datas[2].GoodAmountOrId);	//50高价金币
                break;
			// This case and the three single paint tiers below grant nothing here. Values without
			// a case fall to default and also grant nothing.
			case PaymentSettings.PayPointNum.COIN_HIDE:
                break;
			
			// n2o
          	case PaymentSettings.PayPointNum.N2O_10:
                GameSettings.AddCountN2O(ShopInfoData.datas[3].GoodAmountOrId);	//10氮气
                break;
            case PaymentSettings.PayPointNum.N2O_50:
                GameSettings.AddCountN2O(ShopInfoData.datas[4].GoodAmountOrId);
                break;
			case PaymentSettings.PayPointNum.N2O_150:
                GameSettings.AddCountN2O(ShopInfoData.datas[5].GoodAmountOrId);
                break;
			
			
			// car
            case PaymentSettings.PayPointNum.CAR_PSCH911:
                // Each car pay point maps to one fixed CarInfo id.
                CarInfoManager.GetCarInfoById(2).UnlockCarImmediately(null); //911
                break;
            case PaymentSettings.PayPointNum.CAR_ASTNV8:
                CarInfoManager.GetCarInfoById(4).UnlockCarImmediately(null);	//V8
                break;
			case PaymentSettings.PayPointNum.CAR_MSRT:
                CarInfoManager.GetCarInfoById(5).UnlockCarImmediately(null);
                break;
			case PaymentSettings.PayPointNum.CAR_FERRARILA:
                CarInfoManager.GetCarInfoById(7).UnlockCarImmediately(null);
                break;
			case PaymentSettings.PayPointNum.CAR_LAMBO750:
                CarInfoManager.GetCarInfoById(8).UnlockCarImmediately(null);
                break;
			case PaymentSettings.PayPointNum.CAR_MCLARENP1:
                CarInfoManager.GetCarInfoById(9).UnlockCarImmediately(null);
                break;
			case PaymentSettings.PayPointNum.CAR_LAMBOVEN:
                CarInfoManager.GetCarInfoById(10).UnlockCarImmediately(null);
                break;
			case PaymentSettings.PayPointNum.CAR_PAGANI:
                CarInfoManager.GetCarInfoById(11).UnlockCarImmediately(null);
                break;
			case PaymentSettings.PayPointNum.CAR_KONEI:
                CarInfoManager.GetCarInfoById(12).UnlockCarImmediately(null);
                break;
			
			// 涂装
			case PaymentSettings.PayPointNum.PAINT_CLASSIC:
                break;
			case PaymentSettings.PayPointNum.PAINT_PRECIOUS:
                break;
			case PaymentSettings.PayPointNum.PAINT_HONOURABLE:
                break;
			
			case PaymentSettings.PayPointNum.PAINT_ALL:
				PaintInfoManager.UnlockAllImmediately(null);
				break;	
			
			// 最后几辆车(莱肯14,沙比15)
			case PaymentSettings.PayPointNum.CAR_LYKAN:
                CarInfoManager.GetCarInfoById(14).UnlockCarImmediately(null);
                break;
			case PaymentSettings.PayPointNum.CAR_SHELBY:
                CarInfoManager.GetCarInfoById(15).UnlockCarImmediately(null);
                break;
			// gift
			case PaymentSettings.PayPointNum.GIFT_1: {
                	// Gifts 1 and 2 add coins from an entry's first amount and nitro from its
                	// second, using entries 73 and 74.
                	ShopInfo si = ShopInfoData.datas[73];
                	GameSettings.AddCountCoin(si.GoodAmountOrId);
                	GameSettings.AddCountN2O(si.GoodAmountOrId2);
				}
                break;
			case PaymentSettings.PayPointNum.GIFT_2: {
					ShopInfo si = ShopInfoData.datas[74];
					GameSettings.AddCountCoin(si.GoodAmountOrId);
					GameSettings.AddCountN2O(si.GoodAmountOrId2);
				}
				break;
			case PaymentSettings.PayPointNum.GIFT_3: {
					// Adds a fixed 1000 nitro and unlocks three cars whose ids are stored in the
					// three amount fields of entry 76.
					ShopInfo si = ShopInfoData.datas[76];
					GameSettings.AddCountN2O(1000);
					CarInfo carInfo1 = CarInfoManager.GetCarInfoById(si.GoodAmountOrId);
					carInfo1.UnlockCarImmediately(null);
					CarInfo carInfo2 = CarInfoManager.GetCarInfoById(si.GoodAmountOrId2);
					carInfo2.UnlockCarImmediately(null);
					CarInfo carInfo3 = CarInfoManager.GetCarInfoById(si.GoodAmountOrId3);
					carInfo3.UnlockCarImmediately(null);
				} break;
			default:
				break;
        }
    }

}
