/*
 * Describes one store listing: its display art and texts, the item type and quantity it gives, the
 * offers it can be bought with, and player bounds on level, map, node and spend, plus start, end
 * and reveal times. Most members are plain properties whose setters store the value and call
 * Change. The Offer property chooses which offer to present, preferring a pack voucher the player
 * holds, and Category also sets DisplayCategory. A few helpers build a localization key and report
 * whether level or map bounds are set.
 */
using System.Collections.Generic;
using System.Linq;

public class StoreItemDO : DomainObject {
    /// <summary>
    /// Values of ItemType: what the item gives. Currency items use their CurrencyEnum value.
    /// </summary>
    public enum ItemTypes {
        /// <summary>
        /// Takes the numeric value of CurrencyEnum.Gems, so a gem item's ItemType equals that
        /// currency's number.
        /// </summary>
        PremiumCurrency = CurrencyEnum.Gems,
        /// <summary>
        /// ItemType is kept as a plain int, so values outside this enum are stored without any
        /// check.
        /// </summary>
        SubscriptionBronze = 30,
        SubscriptionSilver = 31,
        SubscriptionGold = 32,
    }

    /// <summary>
    /// One line of a listing's feature list: an icon name paired with a localization key.
    /// </summary>
    public class BulletPoint {
        public string uiIcon;
        public string textKey;              //  localization key for text to user
        public BulletPoint(string icon, string text)
        {
            uiIcon = icon;
            textKey = text;
        }
    };

    private string _Id;
    private int _Order;
    private bool _Hidden;
    private int _PurchaseLimit;
    private int _MinRosterSpace;
    /// <summary>
    /// Starts at 1, unlike the other minimums, which start at 0.
    /// </summary>
    private int _MinGearSpace = 1;
    private int _ItemType;
    private int _Quantity;
    private string _UiHeaderBg;
    private string _UiMainBg;
    private string _UiIcon;
    private List<OfferDO> _Offers = new List<OfferDO>();
    /// <summary>
    /// Starts as an empty string while _DisplayCategory stays null until the Category setter first
    /// runs.
    /// </summary>
    private string _Category = string.Empty;
    private string _DisplayCategory;
    private bool _ShowBanner;
    private string _BannerLocKey;
    private bool _Featured;
    private string _FeaturedImage = string.Empty;
    private bool _HideUnaffordable;
    private List<BulletPoint> _bulletPoints = new List<BulletPoint>();
    private List<KeyValuePair<string, int>> _packCounters = new List<KeyValuePair<string, int>>();
    private int _MinPlayerLevel;
    private int _MaxPlayerLevel;
    private string _MinMapUnlocked;
    private string _MaxMapUnlocked;
    private int _MinNodeUnlocked;
    private int _MaxNodeUnlocked;
    private double _MinLTDSpend;
    private double _MaxLTDSpend;
    private long _revealedToUser;
    private long _startTime;
    private long _endTime;
    private string _LootBoxInfo;

    /// <summary>
    /// Like the other setters here, this calls Change even when the new value equals the old one.
    /// </summary>
    public string Id {
        get { return _Id; }
        set {
            _Id = value;
            Change();
        }
    }

    public int Order {
        get { return _Order; }
        set {
            _Order = value;
            Change();
        }
    }

    public bool Hidden {
        get { return _Hidden; }
        set {
            _Hidden = value;
            Change();
        }
    }

    public int PurchaseLimit {
        get { return _PurchaseLimit; }
        set {
            _PurchaseLimit = value;
            Change();
        }
    }

    public int MinRosterSpace {
        get { return _MinRosterSpace; }
        set {
            _MinRosterSpace = value;
            Change();
        }
    }

    public int ItemType {
        get { return _ItemType; }
        set {
            _ItemType = value;
            Change();
        }
    }

    public int Quantity {
        get { return _Quantity; }
        set {
            _Quantity = value;
            Change();
        }
    }

    public string UiHeaderBg {
        get { return _UiHeaderBg; }
        set {
            _UiHeaderBg = value;
            Change();
        }
    }

    public string UiMainBg {
        get { return _UiMainBg; }
        set {
            _UiMainBg = value;
            Change();
        }
    }

    public string UiIcon {
        get { return _UiIcon; }
        set {
            _UiIcon = value;
            Change();
        }
    }

    public int MinGearSpace {
        get { return _MinGearSpace; }
        set {
            _MinGearSpace = value;
            Change();
        }
    }

    /// <summary>
    /// Stores and hands out the list itself, so adding or removing offers in place does not call
    /// Change.
    /// </summary>
    public List<OfferDO> Offers {
        get { return _Offers; }
        set {
            _Offers = value;
            Change();
        }
    }

    /// <summary>
    /// Resolves the Domain once and keeps it in _domain, then prefers voucher offers over the
    /// default.
    /// </summary>
    public OfferDO Offer {
        get {
            if (_domain == null) {
                _domain = Injector.Instance.Get<Domain>();
            }
            // Only offers whose currency type has a pack voucher definition are considered, and
            // the first one the player holds at least one of is returned, in list order.
            foreach (OfferDO offer in Offers.Where(offer => _domain.PackVoucherDefinitions.GetVoucherDefinition(offer.CurrencyType) != null)) {
                if (_domain.Player.CurrencyOnHand(offer.CurrencyType) > 0) {
                    return offer;
                }
            }
            // With no usable voucher the first offer is used; an empty list yields a new, empty
            // OfferDO instead of null.
            return Offers.Count > 0 ? Offers[0] : new OfferDO();
        }
    }

