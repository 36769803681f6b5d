/*
 * Describes one reward tier of a ranked game event: an inclusive rank range plus lists of
 * currency, unit, rune and gear rewards. Each setter stores its value and calls Change() so
 * observers of the domain object are notified. The count properties turn the reward lists into
 * per-image tallies, rebuilt on every read. A SetTop*Award call must come before
 * GetTopRewardAsset, because those methods fill the shared m_top fields it reads; each call clears
 * them first, so the latest call decides the result.
 */
using System.Collections.Generic;

public class GameEventRankAwardDO : DomainObject
{
    /// <summary>
    /// Grouping key for rewards shown with the same image pair; Equals and GetHashCode compare both
    /// strings by value, so two separately built keys with equal Thumb and Frame find the same
    /// dictionary entry.
    /// </summary>
    public class ThumbAndFrame
    {
        public string Thumb { get; set; }
        public string Frame { get; set; }

        public override bool Equals(object obj)
        {
            ThumbAndFrame other = obj as ThumbAndFrame;
            return other != null && Thumb == other.Thumb && Frame == other.Frame;
        }

        public override int GetHashCode()
        {
            // Multiplication binds tighter than XOR, so only the Frame hash is scaled by 31, which
            // usually makes swapped Thumb and Frame values hash differently; a null part
            // contributes 0, consistent with Equals treating two nulls as equal.
            return (Thumb == null ? 0 : Thumb.GetHashCode()) ^ (Frame == null ? 0 : Frame.GetHashCode()) * 31;
        }
    }

    // IDs
    private int _LowestRank;
    private int _HighestRank;

    // Properties
    public int LowestRank
    {
        get { return _LowestRank; }
        set
        {
            _LowestRank = value;
            Change();
        }
    }
    public int HighestRank
    {
        get { return _HighestRank; }
        set
        {
            _HighestRank = value;
            Change();
        }
    }

    // Original properties
    private List<CurrencyRewardDO> _Awards = new List<CurrencyRewardDO>();
    public List<CurrencyRewardDO> Awards
    {
        get { return _Awards; }
        set
        {
            _Awards = value;
            Change();
        }
    }

    private List<UnitDO> _UnitAwards = new List<UnitDO>();
    public List<UnitDO> UnitAwards
    {
        get { return _UnitAwards; }
        set
        {
            _UnitAwards = value;
            Change();
        }
    }
    /// <summary>
    /// Counts units per thumb/frame pair into a new dictionary on every read; e.g. three units
    /// whose definitions share the same thumb and frame images yield one entry with value 3.
    /// </summary>
    public IDictionary<ThumbAndFrame, int> UnitAwardCounts
    {
        get
        {
            IDictionary<ThumbAndFrame, int> dictionary = new Dictionary<ThumbAndFrame, int>();
            foreach (UnitDO unit in _UnitAwards)
            {
                ThumbAndFrame key = new ThumbAndFrame { Thumb = unit.UnitDef.ThumbImage, Frame = unit.UnitDef.FrameImage };
                if (dictionary.ContainsKey(key))
                {
                    dictionary[key]++;
                }
                else
                {
                    dictionary.Add(key, 1);
                }
            }

            return dictionary;
        }
    }

    private List<RuneDO> _RuneAwards = new List<RuneDO>();
    public List<RuneDO> RuneAwards
    {
        get { return _RuneAwards; }
        set
        {
            _RuneAwards = value;
            Change();
        }
    }
    /// <summary>
    /// Tallies runes by Icon alone, so runes that share an icon merge into one count.
    /// </summary>
    public IDictionary<string, int> RuneAwardCounts
    {
        get
        {
            IDictionary<string, int> dictionary = new Dictionary<string, int>();
            foreach (RuneDO rune in _RuneAwards)
            {
                string key = rune.Icon;
                if (dictionary.ContainsKey(key))
                {
                    dictionary[key]++;
                }
                else
                {
                    dictionary.Add(key, 1);
                }
            }

            return dictionary;
        }
    }

    private List<GearDO> _GearAwards = new List<GearDO>();
    public List<GearDO> GearAwards
    {
        get { return _GearAwards; }
        set
        {
            _GearAwards = value;
            Change();
        }
    }
    /// <summary>
    /// The key pairs the gear icon with the frame derived from its rarity, so the same icon at two
    /// rarities produces two separate entries.
    /// </summary>
    public IDictionary<ThumbAndFrame, int> GearAwardCounts
    {
        get
        {
            IDictionary<ThumbAndFrame, int> dictionary = new Dictionary<ThumbAndFrame, int>();
            foreach (GearDO gear in _GearAwards)
            {
                ThumbAndFrame key = new ThumbAndFrame { Thumb = gear.Icon, Frame = RarityUtils.GetGearRarityFrame(gear.Rarity) };
                if (dictionary.ContainsKey(key))
                {
                    dictionary[key]++;
                }
                else
                {
                    dictionary.Add(key, 1);
                }
            }

            return dictionary;
        }
    }

