/*
 * Builds the shop table used for SMS pay and exposes the table the shop currently reads. Each
 * slot's index equals the id given to its ShopInfo, so the array can be indexed by shop id, and
 * the null slots keep later ids aligned; inserting or removing an entry shifts every id after it.
 * Each ShopInfo formats its name and hint from i18n with its first two goods values once, when
 * this class is initialized. ShopInfoAXData clones this array, a shallow copy holding the same
 * ShopInfo objects.
 */
using UnityEngine;

/// <summary>
/// datas starts as the same array object as smsDatas, not a copy, so until it is switched a write
/// through either field is seen by both. ShopInfoManager.GetSuitedShopInfo reads only slots 0 to 2
/// of the active table as coin packs of 2000, 12000 and 35000 coins: a shortfall of 5000 returns id
/// 1, while one of 40000 is covered by none and returns id 2. The 500-coin pack at id 75 lies
/// outside those slots, so that search never offers it.
/// </summary>
public class ShopInfoData
{
	/// <summary>
	/// Currency type for entries paid in RMB, priced in fen: id 0 costs 400 fen, 4 yuan, for 2000
	/// coins, and ShopInfo.PharseCurrency returns that 400 unchanged.
	/// </summary>
	private const int R = TypeInfoData.T_RMB;
	/// <summary>
	/// Currency type for entries paid in coins, priced in coins: id 9 costs 8000 coins for car 3,
	/// and ids 6 and 53 carry a price of 0. The big gift 76 passes 13, 14 and 15 as its goods, but
	/// only 13 and 14 are handed to the formatting of its texts.
	/// </summary>
	private const int C = TypeInfoData.T_COIN;

