/*
 * Fills the form from the player's guild when the player is a member, or with defaults (empty text
 * and the config's unlock level) when not, then shows the create or save controls according to the
 * viewer's rank. Status, emblem and language live in fields that ShowStatus, ShowEmblem and
 * OnChooseLanguage update and display, while the text fields are read only when a request is
 * built. Create and save each block input under a darkened overlay, call their service and route
 * success through OnGuildSaved, which acts on the domain's last guild response code; Completed
 * unblocks input. The one emblem texture in use is held in a handle list that is released on each
 * emblem change and on hide.
 */
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// Creates a guild, or, for a member of one, shows its settings: name, status (open, by
/// application only, or closed), emblem, description, message of the day, minimum level and
/// language. Creating costs gold (config); only the leader and the officers may save changed
/// settings, the others see them under a cover. Either way a success opens the guild's home.
/// </summary>
public class GuildCreatePopupView : PopupView
{
	private const string GUILD_CREATE_POPUP = "GuildCreateV";

	private const string GUILD_CREATE_TITLE_STRING = "GUILD_CREATE_TITLE";
	private const string GUILD_SETTINGS_TITLE_STRING = "GUILD_SETTINGS_TITLE";
	private const string GUILD_CREATE_GUILD_NAME_TITLE_STRING = "GUILD_CREATE_GUILD_NAME_TITLE";
	private const string GUILD_CREATE_GUILD_STATUS_TITLE_STRING = "GUILD_CREATE_GUILD_STATUS_TITLE";
	private const string GUILD_CREATE_GUILD_DESCRIPTION_TITLE_STRING = "GUILD_CREATE_GUILD_DESCRIPTION_TITLE";
	private const string GUILD_CREATE_GUILD_MOTD_TITLE_STRING = "GUILD_CREATE_GUILD_MOTD_TITLE";
	private const string GUILD_CREATE_MINIMUM_LEVEL_TITLE_STRING = "GUILD_CREATE_MINIMUM_LEVEL_TITLE";
	private const string GUILD_CREATE_LANGUAGE_TITLE_STRING = "GUILD_CREATE_LANGUAGE_TITLE";
	private const string GUILD_CREATE_BUTTON_STRING = "GUILD_CREATE_BUTTON";
	private const string GUILD_CREATE_SAVE_BUTTON_STRING = "GUILD_CREATE_SAVE_BUTTON";
	private const string GUILD_CREATE_CANCEL_BUTTON_STRING = "GUILD_CREATE_CANCEL_BUTTON";
	private const string GUILD_CREATE_NO_EDIT_STRING = "GUILD_CREATE_NO_EDIT";
	private const string ERROR_INVALID_GUILD_NAME_TITLE_STRING = "ERROR_INVALID_GUILD_NAME_TITLE";
	private const string ERROR_INVALID_GUILD_NAME_MESSAGE_STRING = "ERROR_INVALID_GUILD_NAME_MESSAGE";
	private const string ERROR_GUILD_NAME_NOT_UNIQUE_TITLE_STRING = "ERROR_GUILD_NAME_NOT_UNIQUE_TITLE";
	private const string ERROR_GUILD_NAME_NOT_UNIQUE_MESSAGE_STRING = "ERROR_GUILD_NAME_NOT_UNIQUE_MESSAGE";
	private const string ERROR_GUILD_NAME_PROFANITY_TITLE_STRING = "ERROR_GUILD_NAME_PROFANITY_TITLE";
	private const string ERROR_GUILD_NAME_PROFANITY_MESSAGE_STRING = "ERROR_GUILD_NAME_PROFANITY_MESSAGE";
	private const string ERROR_GUILD_INSUFFICIENT_FUNDS_TITLE_STRING = "ERROR_GUILD_INSUFFICIENT_FUNDS_TITLE";
	private const string ERROR_GUILD_INSUFFICIENT_FUNDS_MESSAGE_STRING = "ERROR_GUILD_INSUFFICIENT_FUNDS_MESSAGE";

	[Inject]
	private GuildHelper _guildHelper;
	[Inject]
	private CreateGuildService _createGuildService;
	[Inject]
	private ChangeSettingsService _changeSettingsService;

