using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Type 0 selects the unit icon; any other value falls through to the rune icon, with id read as a
/// rarity.
/// </summary>
public class RewardPreviewInfo
{
	public int type;
	public int id;

	public string GetIcon()
	{
		switch (type)
		{
			case 0: return RarityUtils.ToUnitIcon((RarityEnum)id);
			default:
				return RarityUtils.ToRuneIcon((RarityEnum)id);
		}

	}
}

public class RewardRevealDynamicCurrencyTypes {
    public List<string> icons = new List<string>();
	public List<string> amounts = new List<string>();
    public List<Color> iconTints = new List<Color>();
    public List<Color> amountTints = new List<Color>();
}

public class RewardReveals
{
    public int Coins;
    public int Gems;
    public int Revive_Potions;
	
    public RewardRevealDynamicCurrencyTypes Keys = new RewardRevealDynamicCurrencyTypes();
    public RewardRevealDynamicCurrencyTypes Vouchers = new RewardRevealDynamicCurrencyTypes();

    public List<RewardReveal> Rewards = new List<RewardReveal>();
}

// this classified will be sorted, that's why implement IComparable interface
public class RewardReveal : ILoggable, IComparable<RewardReveal>
{
	// reveal fanfare of this reveal
	public Fanfare RevealFanfare { get; private set; }
	
	// if true, this reveal has a unit
	public bool IsUnit { get { return UnitDef != null; } }
	
	// if true, this reveal has a rune
	public bool IsRune { get { return RuneDef != null; } }

	// if true, this reveal has a gear
	public bool IsGear { get { return GearDef != null; } }
	
	// true if it's unit and its fanfare is not normal
	private bool ShowsUnitStatCardWhenRevealed {
		// Normal fanfare never shows a stat card; NewlyOwned or Chaser does.
		get { return this.IsUnit && !this.RevealFanfare.Equals( Fanfare.Normal ); }
	}
	
	// unit's id if needed, otherwise null
	public int? UnitStatCardDefinitionID {
		get { return this.ShowsUnitStatCardWhenRevealed ? this.UnitDef.Id : (int?)null; }
	}
	
	// true if it's rune and newly owned
	private bool ShowsRuneStatCardWhenRevealed {
		get { return this.IsRune && !this.RevealFanfare.Equals( Fanfare.Normal ); }
	}
	
	// rune's id if needed, otherwise null
	public string RuneStatCardDefinitionID {
		get { return this.ShowsRuneStatCardWhenRevealed ? this.RuneDef.Id: null; }
	}

	// true if it's gear and newly owned
	private bool ShowsGearStatCardWhenRevealed {
		get { return this.IsGear && !this.RevealFanfare.Equals( Fanfare.Normal ); }
	}
	
	// gear's id if needed, otherwise null
	public string GearStatCardDefinitionId {
		get { return this.ShowsGearStatCardWhenRevealed ? this.GearDef.Id: null; }
	}

	public UnitDefinitionDO UnitDef;

	public RuneDefinitionDO RuneDef;

	public GearDefinitionDO GearDef;

	/// <summary>
	/// Rarity of the reward, define reward order in reveal anim
	/// </summary>
	public RarityEnum Rarity {
		get {
			// Checks run unit, then rune, then gear; the constructors set only one definition so
			// at most one branch applies.
			if( IsUnit ) {
				return (RarityEnum)UnitDef.Rarity;
			} else if ( IsRune ) {
				return (RarityEnum)RuneDef.Rarity;
			} else if ( IsGear )  {
				return GearDef.Rarity;
			}
			
			this.LogError( "Attempted to get Rarity from a reward that is not a Unit or Rune" );
			
			// Returns Common when no definition is set, so sorting still works after logging the
			// error.
			return RarityEnum.Common;
		}
	}

	/// <summary>
	/// The icon to show while the card is facing down.  This is a rarity icon.
	/// </summary>
	public string HiddenIcon {
		get { 
			if( IsUnit ) {
				return RarityUtils.GetUnitIconFromRarityEnum( this.Rarity );
			} else if ( IsRune ) {
				return RarityUtils.GetRuneIconFromRarityEnum( this.Rarity );
			} else if ( IsGear )  {
				return RarityUtils.GetGearIconFromRarityEnum( this.Rarity );
			}
			
			this.LogError( "Attempted to get Hidden Icon Name from a reward that is not a Unit or Rune" );
			
			return string.Empty; 
		}
	}

