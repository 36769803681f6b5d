using iGUI;
using UnityEngine;

/// <summary>
/// The options popup of the top UI. Its first page (More) shows the player's id and leads to the
/// encyclopedia and to the pages of help, game settings (music, sound effects, push and local
/// notifications), legal information (about and the legal texts) and contact us, which sends the
/// player's question to the game server; each page's close button goes back to the first page.
/// The account buttons show where the running platform's plugins stand behind them: Facebook's
/// connect or logout, Google Play's page (leaderboard, achievements, sign-out) or sign-in, and
/// Game Center's achievements.
/// </summary>
public class GameOptionsPopupView : PopupView
{
	private const string PLAYER_ID_LOC_KEY = "OPTIONS_PLAYER_ID";
	private const string MORE_TITLE_LOC_KEY = "OPTIONS_MORE_TITLE";

	[Inject]
	private NotificationManager _notificationManager;
	[Inject]
	private LocalPrefs _localPrefs;
	[Inject]
	private IPlatformSupportPlugin _platformSupportPlugin;
	[Inject]
	private IGameServicePlugin _gameServicePlugin;

	private GameOptionsPopupElements Elements
	{
		get { return (GameOptionsPopupElements)_elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("GameOptionsPopupV");
		return base.UIC_Initialize(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();

		Elements.MoreTitle.label.text = _localizationManager.Localize(MORE_TITLE_LOC_KEY);
		Elements.PlayerIDLabel.label.text = string.Format(_localizationManager.Localize(PLAYER_ID_LOC_KEY), _domain.Player.Id);

		Elements.MoreCloseButton.clickUpCallback = OnClose;
		Elements.EncyclopediaButton.clickUpCallback = OnEncyclopedia;
		Elements.HelpButton.clickUpCallback = caller => ShowPage(Elements.HelpContainer);
		Elements.AudioSettingsButton.clickUpCallback = caller => ShowPage(Elements.GameSettingsContainer);
		Elements.LegalInformationButton.clickUpCallback = caller => ShowPage(Elements.LegalInformationContainer);
		Elements.ContactUsButton.clickUpCallback = caller => ShowPage(Elements.ContactUsContainer);
		Elements.AboutButton.clickUpCallback = caller => ShowPage(Elements.AboutContainer);
		Elements.SharedUsageButton.clickUpCallback = caller => ShowPage(Elements.SharedUsageContainer);

		Elements.HelpCloseButton.clickUpCallback = OnBackToMore;
		Elements.GameSettingsCloseButton.clickUpCallback = OnBackToMore;
		Elements.LegalCloseButton.clickUpCallback = OnBackToMore;
		Elements.AboutCloseButton.clickUpCallback = OnBackToMore;
		Elements.SharedUsageCloseButton.clickUpCallback = OnBackToMore;
		Elements.ContactUsCloseButton.clickUpCallback = OnBackToMore;

		// The toggle buttons flip themselves on release before these handlers read them.
		Elements.MusicToggleButton.clickUpCallback += OnMusicToggle;
		Elements.SoundFXToggleButton.clickUpCallback += OnSoundFXToggle;
		Elements.PushNotificationsToggleButton.clickUpCallback += OnPushNotificationsToggle;
		Elements.LocalNotificationsToggleButton.clickUpCallback += OnLocalNotificationsToggle;

		Elements.SubmitButton.clickUpCallback = AsyncBlockInput(OnSubmitQuestion, BusyOverlay.BusyOverlayMode.rotatingTips);

		Elements.FBConnectButton.clickUpCallback = caller => _platformSupportPlugin.DoFacebookLogin();
		Elements.FBLogoutButton.clickUpCallback = caller => _platformSupportPlugin.DoFacebookLogout();
		Elements.GPGSButton.clickUpCallback = caller => ShowPage(Elements.GPGSContainer);
		Elements.GPGSLeaderboardButton.clickUpCallback = caller => _gameServicePlugin.ShowLeaderboard(LeaderboardType.Trophies);
		Elements.GPGSAchievementsButton.clickUpCallback = caller => _gameServicePlugin.ShowAchievements();
		Elements.GPGSSignOutButton.clickUpCallback = OnGameServiceSignOut;
		Elements.GPGSCloseButton.clickUpCallback = OnBackToMore;
		Elements.GPGSSignInButton.clickUpCallback = caller => _gameServicePlugin.DoGameServicesAuthentication(userChanged => ShowAccountButtons());
		Elements.GCAchievementsButton.clickUpCallback = caller => _gameServicePlugin.ShowAchievements();
	}

	public override bool UIC_Show(UIC_Callback callback)
	{
		ShowSettings();
		ShowAccountButtons();
		ShowPage(Elements.MoreContainer);
		return base.UIC_Show(callback);
	}

	public override void UIC_OnScrimClicked()
	{
		OnClose();
	}

	/// <summary>
	/// The music or sound was switched elsewhere (the web page): the toggles follow.
	/// </summary>
	public override void UIC_OnToggleMusic()
	{
		ShowSettings();
	}

	public override void UIC_OnToggleSFX()
	{
		ShowSettings();
	}

	/// <summary>
	/// Back closes a page, or the popup on its first page.
	/// </summary>
	public override bool OnBackPressed()
	{
		if (Elements.MoreContainer.enabled)
		{
			OnClose();
		}
		else
		{
			OnBackToMore();
		}
		return true;
	}

	private void ShowPage(iGUIContainer page)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		foreach (iGUIContainer container in new[] { Elements.MoreContainer, Elements.HelpContainer, Elements.GameSettingsContainer, Elements.LegalInformationContainer, Elements.AboutContainer, Elements.SharedUsageContainer, Elements.ContactUsContainer, Elements.GPGSContainer })
		{
			container.setEnabled(container == page);
		}
	}

	/// <summary>
	/// Sets each toggle and its on and off labels to the setting it stands for.
	/// </summary>
	private void ShowSettings()
	{
		ShowToggle(Elements.MusicToggleButton, Elements.MusicOnLabel, Elements.MusicOffLabel, !AudioPoolSystem.Instance.GetMuteMusic());
		ShowToggle(Elements.SoundFXToggleButton, Elements.SoundFXOnLabel, Elements.SoundFXOffLabel, !AudioPoolSystem.Instance.GetMuteSFX());
		ShowToggle(Elements.PushNotificationsToggleButton, Elements.PushNotificationsOnLabel, Elements.PushNotificationsOffLabel, _domain.Player.AllowPushNotifications);
		ShowToggle(Elements.LocalNotificationsToggleButton, Elements.LocalNotificationsOnLabel, Elements.LocalNotificationsOffLabel, _notificationManager.GetLocalNotificationsEnabled());
	}

	private void ShowAccountButtons()
	{
		bool facebook = _gameServicePlugin.HasFacebookBeenAuthenticated;
		bool google = _gameServicePlugin.ServiceAuthType == AuthenticationService.AuthType.Google;
		Elements.FBConnectButton.setEnabled(!facebook);
		Elements.FBLogoutButton.setEnabled(facebook);
		Elements.GPGSButton.setEnabled(google && _gameServicePlugin.HasBeenAuthenticated);
		Elements.GPGSSignInButton.setEnabled(google && !_gameServicePlugin.HasBeenAuthenticated);
		Elements.GCAchievementsButton.setEnabled(_gameServicePlugin.ServiceAuthType == AuthenticationService.AuthType.Apple);
	}

	private static void ShowToggle(iGUIToggleButton toggle, iGUILabel onLabel, iGUILabel offLabel, bool on)
	{
		toggle.Active = on;
		onLabel.setEnabled(on);
		offLabel.setEnabled(!on);
	}

	private void OnClose(iGUIElement caller = null)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		Destroy();
	}

