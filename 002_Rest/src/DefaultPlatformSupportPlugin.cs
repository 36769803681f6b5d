/*
 * Implements platform hooks with fixed defaults: URLs, exits and file I/O go straight to Unity and
 * System.IO, capability queries return constants, and supplied callbacks run at once. The Facebook
 * region runs login through the injected game-service plugin. DoFacebookLogin stores the caller's
 * success action in a field, then the success or failure callback records a shared logged-in flag
 * in local prefs. Success either shows a conflict message with the restart as its callback or
 * links the account to the current player. Restarts go through FacebookRestartApplication, which
 * defers the reboot by one frame.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;

public class DefaultPlatformSupportPlugin : ILoggable, IPlatformSupportPlugin
{
    private const string FACEBOOK_AUTH_FAILED_TITLE_LOC_STRING = "FACEBOOK_AUTH_FAILED_TITLE";
    private const string FACEBOOK_AUTH_FAILED_MESSAGE_LOC_STRING = "FACEBOOK_AUTH_FAILED_MESSAGE";
    private const string FACEBOOK_AUTH_SUCCEEDED_TITLE_LOC_STRING = "GOOD_NEWS_TITLE";
    private const string FACEBOOK_AUTH_SUCCEEDED_MESSAGE_LOC_STRING = "FACEBOOK_CONNECTED_TEXT";
    public const string PLAYER_PREFS_FLAG_FACEBOOK_IS_LOGGED_IN = "PlayerPrefsFlag_FacebookIsLoggedIn";

    /// <summary>
    /// Holds only the latest action, so a second DoFacebookLogin before the first finishes replaces
    /// it.
    /// </summary>
    private System.Action _onLoginSuccess;

    [Inject]
    public Client _client;

    [Inject]
    private Config _config;

    [Inject]
    private Domain _domain;

    [Inject]
    private LocalizationManager _localizationManager;

    [Inject]
    private MessageManager _messageManager;

    [Inject]
    private LifecycleController _lifecycleController;

    [Inject]
    private IGameServicePlugin _gameServicePlugin;

    [Inject]
    private StateController _stateController;

    [Inject]
    private LocalPrefs _localPrefs;

    [Inject]
    private CoroutineCreator _coroutineCreator;

    public DefaultPlatformSupportPlugin()
    {
    }

    public void OpenURL(string url)
    {
        Application.OpenURL(url);
    }

    public string GetBootURL()
    {
        return _client.GetBootUrl();
    }

    public void InitDeepLinking()
    {
    }

    public void AdditionalInitOnBootup()
    {
    }

    public void GetPlatformAdditionalLocale(System.Action<string> callback)
    {
        // Calls the callback synchronously, so callers waiting on a locale continue at once.
        callback.Invoke(string.Empty);
    }

    public void InitAppRunning(System.Action finishedCallback = null)
    {
        if (finishedCallback != null)
        {
            finishedCallback();
        }
    }

    public bool IsSynergySupported()
    {
        return true;
    }

    public string SynergyIdLocalPrefsKey
    {
        get { return "SynergyID"; }
    }

    public bool IsRateAppDialogEnabled()
    {
        return true;
    }

    public bool IsBattlePausedWhenFocusIsLost()
    {
        return true;
    }

    /// <summary>
    /// Kills the process outright, unlike CleanExit, which goes through Application.Quit.
    /// </summary>
    public void HardExit()
    {
        Process.GetCurrentProcess().Kill();
    }

    public void WriteAllText(string filePath, string fileContents)
    {
        File.WriteAllText(filePath, fileContents);
    }

    public string ReadAllText(string targetFile)
    {
        return File.ReadAllText(targetFile);
    }

    public string[] GetDirectoryFiles(string directory)
    {
        // Returns full paths of every file in the directory and all its subdirectories.
        return Directory.GetFiles(directory, "*.*", SearchOption.AllDirectories);
    }

    public void PrepareVerticalScrollbarCommonStyle(IGUIView view)
    {
    }

    #region Facebook authentication

    public void DoFacebookLogin(bool authWithObveRix = false, System.Action onSuccessAction = null)
    {
        this.Log("DoFacebookLogin()");

        // Kept in a field because the success callback passed below takes only isUserChanged; a
        // null argument clears any earlier action.
        _onLoginSuccess = onSuccessAction;

        _gameServicePlugin.DoGameServicesAuthentication(
            FacebookLoginSucceeded,
            FacebookLoginFailed,
            true
        );
    }

    void FacebookLoginFailed()
    {
        this.Log("Facebook login failed");

        // The same shared flag is read back by WasFacebookLoggedIn and also cleared on logout.
        _localPrefs.SetSharedBool(PLAYER_PREFS_FLAG_FACEBOOK_IS_LOGGED_IN, false);
        _messageManager.ShowMessage(
            _localizationManager.Localize(FACEBOOK_AUTH_FAILED_TITLE_LOC_STRING),
            _localizationManager.Localize(FACEBOOK_AUTH_FAILED_MESSAGE_LOC_STRING)
        );
    }

    void FacebookLoginSucceeded(bool isUserChanged)
    {
        this.Log("Facebook login succeeded");

        _localPrefs.SetSharedBool(PLAYER_PREFS_FLAG_FACEBOOK_IS_LOGGED_IN, true);

        // Runs before the conflict check, so the caller's action runs even when a conflict restart
        // follows.
        if (_onLoginSuccess != null)
        {
            _onLoginSuccess();
        }

        // With two or more conflicting players the user sees the conflict message and the restart
        // is its callback; with zero or one the account is linked instead.
        if (_domain.Authentication.ConflictingPlayers.Count > 1)
        {
            _messageManager.ShowMessage(
                _localizationManager.Localize("LOGIN_CONNECT_DETECTED_CONFLICT_TITLE"),
                _localizationManager.Localize("LOGIN_CONNECT_DETECTED_CONFLICT"),
                FacebookRestartApplication
            );
        }
        else
        {
            if (isUserChanged)
            {
                this.Log("New user logged in, lets reboot");
                // Only set when the authenticated user changed; stores the enum's integer value
                // under a shared key.
                _localPrefs.SetSharedInt("PLAYER_PREVIOUSLY_AUTHENTICATED_PREF",
                    (int)GameAuthenticationHandler.AuthState.AUTHED_SYNERGY);
            }

            // The Facebook account is linked to the player, whose link reward the server pays
            // once; the restart follows either way.
            _gameServicePlugin.LinkAccount(ClaimFacebookLinkIncentive, message => FacebookRestartApplication(), _domain.Player.Id, null);
        }
    }

    void ClaimFacebookLinkIncentive()
    {
        // The restart is the completed action of this service call, so it runs after the claim
        // request finishes.
        Services.ClaimFacebookLinkIncentive(new ServiceActions(completed: FacebookRestartApplication), new Protos.ClaimFacebookLinkIncentiveRequest());
    }

    void FacebookRestartApplication()
    {
        this.Log("Facebook login/logout requesting app restart");

        // The reboot is queued for the next frame rather than run inside the current callback.
        _coroutineCreator.DelayActionOneFrame(_lifecycleController.Reboot);
    }

    public void DoFacebookLogout()
    {
        this.Log("DoFacebookLogout()");

        // Logout always clears the flag and restarts, whatever the plugin call does.
        _gameServicePlugin.LogOutFacebook();
        _localPrefs.SetSharedBool(PLAYER_PREFS_FLAG_FACEBOOK_IS_LOGGED_IN, false);
        FacebookRestartApplication();
    }

    public bool WasFacebookLoggedIn()
    {
        return _localPrefs.GetSharedBool(PLAYER_PREFS_FLAG_FACEBOOK_IS_LOGGED_IN);
    }

    public bool LoadFacebookSettingsFromBootStrap()
    {
        return true;
    }

    #endregion

    public bool IsBackgroundLocalizationDownloadSupported()
    {
        return false;
    }

    public void OnBackgroundLocalizationDownloadFinished()
    {
        // Called after a download finishes, yet IsBackgroundLocalizationDownloadSupported returns
        // false.
        _localizationManager.Initialize(null);
    }

    public void WaitBackgroundLocalizationDownloadFinished(System.Action callback)
    {
        // Invoked synchronously because no background download is ever pending here.
        callback();
    }

    public void CleanExit()
    {
        Application.Quit();
    }

    public void EnableBootupSplash(bool enable)
    {
    }
}
