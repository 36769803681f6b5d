/// <summary>
/// Status codes pair each ailment (odd) with its removal (next even).
/// </summary>
public enum StatusAilments
{
	POISONED = 1,
	UNPOISONED = 2,
	STUNNED = 3,
	UNSTUNNED = 4,
	BURNING = 5,
	UNBURNING = 6,
}
