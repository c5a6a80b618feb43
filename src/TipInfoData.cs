/// <summary>
/// Static shared table of TipInfo entries; as written it holds none.
/// </summary>
public class TipInfoData
{
    public static readonly TipInfo[] datas = new TipInfo[]
    {

    };
}
