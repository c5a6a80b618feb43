public class AIInfoData
{
	/// <summary>One row a level, ids 0 to 62, every entry of a row of that level.</summary>
	public static readonly AIInfo[][] datas = Build();

	/// <summary>
	/// A ranking race (and an exam) has five rivals, a hunt three, a timing race one to beat; they
	/// drive the cars of the level's chapter and grow faster with it.
	/// </summary>
	private static AIInfo[][] Build()
	{
		AIInfo[][] rows = new AIInfo[LevelInfoData.LEVEL_COUNT][];
		for (int level = 0; level < rows.Length; level++)
		{
			int chapter = LevelInfoData.datas[level].ChapterId;
			int raceType = LevelInfoData.datas[level].RaceType.Id;
			int count = raceType == (int)Constant.RacerType.Timing ? 1 : raceType == (int)Constant.RacerType.Hunter ? 3 : 5;
			rows[level] = new AIInfo[count];
			for (int i = 0; i < count; i++)
			{
				int id = level * 5 + i;
				int carId = (chapter + i) % CarInfoData.datas.Length;
				rows[level][i] = new AIInfoMatch(id, 60001 + id, level, chapter + 1, carId, 0,
					i % 2, 10, 0, 1 + chapter / 3, "normal", 1, i % 2, 0, 180 + 10 * chapter, 20 + chapter);
			}
		}
		return rows;
	}
}
