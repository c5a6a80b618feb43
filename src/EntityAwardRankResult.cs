/// <summary>
/// A row of a contest's ranking: the place, the time, and after judging the award.
/// </summary>
public class EntityAwardRankResult
{
	public bool? isUser;
	public int? matchNo;
	public float? matchTime;
	public string award;
	public int awardCoin;
	public string userName;
}
