using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The championship's contests from the server, and the one on the current page.
/// </summary>
public class AwardRankManager
{
	private static readonly AwardRankManager instance = new AwardRankManager();

	private List<EntityAwardRank> entities = new List<EntityAwardRank>();

	public static AwardRankManager Instance
	{
		get { return instance; }
	}

	public void Refresh()
	{
		entities = OnlineController.Instance.QueryAwardRanks();
		CurrentItem = Mathf.Clamp(CurrentItem, 0, entities.Count - 1);
	}

	public int Count
	{
		get { return entities.Count; }
	}

	public int CurrentItem { get; set; }

	public EntityAwardRank GetEntityAwardRank(int index)
	{
		return entities[index];
	}

	public static EntityAwardRank CurrentEntity
	{
		get { return instance.entities[instance.CurrentItem]; }
	}

	public static EntityAwardRankAI CurrentAIInfo
	{
		get { return CurrentEntity.ai; }
	}

	/// <summary>Sends the player's time of the current contest.</summary>
	public void SendResult(float time)
	{
		OnlineController.Instance.SendAwardRankResult(CurrentEntity.id, time);
	}
}
