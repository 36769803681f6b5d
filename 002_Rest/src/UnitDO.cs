/*
 * Models one owned unit: its progress, combat stats, gear slots and fortify state, tied to a unit
 * definition looked up from the domain by id. Setting UnitDefinitionId fills in the definition.
 * XpStart, XpEnd, IsMaxLevel and the lazily built FortifyTable read that definition, so the id
 * must be set before any of them is used. Copy, which the copy constructor calls, moves another
 * unit's values through the property setters.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UnitDO : DomainObject, ILoggable
{
	/// <summary>
	/// Built on first read of FortifyTable from the current definition, and not rebuilt if the
	/// definition changes later.
	/// </summary>
	private FortifyTableDO 				_FortifyTable = null;
	private string						_UUID;
	private int							_Xp 				= 0;
	private int							_Level				= 0;

	private int							_Power				= 0;
	private int							_Health				= 0;
	private bool						_IsBoss				= false;

	private int 						unitDefinitionId	= 0;
	/// <summary>
	/// Kept in step by the UnitDefinitionId setter; UnitDef can also replace the definition
	/// directly without changing the id.
	/// </summary>
	private UnitDefinitionDO 			unitDefinition 		= null;
	private long 						createdTimeUtc 		= 0L;

	private int							_ConsumeXP			= 0;
	private int							_ConsumeLevel		= 0;
	private int							_CritChance			= 0;

	private bool						_LocallyCreated		= false;

	private List<GearDO> 				_GearSlots 			= new List<GearDO>();

	public UnitDO()
	{
	}

	public UnitDO(UnitDO unit)
	{
		Copy(unit);
	}

	public override string ToString ()
	{
		return string.Format ("[UnitDO: FortifySlotsUnlocked={0}, UUID={1}, Xp={2}, XpStart={3}, XpEnd={4}, Level={5}, Power={6}, Health={7}, IsBoss={8}, UnitDefinitionId={9}, CreatedTimeUtc={10}, ConsumeXP={11}, ConsumeLevel={12}, CritChance={13}, LocallyCreated={14}]", FortifyTable.NumberOfSlotsUnlocked, UUID, Xp, XpStart, XpEnd, Level, Power, Health, IsBoss, UnitDefinitionId, CreatedTimeUtc, ConsumeXP, ConsumeLevel, CritChance, LocallyCreated);
	}

	public FortifyTableDO FortifyTable
	{
		get
		{
			if(_FortifyTable == null){
				_FortifyTable = UnitDef.FortifyDefinitionTable.CreateTable(UnitDef);
			}

			return _FortifyTable;
		}
	}

	public string UUID
    {
        get
        {
            return _UUID;
        }
        set
        {
            _UUID = value;
            Change();
        }
    }
    
	public int Xp
	{
		get
		{
			return _Xp;
		}
		set
		{
			_Xp = value;
			Change();
		}
	}
	
	public int XpStart
	{
		get
		{
			// XP threshold of the current level from the definition's level table; XpEnd gives the
			// next level's threshold, so progress within a level runs from XpStart to XpEnd.
			return unitDefinition.LevelTable.GetXpForLevel(Level);
		}
	}
	
	public int XpEnd
	{
		get
		{
			return unitDefinition.LevelTable.GetXpForLevel(Level+1);
		}
	}
	
	public bool IsMaxLevel()
	{
		// Exact equality with the definition's MaxLevel.
		return Level == unitDefinition.MaxLevel;
	}
	
	public int Level
	{
		get
		{
			return _Level;
		}
		set
		{
			_Level = value;
			Change();
		}
	}

	public int Power
	{
		get
		{
			return _Power;
		}
		set
		{
			_Power = value;
			Change();
		}
	}

	public int Health
	{
		get
		{
			return _Health;
		}
		set
		{
			_Health = value;
			Change();
		}
	}

	public bool IsBoss
	{
		get
		{
			return _IsBoss;
		}
		set
		{
			_IsBoss = value;
			Change();
		}
	}

	public int UnitDefinitionId {
		get {
			return unitDefinitionId;
		}
		set {
			unitDefinitionId = value;
			(_domain ?? Injector.Instance.Get<Domain>()).UnitDefinitions.UnitDefinitions.TryGetValue (unitDefinitionId, out unitDefinition);
			// A missing id leaves the definition null, as TryGetValue does on a miss, and only
			// logs a warning; this setter also never calls Change().
			if (unitDefinition == null) {
				InvalidUnitDefinitionId ();
			}
		}
	}

	public UnitDefinitionDO UnitDef {
		get {
			return unitDefinition;
		}
		set {
			unitDefinition = value;
		}
	}

	public long CreatedTimeUtc {
		get {
			return createdTimeUtc;
		}
		set {
			createdTimeUtc = value;
			Change ();
		}
	}

	public int ConsumeXP
	{
		get
		{
			return _ConsumeXP;
		}
		set
		{
			_ConsumeXP = value;
			Change();
		}
	}
	
	public int ConsumeLevel
	{
		get
		{
			return _ConsumeLevel;
		}
		set
		{
			_ConsumeLevel = value;
			Change();
		}
	}

	public int CritChance
	{
		get
		{
			return _CritChance;
		}
		set
		{
			_CritChance = value;
			Change();
		}
	}
	
	/// <summary>
	/// Unlike most properties here, LocallyCreated and GearSlots store their values without calling
	/// Change().
	/// </summary>
	public bool LocallyCreated
	{
		get
		{
			return _LocallyCreated;
		}
		set
		{
			_LocallyCreated = value;
		}
	}
	
	public List<GearDO> GearSlots
	{
		get
		{
			return _GearSlots;
		}
		set
		{
			_GearSlots = value;
		}
	}
	
	public bool HasGearEquipped
	{
		get
		{
			foreach(GearDO gear in _GearSlots)
			{
				// Null slots and slots with an empty definition id count as empty.
				if(gear != null && !String.IsNullOrEmpty(gear.DefinitionId))
					return true;
			}
			
			return false;
		}
	}
	
	public bool HasGearInSlot(int slotIndex)
	{
		// Indexes at or past the end of the list report no gear.
		if(slotIndex >= _GearSlots.Count)
			return false;
		
		return(!String.IsNullOrEmpty(_GearSlots[slotIndex].DefinitionId));
	}

	public void Copy(UnitDO unit)
	{
		UUID = unit.UUID;
		Xp = unit.Xp;
		Level = unit.Level;
		// Zero or negative power and health fall back to the source definition's base values, e.g.
		// a source Power of 0 with BasePower 50 copies as 50.
		Power = (unit.Power <= 0)? unit.UnitDef.BasePower : unit.Power;
		Health = (unit.Health <= 0)? unit.UnitDef.BaseHealth : unit.Health;
		IsBoss = unit.IsBoss;
		// Setting the id here resolves the definition, which the FortifyTable read below needs
		// when it first builds the table.
		UnitDefinitionId = unit.UnitDefinitionId;
		CreatedTimeUtc = unit.CreatedTimeUtc;
		ConsumeXP = unit.ConsumeXP;
		ConsumeLevel = unit.ConsumeLevel;
		CritChance = unit.CritChance;
		FortifyTable.SetNumberOfSlotsUnlocked (unit.FortifyTable.NumberOfSlotsUnlocked);
		// The list reference is shared with the source unit, so later slot edits on either unit
		// affect both.
		GearSlots = unit.GearSlots;
	}

	private void InvalidUnitDefinitionId()
	{
		Log.Warning ("Unit definition ID " + UnitDefinitionId + " not found for unit " + UUID);
	}
}
