/*
 * Runs the hero-screen navigation bar. It localizes five button labels and tooltips, attaches
 * click-up handlers, and repaints the button backgrounds whenever a Set…ScreenActive method
 * records the current screen. A click must pass checks on InteractionEnabled, the current screen
 * and an assigned callback before the matching public Action runs. Consume and Fortify also
 * compare the player's level with an unlock level, and show a localized lock popup when it is too
 * low. The repaint code and the click handlers share currentState, so the current screen's own
 * button does nothing when clicked. The badge methods show or hide the count labels on the Runes
 * and Gallery buttons.
 */
using System;
using UnityEngine;

public class HeroesScreensNavSmartElements : Elements
{
	private enum ActiveButtonState
	{
		Consume = 0,
		Runes = 1,
		Squad = 2,
		Fortify = 3,
		Gallery = 4
	}

	private const string TRAIN_LABEL_LOC_STRING = "TRAIN_BUTTON_LABEL";

	private const string RUNES_LABEL_LOC_STRING = "RUNES_BUTTON_LABEL";

	private const string SQUAD_LABEL_LOC_STRING = "SQUAD_BUTTON_LABEL";

	private const string FORTIFY_LABEL_LOC_STRING = "FORTIFY_BUTTON_LABEL";

	private const string GALLERY_LABEL_LOC_STRING = "BUTTON_MAINSCREEN_GALLERY";

	private const string FORTIFY_LOCK_TITLE_LOC_STRING = "FORTIFY_TITLE_LOCKED";

	private const string FORTIFY_LOCK_BODY_LOC_STRING = "FORTIFY_BODY_LOCKED";

	private const string CONSUME_LOCK_TITLE_LOC_STRING = "CONSUME_TITLE_LOCKED";

	private const string CONSUME_LOCK_BODY_LOC_STRING = "CONSUME_BODY_LOCKED";

	private MessageManager _messageManager;

	/// <summary>
	/// Starts as Consume (value 0) until a Set…ScreenActive call runs, so until then the Consume
	/// button ignores clicks as if its screen were already open.
	/// </summary>
	private HeroesScreensNavSmartElements.ActiveButtonState currentState;

	public iGUI.iGUIContainer NavBarContainer;

	public iGUI.iGUIContainer PurgatoryContainer;

	public iGUI.iGUIButton ConsumeButton;

	public iGUI.iGUIButton RunesButton;

	public iGUI.iGUIButton SquadButton;

	public iGUI.iGUIButton FortifyButton;

	public iGUI.iGUIButton GalleryButton;

	public iGUI.iGUILabel ConsumeLabel;

	public iGUI.iGUILabel RunesLabel;

	public iGUI.iGUILabel SquadLabel;

	public iGUI.iGUILabel FortifyLabel;

	public iGUI.iGUILabel GalleryLabel;

	public iGUI.iGUIContainer RuneBadgeContainer;

	public iGUI.iGUILabel RuneBadgeLabel;

	public iGUI.iGUIContainer GalleryBadgeContainer;

	public iGUI.iGUILabel GalleryBadgeLabel;

	public Texture2D ConsumeButtonNormalTexture;

	public Texture2D RunesButtonNormalTexture;

	public Texture2D SquadButtonNormalTexture;

	public Texture2D FortifyButtonNormalTexture;

	public Texture2D GalleryButtonNormalTexture;

	public Texture2D ConsumeButtonActiveTexture;

	public Texture2D RunesButtonActiveTexture;

	public Texture2D SquadButtonActiveTexture;

	public Texture2D FortifyButtonActiveTexture;

	public Texture2D GalleryButtonActiveTexture;

	public Texture2D ConsumeButtonActiveSelectedTexture;

	public Texture2D ConsumeButtonLockedSelectedTexture;

	public Texture2D RunesButtonActiveSelectedTexture;

	public Texture2D SquadButtonActiveSelectedTexture;

	public Texture2D FortifyButtonActiveSelectedTexture;

	public Texture2D FortifyButtonLockedSelectedTexture;

	public Texture2D GalleryButtonActiveSelectedTexture;

	public Action ConsumeButtonClickedCallback;

	public Action RunesButtonClickedCallback;

	public Action SquadButtonClickedCallback;

	public Action FortifyButtonClickedCallback;

	public Action GalleryButtonClickedCallback;

	/// <summary>
	/// This auto-property starts false, so every button click is ignored until a caller sets it to
	/// true.
	/// </summary>
	public bool InteractionEnabled { get; set; }

	private void Awake()
	{
		// Each dependency is fetched from the Injector only when it is not already assigned, so a
		// value set earlier is kept.
		_domain = ((_domain == null) ? Injector.Instance.Get<Domain>() : _domain);
		_messageManager = ((_messageManager == null) ? Injector.Instance.Get<MessageManager>() : _messageManager);
	}

	private void Start()
	{
		// Labels are filled before the click handlers are attached. LocalizeStrings is public and
		// can be called again later to refresh the text.
		LocalizeStrings();
		ConsumeButton.clickUpCallback = ConsumeButtonClicked;
		RunesButton.clickUpCallback = RunesButtonClicked;
		SquadButton.clickUpCallback = SquadButtonClicked;
		FortifyButton.clickUpCallback = FortifyButtonClicked;
		GalleryButton.clickUpCallback = GalleryButtonClicked;
	}

