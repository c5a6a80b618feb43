/// <summary>
/// A rival of a contest; carId is the car's GID.
/// </summary>
public class EntityAwardRankAIInfo
{
	public string aiName;
	public int? skillPoint;
	public int? carId;
	public string aiIcon;
}
