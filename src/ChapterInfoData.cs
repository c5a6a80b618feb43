/// <summary>
/// Static table of the ten chapters, each built with its shop entry and rank id. Indices match ids,
/// so other code reaches a chapter as datas[id]. Entries 0 to 8 are normal chapters with ranks
/// CPT_1 to CPT_9; entry 9 is the exam chapter, whose rank id reuses CPT_1 rather than CPT_EXAM.
/// </summary>
public class ChapterInfoData {
	
	public static readonly ChapterInfo[] datas = new ChapterInfo[] {
		new ChapterInfo(0, 10001, 346, 356, CPT_TYPE_NORMAL, 53, CPT_1), 
		new ChapterInfo(1, 10002, 347, 357, CPT_TYPE_NORMAL, 54, CPT_2), 
		new ChapterInfo(2, 10003, 348, 358, CPT_TYPE_NORMAL, 55, CPT_3), 
		new ChapterInfo(3, 10004, 349, 359, CPT_TYPE_NORMAL, 56, CPT_4), 
		new ChapterInfo(4, 10005, 350, 360, CPT_TYPE_NORMAL, 57, CPT_5), 
		new ChapterInfo(5, 10006, 351, 361, CPT_TYPE_NORMAL, 58, CPT_6), 
		new ChapterInfo(6, 10007, 352, 362, CPT_TYPE_NORMAL, 59, CPT_7), 
		new ChapterInfo(7, 10008, 353, 363, CPT_TYPE_NORMAL, 60, CPT_8), 
		new ChapterInfo(8, 10009, 354, 364, CPT_TYPE_NORMAL, 61, CPT_9), 
		new ChapterInfo(9, 10010, 355, 365, CPT_TYPE_EXAM, 62, CPT_1)
	};
	
	public const int CPT_TYPE_NORMAL = 0;
	public const int CPT_TYPE_EXAM = 1;
	
	public const int CPT_1 = 0;
	public const int CPT_2 = 1;
	public const int CPT_3 = 2;
	
	public const int CPT_4 = 3;
	public const int CPT_5 = 4;
	public const int CPT_6 = 5;
	
	public const int CPT_7 = 6;
	public const int CPT_8 = 7;
	public const int CPT_9 = 8;
	
	public const int CPT_EXAM = 9;

	public const int _ID_MAX = 10;
}
