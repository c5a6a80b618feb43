/*
 * Static tables that turn a shop buy ID into a pay point and a pay point into each channel's
 * product code. GetPayPointFromBuyID gives the pay point, whose PayPointNum value, counted from 0
 * in declaration order, matches the position in the per-channel arrays, where NA marks a pay point
 * with no code for that channel.
 */
using UnityEngine;

public class PaymentSettings {
	public const string NA = "NA";
	/// <summary>
	/// Rows are {buy ID, pay point}; buy IDs are not in order, and an ID such as 12 has no row.
	/// </summary>
	static readonly int[,] BuyIDsToPayPoint = new int[,]{
		{ 0, (int)PayPointNum.COIN_4 },
		{ 1, (int)PayPointNum.COIN_20 },
		{ 2, (int)PayPointNum.COIN_50 },
		{ 75, (int)PayPointNum.COIN_HIDE },

		{ 3, (int)PayPointNum.N2O_10 },
		{ 4, (int)PayPointNum.N2O_50 },
		{ 5, (int)PayPointNum.N2O_150 },

		{ 8, (int)PayPointNum.CAR_PSCH911 },
		{ 10, (int)PayPointNum.CAR_ASTNV8 },
		{ 11, (int)PayPointNum.CAR_MSRT },
		{ 13, (int)PayPointNum.CAR_FERRARILA },
		{ 14, (int)PayPointNum.CAR_LAMBO750 },
		{ 15, (int)PayPointNum.CAR_MCLARENP1 },
		{ 16, (int)PayPointNum.CAR_LAMBOVEN },
		{ 17, (int)PayPointNum.CAR_PAGANI },
		{ 18, (int)PayPointNum.CAR_KONEI },
		
		{ 49, (int)PayPointNum.PAINT_CLASSIC },
		{ 50, (int)PayPointNum.PAINT_PRECIOUS },
		{ 51, (int)PayPointNum.PAINT_HONOURABLE },
		{ 52, (int)PayPointNum.PAINT_ALL },
		
		{ 20, (int)PayPointNum.CAR_LYKAN },
		{ 21, (int)PayPointNum.CAR_SHELBY },

        { 73, (int)PayPointNum.GIFT_1 },
        { 74, (int)PayPointNum.GIFT_2 },
        { 76, (int)PayPointNum.GIFT_3 }
	};


	public static int GetPayPointFromBuyID(int buyId){
		// Length counts every cell of the two-column array, so Length / 2 is the row count; the
		// scan returns the first match, for example 75 gives COIN_HIDE = 3, and -1 when nothing
		// matches.
		for(int i = 0; i < BuyIDsToPayPoint.Length / 2; i ++){
			if(BuyIDsToPayPoint[i, 0] == buyId){
				return BuyIDsToPayPoint[i, 1];
			}
		}
		return -1;
	}

	/// <summary>
	/// One {product code, flag} row per pay point in PayPointNum order; COIN_HIDE reuses the third
	/// coin code.
	/// </summary>
	public static string[,] PayPointInfo_MI = new string[,]{
		{"fd.coins1", "true"},{"fd.coins2", "true"},{"fd.coins3", "true"},{"fd.coins3", "true"},
		
		{"fd.nitro1", "true"},{"fd.nitro2", "true"},{"fd.nitro3", "true"},
		
		{"fd.psch911", "false"}, {"fd.astnv8", "false"},{"fd.msrt", "false"},{"fd.ferrarila", "false"},	
		{"fd.lambo750", "false"},	{"fd.mclarenp1", "false"},	{"fd.lamboven", "false"},	{"fd.pagani", "false"},		
		{"fd.konei", "false"},
		
		{"fd.paint1", "false"},{"fd.paint2", "false"},{"fd.paint3", "false"},{"fd.paintall", "true"},
		
		{"fd.lykan", "false"},{"fd.shelby", "false"},
        
		{"fd.gift1", "false"},{"fd.gift2", "true"}, {NA, NA}
	};

	/// <summary>
	/// Values run 0 to 24 and the per-channel tables are laid out in this order, so inserting or
	/// reordering a member shifts which code each pay point gets.
	/// </summary>
	public enum PayPointNum
	{
		//4
		COIN_4, COIN_20, COIN_50, COIN_HIDE,
		
		//3
		N2O_10, N2O_50, N2O_150,
		
		CAR_PSCH911, CAR_ASTNV8, CAR_MSRT, CAR_FERRARILA,
		CAR_LAMBO750, CAR_MCLARENP1, CAR_LAMBOVEN, CAR_PAGANI,
		CAR_KONEI,
		
		//4
		PAINT_CLASSIC, PAINT_PRECIOUS, PAINT_HONOURABLE, PAINT_ALL,
		
		//2
		CAR_LYKAN, CAR_SHELBY,
        
		GIFT_1, GIFT_2, GIFT_3
	}

	/// <summary>
	/// Indexed directly by pay point in Payment.UpdatePayedRMB; COIN_HIDE (3) and everything from
	/// PAINT_CLASSIC (16) onward are NA.
	/// </summary>
	public static string[] PayPointInfo_MM = new string[]{		//billingIndexs
		"30000928619601","30000928619602","30000928619603",NA,
		"30000928619604","30000928619605","30000928619606",
		"30000928619607","30000928619608","30000928619609","30000928619610",
		"30000928619611","30000928619612","30000928619613","30000928619614",
		"30000928619615",
		NA,NA,NA,NA,
		NA,NA,NA,NA,NA
	};

