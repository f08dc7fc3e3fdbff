using UnityEngine;

public enum UnlockType
{
	/// <summary>
	/// UT_Begin = 0 is the default value and marks no unlock.
	/// </summary>
	UT_Begin = 0, 
	UT_Military = 1, // 兵种	
	UT_Item = 2, // 道具
}
