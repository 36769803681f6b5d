/*
 * Holds references to the main screen's iGUI widgets. These cover the feature labels and buttons,
 * a badge for each feature, guild and guild chat controls in enabled and disabled variants, a
 * ticker, and the MainScreenFtueScrim image. No methods are declared, so any showing, hiding or
 * text change is done by code that reads these public fields. HideInInspector keeps each field
 * serialized but hides it in the Inspector.
 */
using UnityEngine;
using iGUI;

public class MainScreenElements : Elements
{
	/// <summary>
	/// Unity resolves these serialized references by field name, so renaming one without
	/// FormerlySerializedAs drops its stored value.
	/// </summary>
	[HideInInspector]
	public iGUIContainer MainScreenMainContainer;
	/// <summary>
	/// The text labels are separate fields from the buttons declared below, so changing a button
	/// does not touch its label.
	/// </summary>
	[HideInInspector]
	public iGUILabel StoreLabel;
	[HideInInspector]
	public iGUILabel HistoryLabel;
	[HideInInspector]
	public iGUILabel HeroesLabel;
	[HideInInspector]
	public iGUILabel AllyLabel;
	[HideInInspector]
	public iGUILabel GalleryLabel;
	[HideInInspector]
	public iGUILabel PVELabel;
	[HideInInspector]
	public iGUILabel BattleLabel;
	
	// BUI Buttons
	[HideInInspector]
	public iGUIButton BuiStoreButtonElement;
	/// <summary>
	/// The Bui prefix is kept as named on all seven feature buttons, while NewsFeedButtonElement
	/// and the guild buttons go without it.
	/// </summary>
	[HideInInspector]
	public iGUIButton BuiHeroesButtonElement;
	[HideInInspector]
	public iGUIButton BuiGalleryButtonElement;
	[HideInInspector]
	public iGUIButton BuiPveButtonElement;
	[HideInInspector]
	public iGUIButton BuiLeaderboardButtonElement;
	[HideInInspector]
	public iGUIButton BuiPvpButtonElement;
	[HideInInspector]
	public iGUIButton BuiAllyButtonElement;
	[HideInInspector]
	public iGUIButton NewsFeedButtonElement;
	/// <summary>
	/// Guild and guild chat each come as an enabled and a disabled button, and each button has its
	/// own container.
	/// </summary>
	[HideInInspector]
	public iGUIButton EnabledGuildButtonElement;
	[HideInInspector]
	public iGUIButton DisabledGuildButtonElement;
	[HideInInspector]
	public iGUIContainer EnabledGuildButtonContainer;
	[HideInInspector]
	public iGUIContainer DisabledGuildButtonContainer;
	[HideInInspector]
	public iGUIButton EnabledGuildChatButtonElement;
	[HideInInspector]
	public iGUIButton DisabledGuildChatButtonElement;
	[HideInInspector]
	public iGUIContainer EnabledGuildChatButtonContainer;
	[HideInInspector]
	public iGUIContainer DisabledGuildChatButtonContainer;

	/// <summary>
	/// DebugMenuButton sits beside the feature buttons with no badge of its own.
	/// </summary>
	[HideInInspector] 
	public iGUIButton DebugMenuButton;
	
	// Badges
	[HideInInspector]
	public iGUIContainer StoreBadgeContainer;
	/// <summary>
	/// Most badges pair a container with a count label, and StoreBadgeContainer follows that
	/// pattern.
	/// </summary>
	[HideInInspector]
	public iGUILabel StoreBadgeLabel;
	/// <summary>
	/// ProcessingPaymentImage is declared next to the store badge, as a separate image field.
	/// </summary>
	[HideInInspector]
	public iGUIImage ProcessingPaymentImage;
	
	[HideInInspector]
	public iGUIContainer LeaderboardTrophyBadgeContainer;
	/// <summary>
	/// The trophy badge holds an up image and a down image instead of a label.
	/// </summary>
	[HideInInspector]
	public iGUIImage LeaderboardTrophyBadgeImageUp;
	[HideInInspector]
	public iGUIImage LeaderboardTrophyBadgeImageDown;
	
	[HideInInspector]
	public iGUIContainer LeaderboardMissionBadgeContainer;
	[HideInInspector]
	public iGUILabel LeaderboardMissionBadgeLabel;
	
	[HideInInspector]
	public iGUIContainer HeroesBadgeContainer;
	[HideInInspector]
	public iGUILabel HeroesBadgeLabel;
	
	[HideInInspector]
	public iGUIContainer PvpBadgeContainer;
	[HideInInspector]
	public iGUILabel PvpBadgeLabel;
	
	[HideInInspector]
	public iGUIContainer PveBadgeContainer;
	[HideInInspector]
	public iGUILabel PveBadgeLabel;
	
	[HideInInspector]
	public iGUIContainer AllyBadgeContainer;
	[HideInInspector]
	public iGUILabel AllyBadgeLabel;

	/// <summary>
	/// QuestGlowImage stands alone, with no container or label paired to it.
	/// </summary>
	[HideInInspector] 
	public iGUIImage QuestGlowImage;
	
	[HideInInspector]
	public iGUIContainer GalleryBadgeContainer;
	[HideInInspector]
	public iGUILabel GalleryBadgeLabel;
	
    [HideInInspector]
    public iGUIImage MainScreenFtueScrim;
    
    // Ticker
    [HideInInspector]
    public iGUIContainer MainScreen_TickerContainer;
	/// <summary>
	/// The ticker has a second container, MainScreen_TickerFadeContainer, declared apart from
	/// MainScreen_TickerContainer.
	/// </summary>
	[HideInInspector]
	public iGUIContainer MainScreen_TickerFadeContainer;
    [HideInInspector]
    public iGUIImage MainScreen_TickerImage;
    /// <summary>
    /// The ticker timer is a label, so its text is set from outside.
    /// </summary>
    [HideInInspector]
    public iGUILabel MainScreen_TickerTimer;
    [HideInInspector]
    public iGUIButton MainScreen_TickerButton;
	[HideInInspector]
	public iGUILabel MainScreen_TickerTitle;
	
	// Banner Badge
	[HideInInspector]
	public iGUIContainer BannerBadgeContainer;
	/// <summary>
	/// The banner badge copies the trophy badge layout: a container with separate up and down
	/// images.
	/// </summary>
	[HideInInspector]
	public iGUIImage BannerBadgeImageDown;
	[HideInInspector]
	public iGUIImage BannerBadgeImageUp;

	[HideInInspector]
	public iGUIContainer NewsFeedBadgeContainer;
	[HideInInspector]
	public iGUILabel NewsFeedBadgeLabel;

	/// <summary>
	/// There is one badge each for guild and guild chat, not one per enabled or disabled variant.
	/// </summary>
	[HideInInspector]
	public iGUIContainer GuildBadgeContainer;
	[HideInInspector]
	public iGUILabel GuildBadgeLabel;

	[HideInInspector]
	public iGUIContainer GuildChatBadgeContainer;
	[HideInInspector]
	public iGUILabel GuildChatBadgeLabel;
}
