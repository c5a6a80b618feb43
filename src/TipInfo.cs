/*
 * Wraps one tip id, set at construction and changeable through TipId.
 */
using UnityEngine;

public class TipInfo
{
	private int tipId;

    public TipInfo(int tipId)
	{
		this.tipId = tipId;
	}

	public int TipId
	{
		get { return tipId; }
		set { tipId = value; }
	}
}
