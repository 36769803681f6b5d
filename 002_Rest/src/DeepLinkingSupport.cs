/*
 * Connects the hosting web page to the game. The page sends string commands through SendMessage to
 * OnCommand, and this component reports mute states back through Application.ExternalCall. Init
 * creates the GameObject. Start records the singleton, resolves any dependencies injection left
 * null, syncs the page buttons and probes for a "test" file beside the page. Setting
 * AllowEnteringInviteMode to true fetches the Facebook deep link, and its request_ids value drives
 * an ally request. Update waits for the audio pool before routing mute changes through
 * AudioPoolSettingsChanged, and _jSBrowserCall keeps page-initiated toggles from being reported
 * back mid-command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook;
using Facebook.MiniJSON;

public class DeepLinkingSupport : MonoBehaviour {
    //java defined commands
    //example:	UnityObject.SendMessage("DeepLinkingObj", "OnCommand", "ParamCommand");

    private bool _allowEnteringInviteMode;

    // audio command
    private string COMMAND_INVERSE_SOUND = "InverseSound";
    // music command
    private string COMMAND_INVERSE_MUSIC = "InverseMusic";
    // go to invite screen command
    private string COMMAND_GO_INVITE_SCREEN = "GoInviteScreen";
    // enter in fullscreen mode command
    private string COMMAND_ENTER_FULLSCREEN = "EnterFullscreen";
    // show unblock popup command
    private string COMMAND_SHOW_UNBLOCKPOPUPS = "ShowUnblockBrowserPopupsMessage";

    // name for gameobject that will be created and used for doing magick)
    private const string GAME_OBJECT_NAME = "_DeepLinkingSupport";
    // key to save current device country in playerprefs
    private const string DEVICE_COUNTRY = "DeviceCountry";
    // dialog string
    private const string FB_INVITE_FRIENDS_DIALOG_MESSAGE = "FB_INVITE_FRIENDS_DIALOG_MESSAGE";
    // maximum possible request friend size to FB
    private const int MAXIMUM_FB_REQUEST_FRIENDS = 50;

    /// <summary>
    /// Stays true until Update first sees an AudioPoolSystem instance, so the one-time audio setup
    /// in Update runs once.
    /// </summary>
    private bool _beforeAudioPoolLoaded = true;
    /// <summary>
    /// Keeps repeated EnterFullscreen commands from stacking dialogs, and either dialog callback
    /// clears it.
    /// </summary>
    private bool _fSConfirmationShown = false;

    /// <summary>
    /// Injected fields may still be null when Start runs, so Start falls back to Injector for each
    /// one.
    /// </summary>
    [Inject]
    private LocalPrefs _localPrefs;

    [Inject]
    private Domain _domain;

    [Inject]
    private MessageManager _messageManager;

    [Inject]
    private IGameServicePlugin _gameServicePlugin;

    [Inject]
    private LocalizationManager _localizationManager;

    /// <summary>
    /// Assigned in Start rather than Init, so Instance stays null until the created component has
    /// started.
    /// </summary>
    private static DeepLinkingSupport _instance;
    private static GameObject _gameObject;
    /// <summary>
    /// Holds the Facebook request id from DeepLinkGot until RequestInfoCallback deletes that
    /// request and clears it.
    /// </summary>
    private string _requestId = string.Empty;

    /// <summary>
    /// True only while OnCommand toggles the audio pool, so AudioPoolSettingsChanged skips pushing
    /// states that OnCommand then pushes itself.
    /// </summary>
    private bool _jSBrowserCall = false;

    public DeepLinkingSupport() {}

    public static DeepLinkingSupport Instance {
        get { return _instance; }
    }

    public bool AllowEnteringInviteMode {
        get {
            return _allowEnteringInviteMode;
        }
        // Only a true value starts FB.GetDeepLink, and setting false cancels nothing already
        // requested.
        set {
            _allowEnteringInviteMode = value;
            if(value) {
                FB.GetDeepLink (DeepLinkGot); // Will make sure logic is called when FB deep link presist
            }
        }
    }

    public static void Init() {
        Log.Info("DeepLinking Init called");

        GameObject obj = new GameObject (GAME_OBJECT_NAME);
        obj.AddComponent (typeof(DeepLinkingSupport));
        _gameObject = obj;

        Log.Info ("DeepLinkingSupport: Created obj: " + _gameObject.name);
    }

    /// <summary>
    /// A missing key counts as unmuted, and only the stored value 1 counts as muted, so a stored 2
    /// reads as unmuted.
    /// </summary>
    private bool IsMusicMuted() {
        int value = 0;
        if (Injector.Instance.Get<LocalPrefs>().HasSharedKey(AudioPoolSystem.MUSIC_MUTE_KEY)) {
            value = Injector.Instance.Get<LocalPrefs>().GetSharedInt(AudioPoolSystem.MUSIC_MUTE_KEY);
        }
        return value == 1;
    }

    private bool IsSFXMuted() {
        int value = 0;
        if (Injector.Instance.Get<LocalPrefs>().HasSharedKey(AudioPoolSystem.SFX_MUTE_KEY)) {
            value = Injector.Instance.Get<LocalPrefs>().GetSharedInt(AudioPoolSystem.SFX_MUTE_KEY);
        }
        return value == 1;
    }

    /// <summary>
    /// Sends "true"/"false" strings for both page buttons, and affectAudio additionally re-applies
    /// the listener volume from the music flag.
    /// </summary>
    private void SetJSButtonStates(bool affectAudio = false) {
        Application.ExternalCall("setMusicButton", IsMusicMuted() ? "true" : "false");
        Application.ExternalCall("setSoundButton", IsSFXMuted() ? "true" : "false");
        if (affectAudio) {
            RefreshAudioListenerState();
        }
    }

    /// <summary>
    /// Stores 1 for muted and 0 for unmuted under the same shared keys the two Is...Muted readers
    /// check.
    /// </summary>
    private void SaveAudioSetting(bool isMusic, bool mute) {
        if (isMusic) {
            Injector.Instance.Get<LocalPrefs>().SetSharedInt(AudioPoolSystem.MUSIC_MUTE_KEY, mute ? 1 : 0, true);
        } else {
            Injector.Instance.Get<LocalPrefs>().SetSharedInt(AudioPoolSystem.SFX_MUTE_KEY, mute ? 1 : 0, true);
        }
    }

    // Use for initialization
    void Start () {
        Log.Info ("DeepLinkingSupport: Started.");
        _instance = this;

        if(_localPrefs == null) {
            _localPrefs = Injector.Instance.Get<LocalPrefs>();
        }
        if(_domain == null) {
            _domain = Injector.Instance.Get<Domain>();
        }
        if(_messageManager == null) {
            _messageManager = Injector.Instance.Get<MessageManager>();
        }
        if(_gameServicePlugin == null) {
            _gameServicePlugin = Injector.Instance.Get<IGameServicePlugin>();
        }
        if(_localizationManager == null) {
            _localizationManager = Injector.Instance.Get<LocalizationManager>();
        }

        // Before any audio pool exists, the global listener volume is set from the stored music
        // mute here.
        SetJSButtonStates(true);
        CheckAndSetTestBuildFlagToJS();
    }

    /// <summary>
    /// Replaces the page file name with "test", so ".../game/player.html" becomes ".../game/test",
    /// and a URL with no '/' becomes just "test".
    /// </summary>
    void CheckAndSetTestBuildFlagToJS() {
        string absoluteURL = Application.absoluteURL;
        // Is necessary to trim main file on end absoluteURL
        int lastIndex = absoluteURL.LastIndexOf("/");
        absoluteURL = absoluteURL.Remove(lastIndex + 1);
        //Add to file name
        absoluteURL += "test";

        _wwwTestBuildRequestForJSSide = new WWW(absoluteURL);
        // The polling coroutine runs on the CoroutineCreator object rather than on this component.
        Injector.Instance.Get<CoroutineCreator>().StartCoroutine(CheckAndSetTestBuildFlagToJSCourutine());
    }

    WWW _wwwTestBuildRequestForJSSide;

    /// <summary>
    /// Polls once per frame until the download finishes, then flags the page only when there is no
    /// error and the body starts with "1".
    /// </summary>
    IEnumerator CheckAndSetTestBuildFlagToJSCourutine() {
        while(_wwwTestBuildRequestForJSSide.isDone == false) {
            yield return null;
        }
        Log.Info("Test Build JS file loading finished");

        if (string.IsNullOrEmpty(_wwwTestBuildRequestForJSSide.error) &&
            _wwwTestBuildRequestForJSSide.text.StartsWith("1")) {
            Log.Info("Test Build JS file: setTestBuild called");
            Application.ExternalCall("setTestBuild", string.Empty);
        }
    }

    /// <summary>
    /// For the query "?a=1&amp;request_ids=77", splitting on '&amp;' and '?' gives "", "a=1" and
    /// "request_ids=77", so "77" is kept. The first item starting with request_ids wins.
    /// </summary>
    void DeepLinkGot (FBResult res) {
        Log.Info ("DeepLinkGot: " + res.Text);

        //PARSE RESULT STRING

        // first we get params after '?' mark
        string query = new System.Uri(res.Text).Query;
        string[] returnPart = query.Split (new char[]{'&', '?'});

        string parsedUri = string.Empty;
        // search parsed uri that we interested
        foreach (string str in returnPart) {
            Log.Info ("STRING PARAMS = " + str);
            string[] parts = str.Split (new char[]{'='});
            if(parts[0].StartsWith ("request_ids")) {
                parsedUri = parts [1];
                break;
            }
        }

        // When no request_ids item is found, no Graph call is made and _requestId keeps its
        // previous value.
        if (!string.IsNullOrEmpty (parsedUri)) {
            _requestId = parsedUri;
            // after getting parameters from url we make call ro real FB request
            // and next operations will carquied out in parse callback method
            FB.API (_requestId, HttpMethod.GET, RequestInfoCallback);
        }
    }
    /// <summary>
    /// Reads the Graph response for the stored request id. When the response has no "data" key, the
    /// method returns before the ally request, the delete call and the clearing of _requestId.
    /// </summary>
    void RequestInfoCallback (FBResult result) {
        //PARSE RETURN ANSWER

        Log.Info ("Request got: " + result.Text);

        Dictionary<string, object> dict = Json.Deserialize(result.Text) as Dictionary<string, object>;
        object data;
        if(!dict.TryGetValue ("data", out data)) {
            return;
        }
        // The "data" value is taken directly as the ally code sent to Services.
        string firstRequestAllycode = (string)data;
        Log.Info ("Ally Code Received: " + firstRequestAllycode);

        if(!string.IsNullOrEmpty (firstRequestAllycode)) {
            // All three callbacks only log; nothing is retried or shown to the player.
            Services.RequestAllyByAllyCode (new ServiceActions () {
                Completed = delegate {
                    Log.Info ("Ally Request from DeepLinking Completed");
                },
                Succeeded = delegate {
                    Log.Info ("Ally Request from DeepLinking Succeeded");
                },
                Failed = delegate(string error) {
                    Log.Info ("Ally Request from DeepLinking failed");
                }
            }, new Protos.AllyChangeRequest () {
                AllyId = firstRequestAllycode
            });
        }

        // Delete request to FB.API
        FB.API (_requestId, HttpMethod.DELETE);
        _requestId = string.Empty;
    }

    private bool IsAudioPoolLoaded () {
        return AudioPoolSystem.HasInstance;
    }

    /// <summary>
    /// Before the pool exists, RefreshAudioListenerState may have set the global volume to 0 for
    /// muted music. Once the pool appears, this block restores the volume to 1 and registers the
    /// handler for later mute changes.
    /// </summary>
    void Update() {
        // Check if AudioPool loaded then create AudioListener object and enable
        // it for prevent muting our game. Also set our new function for
        // track audio settings
        if (_beforeAudioPoolLoaded && IsAudioPoolLoaded()) {
            _beforeAudioPoolLoaded = false;

            if (AudioListener.volume == 0) {
                AudioListener.volume = 1;
            }
            AudioPoolSystem.Instance.SetSfxMusicChangeHandler(AudioPoolSettingsChanged);
        }
    }

    /// <summary>
    /// The two arguments are only logged, because SetJSButtonStates rereads both flags from
    /// LocalPrefs.
    /// </summary>
    private void AudioPoolSettingsChanged (bool sfxMute, bool musicMute) {
        // Do this check because if audio changed not from JS, we allow to call it
        if (!_jSBrowserCall) {
            Log.Info ("AudioPoolSettingsChanged called, sfxMute = " + sfxMute + ". musicMute = " + musicMute);
            SetJSButtonStates(false);
        }
    }

    /// <summary>
    /// Flips the stored flag. For example, unmuted music (0 or no key) saves 1, and the refresh
    /// then drops the listener volume to 0.
    /// </summary>
    private void ToggleAudio (bool isMusic) {
        SaveAudioSetting(isMusic, isMusic ? !IsMusicMuted() : !IsSFXMuted());
        RefreshAudioListenerState();
    }

    /// <summary>
    /// Only the music flag drives the global listener volume, so toggling SFX here leaves the
    /// volume as it was.
    /// </summary>
    private void RefreshAudioListenerState() {
        if (IsMusicMuted()) {
            AudioListener.volume = 0.0f;
        } else {
            AudioListener.volume = 1.0f;
        }
    }

    //receive command from JS side (from browse page) and handle
    //example:	UnityObject.SendMessage("DeepLinkingObj", "OnCommand", "ParamCommand");
    public void OnCommand (string command) {
        Log.Info ("DeepLinkingSupport: Command received: " + command);

        // Commands are compared case-insensitively, and an unrecognised command is only logged.
        if (String.Compare (command, COMMAND_INVERSE_SOUND, true) == 0) {
            Log.Info ("DeepLinkingSupport: Inverse Sound");
            if (IsAudioPoolLoaded ()) {
                _jSBrowserCall = true;
                AudioPoolSystem.Instance.ToggleSFXMute();
                _jSBrowserCall = false;
            } else {
                ToggleAudio (false);
            }
            // The in-game UI is told about the toggle only when a UIController instance exists.
            if (UIController.Instance != null) {
                UIController.Instance.OnToggleSFX ();
            }
            // Uses the default affectAudio=false, because ToggleAudio or the pool has already
            // applied the change.
            SetJSButtonStates ();
        }  else if (String.Compare (command, COMMAND_INVERSE_MUSIC, true) == 0) {
            Log.Info ("DeepLinkingSupport: Inverse Music");
            if (IsAudioPoolLoaded ()) {
                _jSBrowserCall = true;
                AudioPoolSystem.Instance.ToggleMusicMute();
                _jSBrowserCall = false;
            } else {
                ToggleAudio (true);
            }
            if (UIController.Instance != null) {
                UIController.Instance.OnToggleMusic ();
            }
            SetJSButtonStates ();
        } else if (String.Compare (command, COMMAND_GO_INVITE_SCREEN, true) == 0) {
            Log.Info ("DeepLinkingSupport: Invite Friend Screen");
            OnInviteScreen ();
        } else if (String.Compare (command, COMMAND_ENTER_FULLSCREEN, true) == 0) {
            ConfirmationFullscreen ();
        } else if (String.Compare (command, COMMAND_SHOW_UNBLOCKPOPUPS, true) == 0) {
            Log.Info ("DeepLinkingSupport: Show unblock popups");
            OnShowUnblockPopupsMessage ();
        }
    }
    private void OnShowUnblockPopupsMessage(){
        string localizedMessage = _localizationManager.Localize("ALLOW_POPUP_WINDOW");
        //show message window
        _messageManager.ShowMessage(null,localizedMessage,null,string.Empty,false,false);
    }

    /// <summary>
    /// Does nothing unless AllowEnteringInviteMode was set to true.
    /// </summary>
    private void OnInviteScreen () {
        if (!AllowEnteringInviteMode) {
            return;
        }
        _gameServicePlugin.DoFacebookInvite(_localizationManager.Localize(FB_INVITE_FRIENDS_DIALOG_MESSAGE), null, null, null);
    }

    /// <summary>
    /// Switches to fullscreen at the display's current resolution, not the window size.
    /// </summary>
    private void GoFullscreen () {
        int width;
        int height;

         width = Screen.currentResolution.width;
         height = Screen.currentResolution.height;

        Log.Info ("Current Screen Resolution, WxH: " + width + "x" + height);
        Screen.SetResolution (width, height, true);
    }

    private void ConfirmationFullscreen () {
        Log.Info ("DeepLinkingSupport: GoFullscreen called");

        string message = _localizationManager.Localize("ENTER_FULLSCREEN_CONFIRMATION_MESSAGE");
        // A second request while the dialog is open is ignored until the player confirms or
        // cancels.
        if (!_fSConfirmationShown) {
            _fSConfirmationShown = true;
            _messageManager.ShowFullscreenConfirmationDialog (message, delegate {
                GoFullscreen ();
                _fSConfirmationShown = false;
            }, delegate {
                _fSConfirmationShown = false;
            });
        }
    }
}
