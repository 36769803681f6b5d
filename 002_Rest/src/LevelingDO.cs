/*
 * Holds a player's XP, level, maximum energy and maximum stamina as before-and-after pairs from
 * one leveling result, plus a per-unit list of leveling records. The setters call Change() after
 * storing a value. AnyUnitsLevelingUp reads only the unit list.
 */
using System.Collections.Generic;

public class LevelingDO : DomainObject
{
	private int _PlayerXpPre;

	private int _PlayerXpPost;

	private int _PlayerLevelPre;

	private int _PlayerLevelPost;

	private int _PlayerEnergyMaxPre;

	private int _PlayerStaminaMaxPre;

	/// <summary>
	/// Starts as an empty list, so AnyUnitsLevelingUp returns false until units are added.
	/// Assigning null through Units would make that method throw.
	/// </summary>
	private List<UnitLevelingDO> _Units = new List<UnitLevelingDO>();

	public LevelingDO()
	{
	}

	public List<UnitLevelingDO> Units
	{
		get
		{
			return _Units;
		}
		set
		{
			_Units = value;
			Change();
		}
	}

	public int PlayerXpPre
	{
		get
		{
			return _PlayerXpPre;
		}
		set
		{
			_PlayerXpPre = value;
			Change();
		}
	}

	public int PlayerXpPost
	{
		get
		{
			return _PlayerXpPost;
		}
		set
		{
			_PlayerXpPost = value;
			Change();
		}
	}

	public int PlayerLevelPre
	{
		get
		{
			return _PlayerLevelPre;
		}
		set
		{
			_PlayerLevelPre = value;
			Change();
		}
	}

	public int PlayerLevelPost
	{
		get
		{
			return _PlayerLevelPost;
		}
		set
		{
			_PlayerLevelPost = value;
			Change();
		}
	}

	public int PlayerEnergyMaxPre
	{
		get
		{
			return _PlayerEnergyMaxPre;
		}
		set
		{
			_PlayerEnergyMaxPre = value;
			Change();
		}
	}

	public int PlayerStaminaMaxPre
	{
		get
		{
			return _PlayerStaminaMaxPre;
		}
		set
		{
			_PlayerStaminaMaxPre = value;
			Change();
		}
	}

	/// <summary>
	/// Returns true as soon as any unit's post level differs from its pre level. For example, pre 4
	/// and post 5 returns true. An empty list, or one where every level matches, returns false.
	/// </summary>
	public bool AnyUnitsLevelingUp()
	{
		using (List<UnitLevelingDO>.Enumerator enumerator = _Units.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				UnitLevelingDO unitLeveling = enumerator.Current;
				if (unitLeveling.post.level != unitLeveling.pre.level)
				{
					return true;
				}
			}
		}
		return false;
	}
}
