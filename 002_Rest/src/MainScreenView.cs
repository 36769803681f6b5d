/*
 * Runs through the UI controller's steps in order: UIC_Initialize picks the prefab;
 * UIC_OnReadyToShow sets the labels, wires every button through BlockInput, sets the top bar and
 * refreshes the guild buttons, ticker and badges; UIC_Show subscribes to player changes, destroys
 * the loading view and sends the FTUE signal; UIC_Hide drops the subscription. The popup named by
 * the returning screen opens only after the fade-in finishes. The ticker is also refreshed on
 * every UIC_Update. The badges change only when UpdateBadges or UpdateAllyBadge runs, and both are
 * public so other code can call them.
 */
using System.Collections;
using iGUI;
using Zeus.UI;

/// <summary>
/// The main screen, the hub of the game: its buttons lead to the store, the heroes, the gallery,
/// PVE, the leaderboard and missions, PVP, the allies, the news feed, the guild and its chat, and
/// in debug mode the debug options; the ticker shows the PVP event that runs. Badges count what
/// waits for the player there. The loading screen goes once it shows. A screen that returns here
/// names the popup to open on it (transition info "initMainScreenPopup").
/// </summary>
public class MainScreenView : ScreenView
{
	/// <summary>
	/// INIT_POPUP_KEY names the transition info entry. The next three are values that entry may
	/// hold, and ShowInitPopup tests them next to the literal view names. GO_TO_MISSIONS_KEY is
	/// also the key of the flag passed to the leaderboard popup.
	/// </summary>
	private const string INIT_POPUP_KEY = "initMainScreenPopup";
	private const string GO_TO_MISSIONS_KEY = "GO_TO_MISSIONS";
	private const string SHOW_PVE_HUB_KEY = "SHOW_PVE_HUB_KEY";
	private const string NEXUS_CELEBRATION_POPUP = "NexusCelebrationPopup";

	/// <summary>
	/// Localization keys for the button captions, applied on every UIC_OnReadyToShow.
	/// </summary>
	private const string STORE_LABEL_LOC_KEY = "BUTTON_MAINSCREEN_STORE";
	private const string HISTORY_LABEL_LOC_KEY = "BUTTON_MAINSCREEN_HISTORY";
	private const string HEROES_LABEL_LOC_KEY = "BUTTON_MAINSCREEN_HEROES";
	private const string ALLY_LABEL_LOC_KEY = "BUTTON_MAINSCREEN_ALLY";
	private const string GALLERY_LABEL_LOC_KEY = "BUTTON_MAINSCREEN_GALLERY";
	private const string PVE_LABEL_LOC_KEY = "BUTTON_MAINSCREEN_PVE";
	private const string BATTLE_LABEL_LOC_KEY = "BUTTON_MAINSCREEN_BATTLE";

	/// <summary>
	/// Used only to test guild membership in UpdateGuildButtons.
	/// </summary>
	[Inject]
	private GuildHelper _guildHelper;