	private void OnBackToMore(iGUIElement caller = null)
	{
		ShowPage(Elements.MoreContainer);
	}

	private void OnGameServiceSignOut(iGUIElement caller)
	{
		_gameServicePlugin.LogOut();
		ShowAccountButtons();
		OnBackToMore();
	}

	private void OnEncyclopedia(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		UIC.ShowView<EncyclopediaPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	private void OnMusicToggle(iGUIElement caller)
	{
		AudioPoolSystem.Instance.SetMusicMute(!Elements.MusicToggleButton.Active);
		UIC.OnToggleMusic();
		ShowSettings();
	}

	private void OnSoundFXToggle(iGUIElement caller)
	{
		AudioPoolSystem.Instance.SetSFXMute(!Elements.SoundFXToggleButton.Active);
		UIC.OnToggleSFX();
		ShowSettings();
	}

	/// <summary>
	/// The server keeps whether the player gets push notifications; the player's setting follows
	/// its answer.
	/// </summary>
	private void OnPushNotificationsToggle(iGUIElement caller)
	{
		bool allow = Elements.PushNotificationsToggleButton.Active;
		Injector.Instance.Get<SetAllowPushNotificationsService>().Call(new ServiceActions(succeeded: ShowSettings, failed: message => ShowSettings()), new Protos.SetAllowPushNotificationsRequest
		{
			AllowPushNotifications = allow
		});
	}

	private void OnLocalNotificationsToggle(iGUIElement caller)
	{
		bool enabled = Elements.LocalNotificationsToggleButton.Active;
		_notificationManager.SetLocalNotificationsEnabled(enabled);
		_localPrefs.SetSharedBool(NotificationManager.LOCAL_NOTIFICATIONS_KEY, enabled, true);
		ShowSettings();
	}

	/// <summary>
	/// Sends the question with the player's email to the game server, then goes back to the first
	/// page.
	/// </summary>
	private void OnSubmitQuestion(iGUIElement caller)
	{
		Services.SubmitHelp(new ServiceActions(succeeded: () =>
		{
			Elements.QuestionTextArea.value = string.Empty;
			OnBackToMore();
		}, completed: UnblockInput), new Protos.HelpRequest
		{
			Email = Elements.EmailTextArea.value,
			Description = Elements.QuestionTextArea.value,
			ClientSpecs = _client.GetClientSpecs()
		});
	}
}