	public void LocalizeStrings()
	{
		ConsumeLabel.label.text = LocalizationManager.Instance.Localize("TRAIN_BUTTON_LABEL");
		RunesLabel.label.text = LocalizationManager.Instance.Localize("RUNES_BUTTON_LABEL");
		SquadLabel.label.text = LocalizationManager.Instance.Localize("SQUAD_BUTTON_LABEL");
		FortifyLabel.label.text = LocalizationManager.Instance.Localize("FORTIFY_BUTTON_LABEL");
		GalleryLabel.label.text = LocalizationManager.Instance.Localize("BUTTON_MAINSCREEN_GALLERY");
		ConsumeButton.label.tooltip = LocalizationManager.Instance.Localize("HOVER_CONSUME_1");
		FortifyButton.label.tooltip = LocalizationManager.Instance.Localize("HOVER_FORTIFY_1");
		GalleryButton.label.tooltip = LocalizationManager.Instance.Localize("HOVER_GALLERY_1");
		RunesButton.label.tooltip = LocalizationManager.Instance.Localize("HOVER_RUNES_1");
		SquadButton.label.tooltip = LocalizationManager.Instance.Localize("HOVER_SQUAD_1");
	}

	public void SetConsumeScreenActive()
	{
		UpdateCurrentButtonState(ActiveButtonState.Consume);
	}

	public void SetRunesScreenActive()
	{
		UpdateCurrentButtonState(ActiveButtonState.Runes);
	}

	public void SetSquadScreenActive()
	{
		UpdateCurrentButtonState(ActiveButtonState.Squad);
	}

	public void SetFortifyScreenActive()
	{
		UpdateCurrentButtonState(ActiveButtonState.Fortify);
	}

	public void SetGalleryScreenActive()
	{
		UpdateCurrentButtonState(ActiveButtonState.Gallery);
	}

	private void UpdateCurrentButtonState(ActiveButtonState state)
	{
		// The state is stored first because the click handlers read it later. Each button then
		// gets textures for its normal, hover and pressed states.
		currentState = state;
		// Consume passes its normal texture for normal and hover and its active texture for
		// pressed. GetConsumeButtonTexture may replace either with the selected or the locked
		// texture.
		ConsumeButton.style.normal.background = GetConsumeButtonTexture(currentState, ConsumeButtonNormalTexture);
		ConsumeButton.style.hover.background = GetConsumeButtonTexture(currentState, ConsumeButtonNormalTexture);
		ConsumeButton.style.active.background = GetConsumeButtonTexture(currentState, ConsumeButtonActiveTexture);
		RunesButton.style.normal.background = ((state != ActiveButtonState.Runes) ? RunesButtonNormalTexture : RunesButtonActiveSelectedTexture);
		RunesButton.style.hover.background = ((state != ActiveButtonState.Runes) ? RunesButtonNormalTexture : RunesButtonActiveSelectedTexture);
		RunesButton.style.active.background = ((state != ActiveButtonState.Runes) ? RunesButtonActiveTexture : RunesButtonActiveSelectedTexture);
		// Unlike Runes, Squad keeps its normal texture for the pressed state when it is not
		// selected.
		SquadButton.style.normal.background = ((state != ActiveButtonState.Squad) ? SquadButtonNormalTexture : SquadButtonActiveSelectedTexture);
		SquadButton.style.hover.background = ((state != ActiveButtonState.Squad) ? SquadButtonNormalTexture : SquadButtonActiveSelectedTexture);
		SquadButton.style.active.background = ((state != ActiveButtonState.Squad) ? SquadButtonNormalTexture : SquadButtonActiveSelectedTexture);
		// The selected texture wins; otherwise the locked texture shows when Level is below
		// FortifyFeatureUnlockLevel, else the normal texture is used for all three states. For
		// example, Level 4 with unlock level 5 while Runes is current gives the locked texture,
		// and Level 5 gives the normal one. The locked look only updates when this method runs
		// again.
		FortifyButton.style.normal.background = ((state != ActiveButtonState.Fortify) ? ((_domain.Player.Level >= _domain.Player.FortifyFeatureUnlockLevel) ? FortifyButtonNormalTexture : FortifyButtonLockedSelectedTexture) : FortifyButtonActiveSelectedTexture);
		FortifyButton.style.hover.background = ((state != ActiveButtonState.Fortify) ? ((_domain.Player.Level >= _domain.Player.FortifyFeatureUnlockLevel) ? FortifyButtonNormalTexture : FortifyButtonLockedSelectedTexture) : FortifyButtonActiveSelectedTexture);
		FortifyButton.style.active.background = ((state != ActiveButtonState.Fortify) ? ((_domain.Player.Level >= _domain.Player.FortifyFeatureUnlockLevel) ? FortifyButtonNormalTexture : FortifyButtonLockedSelectedTexture) : FortifyButtonActiveSelectedTexture);
		// Gallery gets its normal texture whatever the current state is.
		GalleryButton.style.normal.background = GalleryButtonNormalTexture;
		GalleryButton.style.hover.background = GalleryButtonNormalTexture;
		GalleryButton.style.active.background = GalleryButtonNormalTexture;
	}