	/// <summary>
	/// A single-column 2D array, so a code is read as [payPoint, 0]; COIN_HIDE repeats "003", and
	/// LYKAN, SHELBY and GIFT_3 are NA.
	/// </summary>
	public static string[,] PayPointInfo_CU = new string[,]{
		{"001"}, {"002"}, {"003"}, {"003"},
		{"004"}, {"005"}, {"006"},
		{"007"}, {"008"}, {"009"}, {"010"},
		{"011"}, {"012"}, {"013"}, {"014"},
		{"015"},
		{"016"}, {"017"}, {"018"}, {"019"},
		{NA}, {NA}, {"023"}, {"024"}, {NA}
	};

	/// <summary>
	/// Same layout as the CU table, with COIN_HIDE sharing "TOOL3".
	/// </summary>
	public static string[] PayPointInfo_CT = new string[]{
		"TOOL1", "TOOL2", "TOOL3", "TOOL3",
		"TOOL4", "TOOL5", "TOOL6",
		"TOOL7", "TOOL8", "TOOL9", "TOOL10",
		"TOOL11", "TOOL12", "TOOL13", "TOOL14",
		"TOOL15",
		"TOOL16", "TOOL17", "TOOL18", "TOOL19",
		NA,NA,"TOOL23","TOOL24",NA
	};

	/// <summary>
	/// The second column mirrors the CU codes; the first column is "true" in all 25 rows.
	/// </summary>
	public static string[,] PayPointInfo_CM = new string[,]{
		{"true", "001"}, {"true", "002"}, {"true", "003"}, {"true", "003"},
		{"true", "004"}, {"true", "005"}, {"true", "006"},
		{"true", "007"}, {"true", "008"}, {"true", "009"}, {"true", "010"},
		{"true", "011"}, {"true", "012"}, {"true", "013"}, {"true", "014"},
		{"true", "015"},
		{"true", "016"}, {"true", "017"}, {"true", "018"}, {"true", "019"},
		{"true", NA}, {"true", NA}, {"true", "023"}, {"true", "024"}, {"true", NA}
	};
	//奇虎360应用内支付
	public static string[,] PayPointInfo_QH = new string[,]{//billingName
		{"01", "202827196_10219"}, {"16", "202827196_10239"}, {"17", "202827196_10240"}, {NA, NA},
		{"04", "202827196_10222"}, {"18", "202827196_10241"}, {"19", "202827196_10242"},
		{"12", "202827196_10230"}, {NA, NA}, {"13", "202827196_10231"}, {"14", "202827196_10232"},
		{"21", "202827196_10248"}, {NA, NA}, {"22", "202827196_10249"}, {NA, NA},
		{"15", "202827196_10233"},
		{"07", "202827196_10225"}, {"08", "202827196_10226"}, {"09", "202827196_10227"}, {"20", "202827196_10243"},
		{NA, NA}, {NA, NA}, {"010", "202827196_10228"}, {"11", "202827196_10229"}, {NA, NA}
	};

	/// <summary>
	/// Index 14, CAR_PAGANI, is NA, so the car codes do not follow position: v08 belongs to
	/// CAR_KONEI (15).
	/// </summary>
	public static string[] PayPointInfo_XM = new string[]{
		"com.elmetor.d2.c01", "com.elmetor.d2.c02", "com.elmetor.d2.c03",NA,
		"com.elmetor.d2.n01", "com.elmetor.d2.n02", "com.elmetor.d2.n03",
		"com.elmetor.d2.v01","com.elmetor.d2.v02","com.elmetor.d2.v03","com.elmetor.d2.v04",
		"com.elmetor.d2.v05","com.elmetor.d2.v06","com.elmetor.d2.v07",NA,"com.elmetor.d2.v08",
		"com.elmetor.d2.p01", "com.elmetor.d2.p02", "com.elmetor.d2.p03", "com.elmetor.d2.p04",
		"com.elmetor.d2.v09","com.elmetor.d2.v10",
		"com.elmetor.d2.g01", "com.elmetor.d2.g02", NA,
	};

	/// <summary>
	/// Has 20 entries rather than 25, and entries 12 to 18 repeat entries 0 to 6.
	/// </summary>
	public static string[] PayPointInfo_ZYF = new string[]{
		"30000900575901", "30000900575902", "30000900575903", "30000900575904",
		"30000900575905", "30000900575906", "30000900575907", "30000900575908",
		"30000900575909", "30000900575910", "30000900575911", "30000900575912",
		"30000900575901", "30000900575902", "30000900575903", "30000900575904",
		"30000900575905", "30000900575906", "30000900575907", NA
	};

	/// <summary>
	/// One code per pay point in PayPointNum order; COIN_HIDE and GIFT_3 are NA.
	/// </summary>
	public static string[] PayPointInfo_APPSTORE = new string[]{
		"com.elmetor.d2.coin1", "com.elmetor.d2.coin2", "com.elmetor.d2.coin3", NA,
		"com.elmetor.d2.n2o1", "com.elmetor.d2.n2o2", "com.elmetor.d2.n2o3",
		"com.elmetor.d2.psch911", "com.elmetor.d2.astnv8", "com.elmetor.d2.msrt", "com.elmetor.d2.ferrarila",
		"com.elmetor.d2.lambo750", "com.elmetor.d2.mclarenp1", "com.elmetor.d2.lamboven", "com.elmetor.d2.pagani",
		"com.elmetor.d2.konei",
		"com.elmetor.d2.pnt2", "com.elmetor.d2.pnt3", "com.elmetor.d2.pnt4", "com.elmetor.d2.pntall",
		"com.elmetor.d2.lykan", "com.elmetor.d2.shelby",
		"com.elmetor.d2.gift1","com.elmetor.d2.gift2", NA,
	};
}