    private string _TitleKey;
    public string TitleKey
    {
        get { return _TitleKey; }
        set
        {
            _TitleKey = value;
            Change();
        }
    }

    /// <summary>
    /// Shared result of the most recent SetTop*Award call; an empty or null icon means no top award
    /// was found.
    /// </summary>
    private string m_topAwardIcon;
    private string m_topAwardFrame;
    private int m_topAwardCount;

    /// <summary>
    /// Gets the sprite and quantity information of the top reward item.
    /// </summary>
    /// <param name="assetName">(OUT) The icon asset name.</param>
    /// <param name="count">(OUT) The quantity of the item awarded.</param>
    /// <param name="frameName">(OUT) The frame asset name.</param>
    public bool GetTopRewardAsset(out string assetName, out int count, out string frameName)
    {
        // Success depends only on the icon, so after SetTopRuneAward or SetTopCurrencyAward this
        // can return true with a null frameName.
        if (!string.IsNullOrEmpty(m_topAwardIcon))
        {
            assetName = m_topAwardIcon;
            count = m_topAwardCount;
            frameName = m_topAwardFrame;
            return true;
        }
        else
        {
            assetName = string.Empty;
            frameName = string.Empty;
            count = 0;
            return false;
        }
    }

    /// <summary>
    /// Determines whether a player's rank can get this rank award.
    /// </summary>
    /// <param name="playerRank">The player rank to check.</param>
    public bool IntersectsPlayersRank(int playerRank)
    {
        // The range is inclusive and HighestRank is the smaller number; e.g. HighestRank 1 and
        // LowestRank 10 accept ranks 1 through 10 and reject 11. If HighestRank exceeds
        // LowestRank, no rank matches.
        return HighestRank <= playerRank && playerRank <= LowestRank;
    }

    // Set the top units from a list of reward units.
    public void SetTopUnitAward(int id)
    {
        // Resetting first makes an unmatched id leave GetTopRewardAsset returning false instead of
        // exposing a previous result.
        m_topAwardCount = 0;
        m_topAwardIcon = null;
        m_topAwardFrame = null;

        // sum the quantities of all the rank awards with this defid
        foreach (UnitDO unit in _UnitAwards)
        {
            if (unit.UnitDefinitionId == id)
            {
                // The count is the number of matching list entries, each unit counting once; icon
                // and frame come from the last match.
                m_topAwardCount++;
                m_topAwardIcon = unit.UnitDef.ThumbImage;
                m_topAwardFrame = unit.UnitDef.FrameImage;
            }
        }
    }

    // Set the top items from a list of reward items.
    public void SetTopRuneAward(string id)
    {
        m_topAwardCount = 0;
        m_topAwardIcon = null;
        m_topAwardFrame = null;

        // Runes carry no frame, so m_topAwardFrame stays null after this method.
        foreach (RuneDO rune in _RuneAwards)
        {
            if (rune.DefinitionId == id)
            {
                m_topAwardCount++;
                m_topAwardIcon = rune.Icon;
            }
        }
    }

    public void SetTopGearAward(string id)
    {
        m_topAwardCount = 0;
        m_topAwardIcon = null;
        m_topAwardFrame = null;

        foreach (GearDO gear in _GearAwards)
        {
            if (gear.DefinitionId == id)
            {
                m_topAwardCount++;
                m_topAwardIcon = gear.Icon;
                // The frame comes from rarity, mirroring the keys built in GearAwardCounts.
                m_topAwardFrame = RarityUtils.GetGearRarityFrame(gear.Rarity);
            }
        }
    }

    // Set the top currencies from a list of rewards.
    public void SetTopCurrencyAward(int id)
    {
        m_topAwardCount = 0;
        m_topAwardIcon = null;
        m_topAwardFrame = null;

        // Unlike the unit, rune and gear versions, this takes the quantity of the first matching
        // entry and stops, so further entries with the same currency type are not added.
        foreach (var reward in Awards)
        {
            if (reward.CurrencyType == id)
            {
                // Load the sprite
                m_topAwardIcon = CurrencyEnumHelper.GetIconFromInventoryId(reward.CurrencyType, true);

                // Load the quantity
                m_topAwardCount = reward.Quantity;
                break;
            }
        }
    }
}