	private Texture2D GetConsumeButtonTexture(ActiveButtonState state, Texture2D normalTexture)
	{
		// Selection is checked before the lock, so the selected texture shows even when Level is
		// below ConsumeFeatureUnlockLevel.
		if (state == ActiveButtonState.Consume)
		{
			return ConsumeButtonActiveSelectedTexture;
		}
		return (_domain.Player.Level < _domain.Player.ConsumeFeatureUnlockLevel) ? ConsumeButtonLockedSelectedTexture : normalTexture;
	}

	public void ShowRuneBadge(string numberString)
	{
		// A null or empty string hides the badge. The text is only written when the badge is
		// shown, so a hidden badge keeps its last number.
		if (!string.IsNullOrEmpty(numberString))
		{
			RuneBadgeContainer.enabled = true;
			RuneBadgeLabel.label.text = numberString;
		}
		else
		{
			RuneBadgeContainer.enabled = false;
		}
	}

	public void ShowGalleryBadge(string numberString)
	{
		// Same rule as the rune badge: a null or empty string hides the badge, and any other
		// string is shown as given.
		if (!string.IsNullOrEmpty(numberString))
		{
			GalleryBadgeContainer.enabled = true;
			GalleryBadgeLabel.label.text = numberString;
		}
		else
		{
			GalleryBadgeContainer.enabled = false;
		}
	}

	private void ConsumeButtonClicked(iGUI.iGUIElement caller)
	{
		// The click is ignored while a message is showing, while Consume is the current screen,
		// while interaction is disabled, or when no callback is set. A missing callback therefore
		// also suppresses the lock popup.
		if (_messageManager.IsMessageShowing() || currentState == ActiveButtonState.Consume || !InteractionEnabled || ConsumeButtonClickedCallback == null)
		{
			return;
		}
		PlayerDO player = _domain.Player;
		// The feature is unlocked once Level reaches the unlock level; for example, Level 10 with
		// unlock level 10 runs the callback.
		if (player.Level >= player.ConsumeFeatureUnlockLevel)
		{
			ConsumeButtonClickedCallback();
		}
		else if (!FTUEManager.Instance.IsFtueOverridingInput())
		{
			// When FTUEManager is not overriding input, the popup body gets
			// ConsumeFeatureUnlockLevel formatted into it, so it states the level needed.
			string title = LocalizationManager.Instance.Localize("CONSUME_TITLE_LOCKED");
			string message = LocalizationManager.Instance.LocalizeAndFormat("CONSUME_BODY_LOCKED", _domain.Player.ConsumeFeatureUnlockLevel);
			_messageManager.ShowMessage(title, message, null, string.Empty, false, false);
		}
	}

	private void RunesButtonClicked(iGUI.iGUIElement caller)
	{
		// Runes has no level lock and no check for a showing message.
		if (currentState != ActiveButtonState.Runes && InteractionEnabled && RunesButtonClickedCallback != null)
		{
			RunesButtonClickedCallback();
		}
	}

	private void SquadButtonClicked(iGUI.iGUIElement caller)
	{
		// Same checks as the Runes button.
		if (currentState != ActiveButtonState.Squad && InteractionEnabled && SquadButtonClickedCallback != null)
		{
			SquadButtonClickedCallback();
		}
	}

	private void FortifyButtonClicked(iGUI.iGUIElement caller)
	{
		// Same checks and lock popup as ConsumeButtonClicked, using FortifyFeatureUnlockLevel and
		// the fortify lock strings.
		if (_messageManager.IsMessageShowing() || currentState == ActiveButtonState.Fortify || !InteractionEnabled || FortifyButtonClickedCallback == null)
		{
			return;
		}
		if (_domain.Player.Level >= _domain.Player.FortifyFeatureUnlockLevel)
		{
			FortifyButtonClickedCallback();
		}
		else if (!FTUEManager.Instance.IsFtueOverridingInput())
		{
			string title = LocalizationManager.Instance.Localize("FORTIFY_TITLE_LOCKED");
			string message = LocalizationManager.Instance.LocalizeAndFormat("FORTIFY_BODY_LOCKED", _domain.Player.FortifyFeatureUnlockLevel);
			_messageManager.ShowMessage(title, message, null, string.Empty, false, false);
		}
	}

	private void GalleryButtonClicked(iGUI.iGUIElement caller)
	{
		// There is no current-screen check, so clicking Gallery while its screen is current still
		// runs the callback.
		if (InteractionEnabled && GalleryButtonClickedCallback != null)
		{
			GalleryButtonClickedCallback();
		}
	}

	public void ShowHeroScreenNavBar(bool isEnabled)
	{
		// Forwards the call to the global top bar and does nothing when that bar is absent.
		// NavBarContainer is not changed.
		if (GlobalUi.Instance.Top != null)
		{
			GlobalUi.Instance.Top.ToggleHeroesNavButtonContainer(isEnabled);
		}
	}
}
