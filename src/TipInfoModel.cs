/*
 * GetRandomTip returns an empty string without reading TipInfoData.
 */
using UnityEngine;

public class TipInfoModel
{
    public static string GetRandomTip()
    {
        return string.Empty;
    }
}