	/// <summary>
	/// The table of the SMS pay ways; index = shop id. RMB prices are in fen. Ids 22 to 48 and 72
	/// are not sold in this front end.
	/// </summary>
	public static readonly ShopInfo[] smsDatas = new ShopInfo[] {
		//           ID  GID    Currency  Item                  Goods                Name Hint
		new ShopInfo(0,  20000, R,  400,  TypeInfoData.T_COIN,  2000,  0,  0,        446, 449),
		new ShopInfo(1,  20001, R,  2000, TypeInfoData.T_COIN,  12000, 0,  0,        446, 449),
		new ShopInfo(2,  20002, R,  5000, TypeInfoData.T_COIN,  35000, 0,  0,        446, 449),
		new ShopInfo(3,  20003, R,  200,  TypeInfoData.T_N2O,   10,    0,  0,        450, 453),
		new ShopInfo(4,  20004, R,  1000, TypeInfoData.T_N2O,   50,    0,  0,        450, 453),
		new ShopInfo(5,  20005, R,  2000, TypeInfoData.T_N2O,   150,   0,  0,        450, 453),
		// cars: the goods is the car id
		new ShopInfo(6,  20006, C,  0,    TypeInfoData.T_CAR,   0,     0,  0,        800, 702),
		new ShopInfo(7,  20007, C,  3000, TypeInfoData.T_CAR,   1,     0,  0,        801, 702),
		new ShopInfo(8,  20008, R,  1500, TypeInfoData.T_CAR,   2,     0,  0,        802, 702),
		new ShopInfo(9,  20009, C,  8000, TypeInfoData.T_CAR,   3,     0,  0,        803, 702),
		new ShopInfo(10, 20010, R,  1800, TypeInfoData.T_CAR,   4,     0,  0,        804, 702),
		new ShopInfo(11, 20011, R,  1800, TypeInfoData.T_CAR,   5,     0,  0,        805, 702),
		new ShopInfo(12, 20012, C,  20000,TypeInfoData.T_CAR,   6,     0,  0,        806, 702),
		new ShopInfo(13, 20013, R,  2000, TypeInfoData.T_CAR,   7,     0,  0,        807, 702),
		new ShopInfo(14, 20014, R,  2000, TypeInfoData.T_CAR,   8,     0,  0,        808, 702),
		new ShopInfo(15, 20015, R,  2500, TypeInfoData.T_CAR,   9,     0,  0,        809, 702),
		new ShopInfo(16, 20016, R,  2500, TypeInfoData.T_CAR,   10,    0,  0,        810, 702),
		new ShopInfo(17, 20017, R,  2800, TypeInfoData.T_CAR,   11,    0,  0,        811, 702),
		new ShopInfo(18, 20018, R,  2800, TypeInfoData.T_CAR,   12,    0,  0,        812, 702),
		new ShopInfo(19, 20019, C,  60000,TypeInfoData.T_CAR,   13,    0,  0,        813, 702),
		new ShopInfo(20, 20020, R,  3000, TypeInfoData.T_CAR,   14,    0,  0,        814, 702),
		new ShopInfo(21, 20021, R,  3000, TypeInfoData.T_CAR,   15,    0,  0,        815, 702),
		null, null, null, null, null, null, null, null, null, null,
		null, null, null, null, null, null, null, null, null, null,
		null, null, null, null, null, null, null,
		new ShopInfo(49, 20049, R,  600,  TypeInfoData.T_PNT,   0,     0,  0,        710, 714),
		new ShopInfo(50, 20050, R,  600,  TypeInfoData.T_PNT,   1,     0,  0,        711, 714),
		new ShopInfo(51, 20051, R,  600,  TypeInfoData.T_PNT,   2,     0,  0,        712, 714),
		new ShopInfo(52, 20052, R,  1500, TypeInfoData.T_PNT,   3,     0,  0,        713, 714),
		// chapter unlocks: ChapterInfo writes the chapter's name into their texts
		new ShopInfo(53, 20053, C,  0,    TypeInfoData.T_CPT,   0,     0,  0,        720, 721),
		new ShopInfo(54, 20054, C,  3000, TypeInfoData.T_CPT,   1,     0,  0,        720, 721),
		new ShopInfo(55, 20055, C,  6000, TypeInfoData.T_CPT,   2,     0,  0,        720, 721),
		new ShopInfo(56, 20056, C,  10000,TypeInfoData.T_CPT,   3,     0,  0,        720, 721),
		new ShopInfo(57, 20057, C,  15000,TypeInfoData.T_CPT,   4,     0,  0,        720, 721),
		new ShopInfo(58, 20058, C,  20000,TypeInfoData.T_CPT,   5,     0,  0,        720, 721),
		new ShopInfo(59, 20059, C,  30000,TypeInfoData.T_CPT,   6,     0,  0,        720, 721),
		new ShopInfo(60, 20060, C,  40000,TypeInfoData.T_CPT,   7,     0,  0,        720, 721),
		new ShopInfo(61, 20061, C,  50000,TypeInfoData.T_CPT,   8,     0,  0,        720, 721),
		new ShopInfo(62, 20062, C,  80000,TypeInfoData.T_CPT,   9,     0,  0,        720, 721),
		// exam tickets: the goods is the exam's number
		new ShopInfo(63, 20063, C,  500,  TypeInfoData.T_TKT,   1,     0,  0,        722, 723),
		new ShopInfo(64, 20064, C,  1000, TypeInfoData.T_TKT,   2,     0,  0,        722, 723),
		new ShopInfo(65, 20065, C,  1500, TypeInfoData.T_TKT,   3,     0,  0,        722, 723),
		new ShopInfo(66, 20066, C,  2000, TypeInfoData.T_TKT,   4,     0,  0,        722, 723),
		new ShopInfo(67, 20067, C,  2500, TypeInfoData.T_TKT,   5,     0,  0,        722, 723),
		new ShopInfo(68, 20068, C,  3000, TypeInfoData.T_TKT,   6,     0,  0,        722, 723),
		new ShopInfo(69, 20069, C,  3500, TypeInfoData.T_TKT,   7,     0,  0,        722, 723),
		new ShopInfo(70, 20070, C,  4000, TypeInfoData.T_TKT,   8,     0,  0,        722, 723),
		new ShopInfo(71, 20071, C,  4500, TypeInfoData.T_TKT,   9,     0,  0,        722, 723),
		null,
		// gifts: coins and N2O; the big gift 76 gives the cars of its three goods and 1000 N2O
		new ShopInfo(73, 20073, R,  1000, TypeInfoData.T_GIFT,  10000, 30, 0,        730, 731),
		new ShopInfo(74, 20074, R,  2000, TypeInfoData.T_GIFT,  25000, 80, 0,        732, 731),
		new ShopInfo(75, 20075, R,  100,  TypeInfoData.T_COIN,  500,   0,  0,        446, 449),
		new ShopInfo(76, 20076, R,  3000, TypeInfoData.T_GIFT,  13,    14, 15,       733, 734),
	};

	/// <summary>The active table: ShopInfoManager switches it to ShopInfoAXData while SMS pay is disabled.</summary>
	public static ShopInfo[] datas = smsDatas;
}