	/// <summary>
	/// The icon to show while the card is facing up.
	/// For a unit, this is the ally card image.
	/// For a rune, this is the icon.
	/// </summary>
	public string RevealIcon {
		get {
			if( IsUnit ) {
				return this.UnitDef.ThumbImage;
			} else if ( IsRune ) {
				return this.RuneDef.Icon;
			} else if ( IsGear )  {
				return this.GearDef.Icon;
			}
			
			this.LogError( "Attempted to get Revealed Icon Name from a reward that is not a Unit, Rune or Gear" );
			
			return string.Empty;
		}
	}

	/// <summary>
	/// The frame to show while the card is facing up.  This a rarity background.
	/// </summary>
	public string FrameIcon {
		get { 
			if( IsUnit ) {
				return this.UnitDef.FrameImage;
			} else if ( IsRune ) {
				return string.Empty; // Runes have no frame.
			} else if ( IsGear )  {
				return RarityUtils.GetGearRarityFrame( this.GearDef.Rarity );
			}
			
			return string.Empty;
		}
	}

	public enum Fanfare {
		Normal,
		NewlyOwned,
		Chaser
	}

	public RewardReveal( UnitDefinitionDO unitDef, bool isChaser )
	{
		this.UnitDef = unitDef;
		this.RuneDef = null;
		this.GearDef = null;

		// Chaser overrides the unit's NewlyOwned flag.
		if( isChaser )
			RevealFanfare = Fanfare.Chaser;
		else
			RevealFanfare = unitDef.NewlyOwned ? Fanfare.NewlyOwned : Fanfare.Normal;
	}
	
	public RewardReveal( RuneDefinitionDO runeDef )
	{
		this.UnitDef = null;
		this.RuneDef = runeDef;
		this.GearDef = null;
		
		RevealFanfare = runeDef.NewlyOwned ? Fanfare.NewlyOwned : Fanfare.Normal;
	}
	
	public RewardReveal( GearDefinitionDO gearDef, bool isNew)
	{
		this.UnitDef = null;
		this.RuneDef = null;
		this.GearDef = gearDef;
		
		RevealFanfare = isNew ? Fanfare.NewlyOwned : Fanfare.Normal;
	}

	/// <summary>
	/// Sort order: rarity ascending, then at equal rarity gear before runes before units, then
	/// fanfare in enum order Normal, NewlyOwned, Chaser, then reveal icon name. Example: two Epic
	/// rewards, a new rune and an old unit, put the rune first.
	/// </summary>
	public int CompareTo( RewardReveal other )
	{
		// 1. first order by rarity, in Ascending. the common cards are all listed in the first.
		if (this.Rarity != other.Rarity)
		{
			return this.Rarity.CompareTo(other.Rarity);
		}
		
		// 2. with same rarity, order by ownership, Runes and Gear before Units with the same rarity.
		if (this.IsUnit) {
			// e.g. both are Epic card, unit is larger so that rune or gear can be listed in the first
			if (other.IsRune || other.IsGear)
			{
				return 1;
			}
		}

		// Only the rune-gear pair is ordered here; two rewards of the same kind fall through to
		// fanfare.
		if (this.IsRune && other.IsGear)
		{
			return 1;
		}

		if (this.IsGear && other.IsRune)
		{
			return -1;
		}

		if (this.IsRune && other.IsUnit)
		{
			return -1;
		}

		if (this.IsGear && other.IsUnit)
		{
			return -1;
		}

		// 3. with same rarity and ownership(still Unit or Rune), order by NEW Status. 
		// new rewards come after the others, the Chaser last.
		Fanfare thisFanfare = this.RevealFanfare;
		Fanfare otherFanfare = other.RevealFanfare;
		if (thisFanfare != otherFanfare) {
			return thisFanfare.CompareTo(otherFanfare);
		}

		// 4. all conditions are considered, order by icon alphabetical order.
		return this.RevealIcon.CompareTo(other.RevealIcon);
	}
}
