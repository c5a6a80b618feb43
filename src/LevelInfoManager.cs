/*
 * Looks up levels and chapters in the static tables, holds the level chosen for the next race, and
 * keeps each exam's ticket flag in PlayerPrefs, per level id.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelInfoManager
{
	private const string EXAM_BUYED_TAG = "ExamBuyed";

	/// <summary>
	/// -1 means no level is chosen; GetSelectedLevelInfo then gives null.
	/// </summary>
	private static int selectedLevelId = -1;

	public static List<LevelInfo> GetLevelInfosByChapterId(int chapterId)
	{
		List<LevelInfo> list = new List<LevelInfo>();
		// The list keeps the table's order, so a chapter's levels come in id order; an unknown
		// chapter gives an empty list.
		foreach (LevelInfo info in LevelInfoData.datas)
		{
			if (info.ChapterId == chapterId)
				list.Add(info);
		}
		return list;
	}

	public static ChapterInfo GetChapterInfoById(int id)
	{
		return ChapterInfoData.datas[id];
	}

	public static ChapterInfo GetExamChapter()
	{
		return ChapterInfoData.datas[ChapterInfoData.CPT_EXAM];
	}

	/// <summary>The level the next race is run on; null until one is chosen.</summary>
	public static LevelInfo GetSelectedLevelInfo()
	{
		return selectedLevelId < 0 ? null : LevelInfoData.datas[selectedLevelId];
	}

	public static void SetSelectedLevelInfo(int levelId)
	{
		selectedLevelId = levelId;
	}

	/// <summary>A ticket bought is good for one race.</summary>
	public static bool IsExamBuyed(int levelId)
	{
		return PlayerPrefs.GetInt(EXAM_BUYED_TAG + levelId, 0) == 1;
	}

	public static void BuyExam(int levelId)
	{
		PlayerPrefs.SetInt(EXAM_BUYED_TAG + levelId, 1);
	}

	public static void UseExam(int levelId)
	{
		PlayerPrefs.SetInt(EXAM_BUYED_TAG + levelId, 0);
	}
}
