using UnityEngine;

/// <summary>
/// The game's strings by id, from the strings table (i18nData).
/// </summary>
public class i18n
{
	public const int LANG_59 = 59;
	public const int LANG_61 = 61;
	public const int LANG_64 = 64;
	public const int LANG_234 = 234;
	public const int LANG_251 = 251;
	public const int LANG_286 = 286;

	/// <summary>An id missing from the table shows as "#id".</summary>
	public static string GetString(int id)
	{
		string text;
		return i18nData.datas.TryGetValue(id, out text) ? text : "#" + id;
	}
}
