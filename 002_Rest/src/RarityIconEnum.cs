using UnityEngine;

public enum RarityIconEnum
{
	/// <summary>
	/// The icon values 1 to 5 line up with RARITY_COMMON to RARITY_LEGENDARY; there is no mythic
	/// icon.
	/// </summary>
	Undefined		= 0,
	Ico_Common		= 1,		// 1 unit start at 1 add values (1 << 1, etc.) if we're using them as bitwise values
	Ico_Uncommon 	= 2,
	Ico_Rare		= 3,
	Ico_Epic		= 4,
	Ico_Legendary 	= 5,

}
