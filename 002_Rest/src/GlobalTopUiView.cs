/*
 * Drives the top heads-up bar: player level and XP, energy and stamina, premium and soft currency,
 * trophies, event banners and leaderboard rank, plus the home, store and options buttons. UIC_Show
 * subscribes to player, leaderboard and reset events on the domain. Each player change goes
 * through OnPlayerDomainUpdated, which refreshes labels and stages new currency totals; CheckForFX
 * then applies and animates those totals unless a hold is active. Focus changes reported by UIC
 * rebind every button callback and take the bar's visibility and button enablement from the newly
 * focused non-popup view. Most button handlers toggle their popup: they open it, bring it forward,
 * or close it when it is already topmost.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

public class GlobalTopUiView : GlobalView
{
	/// <summary>
	/// Used both as the first wait and as the wait after every flip in BannerRankSwap.
	/// </summary>
	private const float BANNER_RANK_FLIP_DELAY = 5f;

	private const float BANNER_RANK_FLIP_DURATION = 0.5f;

	public enum PVPProgressDisplayMode
	{
		Trophies,
		Banners,
		LeaderboardRank
	}

	/// <summary>
	/// Latest premium total read from the player domain and staged by OnPlayerDomainUpdated;
	/// CheckForFX copies it into _currentPremiumCurrency once no hold is active.
	/// </summary>
	private int _premiumCurrencyUpdateAmount;

	/// <summary>
	/// Latest soft total staged by OnPlayerDomainUpdated; CheckForFX copies it into
	/// _currentSoftCurrency once no hold is active.
	/// </summary>
	private int _softCurrencyUpdateAmount;

	/// <summary>
	/// While true, CheckForFX leaves the premium display alone, so a staged total waits until
	/// ReleasePremiumCurrencyAnimation runs.
	/// </summary>
	private bool _holdPremiumCurrencyAnimation;

	/// <summary>
	/// Element whose top-left corner starts the next premium animation; CheckForFX clears it after
	/// one use, so later changes start from screen centre.
	/// </summary>
	private iGUIElement _premiumCurrencySpawnSource;

	private bool _holdSoftCurrencyAnimation;

	private iGUIElement _softCurrencySpawnSource;

	/// <summary>
	/// Decides whether the leaderboard-rank display is allowed (only for KING_OF_THE_HILL) and
	/// which bracket colour the rank icon gets; the trophies button also passes it to the event
	/// info popup.
	/// </summary>
	private GameEventDO _currentGameEvent;

	/// <summary>
	/// Set at the end of UIC_Show; until then OnNewFocusView ignores focus changes.
	/// </summary>
	private bool _initialized;

	/// <summary>
	/// One of two flags that must both be true for OnPlayerDomainUpdated to refresh anything; the
	/// domain reset event sets it back to true.
	/// </summary>
	private bool _updateUI = true;

	/// <summary>
	/// Every button handler checks this gate; OnNewFocusView sets it from the focused view.
	/// </summary>
	private bool _areTopUiButtonsEnabled = true;

	/// <summary>
	/// -1 marks a total that was never shown, and CheckForFX does not animate a change away from
	/// -1; UIC_Show replaces it with the real amount.
	/// </summary>
	private int _currentPremiumCurrency = -1;

	private int _currentSoftCurrency = -1;

	private bool _allowNavigationAwayByStaminaAndEnergyPopups = true;

	private GlobalTopUiView.PVPProgressDisplayMode _pvpProgressMode;

	/// <summary>
	/// Dark grey given to the leaderboard rank icon when the rank falls in no reward bracket.
	/// </summary>
	private readonly Color _leaderboardIconColorNoBracket = new Color(0.25f, 0.25f, 0.25f, 1f);

	/// <summary>
	/// Last non-popup, non-fullscreen view that took focus; OnNewFocusView ignores a repeat of the
	/// same view.
	/// </summary>
	private IView _curFocusView;

	/// <summary>
	/// Second gate for OnPlayerDomainUpdated; EnableUpdateOnPlayerDomainChange toggles it and
	/// OnDomainReset restores it.
	/// </summary>
	private bool _updateOnPlayerDomainChange = true;

	public float MaxDurationForCurrencyAnimation
	{
		get
		{
			return this.Elements.MaxDurationForCurrencyAnimation;
		}
	}

	public GameEventDO CurrentGameEvent
	{
		get
		{
			return this._currentGameEvent;
		}
		set
		{
			this._currentGameEvent = value;
		}
	}

	public bool AllowNavigationAwayByStaminaAndEnergyPopups
	{
		get
		{
			return this._allowNavigationAwayByStaminaAndEnergyPopups;
		}
		set
		{
			this._allowNavigationAwayByStaminaAndEnergyPopups = value;
		}
	}

	public GlobalTopUiElements Elements
	{
		get
		{
			return (GlobalTopUiElements)this._elements;
		}
	}

	public HeroesScreensNavSmartElements GetNavBar()
	{
		return this.Elements.HeroesNavBar;
	}

	/// <summary>
	/// Home gets its default here, so OnHome has an action to run before any caller replaces it.
	/// </summary>
	public override bool UIC_Initialize(UIC_Callback callback)
	{
		base.SetPrefab("GlobalTopUiV");
		this.Home = new Action(this.DefaultHomeAction);
		return base.UIC_Initialize(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		this.Elements.HomeButtonLabel.label.text = this._localizationManager.Localize("BUTTON_TOPUI_HOME");
		this.Elements.HomeButton.label.tooltip = this._localizationManager.Localize("HOVER_RETURN_CAMP_1");
		this.Elements.ProgressBarFrame.label.tooltip = this._localizationManager.Localize("HOVER_PLAYER_LEVEL_1");
		this.Elements.EnergyFrame.label.tooltip = this._localizationManager.Localize("HOVER_ENERGY_1");
		this.Elements.StaminaFrame.label.tooltip = this._localizationManager.Localize("HOVER_STAMINA_1");
		this.Elements.PremiumCurrencyButton.label.tooltip = this._localizationManager.Localize("HOVER_BUY_GEMS_1");
		this.Elements.OptionsButton.label.tooltip = this._localizationManager.Localize("HOVER_SETTINGS_1");
		// UIC_Hide and Reset remove this subscription, and UIC_Show does not add it again.
		UIC.OnNewFocusViewEvent += OnNewFocusView;
	}

	public override bool UIC_Show(UIC_Callback callback)
	{
		// UIC_Hide and Reset undo these three subscriptions.
		this._domain.Player.OnChange += OnPlayerDomainUpdated;
		this._domain.Leaderboard.OnChange += OnLeaderboard;
		this._domain.OnReset += OnReset;
		ToggleHeroesNavButtonContainer(false);
		PremiumCurrencyVisible = true;
		base.Root.enableCallback = OnEnable;
		// The shown totals are seeded from the domain before OnPlayerDomainUpdated stages the same
		// amounts, so CheckForFX finds nothing changed and the existing balance is not animated on
		// show.
		this._currentPremiumCurrency = this._domain.Player.CurrencyOnHand(CURRENCY_TYPE.PREMIUM);
		this._currentSoftCurrency = this._domain.Player.CurrencyOnHand(CURRENCY_TYPE.SOFT);
		this.Elements.SoftQuantityLabel.label.text = this._currentSoftCurrency.ToString();
		this.Elements.PremiumQuantityLabel.label.text = this._currentPremiumCurrency.ToString();
		OnPlayerDomainUpdated();
		if (this.Elements.Background.rect.x == 0f)
		{
			this.Elements.Background.setWidth(this.Elements.Background.rect.width - 2f);
			this.Elements.Background.setX((this.Elements.Background.rect.width - 2f) / this.Elements.Background.rect.width);
		}
		// Tooltips are suppressed while FTUE overrides input; see IsTooltipShouldBeShown.
		base.Root.IsTooltipShouldBeShown = IsTooltipShouldBeShown;
		this._initialized = true;
		this.Log("Initializing HUD");
		return base.UIC_Show(callback);
	}

	/// <summary>
	/// The enable callback and fade-in completion both re-run CheckForFX. OnPlayerDomainUpdated
	/// calls it only while the bar is enabled, so currency changes staged while disabled are
	/// applied here.
	/// </summary>
	private void OnEnable(iGUIElement caller = null)
	{
		CheckForFX();
	}

	public override void UIC_OnFadeInComplete()
	{
		CheckForFX();
	}

	public override bool UIC_Hide(UIC_Callback callback)
	{
		UIC.OnNewFocusViewEvent -= OnNewFocusView;
		this._domain.Player.OnChange -= OnPlayerDomainUpdated;
		this._domain.Leaderboard.OnChange -= OnLeaderboard;
		this._domain.OnReset -= OnReset;
		return base.UIC_Hide(callback);
	}

	public override bool IsTooltipShouldBeShown()
	{
		if (FTUEManager.Instance.IsFtueOverridingInput())
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Drops the same subscriptions as UIC_Hide, without running the base hide.
	/// </summary>
	public void Reset()
	{
		UIC.OnNewFocusViewEvent -= OnNewFocusView;
		this._domain.Player.OnChange -= OnPlayerDomainUpdated;
		this._domain.Leaderboard.OnChange -= OnLeaderboard;
		this._domain.OnReset -= OnReset;
	}

	/// <summary>
	/// Turning updates back on refreshes at once, so the bar catches up with changes made while
	/// updates were paused.
	/// </summary>
	public void AutoUpdateOnDomainChange(bool update)
	{
		this._updateUI = update;
		if (this._updateUI)
		{
			OnPlayerDomainUpdated();
		}
	}

	public bool GetUpdatUIValue()
	{
		return this._updateUI;
	}

	public void OnReset()
	{
		this._updateUI = true;
	}

	/// <summary>
	/// Toggle: with no options popup it opens one; if the popup exists but is not topmost it is
	/// brought forward; if it is topmost it is destroyed with the close sound.
	/// </summary>
	private void OnOptionsClick(iGUIElement element = null)
	{
		if (this._areTopUiButtonsEnabled)
		{
			ToggleHeroesNavButtonContainer(false);
			GameOptionsPopupView view = UIC.GetView<GameOptionsPopupView>(true);
			if (view == null)
			{
				UIC.ShowView<GameOptionsPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
			}
			else if (view != UIC.TopMostView(ViewType.Any))
			{
				UIC.BringToForeground(view, ViewType.Unknown);
			}
			else
			{
				view.Destroy();
				AudioPoolSystem.Instance.PlayPopupCloseSound();
				return;
			}
			// Reached only when the popup was opened or brought forward; closing returns earlier
			// with its own sound.
			AudioPoolSystem.Instance.PlayUIHomeSound();
			FTUEManager.Instance.HideAllScreens();
		}
	}

	public void HoldPremiumCurrencyAnimation()
	{
		this._holdPremiumCurrencyAnimation = true;
	}

	/// <summary>
	/// Clears the hold, records where the animation should start, and re-runs CheckForFX, so a
	/// total staged during the hold appears now unless skipCurrencyAnimations is set.
	/// </summary>
	public void ReleasePremiumCurrencyAnimation(iGUIElement spawnSource = null, bool skipCurrencyAnimations = false)
	{
		this._holdPremiumCurrencyAnimation = false;
		this._premiumCurrencySpawnSource = spawnSource;
		CheckForFX(skipCurrencyAnimations);
	}

	public void HoldSoftCurrencyAnimation()
	{
		this._holdSoftCurrencyAnimation = true;
	}

	/// <summary>
	/// Soft counterpart of ReleasePremiumCurrencyAnimation: it clears the hold, stores the start
	/// element and re-runs CheckForFX.
	/// </summary>
	public void ReleaseSoftCurrencyAnimation(iGUIElement spawnSource = null, bool skipCurrencyAnimations = false)
	{
		this._holdSoftCurrencyAnimation = false;
		this._softCurrencySpawnSource = spawnSource;
		CheckForFX(skipCurrencyAnimations);
	}

	/// <summary>
	/// Energy and stamina are pushed on every call. Each currency is applied only when its staged
	/// amount differs from the shown one and no hold is set.
	/// </summary>
	private void CheckForFX(bool skipCurrencyAnimations = false)
	{
		this.Elements.UpdateEnergyAndStamina(this._domain.Player.Energy, this._domain.Player.Stamina);
		if (this._currentPremiumCurrency != this._premiumCurrencyUpdateAmount && !this._holdPremiumCurrencyAnimation)
		{
			// Examples: shown 100 and staged 150 animates; shown 150 and staged 120 pushes the new
			// value without animation; shown -1 never animates.
			bool animate = this._currentPremiumCurrency < this._premiumCurrencyUpdateAmount && this._currentPremiumCurrency != -1 && !skipCurrencyAnimations;
			Vector2 animationStartPosition;
			if (this._premiumCurrencySpawnSource != null)
			{
				Rect absoluteRect = this._premiumCurrencySpawnSource.getAbsoluteRect();
				animationStartPosition = new Vector2(absoluteRect.x, absoluteRect.y);
				this._premiumCurrencySpawnSource = null;
			}
			else
			{
				// With no spawn source, the animation starts at screen centre.
				animationStartPosition = new Vector2(Screen.width / 2f, Screen.height / 2f);
			}
			// The last argument is true for premium; the soft call below passes false.
			this.Elements.OnCurrencyChange(this._premiumCurrencyUpdateAmount, animate, animationStartPosition, true);
			this._currentPremiumCurrency = this._premiumCurrencyUpdateAmount;
		}
		if (this._currentSoftCurrency != this._softCurrencyUpdateAmount && !this._holdSoftCurrencyAnimation)
		{
			bool animate2 = this._currentSoftCurrency < this._softCurrencyUpdateAmount && this._currentSoftCurrency != -1 && !skipCurrencyAnimations;
			Vector2 animationStartPosition2;
			if (this._softCurrencySpawnSource != null)
			{
				Rect absoluteRect2 = this._softCurrencySpawnSource.getAbsoluteRect();
				animationStartPosition2 = new Vector2(absoluteRect2.x, absoluteRect2.y);
				this._softCurrencySpawnSource = null;
			}
			else
			{
				animationStartPosition2 = new Vector2(Screen.width / 2f, Screen.height / 2f);
			}
			this.Elements.OnCurrencyChange(this._softCurrencyUpdateAmount, animate2, animationStartPosition2, false);
			this._currentSoftCurrency = this._softCurrencyUpdateAmount;
		}
	}

	public void PlayXPCelebrationSparkle()
	{
		this.Elements.PlayXPCelebrationSparkle();
	}

	/// <summary>
	/// Returns 0 while hidden, so callers reserve no space for the bar; AbsoluteHeight ignores
	/// visibility.
	/// </summary>
	public float Height
	{
		get
		{
			if (!base.Visible)
			{
				return 0f;
			}
			return this.Elements.Background.rect.height;
		}
	}

	public float AbsoluteHeight
	{
		get
		{
			return this.Elements.Background.rect.height;
		}
	}

	/// <summary>
	/// A press shows the selected energy art; the mouse-out callback (OnEnergyUp) restores it.
	/// </summary>
	private void OnEnergyDown(iGUIElement caller = null)
	{
		if (this._areTopUiButtonsEnabled)
		{
			SetEnergySelected(true);
		}
	}

	private void OnEnergyUp(iGUIElement caller = null)
	{
		if (this._areTopUiButtonsEnabled)
		{
			SetEnergySelected(false);
		}
	}

	/// <summary>
	/// Same open, bring-forward or close toggle as the options button, for the energy popup.
	/// </summary>
	private void OnEnergyClick(iGUIElement caller = null)
	{
		if (this._areTopUiButtonsEnabled)
		{
			ToggleHeroesNavButtonContainer(false);
			BuyEnergyPopupView view = UIC.GetView<BuyEnergyPopupView>(true);
			if (view == null)
			{
				UIC.ShowView<BuyEnergyPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
			}
			else if (view != UIC.TopMostView(ViewType.Any))
			{
				UIC.BringToForeground(view, ViewType.Unknown);
			}
			else
			{
				view.Destroy();
				AudioPoolSystem.Instance.PlayPopupCloseSound();
				return;
			}
			// Checked after the energy popup is shown: if the stamina popup is still visible, the
			// switch plays the tab sound instead of the home sound.
			if (UIC.IsVisible<BuyStaminaPopupView>())
			{
				AudioPoolSystem.Instance.PlayUITabSound();
			}
			else
			{
				AudioPoolSystem.Instance.PlayUIHomeSound();
			}
			FTUEManager.Instance.HideAllScreens();
		}
	}

	/// <summary>
	/// Exactly one of the normal and selected energy frames stays enabled.
	/// </summary>
	public void SetEnergySelected(bool setSelected)
	{
		if (setSelected)
		{
			this.Elements.EnergyFrame.setEnabled(false);
			this.Elements.EnergySelected.setEnabled(true);
		}
		else
		{
			this.Elements.EnergyFrame.setEnabled(true);
			this.Elements.EnergySelected.setEnabled(false);
		}
	}

	private void OnStaminaDown(iGUIElement caller = null)
	{
		if (this._areTopUiButtonsEnabled)
		{
			SetStaminaSelected(true);
		}
	}

	private void OnStaminaUp(iGUIElement caller = null)
	{
		if (this._areTopUiButtonsEnabled)
		{
			SetStaminaSelected(false);
		}
	}

	/// <summary>
	/// Unlike the energy handler, this one also does nothing while FTUE overrides input.
	/// </summary>
	private void OnStaminaClick(iGUIElement caller = null)
	{
		if (FTUEManager.Instance.IsFtueOverridingInput())
		{
			return;
		}
		if (this._areTopUiButtonsEnabled)
		{
			ToggleHeroesNavButtonContainer(false);
			BuyStaminaPopupView view = UIC.GetView<BuyStaminaPopupView>(true);
			if (view == null)
			{
				UIC.ShowView<BuyStaminaPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
			}
			else if (view != UIC.TopMostView(ViewType.Any))
			{
				UIC.BringToForeground(view, ViewType.Unknown);
			}
			else
			{
				view.Destroy();
				AudioPoolSystem.Instance.PlayPopupCloseSound();
				return;
			}
			if (UIC.IsVisible<BuyEnergyPopupView>())
			{
				AudioPoolSystem.Instance.PlayUITabSound();
			}
			else
			{
				AudioPoolSystem.Instance.PlayUIHomeSound();
			}
			FTUEManager.Instance.HideAllScreens();
		}
	}

	public void SetStaminaSelected(bool setSelected)
	{
		if (setSelected)
		{
			this.Elements.StaminaFrame.setEnabled(false);
			this.Elements.StaminaSelected.setEnabled(true);
		}
		else
		{
			this.Elements.StaminaFrame.setEnabled(true);
			this.Elements.StaminaSelected.setEnabled(false);
		}
	}

	public void SetTrophiesSelected(bool setSelected)
	{
		this.Elements.TrophiesIcon.setEnabled(!setSelected);
		this.Elements.TrophiesIconSelected.setEnabled(setSelected);
	}

	private void OnTrophiesClick(iGUIElement caller = null)
	{
		if (this._areTopUiButtonsEnabled)
		{
			// When popups are open, an open LeaderboardPopupView is closed as a toggle. Otherwise
			// every popup is cleared before the mode-specific view below opens.
			if (UIC.ArePopupsVisible())
			{
				LeaderboardPopupView view = UIC.GetView<LeaderboardPopupView>(true);
				if (view != null)
				{
					view.Destroy();
					AudioPoolSystem.Instance.PlayPopupCloseSound();
					return;
				}
				UIC.DestroyAllPopups();
			}
			AudioPoolSystem.Instance.PlayUIHomeSound();
			FTUEManager.Instance.HideAllScreens();
			// LeaderboardRank mode opens nothing here, although popups were already cleared and
			// the sound played.
			if (PVPProgressMode.Equals(PVPProgressDisplayMode.Banners))
			{
				Hashtable eventInfo = new Hashtable();
				eventInfo.Add("current-game-event", CurrentGameEvent);
				UIC.ShowView<PVPEventInfoPopupView>(eventInfo, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
			}
			else if (PVPProgressMode.Equals(PVPProgressDisplayMode.Trophies))
			{
				Hashtable leaderboardInfo = new Hashtable();
				leaderboardInfo.Add("GO_TO_LEADERBOARD", true);
				UIC.ShowView<LeaderboardPopupView>(leaderboardInfo, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
			}
		}
	}

	/// <summary>
	/// The sign of change picks the badge: +3 shows the up arrow, -2 the down arrow, and 0 hides
	/// the badge container.
	/// </summary>
	public void ShowTrophiesBadge(int change)
	{
		if (change > 0)
		{
			this.Elements.TrophiesBadgeContainer.enabled = true;
			this.Elements.TrophiesBadgeImageUp.enabled = true;
			this.Elements.TrophiesBadgeImageDown.enabled = false;
		}
		else if (change < 0)
		{
			this.Elements.TrophiesBadgeContainer.enabled = true;
			this.Elements.TrophiesBadgeImageUp.enabled = false;
			this.Elements.TrophiesBadgeImageDown.enabled = true;
		}
		else
		{
			this.Elements.TrophiesBadgeContainer.enabled = false;
		}
	}

	public PVPProgressDisplayMode PVPProgressMode
	{
		get
		{
			return this._pvpProgressMode;
		}
		set
		{
			this._pvpProgressMode = value;
			// Stops any running BannerRankSwap, so setting the mode again never leaves two flip
			// loops on the same labels.
			this.Elements.BannerRankLabel.StopAllCoroutines();
			bool showTrophies = true;
			bool showLeaderboardRank = true;
			// Banners mode clears both; LeaderboardRank leaves showTrophies at its default of true.
			switch (this._pvpProgressMode)
			{
			case PVPProgressDisplayMode.Trophies:
				showLeaderboardRank = false;
				showTrophies = true;
				break;
			case PVPProgressDisplayMode.Banners:
				showLeaderboardRank = false;
				showTrophies = false;
				break;
			case PVPProgressDisplayMode.LeaderboardRank:
				showLeaderboardRank = true;
				break;
			}
			// The leaderboard rank display applies only to a KING_OF_THE_HILL event. Otherwise
			// LeaderboardRank falls back to the trophy display because showTrophies is still true.
			if (CurrentGameEvent == null || CurrentGameEvent.GameEventType != GameEventDO.GameType.KING_OF_THE_HILL)
			{
				showLeaderboardRank = false;
			}
			// Rank mode swaps whole containers and returns before the trophy and banner widgets
			// are touched.
			if (showLeaderboardRank)
			{
				this.Elements.TrophyCurrencyContainer.setEnabled(false);
				this.Elements.LeaderboardPositionContainer.setEnabled(true);
				return;
			}
			this.Elements.TrophyCurrencyContainer.setEnabled(true);
			this.Elements.LeaderboardPositionContainer.setEnabled(false);
			// Banner widgets and trophy widgets are shown in opposition: exactly one group is
			// enabled.
			this.Elements.BannersIcon.setEnabled(!showTrophies);
			this.Elements.BannerQuantityLabel.setEnabled(!showTrophies);
			this.Elements.BannerRankLabel.setEnabled(!showTrophies);
			this.Elements.BannersButtonTopUI.setEnabled(!showTrophies);
			this.Elements.TrophiesIcon.setEnabled(showTrophies);
			this.Elements.TrophyQuantityLabel.setEnabled(showTrophies);
			this.Elements.TrophiesButton.setEnabled(showTrophies);
			if (!showTrophies)
			{
				// The coroutine runs on the label, so StopAllCoroutines at the top of this setter
				// can end it.
				this.Elements.BannerRankLabel.StartCoroutine(BannerRankSwap());
			}
		}
	}

	/// <summary>
	/// Starts with the banner count visible and the rank hidden. A negative event rank ends the
	/// loop at once, leaving only the count.
	/// </summary>
	private IEnumerator BannerRankSwap()
	{
		this.Elements.BannerRankLabel.opacity = 0f;
		this.Elements.BannerQuantityLabel.opacity = 1f;
		if (_domain.GameEvents.CurrentEventPlayerRank < 0)
		{
			yield break;
		}
		bool flipped = false;
		// Each 5 s turn crossfades the banner count and the rank over 0.5 s.
		yield return new WaitForSeconds(BANNER_RANK_FLIP_DELAY);
		while (true)
		{
			// flipped true means the rank is currently visible, so this turn fades back to the
			// count.
			if (flipped)
			{
				this.Elements.BannerRankLabel.opacity = 1f;
				this.Elements.BannerQuantityLabel.opacity = 0f;
				this.Elements.BannerRankLabel.fadeTo(0f, BANNER_RANK_FLIP_DURATION);
				this.Elements.BannerQuantityLabel.fadeTo(1f, BANNER_RANK_FLIP_DURATION);
			}
			else
			{
				this.Elements.BannerRankLabel.opacity = 0f;
				this.Elements.BannerQuantityLabel.opacity = 1f;
				this.Elements.BannerRankLabel.fadeTo(1f, BANNER_RANK_FLIP_DURATION);
				this.Elements.BannerQuantityLabel.fadeTo(0f, BANNER_RANK_FLIP_DURATION);
			}
			flipped = !flipped;
			yield return new WaitForSeconds(BANNER_RANK_FLIP_DELAY);
		}
	}

	public void SetBannersSelected(bool setSelected)
	{
		this.Elements.BannersIcon.setEnabled(!setSelected);
		this.Elements.BannersIconSelected.setEnabled(setSelected);
	}

	/// <summary>
	/// Toggle: closes an open event info popup; otherwise it clears popups and opens one with the
	/// domain's current active event and GO_TO_LEADERBOARD, without a darkening overlay.
	/// </summary>
	private void OnBannersClick(iGUIElement caller = null)
	{
		if (this._areTopUiButtonsEnabled)
		{
			if (UIC.ArePopupsVisible())
			{
				PVPEventInfoPopupView view = UIC.GetView<PVPEventInfoPopupView>(true);
				if (view != null)
				{
					view.Destroy();
					AudioPoolSystem.Instance.PlayPopupCloseSound();
					return;
				}
				UIC.DestroyAllPopups();
			}
			AudioPoolSystem.Instance.PlayUIHomeSound();
			FTUEManager.Instance.HideAllScreens();
			Hashtable eventInfo = new Hashtable();
			eventInfo.Add("current-game-event", this._domain.GameEvents.CurrentActiveEvent);
			eventInfo.Add("GO_TO_LEADERBOARD", true);
			UIC.ShowView<PVPEventInfoPopupView>(eventInfo, true, null, BusyOverlay.BusyOverlayMode.disabled);
		}
	}

	public void ToggleHeroesNavButtonContainer(bool isEnabled)
	{
		this.Elements.HeroesNavButtonContainer.setEnabled(isEnabled);
		this.Elements.HeroesNavButtonContainer.refreshRect();
	}

	/// <summary>
	/// The getter is private, so only this class invokes Home; callers may replace it.
	/// </summary>
	public Action Home { private get; set; }

	/// <summary>
	/// Outside MainScreenState it enters that state behind a rotating-tips overlay; already there,
	/// it only clears popups.
	/// </summary>
	public void DefaultHomeAction()
	{
		AudioPoolSystem.Instance.PlayUIHomeSound();
		if (!this._stateController.IsStateActive(typeof(MainScreenState)))
		{
			this._stateController.EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		}
		else
		{
			UIC.DestroyAllPopups();
		}
	}

	public void OnNewFocusView(IView view)
	{
		// A repeat of the current view or a null view changes nothing.
		if (view == this._curFocusView || view == null)
		{
			return;
		}
		// Popups and fullscreen views do not take over the bar, which keeps the settings of the
		// screen view underneath.
		if ((view.ViewType & (ViewType.Popup | ViewType.Fullscreen)) != 0)
		{
			return;
		}
		if (!this._initialized)
		{
			this.Log("OnNewFocus received before GlobalTopUiView has been initialized, ignoring");
			return;
		}
		this._curFocusView = view;
		if (view != null)
		{
			// Callbacks are reassigned on every focus change. Click-up handlers are wrapped by
			// BlockInput, while press and mouse-out handlers are bound directly.
			this.Elements.HomeButton.clickUpCallback = BlockInput(OnHome);
			this.Elements.PremiumCurrencyButton.clickUpCallback = BlockInput(OnPremiumCurrencyClick);
			this.Elements.PremiumCurrencyButton.clickDownCallback = OnPremiumCurrencyDown;
			this.Elements.PremiumCurrencyButton.mouseOutCallback = OnPremiumCurrencyUp;
			this.Elements.SoftCurrencyButton.clickUpCallback = BlockInput(OnSoftCurrencyClick);
			this.Elements.SoftCurrencyButton.clickDownCallback = OnSoftCurrencyDown;
			this.Elements.SoftCurrencyButton.mouseOutCallback = OnSoftCurrencyUp;
			this.Elements.TrophiesButton.clickUpCallback = BlockInput(OnTrophiesClick);
			this.Elements.BannersButtonTopUI.clickUpCallback = BlockInput(OnBannersClick);
			this.Elements.EnergyButton.clickUpCallback = BlockInput(OnEnergyClick);
			this.Elements.EnergyButton.clickDownCallback = OnEnergyDown;
			this.Elements.EnergyButton.mouseOutCallback = OnEnergyUp;
			this.Elements.StaminaButton.clickUpCallback = BlockInput(OnStaminaClick);
			this.Elements.StaminaButton.clickDownCallback = OnStaminaDown;
			this.Elements.StaminaButton.mouseOutCallback = OnStaminaUp;
			this.Elements.OptionsButton.clickUpCallback = BlockInput(OnOptionsClick);
			// The focused view decides whether the buttons respond, whether home is active and
			// whether the bar is shown.
			EnableTopUiButtons(view.GU_TopUIEnabled());
			this.HomeButtonActive = view.GU_TopUIHomeButtonEnabled();
			this.Enabled = view.GU_TopUIVisible();
		}
		else
		{
			this.Elements.HomeButton.clickUpCallback = null;
			this.Elements.PremiumCurrencyButton.clickUpCallback = null;
			this.Elements.PremiumCurrencyButton.clickDownCallback = null;
			this.Elements.PremiumCurrencyButton.mouseOutCallback = null;
			this.Elements.SoftCurrencyButton.clickUpCallback = null;
			this.Elements.SoftCurrencyButton.clickDownCallback = (this.Elements.SoftCurrencyButton.mouseOutCallback = null);
			this.Elements.TrophiesButton.clickUpCallback = null;
			this.Elements.BannersButtonTopUI.clickUpCallback = null;
			this.Elements.EnergyButton.clickUpCallback = null;
			this.Elements.EnergyButton.clickDownCallback = (this.Elements.EnergyButton.mouseOutCallback = null);
			this.Elements.StaminaButton.clickUpCallback = null;
			this.Elements.StaminaButton.clickDownCallback = (this.Elements.StaminaButton.mouseOutCallback = null);
			this.Elements.OptionsButton.clickUpCallback = null;
			this.Enabled = true;
			EnableTopUiButtons(false);
			this.HomeButtonActive = false;
		}
		// A hidden bar is faded to zero opacity, and input is unblocked only while the bar is
		// shown.
		base.Opacity = (this.Enabled ? 1f : 0f);
		if (this.Enabled)
		{
			UnblockInput();
		}
	}

	public void EnableTopUiButtons(bool enable)
	{
		this._areTopUiButtonsEnabled = enable;
	}

	/// <summary>
	/// When Elements is null, the getter returns false and the setter only logs a warning.
	/// </summary>
	public bool HomeButtonActive
	{
		get
		{
			if (this.Elements != null)
			{
				return this.Elements.HomeActive;
			}
			return false;
		}
		set
		{
			if (this.Elements != null)
			{
				this.Elements.HomeActive = value;
			}
			else
			{
				this.LogWarning("view or view.elements isn't available to set HomeButtonActive.");
			}
		}
	}

	/// <summary>
	/// FTUE is told about the press before its override check, so it is notified even when the
	/// press is then ignored.
	/// </summary>
	private void OnHome(iGUIElement caller = null)
	{
		FTUEManager.Instance.OnHomePressed();
		if (!FTUEManager.Instance.IsFtueOverridingInput())
		{
			IView view = UIC.FocusView();
			// Also skipped while the focused view has input blocked; having no focused view counts
			// as not blocked.
			if (view == null || !view.InputBlocked)
			{
				AudioPoolSystem.Instance.PlayUIHomeSound();
				FTUEManager.Instance.HideAllScreens();
				Home();
			}
		}
	}

	/// <summary>
	/// Programmatic home obeys the home button's active state.
	/// </summary>
	public void GoHome()
	{
		if (this.HomeButtonActive)
		{
			OnHome();
		}
	}

	private void CloseRuneDetailsIfOpen()
	{
		ItemEquipPopupView view = UIC.GetView<ItemEquipPopupView>(false);
		if (view != null)
		{
			view.CloseRuneDetailsIfOpen();
		}
	}

	public void SetPremiumCurrencySelected(bool setSelected)
	{
		this.Elements.PremiumCurrencyIcon.setEnabled(!setSelected);
		this.Elements.PremiumCurrencyIconSelected.setEnabled(setSelected);
	}

	public void SetSoftCurrencySelected(bool setSelected)
	{
		this.Elements.SoftCurrencyIcon.setEnabled(!setSelected);
		this.Elements.SoftCurrencyIconSelected.setEnabled(setSelected);
	}

	public bool CurrencyOnlyOverlayVisible
	{
		get
		{
			return this.Elements.CurrencyOnlyOverlay.enabled;
		}
		set
		{
			this.Elements.CurrencyOnlyOverlay.enabled = value;
		}
	}

	public bool PremiumCurrencyVisible
	{
		get
		{
			return this.Elements.PremiumCurrencyContainer.enabled;
		}
		set
		{
			// True shows premium and hides both PVP containers. False shows the trophy container,
			// and the leaderboard container only for a KING_OF_THE_HILL event.
			this.Elements.PremiumCurrencyContainer.enabled = value;
			this.Elements.TrophyCurrencyContainer.enabled = !value;
			this.Elements.LeaderboardPositionContainer.enabled = !value;
			if (CurrentGameEvent == null || CurrentGameEvent.GameEventType != GameEventDO.GameType.KING_OF_THE_HILL)
			{
				this.Elements.LeaderboardPositionContainer.enabled = false;
			}
			// The badge follows the banner delta in Banners mode and the trophy delta in Trophies
			// mode; LeaderboardRank mode leaves it as it is.
			if (PVPProgressMode.Equals(PVPProgressDisplayMode.Banners))
			{
				ShowTrophiesBadge(this._domain.GameEvents.CurrentEventBannersDelta);
			}
			else if (PVPProgressMode.Equals(PVPProgressDisplayMode.Trophies))
			{
				ShowTrophiesBadge(this._domain.Player.TrophyDelta);
			}
		}
	}

	private void OnPremiumCurrencyDown(iGUIElement caller = null)
	{
		if (this._areTopUiButtonsEnabled)
		{
			SetPremiumCurrencySelected(true);
		}
	}

	private void OnPremiumCurrencyUp(iGUIElement caller = null)
	{
		if (this._areTopUiButtonsEnabled)
		{
			SetPremiumCurrencySelected(false);
		}
	}

	/// <summary>
	/// With no store view it opens the store on the gems tab. With a store view it returns early,
	/// without the home sound or FTUE hide.
	/// </summary>
	private void OnPremiumCurrencyClick(iGUIElement caller = null)
	{
		if (this._areTopUiButtonsEnabled)
		{
			ToggleHeroesNavButtonContainer(false);
			StoreTabsPopupView view = UIC.GetView<StoreTabsPopupView>(true);
			if (view != null)
			{
				// Closes only when the store is topmost and the gem icon is in the pressed state
				// set by OnPremiumCurrencyDown; otherwise it brings the store forward if needed
				// and switches it to the gems page.
				if (view == UIC.TopMostView(ViewType.Any) && this.Elements.PremiumCurrencyIconSelected.enabled)
				{
					view.Destroy();
					AudioPoolSystem.Instance.PlayPopupCloseSound();
				}
				else
				{
					if (view != UIC.TopMostView(ViewType.Any))
					{
						UIC.BringToForeground(view, ViewType.Unknown);
					}
					view.SwitchToGemsPage(true);
				}
				return;
			}
			AudioPoolSystem.Instance.PlayUIHomeSound();
			FTUEManager.Instance.HideAllScreens();
			ShowStore("GEMS");
		}
	}

	/// <summary>
	/// The rank is formatted exactly as given; callers in this class pass the domain rank plus one.
	/// </summary>
	public void SetLeaderboardRankLabel(int rank)
	{
		this.Elements.LeaderboardPositionLabel.label.text = LocalizationManager.Instance.LocalizeAndFormat("PVP_EVENT_RANK", rank);
		SetLeaderboardPositionIconColorBasedOnRank(rank);
	}

	private void OnSoftCurrencyDown(iGUIElement caller = null)
	{
		if (this._areTopUiButtonsEnabled)
		{
			SetSoftCurrencySelected(true);
		}
	}

	private void OnSoftCurrencyUp(iGUIElement caller = null)
	{
		if (this._areTopUiButtonsEnabled)
		{
			SetSoftCurrencySelected(false);
		}
	}

	/// <summary>
	/// Same flow as the premium click, but for the units page and the soft currency icon.
	/// </summary>
	private void OnSoftCurrencyClick(iGUIElement caller = null)
	{
		if (this._areTopUiButtonsEnabled)
		{
			ToggleHeroesNavButtonContainer(false);
			StoreTabsPopupView view = UIC.GetView<StoreTabsPopupView>(true);
			if (view != null)
			{
				if (view == UIC.TopMostView(ViewType.Any) && this.Elements.SoftCurrencyIconSelected.enabled)
				{
					view.Destroy();
					AudioPoolSystem.Instance.PlayPopupCloseSound();
				}
				else
				{
					if (view != UIC.TopMostView(ViewType.Any))
					{
						UIC.BringToForeground(view, ViewType.Unknown);
					}
					view.SwitchToUnitsPage(true);
				}
				return;
			}
			AudioPoolSystem.Instance.PlayUIHomeSound();
			FTUEManager.Instance.HideAllScreens();
			ShowStore("UNITS");
		}
	}

	private void ShowStore(string tabKey)
	{
		// Opens the store only when no store view exists or it is not yet initialized; an
		// initialized store is left as it is.
		StoreTabsPopupView view = UIC.GetView<StoreTabsPopupView>(false);
		if (view == null || !view.Initialized)
		{
			// disable_store_button is true while BattleMapScreenState is active
			// (ShouldHideQuestButtonInStore).
			Hashtable controlData = new Hashtable
			{
				{
					"OpenTabKey",
					tabKey
				},
				{
					"disable_store_button",
					this.ShouldHideQuestButtonInStore()
				}
			};
			UIC.ShowView<StoreTabsPopupView>(controlData, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
		}
	}

	private bool ShouldHideQuestButtonInStore()
	{
		return this._stateController.IsStateActive(typeof(BattleMapScreenState));
	}

	public void FadeForFtue(bool fade, float duration = 0f, float toOpacity = 0f)
	{
		this.Elements.FadeForFtue(fade, duration, toOpacity);
	}

	public iGUIImage GetEnergyFtueGlow()
	{
		return this.Elements.EnergyFtueGlow;
	}

	public iGUIImage GetStaminaFtueGlow()
	{
		return this.Elements.StaminaFtueGlow;
	}

	/// <summary>
	/// Re-enabling refreshes immediately; OnPlayerDomainUpdated also needs _updateUI to be true.
	/// </summary>
	public void EnableUpdateOnPlayerDomainChange(bool enable)
	{
		this._updateOnPlayerDomainChange = enable;
		if (this._updateOnPlayerDomainChange)
		{
			OnPlayerDomainUpdated();
		}
	}

	/// <summary>
	/// Writes the same trophy label that OnPlayerDomainUpdated fills from Player.Trophies, so
	/// whichever event fires last sets the text.
	/// </summary>
	private void OnLeaderboard()
	{
		if (this._updateUI)
		{
			this.Elements.TrophyQuantityLabel.label.text = this._domain.Leaderboard.PlayerTrophies.ToString();
		}
	}

	private void OnPlayerDomainUpdated()
	{
		// Both flags must be true; otherwise labels and staged currency keep their old values.
		if (this._updateOnPlayerDomainChange && this._updateUI)
		{
			this.Elements.LevelLabel.label.text = this._domain.Player.Level.ToString();
			// At max level the minimum is 0, so the bar is measured from zero.
			this.Elements.XpBarElement.min = (this._domain.Player.IsMaxLevel() ? 0 : this._domain.Player.LevelMinXp);
			this.Elements.XpBarElement.max = this._domain.Player.LevelMaxXp;
			this.Elements.XpBarElement.value = this._domain.Player.Xp;
			// The bar is hidden unless XP is above the minimum: with min 1000, XP 1000 hides it
			// and XP 1001 shows it.
			this.Elements.XpBarElement.setEnabled(this.Elements.XpBarElement.value > this.Elements.XpBarElement.min);
			this.Elements.TrophyQuantityLabel.label.text = this._domain.Player.Trophies.ToString();
			this.Elements.BannerQuantityLabel.label.text = this._domain.GameEvents.CurrentEventBanners.ToString();
			// The displayed rank is the domain value plus one, so a domain value of 0 shows as 1.
			this.Elements.BannerRankLabel.label.text = LocalizationManager.Instance.LocalizeAndFormat("PVP_EVENT_RANK", this._domain.GameEvents.CurrentEventPlayerRank + 1);
			if (PVPProgressMode.Equals(PVPProgressDisplayMode.LeaderboardRank))
			{
				SetLeaderboardRankLabel(this._domain.GameEvents.CurrentEventPlayerRank + 1);
				SetLeaderboardPositionIconColorBasedOnRank(this._domain.GameEvents.CurrentEventPlayerRank + 1);
			}
			// Only staged here; the shown totals change in CheckForFX.
			this._premiumCurrencyUpdateAmount = this._domain.Player.CurrencyOnHand(CURRENCY_TYPE.PREMIUM);
			this._softCurrencyUpdateAmount = this._domain.Player.CurrencyOnHand(CURRENCY_TYPE.SOFT);
			this.Elements.XPAmountLabel.label.text = this._domain.Player.Xp.ToString() + "/" + this._domain.Player.LevelMaxXp;
			// While disabled, staged amounts wait for OnEnable or UIC_OnFadeInComplete to run
			// CheckForFX.
			if (base.Enabled)
			{
				CheckForFX();
			}
		}
	}

	public void OnDomainReset()
	{
		this._updateOnPlayerDomainChange = true;
	}

	private void SetLeaderboardPositionIconColorBasedOnRank(int rank)
	{
		GameEventRankAwardDO awardDO = null;
		// With no current event it only logs an error, and the icon keeps its previous colour.
		if (this.CurrentGameEvent == null)
		{
			this.LogError("CurrentGameEvent is null in SetLeaderboardPositionIconColorBasedOnRank()");
		}
		else
		{
			int bracket = this.CurrentGameEvent.FindCurrentRankBracket(rank, out awardDO);
			// The event's bracket for this rank is mapped to a colour by UIUtils, with dark grey
			// as the fallback when there is no bracket.
			Color backgroundColor = UIUtils.FindRewardBracketColor(bracket, this._leaderboardIconColorNoBracket);
			this.Elements.LeaderboardPositionIcon.backgroundColor = backgroundColor;
			this.Elements.LeaderboardPositionIcon.refreshRect();
		}
	}

	/// <summary>
	/// Passes the flag to Elements.BypassAnimation; calling it without an argument sets false.
	/// </summary>
	public void ByPassAnimation(bool byPass = false)
	{
		this.Elements.BypassAnimation = byPass;
	}
}
