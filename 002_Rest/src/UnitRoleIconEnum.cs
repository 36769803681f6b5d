using UnityEngine;

public enum UnitRoleIconEnum
{
	/// <summary>
	/// The value 3 is not a single bit, so these values are not usable as bitwise flags.
	/// </summary>
	Ico_Role_TargetSingle 	= 1,		// 1 unit start at 1 add values (1 << 1, etc.) if we're using them as bitwise values
	Ico_Role_TargetColumn	= 2,
	Ico_Role_TargetAll 		= 3
}
