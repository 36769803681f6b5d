/*
 * Names two rune slots, SlotOne as 0 and SlotTwo as 1.
 */
using UnityEngine;

public enum RuneSlot
{
	SlotOne = 0,
	SlotTwo = 1,
};
