/*
 * Holds what a pack contains (units, runes, gear and a tome count) plus whether it can be bought
 * again; each setter replaces the value and calls Change(), but editing a returned list in place
 * does not.
 */
using System.Collections.Generic;

public class PackContentsDO : DomainObject
{
	int _TomeCount;
	bool _CanPurchaseAgain;

	List<UnitDO> _Units = new List<UnitDO>();
	List<RuneDO> _Runes = new List<RuneDO>();
	List<GearDO> _Gear = new List<GearDO>();

	public PackContentsDO() {}

	public List<UnitDO> Units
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

	public List<RuneDO> Runes
	{
		get
		{
			return _Runes;
		}
		set
		{
			_Runes = value;
			Change();
		}
	}

	public List<GearDO> Gear
	{
		get
		{
			return _Gear;
		}
		set
		{
			_Gear = value;
			Change();
		}
	}

	public int TomeCount
	{
		get
		{
			return _TomeCount;
		}
		set
		{
			_TomeCount = value;
			Change();
		}
	}

	public bool CanPurchaseAgain
	{
		get
		{
			return _CanPurchaseAgain;
		}
		set
		{
			_CanPurchaseAgain = value;
			Change();
		}
	}
}
