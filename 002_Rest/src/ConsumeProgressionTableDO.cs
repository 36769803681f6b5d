using System.Collections.Generic;

/// <summary>
/// What consuming units unlocks for a unit at each consume level, and the highest critical chance
/// consuming can give it.
/// </summary>
public class ConsumeProgressionTableDO : DomainObject
{
	private readonly Dictionary<int, ConsumeUnlockType> _unlocksByLevel = new Dictionary<int, ConsumeUnlockType>();
	private int _maxCriticalChance;

	/// <summary>
	/// The unlock of the given level (levels count from 1); NONE past the end of the table.
	/// </summary>
	public ConsumeUnlockType getNextUnlockType(int level)
	{
		ConsumeUnlockType unlockType;
		return _unlocksByLevel.TryGetValue(level, out unlockType) ? unlockType : ConsumeUnlockType.NONE;
	}

	public int GetMaxCriticalChance()
	{
		return _maxCriticalChance;
	}
}