	/// <summary>
	/// Holds the handle of the emblem texture on screen; it is released before each new emblem
	/// loads and when the popup hides, so at most the current emblem stays loaded.
	/// </summary>
	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();
	/// <summary>
	/// Emblem ids from the game data, sorted ascending so the arrows step through them in a stable
	/// order.
	/// </summary>
	private readonly List<int> _emblems = new List<int>();
	private bool _editingSettings;
	/// <summary>
	/// Defaults for a new guild; when editing settings they are overwritten with the guild's own
	/// values.
	/// </summary>
	private GuildStatus _status = GuildStatus.OPEN;
	private LanguageType _language = LanguageType.ENG_US;
	/// <summary>
	/// Position in _emblems, not an emblem id; Emblem() turns it into the id sent to the server.
	/// </summary>
	private int _emblemIndex;

	private GuildCreatePopupElements Elements
	{
		get { return (GuildCreatePopupElements)_elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab(GUILD_CREATE_POPUP);
		return base.UIC_Initialize(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();

		_emblems.AddRange(_domain.GuildIconList.GuildIcons.Keys);
		_emblems.Sort();

		GuildDO guild = _domain.Player.Guild;
		_editingSettings = _guildHelper.IsPlayerAGuildMember();
		// A player creating a guild can always edit; in settings mode every rank except MEMBER
		// can.
		bool canEdit = !_editingSettings || _guildHelper.GetGuildRank() != GuildRank.MEMBER;
		if (_editingSettings)
		{
			Elements.GuildNameTextfield.value = guild.Name;
			Elements.GuildDescriptionTextfield.value = guild.Description;
			Elements.MessageOfTheDayTextfield.value = guild.MessageOfTheDay;
			Elements.MinimumLevelTextfield.value = guild.MinimumPlayerLevel.ToString();
			_status = guild.Status;
			_language = guild.Language;
			// IndexOf gives -1 when the guild's icon is not among the game data's emblems, so Max
			// falls back to the first emblem.
			_emblemIndex = Mathf.Max(0, _emblems.IndexOf(guild.Icon));
		}
		else
		{
			Elements.GuildNameTextfield.value = string.Empty;
			Elements.GuildDescriptionTextfield.value = string.Empty;
			Elements.MessageOfTheDayTextfield.value = string.Empty;
			Elements.MinimumLevelTextfield.value = _config.GetGuildLevelUnlock().ToString();
		}
		// The name is fixed once the guild exists, and the change-settings request carries no
		// name.
		Elements.GuildNameTextfield.readOnly = _editingSettings;
		Elements.CreateGuildButtonContainer.enabled = !_editingSettings;
		// Leaders and officers get a working Save; others get a greyed copy plus a cover and a
		// label over the form.
		Elements.SaveButton.enabled = _editingSettings && canEdit;
		Elements.DisabledSaveButton.enabled = _editingSettings && !canEdit;
		Elements.NoEditLabel.enabled = !canEdit;
		Elements.DisabledCover.enabled = !canEdit;
		// One back button per mode; both lead to OnBack, which picks the view to return to from
		// _editingSettings.
		Elements.BackButton.enabled = !_editingSettings;
		Elements.BackButton2.enabled = _editingSettings;

		Elements.TitleLabel.label.text = _localizationManager.Localize(_editingSettings ? GUILD_SETTINGS_TITLE_STRING : GUILD_CREATE_TITLE_STRING);
		Elements.GuildNameLabel.label.text = _localizationManager.Localize(GUILD_CREATE_GUILD_NAME_TITLE_STRING);
		Elements.GuildStatusLabel.label.text = _localizationManager.Localize(GUILD_CREATE_GUILD_STATUS_TITLE_STRING);
		Elements.GuildStatusOpenLabel.label.text = _localizationManager.Localize(GuildHelper.GetLocKeyForGuildStatus(GuildStatus.OPEN));
		Elements.GuildStatusApplicationOnlyLabel.label.text = _localizationManager.Localize(GuildHelper.GetLocKeyForGuildStatus(GuildStatus.APPLICATION_ONLY));
		Elements.GuildStatusClosedLabel.label.text = _localizationManager.Localize(GuildHelper.GetLocKeyForGuildStatus(GuildStatus.CLOSED));
		Elements.GuildDescriptionTitleLabel.label.text = _localizationManager.Localize(GUILD_CREATE_GUILD_DESCRIPTION_TITLE_STRING);
		Elements.MessageOfTheDayLabel.label.text = _localizationManager.Localize(GUILD_CREATE_GUILD_MOTD_TITLE_STRING);
		Elements.MinimumLevelLabel.label.text = _localizationManager.Localize(GUILD_CREATE_MINIMUM_LEVEL_TITLE_STRING);
		Elements.LanguageLabel.label.text = _localizationManager.Localize(GUILD_CREATE_LANGUAGE_TITLE_STRING);
		Elements.CreateGuildLabel.label.text = _localizationManager.Localize(GUILD_CREATE_BUTTON_STRING);
		Elements.CreateGuildCost.label.text = _config.GetGuildCreationCost().ToString();
		Elements.SaveButton.label.text = _localizationManager.Localize(GUILD_CREATE_SAVE_BUTTON_STRING);
		Elements.DisabledSaveButton.label.text = _localizationManager.Localize(GUILD_CREATE_SAVE_BUTTON_STRING);
		Elements.CancelButton.label.text = _localizationManager.Localize(GUILD_CREATE_CANCEL_BUTTON_STRING);
		Elements.NoEditLabel.label.text = _localizationManager.Localize(GUILD_CREATE_NO_EDIT_STRING);

		Elements.CloseButton.clickUpCallback = OnClose;
		Elements.CancelButton.clickUpCallback = OnBack;
		Elements.BackButton.clickUpCallback = OnBack;
		Elements.BackButton2.clickUpCallback = OnBack;
		Elements.StatusOpenButton.clickUpCallback += caller => ShowStatus(GuildStatus.OPEN);
		Elements.StatusApplicationOnlyButton.clickUpCallback += caller => ShowStatus(GuildStatus.APPLICATION_ONLY);
		Elements.StatusClosedButton.clickUpCallback += caller => ShowStatus(GuildStatus.CLOSED);
		// The arrows may pass an index one outside the list; ShowEmblem wraps it.
		Elements.LeftArrow.clickUpCallback = caller => ShowEmblem(_emblemIndex - 1);
		Elements.RightArrow.clickUpCallback = caller => ShowEmblem(_emblemIndex + 1);
		Elements.ChooseLanguageButton.clickUpCallback = OnChooseLanguage;
		Elements.CreateGuildButton.clickUpCallback = OnCreate;
		Elements.SaveButton.clickUpCallback = OnSave;

		// Applies the stored status, emblem and language to the controls, which also loads the
		// first emblem texture.
		ShowStatus(_status);
		ShowEmblem(_emblemIndex);
		ShowLanguage();
	}

	public override bool UIC_Hide(UIC_Callback callback)
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		return base.UIC_Hide(callback);
	}

	public override void UIC_OnScrimClicked()
	{
		// A tap on the scrim closes outright, like the close button, without returning to another
		// guild view.
		OnClose(null);
	}

	public override bool OnBackPressed()
	{
		// Returning true tells the caller the back press was handled here.
		OnBack(null);
		return true;
	}

	private void ShowStatus(GuildStatus status)
	{
		_status = status;
		Elements.StatusOpenButton.Active = status == GuildStatus.OPEN;
		Elements.StatusApplicationOnlyButton.Active = status == GuildStatus.APPLICATION_ONLY;
		Elements.StatusClosedButton.Active = status == GuildStatus.CLOSED;
	}

	/// <summary>
	/// The arrows step through the emblems of the game data, wrapping at either end.
	/// </summary>
	private void ShowEmblem(int index)
	{
		if (_emblems.Count == 0)
		{
			return;
		}
		// Wraps the index into range: with 5 emblems, -1 gives (-1 + 5) % 5 = 4 and 5 gives 10 % 5
		// = 0. It holds for any index from -Count up, which the arrows never go below.
		_emblemIndex = (index + _emblems.Count) % _emblems.Count;
		// Releases the previous emblem's texture before loading the chosen id's icon into
		// ChosenEmblem.
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		ResourceCacheUtil.LoadTextureIntoIGUIImage(_domain.GuildIconList.GetIconAtIndex(_emblems[_emblemIndex]), Elements.ChosenEmblem, _textureHandles, null, null, true);
	}

	/// <summary>
	/// Each press picks the next language.
	/// </summary>
	private void OnChooseLanguage(iGUIElement caller)
	{
		// Steps to the next value by its number, so after the last of N values ((N - 1) + 1) % N
		// brings it back to 0.
		_language = (LanguageType)(((int)_language + 1) % System.Enum.GetValues(typeof(LanguageType)).Length);
		ShowLanguage();
	}

	private void ShowLanguage()
	{
		Elements.ChooseLanguageButton.label.text = _localizationManager.Localize(LanguageUtil.GetLocKeyForLanguageType(_language));
	}

	private int MinimumLevel()
	{
		int level;
		// Text that does not parse as a whole number, empty text included, is sent as 0; "12 " is
		// trimmed and read as 12.
		return int.TryParse(Elements.MinimumLevelTextfield.value.Trim(), out level) ? level : 0;
	}

	private int Emblem()
	{
		// With no emblems in the game data the request carries 0.
		return _emblems.Count > 0 ? _emblems[_emblemIndex] : 0;
	}

	private void OnCreate(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		string name = Elements.GuildNameTextfield.value.Trim();
		// A name that is empty or only spaces is rejected here, before any service call.
		if (string.IsNullOrEmpty(name))
		{
			_messageManager.ShowMessage(_localizationManager.Localize(ERROR_INVALID_GUILD_NAME_TITLE_STRING), _localizationManager.Localize(ERROR_INVALID_GUILD_NAME_MESSAGE_STRING));
			return;
		}
		// AsyncBlockInput returns a handler, which is invoked at once so that input is blocked and
		// the darkened overlay shown until UnblockInput runs in Completed.
		AsyncBlockInput(null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f, "CLICKCATCHER_WAIT")(null);
		_createGuildService.Call(new ServiceActions(null, null, null, true, true, true)
		{
			Succeeded = OnGuildSaved,
			Completed = () => UnblockInput()
		}, GuildHelper.Build_CreateGuildRequest(name, Elements.GuildDescriptionTextfield.value, Elements.MessageOfTheDayTextfield.value,
			_language, Emblem(), MinimumLevel(), _status));
	}

	private void OnSave(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		AsyncBlockInput(null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f, "CLICKCATCHER_WAIT")(null);
		// Unlike creation, the settings request takes the language converted to a string.
		_changeSettingsService.Call(new ServiceActions(null, null, null, true, true, true)
		{
			Succeeded = OnGuildSaved,
			Completed = () => UnblockInput()
		}, GuildHelper.Build_ChangeSettingsRequest(Elements.GuildDescriptionTextfield.value, Elements.MessageOfTheDayTextfield.value,
			LanguageUtil.ConvertLanguageTypeToString(_language), Emblem(), MinimumLevel(), _status));
	}

	/// <summary>
	/// A name that is taken or not allowed, or too little gold, is told and the form stays; any other
	/// refusal is a guild error.
	/// </summary>
	private void OnGuildSaved()
	{
		// The services leave the server's answer in the domain; that code, not the call's success,
		// decides what the popup does.
		switch (_domain.LastGuildResponseCode)
		{
		case GuildResponseCode.SUCCESS:
			// On success the guild event state is persisted before the popup is destroyed and the
			// guild's home opens.
			_guildHelper.PersistGuildEventState();
			Destroy();
			UIC.ShowView<GuildHomePopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
			break;
		case GuildResponseCode.GUILD_NAME_NOT_UNIQUE:
			_messageManager.ShowMessage(_localizationManager.Localize(ERROR_GUILD_NAME_NOT_UNIQUE_TITLE_STRING), _localizationManager.Localize(ERROR_GUILD_NAME_NOT_UNIQUE_MESSAGE_STRING));
			break;
		case GuildResponseCode.GUILD_NAME_CONTAINS_PROFANITY:
			_messageManager.ShowMessage(_localizationManager.Localize(ERROR_GUILD_NAME_PROFANITY_TITLE_STRING), _localizationManager.Localize(ERROR_GUILD_NAME_PROFANITY_MESSAGE_STRING));
			break;
		case GuildResponseCode.INSUFFICIENT_FUNDS:
			_messageManager.ShowMessage(_localizationManager.Localize(ERROR_GUILD_INSUFFICIENT_FUNDS_TITLE_STRING), _localizationManager.Localize(ERROR_GUILD_INSUFFICIENT_FUNDS_MESSAGE_STRING));
			break;
		default:
			this.LogError("Saving the guild returned error: " + _domain.LastGuildResponseCode);
			// Codes with no message of their own show the generic guild error, which is handed
			// SoftReboot as its callback.
			_messageManager.ShowGuildErrorMessage(_lifecycleController.SoftReboot);
			break;
		}
	}

	private void OnBack(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		Destroy();
		// Back from settings returns to the guild's home; back from creation returns to the guild
		// finder.
		if (_editingSettings)
		{
			UIC.ShowView<GuildHomePopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
		}
		else
		{
			UIC.ShowView<GuildFindPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
		}
	}

	private void OnClose(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		// Closing destroys the popup without opening another guild view.
		Destroy();
	}
}
