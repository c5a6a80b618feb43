using UnityEngine;

/// <summary>
/// A car class; its name also names the class icon ("Icon" + name).
/// </summary>
public class ClassTypeInfo
{
	private string mClassTypeName;

	public ClassTypeInfo(string classTypeName)
	{
		this.mClassTypeName = classTypeName;
	}

	public string ClassTypeName
	{
		get { return mClassTypeName; }
	}
}

public class ClassTypeInfoData
{
	public static readonly ClassTypeInfo[] datas = new ClassTypeInfo[] {
		new ClassTypeInfo("D"),
		new ClassTypeInfo("C"),
		new ClassTypeInfo("B"),
		new ClassTypeInfo("A"),
		new ClassTypeInfo("S"),
	};
}
