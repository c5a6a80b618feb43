public class LevelInfoData
{
	public const int LEVEL_COUNT = 63;
	public const int LEVELS_PER_CHAPTER = 6;

	/// <summary>Chapters 0 to 8 hold six levels each; the nine exams follow, in chapter 9.</summary>
	public const int FIRST_EXAM_ID = 54;

	private const int FIRST_TICKET_SHOP_ID = 63;

	// The race types of a chapter's six levels.
	private static readonly int[] RACE_TYPES = { 0, 1, 0, 2, 0, 1 };

	public static readonly LevelInfo[] datas = Build();

	/// <summary>
	/// Laps grow every three chapters, rewards with the chapter; a timing race's standards are its
	/// laps at 45 s a lap plus 5 s for each later track, then 10 % and 20 % slower. Exams pay no
	/// coins: passing one gives its medal.
	/// </summary>
	private static LevelInfo[] Build()
	{
		LevelInfo[] levels = new LevelInfo[LEVEL_COUNT];
		for (int id = 0; id < LEVEL_COUNT; id++)
		{
			bool exam = id >= FIRST_EXAM_ID;
			int chapter = exam ? ChapterInfoData.CPT_EXAM : id / LEVELS_PER_CHAPTER;
			int track = (id + id / LEVELS_PER_CHAPTER) % TrackInfoData.datas.Length;
			int laps = 2 + (exam ? (id - FIRST_EXAM_ID) / 3 : chapter / 3);
			int k = exam ? 0 : chapter + 1;
			float time = laps * (45f + 5f * track);
			levels[id] = new LevelInfo(id, 40001 + id, chapter, track, exam ? 0 : RACE_TYPES[id % LEVELS_PER_CHAPTER], laps, chapter % 2 == 1,
				exam ? FIRST_TICKET_SHOP_ID + id - FIRST_EXAM_ID : -1,
				100 * k, 50 * k, 500 * k, 300 * k,
				new int[] { 300 * k, 200 * k, 100 * k }, new int[] { 150 * k, 100 * k, 50 * k },
				new float[] { time, time * 1.1f, time * 1.2f });
		}
		return levels;
	}
}
