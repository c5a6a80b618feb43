/*
 * Integer type codes that BuyInfoModel compares against for TypeCurrency and TypeItem, plus a
 * table pairing each code with a name ID and a description string ID.
 */
using UnityEngine;

public class TypeInfoData
{
    /// <summary>
    /// T_RMB purchases go through Payment; T_COIN purchases are deducted from the in-game coin
    /// balance.
    /// </summary>
    public const int T_RMB = 0;
    public const int T_COIN = 1;
    public const int T_CAR = 2;
    public const int T_N2O = 3;
    public const int T_PNT = 4;
    public const int T_URD = 5;
    public const int T_CPT = 6;
    public const int T_TKT = 7;
    public const int T_GIFT = 8;
    public const int T_GBC = 9;
    /// <summary>
    /// One past the highest code and equal to the table's length of 10. Entries are in code order,
    /// so datas[T_N2O] is the nitro entry.
    /// </summary>
    public const int _ID_MAX = 10;
    //                                ID                    NameID     DescID
    public static readonly TypeInfo[] datas = { 
         new TypeInfo(T_RMB,         41001 ,   436),
         new TypeInfo(T_COIN,        41002 ,   437), 
         new TypeInfo(T_CAR,         41003 ,   438), 
         new TypeInfo(T_N2O,         41004 ,   439), 
         new TypeInfo(T_PNT,         41005 ,   440), 
         new TypeInfo(T_URD,         41006 ,   441), 
         new TypeInfo(T_CPT,         41007 ,   442), 
         new TypeInfo(T_TKT,         41008 ,   443), 
         new TypeInfo(T_GIFT,        41009 ,   444), 
         new TypeInfo(T_GBC,         41010 ,   445),
    };
}