	/// <summary>
	/// Casts the base view's element holder. UpdateBadges, UpdateAllyBadge and UpdateGuildButtons
	/// test ViewHasElements before they read it.
	/// </summary>
	private MainScreenElements Elements
	{
		get { return (MainScreenElements)_elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		// The prefab is chosen before base initialization runs.
		SetPrefab("MainScreenV");
		return base.UIC_Initialize(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();

		// The captions are rewritten on each ready-to-show, so they do not depend on text stored
		// in the prefab.
		Elements.StoreLabel.label.text = _localizationManager.Localize(STORE_LABEL_LOC_KEY);
		Elements.HistoryLabel.label.text = _localizationManager.Localize(HISTORY_LABEL_LOC_KEY);
		Elements.HeroesLabel.label.text = _localizationManager.Localize(HEROES_LABEL_LOC_KEY);
		Elements.AllyLabel.label.text = _localizationManager.Localize(ALLY_LABEL_LOC_KEY);
		Elements.GalleryLabel.label.text = _localizationManager.Localize(GALLERY_LABEL_LOC_KEY);
		Elements.PVELabel.label.text = _localizationManager.Localize(PVE_LABEL_LOC_KEY);
		Elements.BattleLabel.label.text = _localizationManager.Localize(BATTLE_LABEL_LOC_KEY);

		Elements.BuiStoreButtonElement.clickUpCallback = BlockInput(OnStore);
		Elements.BuiHeroesButtonElement.clickUpCallback = BlockInput(OnHeroes);
		Elements.BuiGalleryButtonElement.clickUpCallback = BlockInput(OnGallery);
		Elements.BuiPveButtonElement.clickUpCallback = BlockInput(OnPve);
		Elements.BuiLeaderboardButtonElement.clickUpCallback = BlockInput(OnLeaderboard);
		Elements.BuiPvpButtonElement.clickUpCallback = BlockInput(OnPvp);
		Elements.BuiAllyButtonElement.clickUpCallback = BlockInput(OnAlly);
		Elements.NewsFeedButtonElement.clickUpCallback = BlockInput(OnNewsFeed);
		Elements.EnabledGuildButtonElement.clickUpCallback = BlockInput(OnGuild);
		Elements.EnabledGuildChatButtonElement.clickUpCallback = BlockInput(OnGuildChat);
		// The lambda ignores the clicked element because GoToPVPEvent takes no argument.
		Elements.MainScreen_TickerButton.clickUpCallback = BlockInput(caller => GoToPVPEvent());
		Elements.DebugMenuButton.clickUpCallback = BlockInput(OnDebugMenu);
		// The debug button works only when the config enables debug mode.
		Elements.DebugMenuButton.setEnabled(_config.GetDebugModeEnabled());
		// The FTUE scrim and the quest glow start hidden, and nothing in this class turns them on.
		Elements.MainScreenFtueScrim.setEnabled(false);
		Elements.QuestGlowImage.setEnabled(false);

		// The top bar shows the current PVP event's banners while one runs, else the trophies.
		GlobalUi.Instance.Top.CurrentGameEvent = _domain.GameEvents.CurrentActiveEvent;
		GlobalUi.Instance.Top.PVPProgressMode = _domain.GameEvents.HasCurrentActiveEvent ? GlobalTopUiView.PVPProgressDisplayMode.Banners : GlobalTopUiView.PVPProgressDisplayMode.Trophies;

		// These run after the buttons are wired, so the first frame already shows the right guild
		// state, ticker and badges.
		UpdateGuildButtons();
		UpdateTicker();
		UpdateBadges();
	}

	public override bool UIC_Show(UIC_Callback callback)
	{
		// The guild buttons follow the player, who may join a guild or reach its level meanwhile.
		_domain.Player.OnChange += UpdateGuildButtons;
		// The loading screen that MainInitState set to LoadingProfile is destroyed once this
		// screen shows.
		UIC.DestroyView<LoadingScreenView>();
		// The FTUE manager receives the enum member's name as a string on every show.
		_ftueManager.OnFTUESignal(FtueSignals.MainScreenState.ToString());
		return base.UIC_Show(callback);
	}

	public override bool UIC_Hide(UIC_Callback callback)
	{
		// Mirrors the subscription in UIC_Show. Because each show adds the handler once and each
		// hide removes it, repeated cycles do not stack handlers.
		_domain.Player.OnChange -= UpdateGuildButtons;
		return base.UIC_Hide(callback);
	}

	public override void UIC_OnFadeInComplete()
	{
		base.UIC_OnFadeInComplete();
		// Waits for the fade-in, so the popup opens over a fully visible screen.
		ShowInitPopup();
	}

	public override void UIC_Update()
	{
		base.UIC_Update();
		// Refreshed each frame so the countdown text keeps up with the clock.
		UpdateTicker();
	}

	/// <summary>
	/// Opens the popup the screen that came here named.
	/// </summary>
	private void ShowInitPopup()
	{
		// No transition info, or an entry that is not a string, gives null through the as cast,
		// and no popup opens.
		string popup = TransitionInfo != null ? TransitionInfo[INIT_POPUP_KEY] as string : null;
		if (popup == null)
		{
			return;
		}
		// Most popups receive the whole TransitionInfo, so the returning screen can pass them
		// extra entries. "PVPEventInfoPopupView" instead goes through GoToPVPEvent, which passes
		// the current event. "AllyScreenView" opens AllyPopupView. An unknown name only logs a
		// warning.
		switch (popup)
		{
		case GO_TO_MISSIONS_KEY:
			GoToMissions();
			break;
		case SHOW_PVE_HUB_KEY:
			UIC.ShowView<PVEHubPopupView>(TransitionInfo, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
			break;
		case NEXUS_CELEBRATION_POPUP:
			UIC.ShowView<NexusRewardCelebrationPopupView>(TransitionInfo, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
			break;
		case "StoreTabsPopupView":
			UIC.ShowView<StoreTabsPopupView>(TransitionInfo, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
			break;
		case "PVPEventInfoPopupView":
			GoToPVPEvent();
			break;
		case "KoTHLeaderboardView":
			UIC.ShowView<KoTHLeaderboardView>(TransitionInfo, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
			break;
		case "NewsFeedPopupView":
			UIC.ShowView<NewsFeedPopupView>(TransitionInfo, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
			break;
		case "AllyScreenView":
			UIC.ShowView<AllyPopupView>(TransitionInfo, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
			break;
		default:
			this.LogWarning("No main screen popup " + popup);
			break;
		}
	}

	/// <summary>
	/// Opens the missions of the leaderboard popup.
	/// </summary>
	public void GoToMissions()
	{
		// Passes the flag true under GO_TO_MISSIONS_KEY. The leaderboard popup decides what it
		// does with it.
		UIC.ShowView<LeaderboardPopupView>(new Hashtable { { GO_TO_MISSIONS_KEY, true } }, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	/// <summary>
	/// Opens the event popup of the PVP event that runs.
	/// </summary>
	public void GoToPVPEvent()
	{
		// Passes whatever CurrentActiveEvent holds at the moment of the click. The ticker treats a
		// null value as no event.
		UIC.ShowView<PVPEventInfoPopupView>(new Hashtable { { GameEventDO.CURRENT_GAME_EVENT_KEY, _domain.GameEvents.CurrentActiveEvent } }, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	public void UpdateBadges()
	{
		// Returns early when called from outside before the prefab's elements exist.
		if (!ViewHasElements)
		{
			return;
		}
		// The processing icon follows the player's pending-payment flag.
		Elements.ProcessingPaymentImage.setEnabled(_domain.Player.ShowPendingPaymentIcon);
		// These four badges are switched off on every refresh, and nothing here turns them on.
		Elements.StoreBadgeContainer.setEnabled(false);
		Elements.PveBadgeContainer.setEnabled(false);
		Elements.GuildBadgeContainer.setEnabled(false);
		Elements.GuildChatBadgeContainer.setEnabled(false);
		SetBadge(Elements.HeroesBadgeContainer, Elements.HeroesBadgeLabel, _domain.Runes.GetNumberOfRunesToShowOnBadgeString());
		SetBadge(Elements.GalleryBadgeContainer, Elements.GalleryBadgeLabel, _domain.UnitDefinitions.GetNumberOfNewUnitsToShowOnBadgeString());
		// The counts go through BuildBadgeDisplayString. Each badge shows only when the string it
		// builds is neither null nor empty.
		SetBadge(Elements.LeaderboardMissionBadgeContainer, Elements.LeaderboardMissionBadgeLabel, UIUtils.BuildBadgeDisplayString(_domain.MissionStatus.GetUnclaimedMissions(false).Count));
		SetBadge(Elements.PvpBadgeContainer, Elements.PvpBadgeLabel, UIUtils.BuildBadgeDisplayString(_domain.GameEvents.GetUnclaimedEvents(false).Count));
		SetBadge(Elements.NewsFeedBadgeContainer, Elements.NewsFeedBadgeLabel, UIUtils.BuildBadgeDisplayString(_domain.InterstitialMessages.GetAllClaimableInventoryItemIds().Count));
		// Trophy and banner badges show direction, not a number: they reflect the sign of the
		// delta.
		SetDirectionBadge(Elements.LeaderboardTrophyBadgeContainer, Elements.LeaderboardTrophyBadgeImageUp, Elements.LeaderboardTrophyBadgeImageDown, _domain.Player.TrophyDelta);
		SetDirectionBadge(Elements.BannerBadgeContainer, Elements.BannerBadgeImageUp, Elements.BannerBadgeImageDown, _domain.GameEvents.CurrentEventBannersDelta);
		// The ally badge is refreshed with the rest here but stays public, so ally changes can
		// refresh it alone.
		UpdateAllyBadge();
	}

	/// <summary>
	/// The ally requests the player has received.
	/// </summary>
	public void UpdateAllyBadge()
	{
		if (!ViewHasElements)
		{
			return;
		}
		SetBadge(Elements.AllyBadgeContainer, Elements.AllyBadgeLabel, UIUtils.BuildBadgeDisplayString(_domain.AllyList.NumberOfRequestsReceived));
	}

	private static void SetBadge(iGUIContainer container, iGUILabel label, string text)
	{
		label.label.text = text;
		// A null or empty text hides the whole container, so "" and null behave the same.
		container.setEnabled(!string.IsNullOrEmpty(text));
	}

	private static void SetDirectionBadge(iGUIContainer container, iGUIImage up, iGUIImage down, int change)
	{
		// With change 3 the container and the up arrow show; with -2 the down arrow shows instead;
		// with 0 the whole badge hides.
		container.setEnabled(change != 0);
		up.setEnabled(change > 0);
		down.setEnabled(change < 0);
	}

	/// <summary>
	/// The guild opens at the player level the server names; its chat once the player is a member of
	/// a guild, not while it has only applied to one.
	/// </summary>
	private void UpdateGuildButtons()
	{
		if (!ViewHasElements)
		{
			return;
		}
		// With GuildFeatureUnlockLevel 10, a level-10 player is unlocked and a level-9 player is
		// not.
		bool guildUnlocked = _domain.Player.Level >= _domain.Player.GuildFeatureUnlockLevel;
		bool inGuild = _guildHelper.IsPlayerAGuildMember();
		// Each enabled container has a disabled twin, and exactly one of the two is on at any
		// time.
		Elements.EnabledGuildButtonContainer.setEnabled(guildUnlocked);
		Elements.DisabledGuildButtonContainer.setEnabled(!guildUnlocked);
		// Chat needs both conditions; if either fails, the disabled chat button shows.
		Elements.EnabledGuildChatButtonContainer.setEnabled(guildUnlocked && inGuild);
		Elements.DisabledGuildChatButtonContainer.setEnabled(!(guildUnlocked && inGuild));
	}

	private void UpdateTicker()
	{
		GameEventDO currentEvent = _domain.GameEvents.CurrentActiveEvent;
		// The ticker hides whenever no event runs, and its text is then left as it was.
		Elements.MainScreen_TickerContainer.setEnabled(currentEvent != null);
		if (currentEvent == null)
		{
			return;
		}
		Elements.MainScreen_TickerTitle.label.text = _localizationManager.Localize(currentEvent.TitleKey);
		// The remaining time is the event's end minus the server-adjusted device time, formatted
		// by TimeUtil.RelativeTimeString.
		Elements.MainScreen_TickerTimer.label.text = TimeUtil.RelativeTimeString(currentEvent.EndTime - _domain.DeviceInfo.ServerAdjustedCurrentTime);
	}

	private void OnStore(iGUIElement caller)
	{
		// The main destination buttons play the big click sound. News feed, guild and guild chat
		// play the normal one.
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		UIC.ShowView<StoreTabsPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	private void OnHeroes(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		// Heroes enters a state with a rotating-tips overlay instead of opening a popup over this
		// screen.
		_stateController.EnterState<EditFormationScreenState>(null, BusyOverlay.BusyOverlayMode.rotatingTips);
	}

	private void OnGallery(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		UIC.ShowView<GalleryPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	private void OnPve(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		UIC.ShowView<PVEHubPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	private void OnLeaderboard(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		UIC.ShowView<LeaderboardPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	private void OnPvp(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		UIC.ShowView<PVPHubPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	private void OnAlly(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		UIC.ShowView<AllyPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	private void OnNewsFeed(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		UIC.ShowView<NewsFeedPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	/// <summary>
	/// A player in a guild goes to its home, else to the guilds to join.
	/// </summary>
	private void OnGuild(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		// The choice rests on Player.Guild, not on GuildHelper as the chat button does.
		if (_domain.Player.Guild != null)
		{
			UIC.ShowView<GuildHomePopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
		}
		else
		{
			UIC.ShowView<GuildFindPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
		}
	}

	private void OnGuildChat(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		UIC.ShowView<GuildChatPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	private void OnDebugMenu(iGUIElement caller)
	{
		// The debug menu enters its own state and plays no click sound.
		_stateController.EnterState<DebugOptionsScreenState>();
	}
}