    /// <summary>
    /// "GEAR" and "RUNES" both show as "ITEMS"; any other value is shown as given, so
    /// DisplayCategory always follows the last Category set.
    /// </summary>
    public string Category {
        get { return _Category; }
        set {
            _Category = value;
            if (value == "GEAR" || value == "RUNES") {
                _DisplayCategory = "ITEMS";
            } else {
                _DisplayCategory = value;
            }
            Change();
        }
    }

    /// <summary>
    /// Read-only; it can only change through the Category setter.
    /// </summary>
    public string DisplayCategory {
        get { return _DisplayCategory; }
    }

    public bool ShowBanner {
        get { return _ShowBanner; }
        set {
            _ShowBanner = value;
            Change();
        }
    }

    public string BannerLocKey {
        get { return _BannerLocKey; }
        set {
            _BannerLocKey = value;
            Change();
        }
    }

    public bool Featured {
        get { return _Featured; }
        set {
            _Featured = value;
            Change();
        }
    }

    public string FeaturedImage {
        get { return _FeaturedImage; }
        set {
            _FeaturedImage = value;
            Change();
        }
    }

    public bool HideUnaffordable {
        get { return _HideUnaffordable; }
        set {
            _HideUnaffordable = value;
            Change();
        }
    }

    public int MinPlayerLevel {
        get { return _MinPlayerLevel; }
        set {
            _MinPlayerLevel = value;
            Change();
        }
    }

    public int MaxPlayerLevel {
        get { return _MaxPlayerLevel; }
        set {
            _MaxPlayerLevel = value;
            Change();
        }
    }

    public string MinMapUnlocked {
        get { return _MinMapUnlocked; }
        set {
            _MinMapUnlocked = value;
            Change();
        }
    }

    public string MaxMapUnlocked {
        get { return _MaxMapUnlocked; }
        set {
            _MaxMapUnlocked = value;
            Change();
        }
    }

    public int MinNodeUnlocked {
        get { return _MinNodeUnlocked; }
        set {
            _MinNodeUnlocked = value;
            Change();
        }
    }

    public int MaxNodeUnlocked {
        get { return _MaxNodeUnlocked; }
        set {
            _MaxNodeUnlocked = value;
            Change();
        }
    }

    public double MinLTDSpend {
        get { return _MinLTDSpend; }
        set {
            _MinLTDSpend = value;
            Change();
        }
    }

    public double MaxLTDSpend {
        get { return _MaxLTDSpend; }
        set {
            _MaxLTDSpend = value;
            Change();
        }
    }

    public long RevealedToUser {
        get { return _revealedToUser; }
        set {
            _revealedToUser = value;
            Change();
        }
    }

    public long StartTime {
        get { return _startTime; }
        set {
            _startTime = value;
            Change();
        }
    }

    public long EndTime {
        get { return _endTime; }
        set {
            _endTime = value;
            Change();
        }
    }

    /// <summary>
    /// Returned live, so in-place edits to the list skip Change.
    /// </summary>
    public List<BulletPoint> BulletPoints {
        get { return _bulletPoints; }
        set {
            _bulletPoints = value;
            Change();
        }
    }

    public List<KeyValuePair<string, int>> PackCounters {
        get { return _packCounters; }
        set {
            _packCounters = value;
            Change();
        }
    }

    public string LootBoxInfo {
        get { return _LootBoxInfo; }
        set {
            _LootBoxInfo = value;
            Change();
        }
    }

    /// <summary>
    /// Upper-cases the id and turns hyphens into underscores, so "pack-a" becomes "PACK_A"; it
    /// needs Id to be set, since a null id throws.
    /// </summary>
    public string GetLocalizedId() {
        return _Id.ToUpper().Replace("-", "_");
    }

    /// <summary>
    /// A null or empty bound counts as unset, so either side being set is enough.
    /// </summary>
    public bool HasMapRestriction() {
        return (!string.IsNullOrEmpty(MinMapUnlocked) || !string.IsNullOrEmpty(MaxMapUnlocked));
    }

    /// <summary>
    /// Zero means no bound on that side, so a real bound of 0 cannot be told apart from none.
    /// </summary>
    public bool HasLevelRestriction() {
        return MinPlayerLevel != 0 || MaxPlayerLevel != 0;
    }

    /// <summary>
    /// Formatting reads the Offer property, so this can resolve the Domain and query the player's
    /// currency.
    /// </summary>
    public override string ToString() {
        return string.Format("[StoreItemDO: Id={0}, Order={1}, PurchaseLimit={2}, MinRosterSpace={3}, ItemType={4}, Quantity={5}, UiHeaderBg={6}, UiIcon={7}, Offer={8}, MinPlayerLevel={9}, MaxPlayerLevel={10}, MinNodeUnlocked={11}, MaxNodeUnlocked={12}, MinLTDSpend={13}, MaxLTDSpend={14}, RevealedToUser={15}, StartTime={16}, EndTime={17}]",
                             Id,Order,PurchaseLimit,MinRosterSpace, ItemType, Quantity, UiHeaderBg, UiIcon, Offer, MinPlayerLevel, MaxPlayerLevel, MinNodeUnlocked, MaxNodeUnlocked, MinLTDSpend, MaxLTDSpend, RevealedToUser, StartTime, EndTime);
    }
}
