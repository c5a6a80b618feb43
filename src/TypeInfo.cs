using UnityEngine;

/// <summary>
/// A kind of currency or goods, as TypeInfoData lists them.
/// </summary>
public class TypeInfo
{
	private int mId;
	private int mNameId;
	private int mDescId;

	public TypeInfo(int id, int nameId, int descId)
	{
		this.mId = id;
		this.mNameId = nameId;
		this.mDescId = descId;
	}
}
