using UnityEngine;

public enum UnitRoleEnum
{
	One     = 1,		// 1 unit start at 1 add values (1 << 1, etc.) if we're using them as bitwise values
	RowColumn	= 2,
	/// <summary>
	/// All is 3, which equals One | RowColumn, so it also works as a flag combination.
	/// </summary>
	All	    = 1 + 2

}
