using System.Collections.Generic;

/// <summary>
/// A message the server shows the player: a news feed item, a popup (pack or gem promotion,
/// event, announcement, claimable gift) or a loading screen picture.
/// </summary>
public class InterstitialMessageDO : DomainObject, ILoggable
{
	/// <summary>
	/// MessageType of the message that asks the player for an ally code.
	/// </summary>
	public const string ALLY_CODE_MESSAGE_TYPE = "ALLY_CODE";

	/// <summary>
	/// MessageType of a message shown as a featured pack deal.
	/// </summary>
	public const string FEATURED_MESSAGE_TYPE = "FEATURED";

	/// <summary>
	/// How a message behaves; the server sends these as numbers.
	/// </summary>
	public enum InterstitialTypesEnum
	{
		DEFAULT = 0,
		GEM_PROMO = 1,
		PACK_PROMO = 2,
		RUNE_PROMO = 3,
		CHALLENGE = 4,
		PVP_EVENT = 5,
		ANNOUNCEMENT = 6,
		ANNOUNCEMENT_V2 = 7,
		CLAIM = 8,
		VIP = 9,
		ALLY_CODE = 10,
	}

	/// <summary>
	/// One block of an announcement: its type (TEXT, IMAGE, GEAR, UNIT, TWO_COLUMN), its data or
	/// list of data, and a modifier for its look.
	/// </summary>
	public class AnnouncementElement
	{
		public string type;
		public string data;
		public List<string> listData;
		public string modifier;
	}

	private readonly List<InterstitialTypesEnum> _interstitialTypes = new List<InterstitialTypesEnum>();

	public string Id { get; set; }
	public string MessageType { get; set; }
	public InterstitialLink Link { get; set; } = InterstitialLink.UNKNOWN;
	public string URLLink { get; set; }
	public Dictionary<InterstitialParamKey, string> Params { get; } = new Dictionary<InterstitialParamKey, string>();

	public string HeaderKey { get; set; }
	public string TitleKey { get; set; }
	public string SubtitleKey { get; set; }
	public string MessageKey { get; set; }
	/// <summary>
	/// Already localized title and subtitle; when set they are shown instead of the keys.
	/// </summary>
	public string LocalizedTitle { get; set; }
	public string LocalizedSubtitle { get; set; }
	public string SummaryKey { get; set; }
	public string SummaryThumb { get; set; }
	/// <summary>
	/// Values the message text is formatted with.
	/// </summary>
	public List<string> Data { get; } = new List<string>();
	public List<string> TextureKeys { get; } = new List<string>();
	public List<GuaranteeDO> Guarantees { get; } = new List<GuaranteeDO>();
	public List<AnnouncementElement> AnnouncementContent { get; set; } = new List<AnnouncementElement>();
	public string AnnouncementFooterText { get; set; }
	public string AnnouncementButtonText { get; set; }

	public string PackID { get; set; }
	public string BulkPackID { get; set; }
	public string SingleDealKey { get; set; }
	public string BulkDealKey { get; set; }

	/// <summary>
	/// The reward the message lets the player claim; a message without one holds an empty claim.
	/// </summary>
	public ClaimDO ClaimItem { get; set; } = new ClaimDO();

	public bool Featured { get; set; }
	public int MaxViewCount { get; set; }

	/// <summary>
	/// How often, relative to the other messages and the tips, this message's picture is picked
	/// for the loading screen; 0 never.
	/// </summary>
	public int LoadingScreenWeight { get; set; }
	public string LoadingScreenTextKey { get; set; }
	public string LoadingScreenSubtextKey { get; set; }

	/// <summary>
	/// Server times in Unix seconds; 0 leaves that side open.
	/// </summary>
	public long StartTime { get; set; }
	public long ExpireTime { get; set; }
	public long HiddenUntil { get; set; }
	public long HiddenAfter { get; set; }

	/// <summary>
	/// The message's picture: the first texture key, or empty when it has none.
	/// </summary>
	public string TextureKey
	{
		get { return TextureKeys.Count > 0 ? TextureKeys[0] : string.Empty; }
	}

	/// <summary>
	/// Started and not yet expired on the server's clock.
	/// </summary>
	public bool Active
	{
		get
		{
			long now = Now();
			return (StartTime == 0 || now >= StartTime) && (ExpireTime == 0 || now <= ExpireTime);
		}
	}

	/// <summary>
	/// Before HiddenUntil or from HiddenAfter on.
	/// </summary>
	public bool IsHidden
	{
		get
		{
			long now = Now();
			return (HiddenUntil != 0 && HiddenUntil > now) || (HiddenAfter != 0 && now >= HiddenAfter);
		}
	}

	public void AddInterstitialType(InterstitialTypesEnum type)
	{
		_interstitialTypes.Add(type);
	}

	/// <summary>
	/// The first type the message was given, or DEFAULT when it has none.
	/// </summary>
	public InterstitialTypesEnum GetInterstitialType()
	{
		return _interstitialTypes.Count > 0 ? _interstitialTypes[0] : InterstitialTypesEnum.DEFAULT;
	}

	/// <summary>
	/// Every message belongs in the news feed except the ally code prompt.
	/// </summary>
	public bool IsNewsfeedMessage()
	{
		return !_interstitialTypes.Contains(InterstitialTypesEnum.ALLY_CODE);
	}

	/// <summary>
	/// The old way of asking for the featured pack layout, by message type.
	/// </summary>
	public bool UseFeaturedPackSmartObjectLegacy()
	{
		return MessageType == FEATURED_MESSAGE_TYPE;
	}

	/// <summary>
	/// Shown with the featured pack layout: a featured message, or a pack promotion naming a pack.
	/// </summary>
	public bool UseFeaturedPackSmartObject()
	{
		return UseFeaturedPackSmartObjectLegacy()
			|| (GetInterstitialType() == InterstitialTypesEnum.PACK_PROMO && !string.IsNullOrEmpty(PackID));
	}

	/// <summary>
	/// False when the message names a pack that the loaded store does not hold.
	/// </summary>
	public bool VerifyPackExists()
	{
		Dictionary<string, StoreItemDO> storeItems = (_domain ?? Injector.Instance.Get<Domain>()).Store.StoreItems;
		return (string.IsNullOrEmpty(PackID) || storeItems.ContainsKey(PackID))
			&& (string.IsNullOrEmpty(BulkPackID) || storeItems.ContainsKey(BulkPackID));
	}

	/// <summary>
	/// Warns about fields a message of its type needs but lacks.
	/// </summary>
	public void LogValidationWarnings()
	{
		if (string.IsNullOrEmpty(TitleKey))
		{
			this.LogWarning("Interstitial " + Id + " has no TitleKey");
		}
		if (IsNewsfeedMessage() && string.IsNullOrEmpty(SummaryThumb)
			&& GetInterstitialType() != InterstitialTypesEnum.CLAIM && GetInterstitialType() != InterstitialTypesEnum.VIP)
		{
			this.LogWarning("Interstitial " + Id + " is a news feed item without a SummaryThumb");
		}
		if (UseFeaturedPackSmartObject() && string.IsNullOrEmpty(PackID) && string.IsNullOrEmpty(BulkPackID))
		{
			this.LogWarning("Interstitial " + Id + " is a featured pack message without a PackID or BulkPackID");
		}
	}

	private long Now()
	{
		return (_domain ?? Injector.Instance.Get<Domain>()).DeviceInfo.ServerAdjustedCurrentTime;
	}
}
