public class CarInfoData
{
	/// <summary>
	/// Index = car id, as RestorePurchase and the shop's car entries (shop id = car id + 6) use them.
	/// </summary>
	public static readonly CarInfo[] datas = new CarInfo[] {
		//          ID  GID    Alias        Name Class
		new CarInfo(0,  30001, "rookie",    800, 0),
		new CarInfo(1,  30002, "street",    801, 0),
		new CarInfo(2,  30003, "psch911",   802, 1),
		new CarInfo(3,  30004, "coupe",     803, 1),
		new CarInfo(4,  30005, "astnv8",    804, 2),
		new CarInfo(5,  30006, "msrt",      805, 2),
		new CarInfo(6,  30007, "roadster",  806, 2),
		new CarInfo(7,  30008, "ferrarila", 807, 3),
		new CarInfo(8,  30009, "lambo750",  808, 3),
		new CarInfo(9,  30010, "mclarenp1", 809, 3),
		new CarInfo(10, 30011, "lamboven",  810, 3),
		new CarInfo(11, 30012, "pagani",    811, 4),
		new CarInfo(12, 30013, "konei",     812, 4),
		new CarInfo(13, 30014, "veloce",    813, 4),
		new CarInfo(14, 30015, "lykan",     814, 4),
		new CarInfo(15, 30016, "shelby",    815, 4),
	};
}
