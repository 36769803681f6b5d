/*
 * Holds the rewards tied to a banner count in an event: currency, units, runes, gear, rarity
 * previews, XP and trophies. Every setter calls Change after storing the new value. ToString
 * writes a one-line summary. GetListOfKeys and GetListOfVouchers pick out the currency rewards
 * whose type is not an ordinary currency but a key or a pack voucher known to the injected Domain.
 */
using System;
using System.Collections.Generic;
using System.Text;


public class GameEventAwardDO : DomainObject
{
	int _Banners = 0;
	List<CurrencyRewardDO> _Awards = new List<CurrencyRewardDO>();
	List<UnitDO> _UnitAwards = new List<UnitDO>();
	List<RuneDO> _RuneAwards = new List<RuneDO>();
	List<GearDO> _GearAwards = new List<GearDO>();
    List<int> _unitRarityPreviews = new List<int>();
    List<int> _runeRarityPreviews = new List<int>();
    List<int> _gearRarityPreviews = new List<int>();
	int _XpGain;
	int _TrophyGain;

	public GameEventAwardDO()
	{
	}
	
	public int Banners
	{
		get 
		{
			return _Banners;
		}
		set
		{ 
			this._Banners = value;
			this.Change();
        }
    }

    /// <summary>
    /// The getters return the live lists, so adding to them in place does not call Change; only
    /// assigning a new list does.
    /// </summary>
    public List<CurrencyRewardDO> Awards
    {
        get 
        {
            return _Awards; 
        }
        set
        {
			this._Awards = value;
			this.Change();
        }            
    }

	public List<UnitDO> UnitAwards
	{
		get 
		{
			return _UnitAwards; 
		}
		set
		{
			this._UnitAwards = value;
			this.Change();
		}            
	}
	
	public List<RuneDO> RuneAwards
	{
		get 
		{
			return _RuneAwards; 
		}
		set
		{
			this._RuneAwards = value;
			this.Change();
		}            
	}
	
	public List<GearDO> GearAwards
	{
		get 
		{
			return _GearAwards; 
		}
		set
		{
			this._GearAwards = value;
			this.Change();
		}            
	}

    public List<int> UnitRarityPreviews
    {
        get { return _unitRarityPreviews; }
        set
        {
            _unitRarityPreviews = value;
            Change();
        }
    }

    public List<int> RuneRarityPreviews
    {
        get { return _runeRarityPreviews; }
        set
        {
            _runeRarityPreviews = value;
            Change();
        }
    }

    public List<int> GearRarityPreviews
    {
        get { return _gearRarityPreviews; }
        set
        {
            _gearRarityPreviews = value;
            Change();
        }
    }

    public int XpGain
    {
		get 
		{
			return _XpGain;
		}
		set
		{
			this._XpGain = value;
			this.Change();
		}
	}

    public int TrophyGain
    {
		get 
		{
			return _TrophyGain;
		}
		set
		{
			this._TrophyGain = value;
			this.Change();
		}
	}



    /// <summary>
    /// Only banners, currency rewards, unit definition ids, rune definition ids, XP and trophies
    /// are written, and each listed item is followed by ", ", including the last one.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append("Awarded at ").Append(Banners).Append(", ")
                .Append(Awards.Count).Append(" Currency Rewards: ");
        foreach (var reward in Awards)
        {
            builder.Append(reward).Append(", ");
        }

        builder.Append(UnitAwards.Count).Append(" Unit Awards: ");
        foreach (var unit in UnitAwards)
        {
            builder.Append(unit.UnitDefinitionId).Append(", ");
        }

        builder.Append(RuneAwards.Count).Append(" Rune Awards: ");
        foreach (var rune in RuneAwards)
        {
            builder.Append(rune.DefinitionId).Append(", ");
        }

        builder.Append("XP Earned: ").Append(XpGain).Append(", Trophies Gained: ").Append(TrophyGain);
   
		return builder.ToString();
    }

    /// <summary>
    /// Returns (currency type, quantity) pairs for rewards whose type is not a CurrencyEnum member
    /// but does have a Nexus key definition. For example, a reward of type 500 with quantity 2
    /// gives (500, 2) only if 500 is not defined in CurrencyEnum and GetKeyDefinition(500) is not
    /// null.
    /// </summary>
    public List<KeyValuePair<int, int>> GetListOfKeys()
    {
        var result = new List<KeyValuePair<int, int>>();
        for (int i = 0; i < _Awards.Count; i++)
        {
            KeyValuePair<int, int> pair =
                new KeyValuePair<int, int>(_Awards[i].CurrencyType, _Awards[i].Quantity);
            // Ordinary currencies are skipped first, so only the leftover types are looked up.
            if (Enum.IsDefined(typeof(CurrencyEnum), pair.Key))
            {
                continue;
            }

            // The Domain is fetched from the injector again for every remaining reward.
            Domain domain = Injector.Instance.Get<Domain>();
            NexusKeyDefinitionDO defDo = domain.NexusKeyDefinitions.GetKeyDefinition(pair.Key);
            if (defDo == null)
            {
                continue;
            }

            result.Add(pair);            
        }
        return result;
    }

    /// <summary>
    /// Same filter as GetListOfKeys, but the lookup is against pack voucher definitions, so a type
    /// appears here only if GetVoucherDefinition finds it.
    /// </summary>
    public List<KeyValuePair<int, int>> GetListOfVouchers()
    {
        var result = new List<KeyValuePair<int, int>>();
        for (int i = 0; i < _Awards.Count; i++)
        {
            KeyValuePair<int, int> pair =
                new KeyValuePair<int, int>(_Awards[i].CurrencyType, _Awards[i].Quantity);
            if (Enum.IsDefined(typeof(CurrencyEnum), pair.Key))
            {
                continue;
            }

            Domain domain = Injector.Instance.Get<Domain>();
            PackVoucherDefinitionDO defDo = domain.PackVoucherDefinitions.GetVoucherDefinition(pair.Key);
            if (defDo == null)
            {
                continue;
            }

            result.Add(pair);
        }
        return result;
    }


}
