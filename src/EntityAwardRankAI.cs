using System.Collections.Generic;

/// <summary>
/// The rivals of a contest.
/// </summary>
public class EntityAwardRankAI
{
	public List<EntityAwardRankAIInfo> aiList;
}
