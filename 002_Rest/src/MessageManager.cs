/*
 * Shows the game's modal popups by asking UIC for a MessageView and handing it a setup delegate,
 * which in most methods configures the view only when the result flag is true. Titles, messages
 * and button labels come from localization keys resolved through the injected LocalizationManager,
 * either before the view is requested or inside the delegate. Blocking notices (maintenance,
 * upgrade, restart, exit, incompatible device, general error and quit) share
 * _showingImportantPopup: the first sets it, later guarded calls return null, and no method here
 * clears it. A debug path turns Unity error and exception logs into long-message popups when a
 * flag restored from shared local prefs is on.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Callers can reach the instance through the static Instance property or through injection; the
/// injected fields below must be filled before any Show method runs, since every localized popup
/// calls _localizationManager.
/// </summary>
public class MessageManager : ILoggable, ILifecycleAware
{
	#region dependencies
	/// <summary>
	/// Stores and restores the debug-popup flag under DEBUG_LOG_POPUP_KEY as a shared int, 1 for on
	/// and 0 for off.
	/// </summary>
	[Inject]private LocalPrefs _localPrefs;
	[Inject]private LifecycleController _lifecycleController;
	[Inject]private StateController _stateController;
	#endregion

    static private readonly string DEBUG_LOG_POPUP_KEY = "ShowDebugLogInPopup";
    
    /// <summary>
    /// Each constant from here down is a localization key, not display text; methods pass it to
    /// _localizationManager.Localize before it reaches the view.
    /// </summary>
    static private readonly string ERROR_NEW_CLIENT_AVAILABLE = "NEW_CLIENT_AVAILABLE";

    static private readonly string ERROR_SERVER_MAINTENANCE_TITLE = "SERVER_MAINTENANCE_TITLE";
    static private readonly string ERROR_SERVER_MAINTENANCE_MESSAGE = "SERVER_MAINTENANCE";

    static private readonly string ERROR_FORCE_CLIENT_RESTART_TITLE = "FORCE_CLIENT_RESTART_TITLE";
    static private readonly string ERROR_FORCE_CLIENT_RESTART_MESSAGE = "FORCE_CLIENT_RESTART_MESSAGE";

    static private readonly string ERROR_FORCE_CLIENT_EXIT_TITLE = "FORCE_CLIENT_EXIT_TITLE";
    static private readonly string ERROR_FORCE_CLIENT_EXIT_MESSAGE = "FORCE_CLIENT_EXIT_MESSAGE";

    static private readonly string ERROR_AUTH_FAILED_TITLE = "ERROR_AUTH_FAILED_TITLE";
    static private readonly string ERROR_AUTH_FAILED_MESSAGE = "ERROR_AUTH_FAILED_MESSAGE";
    static private readonly string ERROR_AUTH_FAILED_RELOAD = "ERROR_AUTH_FAILED_RELOAD";

    static private readonly string ERROR_INCOMPATIBLE_DEVICE = "ERROR_INCOMPATIBLE_DEVICE";

    static private readonly string ERROR_SERVICE_CALL_FAILED_TITLE = "ERROR_SERVICE_CALL_FAILED_TITLE";
    static private readonly string ERROR_SERVICE_CALL_FAILED_MESSAGE = "ERROR_SERVICE_CALL_FAILED_MESSAGE";

    static private readonly string ERROR_GENERAL_TITLE = "ERROR_GENERAL_TITLE";
    static private readonly string ERROR_GENERAL_MESSAGE = "ERROR_GENERAL_MESSAGE";

    static private readonly string GUILD_ERROR_RESTART_CLIENT_TITLE = "GUILD_ERROR_RESTART_CLIENT_TITLE";
    static private readonly string GUILD_ERROR_RESTART_CLIENT_MESSAGE = "GUILD_ERROR_RESTART_CLIENT_MESSAGE";

    static private readonly string ERROR_INSUFFICIENT_DEVICE_STORAGE_TITLE = "ERROR_INSUFFICIENT_DEVICE_STORAGE_TITLE";
    static private readonly string ERROR_INSUFFICIENT_DEVICE_STORAGE_MESSAGE = "ERROR_INSUFFICIENT_DEVICE_STORAGE";

    static private readonly string ERROR_CONNECTION_TITLE = "CONNECTION_ERROR_TITLE";
    static private readonly string ERROR_CONNECTION_MESSAGE = "CONNECTION_ERROR_MESSAGE";
    static private readonly string ERROR_CONNECTION_TRY_AGAIN = "CONNECTION_ERROR_TRY_AGAIN";

	/// <summary>
	/// Default label for the dismiss button whenever a caller passes an empty or null dismiss
	/// string.
	/// </summary>
	static private readonly string ERROR_DIALOG_OK_MESSAGE = "MAIN_MESSAGE_DIALOG_OK";

    static private readonly string BACK_BUTTON_CONFIRM_TITLE_LOC_KEY = "BACK_BUTTON_CONFIRM_TITLE";
    static private readonly string BACK_BUTTON_CONFIRM_MESSAGE_LOC_KEY = "BACK_BUTTON_CONFIRM_MESSAGE";

    static private readonly string FB_LIKE_TITLE_LOC_KEY = "FB_LIKE_POPUP_TITLE";
    static private readonly string FB_LIKE_MESSAGE_LOC_KEY = "FB_LIKE_POPUP_MESSAGE";
    static private readonly string FB_LIKE_BUTTON_LIKE_LOC_KEY = "FB_LIKE_POPUP_BUTTON_LIKE";
    static private readonly string FB_LIKE_BUTTON_NO_LOC_KEY = "FB_LIKE_POPUP_BUTTON_NO";

	[Inject]private LocalizationManager _localizationManager;

	/// <summary>
	/// Lazily filled cache for Instance; Reset sets it back to null so the next Instance access
	/// asks the injector again.
	/// </summary>
	static private MessageManager _instance;

	/// <summary>
	/// The first access resolves MessageManager through Injector and stores it, so later accesses
	/// return that same object until Reset runs.
	/// </summary>
	public static MessageManager Instance { get { return _instance ?? (_instance = Injector.Instance.Get<MessageManager>());}}

    /// <summary>
    /// Asset name copied into MessageView.AdditionalAssetName while OverrideLoadingScreenImage is
    /// true; IsConnectionErrorShown treats any MessageView with a non-empty AdditionalAssetName as
    /// a connection error.
    /// </summary>
    private static readonly string TEXTURE_OVERRIDE_ASSET_NAME = "tex.Bg_Overlay_Short";

    /// <summary>
    /// While true, ShowMessage, ShowFanfareMessage and ShowPurchaseMessage tag their views with
    /// TEXTURE_OVERRIDE_ASSET_NAME, which also makes ShowConfirmMessage return null while one of
    /// those views is the one UIC.GetView returns.
    /// </summary>
    private bool _overrideLoadingScreenImage;
    public bool OverrideLoadingScreenImage { get { return _overrideLoadingScreenImage; } set { _overrideLoadingScreenImage = value; } }

    /// <summary>
    /// Set by the guarded blocking notices and read by the same methods plus
    /// ShowGeneralErrorMessage and ShowGuildErrorMessage; once true, those methods return null
    /// instead of stacking another popup.
    /// </summary>
    private bool _showingImportantPopup;

    /// <summary>
    /// Clears only the static cache, so instance state such as _showingImportantPopup and the debug
    /// flag stays on this object.
    /// </summary>
    public void Reset()
    {
        _instance = null;
    }

    public bool IsMessageShowing()
    {
        // True when UIC reports at least one open view of type Message, whichever Show method
        // created it.
        return UIC.GetViewCount(ViewType.Message) > 0;
    }

    public MessageView ShowLongMessage(string title, string message)
    {
        // The setup delegate here fills in the title and text whatever the result flag is, and the
        // screen is darkened behind the popup.
        return UIC.ShowView<MessageView>(null, true, delegate( IView view, bool result ) 
        {
            ( ( MessageView )view ).MM_SetupLongMessage( title, message );
        }, BusyOverlay.BusyOverlayMode.darkenedScreen);
    }

    public MessageView ShowErrorMessage(string title, string message, System.Action callback = null, bool hideWindowOnClick = true, bool hideMainButton = false)
    {
        // This overload always passes true as isErrorMessage; the button label is left empty so
        // ShowMessage falls back to the localized OK text.
        return ShowMessage(title, message, callback, string.Empty, true, hideMainButton, hideWindowOnClick);
    }

    /// <summary>
    /// A four-argument call whose third argument is a string binds here, so isErrorMessage defaults
    /// to false and hideWindowOnClick takes ShowMessage's default of true.
    /// </summary>
    public MessageView ShowErrorMessage(string title, string message, string button, System.Action callback = null, bool isErrorMessage = false, bool hideMainButton = false)
    {
        return ShowMessage(title, message, callback, button, isErrorMessage, hideMainButton);
    }

    /// <summary>
    /// Shared by both ShowErrorMessage overloads; the view is configured later, inside the
    /// delegate, and only when UIC reports success.
    /// </summary>
    public MessageView ShowMessage( string title, string message, System.Action callback = null, string dismissLocString = "", bool isErrorMessage = false, bool hideMainButton = false, bool hideWindowOnClick = true)
    {
		MessageView msg = UIC.ShowView<MessageView>(null, true, delegate( IView view, bool result ) 
		{
			if( result )
			{
				// A non-empty dismissLocString is shown as given, so callers pass
				// already-localized text; for example "" becomes
				// Localize("MAIN_MESSAGE_DIALOG_OK").
				if (string.IsNullOrEmpty(dismissLocString))
				{
					dismissLocString = _localizationManager.Localize(ERROR_DIALOG_OK_MESSAGE);
				}

				bool doHideMainButton = hideMainButton;
				((MessageView)view).MM_SetupMessage( title, message, dismissLocString, callback, isErrorMessage, hideWindowOnClick, doHideMainButton );
			}

		}, BusyOverlay.BusyOverlayMode.darkenedScreen);

        // Applied to the returned view after ShowView, outside the delegate, so the tag is set
        // whether or not the setup ran.
        if (OverrideLoadingScreenImage)
        {
            string ASSET_NAME_OVERRIDE = TEXTURE_OVERRIDE_ASSET_NAME;
            msg.AdditionalAssetName = ASSET_NAME_OVERRIDE;
        }
        return msg;
    }

    /// <summary>
    /// Unlike ShowPurchaseMessage, the default yes and no labels are passed on as raw keys, so
    /// MM_SetupConfirmMessage receives "CONFIRM_DIALOG_YES" and "CONFIRM_DIALOG_NO" unlocalized.
    /// </summary>
    public MessageView ShowConfirmMessage(
        string title, string message, 
        System.Action yesCallback = null, System.Action noCallback = null, 
        string confirmYesLocString = "CONFIRM_DIALOG_YES", string confirmNoLocString = "CONFIRM_DIALOG_NO", 
        bool isErrorMessage = false, bool swapHighlighting = false, System.Action<IView, bool> onReadyToShow = null, 
        bool executeDefaultCallbackOnHide = true, bool showCloseXButton = false, bool showBackButton = false)
    {
        // No confirmation can open over a view that carries an AdditionalAssetName; callers get
        // null and none of their callbacks will run.
        if( IsConnectionErrorShown() )
        {
            return null;
        }
		
        // An empty table is still passed when swapHighlighting is false, so the view always gets a
        // non-null parameter table from this method.
        var viewParams = new Hashtable();
        if (swapHighlighting)
        {
            viewParams.Add("SWAP_HIGHLIGHTING", true);
        }
        return UIC.ShowView<MessageView>(viewParams, true, delegate(IView view, bool result)
        {
            if( result )
			{
                ( ( MessageView )view ).MM_SetupConfirmMessage(
                    title, message, yesCallback, noCallback, confirmYesLocString, confirmNoLocString, 
                    isErrorMessage, executeDefaultCallbackOnHide, showCloseXButton, showBackButton 
                );
			}

            if (onReadyToShow != null) { onReadyToShow(view, result); } // can only use onReadyToShow callback reliably when view was successfully created

		}, BusyOverlay.BusyOverlayMode.darkenedScreen);
    }

    /// <summary>
    /// Both callbacks take a bool, and the checkbox label is passed through without localization.
    /// </summary>
    public MessageView ShowConfirmCheckboxMessage( string title, string message, string checkboxLabel, System.Action<bool> yesCallback = null,
        System.Action<bool> noCallback = null, string confirmYesLocString = "CONFIRM_DIALOG_YES", string confirmNoLocString = "CONFIRM_DIALOG_NO",
        bool isErrorMessage = false)
    {
        return UIC.ShowView<MessageView>(null, true, delegate(IView view, bool result)
        {
            if (result)
            {
                ((MessageView)view).MM_SetupConfirmCheckboxMessage(title, message, checkboxLabel, yesCallback, noCallback, confirmYesLocString, confirmNoLocString, isErrorMessage);
            }

        }, BusyOverlay.BusyOverlayMode.darkenedScreen);
    }

	/// <summary>
	/// Uses the same dismiss-label fallback as ShowMessage and the same override tag;
	/// isErrorMessage and hideMainButton are not forwarded to MM_SetupFanfareMessage.
	/// </summary>
	public MessageView ShowFanfareMessage( string title, string message, string fanfareTitle, string dismissLocString = "", bool isErrorMessage = false, bool hideMainButton = false)
	{
		MessageView msg = UIC.ShowView<MessageView>(null, true, delegate( IView view, bool result ) 
		{
			if( result )
			{
				if (string.IsNullOrEmpty(dismissLocString))
				{
					dismissLocString = _localizationManager.Localize(ERROR_DIALOG_OK_MESSAGE);
				}

                ((MessageView)view).MM_SetupFanfareMessage(title, message, fanfareTitle, dismissLocString);
			}

		}, BusyOverlay.BusyOverlayMode.darkenedScreen);

        if (OverrideLoadingScreenImage)
        {
            string ASSET_NAME_OVERRIDE = TEXTURE_OVERRIDE_ASSET_NAME;
            msg.AdditionalAssetName = ASSET_NAME_OVERRIDE;
        }
        return msg;
	}

    /// <summary>
    /// Empty labels fall back to localized text: okLocString becomes Localize("CONFIRM_DIALOG_YES")
    /// and dismissLocString becomes Localize("CONFIRM_DIALOG_NO"); non-empty ones go through
    /// unchanged, and costString is never localized.
    /// </summary>
    public MessageView ShowPurchaseMessage(string title, string message, System.Action yesCallback = null, System.Action noCallback = null, string okLocString = "", string costString = "", string dismissLocString = "")
    {
        MessageView msg = UIC.ShowView<MessageView>(null, true, delegate(IView view, bool result)
        {
            if (result)
            {
                if (string.IsNullOrEmpty(dismissLocString))
                {
                    dismissLocString = _localizationManager.Localize("CONFIRM_DIALOG_NO");
                }

                if (string.IsNullOrEmpty(okLocString))
                {
                    okLocString = _localizationManager.Localize("CONFIRM_DIALOG_YES");
                }

                ((MessageView)view).MM_SetupPurchaseMessage(title, message, yesCallback, noCallback, okLocString, costString, dismissLocString);
            }

        }, BusyOverlay.BusyOverlayMode.darkenedScreen);

        if (OverrideLoadingScreenImage)
        {
            string ASSET_NAME_OVERRIDE = TEXTURE_OVERRIDE_ASSET_NAME;
            msg.AdditionalAssetName = ASSET_NAME_OVERRIDE;
        }
        return msg;
    }

    /// <summary>
    /// Button labels are fixed keys here; callers control only the text, tome values and callbacks.
    /// </summary>
    public MessageView ShowAscensionMessage(string message, string tomeCount, string tomeFooter, System.Action yesCallback = null, System.Action noCallback = null)
    {
        return UIC.ShowView<MessageView>(null, true, delegate(IView view, bool result)
        {
            if (result)
            {
                ((MessageView)view).MM_SetupAscensionMessage(message, tomeCount, tomeFooter, yesCallback, noCallback, "CONFIRM_DIALOG_YES", "CONFIRM_DIALOG_NO");
            }

        }, BusyOverlay.BusyOverlayMode.darkenedScreen);
    }

	/// <summary>
	/// The cancel button uses the "FORTIFY_CANCEL_BUTTON" key instead of the usual confirm-dialog
	/// no key.
	/// </summary>
	public MessageView ShowSellMessage( string message1, string message2, string sellValue, System.Action yesCallback = null, System.Action noCallback = null)
	{
		return UIC.ShowView<MessageView>(null, true, delegate( IView view, bool result ) 
		{
			if( result )
			{
				((MessageView)view).MM_SetupSellMessage( message1, message2, sellValue, yesCallback, noCallback, "CONFIRM_DIALOG_YES", "FORTIFY_CANCEL_BUTTON" );
			}

		}, BusyOverlay.BusyOverlayMode.darkenedScreen);
	}
	
	/// <summary>
	/// The unit definition and all three callbacks go straight to MM_SetupUnfortifyMessage, which
	/// builds the text itself.
	/// </summary>
	public MessageView ShowUnfortifyMessage(UnitDefinitionDO unfortifiedUnitDef, System.Action yesCallback = null, System.Action noCallback = null, System.Action allCallback = null)
	{
		return UIC.ShowView<MessageView>(null, true, delegate( IView view, bool result ) 
		{
			if( result )
			{
				((MessageView)view).MM_SetupUnfortifyMessage( unfortifiedUnitDef, yesCallback, noCallback, allCallback );
			}

		}, BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	public MessageView ShowUnfortifyAllMessage(string totalCost, System.Action yesCallback = null, System.Action noCallback = null)
	{
		return UIC.ShowView<MessageView>(null, true, delegate( IView view, bool result ) 
		{
			if( result )
			{
				((MessageView)view).MM_SetupUnfortifyAllMessage( totalCost, yesCallback, noCallback );
			}

		}, BusyOverlay.BusyOverlayMode.darkenedScreen);
	}
	
    /// <summary>
    /// Four separate callbacks, one per choice; any left null is passed to the view as null.
    /// </summary>
    public MessageView ShowConsumeMultipleTypeMessage(System.Action identicalCallback = null, System.Action rarityCallback = null, System.Action factionCallback = null, System.Action cancelCallback = null)
    {
        return UIC.ShowView<MessageView>(null, true, delegate(IView view, bool result)
        {
            if (result)
            {
                ((MessageView)view).MM_SetupConsumeMultipleTypeMessage(identicalCallback, rarityCallback, factionCallback, cancelCallback);
            }

        }, BusyOverlay.BusyOverlayMode.darkenedScreen);
    }

    /// <summary>
    /// seedUnits and filterCounts are handed to the view as the same array references, so changes
    /// made to them before the view reads them will show.
    /// </summary>
    public MessageView ShowConsumeMultipleConfirmMessage(
        MessageView.ConsumeMultipleType consumeMultipleType, UnitDO[] seedUnits, int[] filterCounts, 
        System.Action confirmCallback = null, System.Action cancelCallback = null, System.Action viewAllCallback = null)
    {
        return UIC.ShowView<MessageView>(null, true, delegate(IView view, bool result)
        {
            if (result)
            {
                ((MessageView)view).MM_SetupConsumeMultipleConfirmMessage(
                    consumeMultipleType, seedUnits, filterCounts, 
                    confirmCallback, cancelCallback, viewAllCallback
                );
            }

        }, BusyOverlay.BusyOverlayMode.darkenedScreen);
    }

	public MessageView ShowConfirmGemSpendMessage(string cost, System.Action yesCallback = null, System.Action noCallback = null)
	{
		return UIC.ShowView<MessageView>(null, true, delegate( IView view, bool result ) 
		{
			if( result )
			{
				((MessageView)view).MM_SetupConfirmGemSpendMessage(cost, yesCallback, noCallback);
			}

		}, BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

    /// <summary>
    /// The four-argument call binds to the second ShowErrorMessage overload, so isErrorMessage is
    /// false; when the dismiss callback runs it switches to MainScreenState with the rotating-tips
    /// overlay.
    /// </summary>
    public MessageView ShowServiceFailedMessageAndReturnHome()
    {
		return ShowErrorMessage(_localizationManager.Localize(ERROR_SERVICE_CALL_FAILED_TITLE), _localizationManager.Localize(ERROR_SERVICE_CALL_FAILED_MESSAGE), _localizationManager.Localize(ERROR_DIALOG_OK_MESSAGE), delegate()
		{
			_stateController.EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.rotatingTips, 0f, "CLICKCATCHER_WAIT");
		});
    }

    /// <summary>
    /// Uses exactly the same keys and button as ShowServiceFailedMessage, so both produce the same
    /// popup.
    /// </summary>
    public MessageView ShowConnectionErrorMessage(System.Action onFinishedCallback = null)
    {
        return ShowErrorMessage(_localizationManager.Localize(ERROR_CONNECTION_TITLE), _localizationManager.Localize(ERROR_CONNECTION_MESSAGE), _localizationManager.Localize(ERROR_CONNECTION_TRY_AGAIN), onFinishedCallback);
    }

    /// <summary>
    /// Checks only the view UIC.GetView returns; any non-empty AdditionalAssetName counts,
    /// including the loading-screen override tag.
    /// </summary>
    private bool IsConnectionErrorShown()
    {
        MessageView view = UIC.GetView<MessageView>();
        return( view != null && !string.IsNullOrEmpty(view.AdditionalAssetName) );
    }

    public MessageView ShowGeneralErrorMessage(System.Action onFinishedCallback = null)
    {
        // Only reads the flag; showing a general error neither sets nor clears it.
        if (_showingImportantPopup)
            return null;
        return ShowErrorMessage(_localizationManager.Localize(ERROR_GENERAL_TITLE), _localizationManager.Localize(ERROR_GENERAL_MESSAGE), _localizationManager.Localize(ERROR_DIALOG_OK_MESSAGE), onFinishedCallback);
    }

    public MessageView ShowGuildErrorMessage(System.Action onFinishedCallback = null)
    {
        if (_showingImportantPopup)
            return null;
        return ShowErrorMessage(_localizationManager.Localize(GUILD_ERROR_RESTART_CLIENT_TITLE), _localizationManager.Localize(GUILD_ERROR_RESTART_CLIENT_MESSAGE), _localizationManager.Localize(ERROR_DIALOG_OK_MESSAGE), onFinishedCallback);
    }

    public MessageView ShowGeneralErrorMessageAndQuit()
    {
        if (_showingImportantPopup)
            return null;
        // Set before showing so later general errors see the flag and return null; the popup is
        // shown directly so the flag check in ShowGeneralErrorMessage does not block it.
        _showingImportantPopup = true;
        // The popup's callback is _lifecycleController.Exit, and because the third argument is a
        // string, isErrorMessage is false.
        return ShowErrorMessage(_localizationManager.Localize(ERROR_GENERAL_TITLE), _localizationManager.Localize(ERROR_GENERAL_MESSAGE), _localizationManager.Localize(ERROR_DIALOG_OK_MESSAGE), _lifecycleController.Exit);
    }

    public MessageView ShowServiceFailedMessage(System.Action onFinishedCallback = null)
    {
        return ShowErrorMessage(_localizationManager.Localize(ERROR_CONNECTION_TITLE), _localizationManager.Localize(ERROR_CONNECTION_MESSAGE), _localizationManager.Localize(ERROR_CONNECTION_TRY_AGAIN), onFinishedCallback);
    }

    /// <summary>
    /// Not guarded by _showingImportantPopup and does not set it, so it can appear over a blocking
    /// notice; its callback is Reboot.
    /// </summary>
    public MessageView ShowAuthFailedMessage()
    {
        return ShowErrorMessage(_localizationManager.Localize(ERROR_AUTH_FAILED_TITLE), _localizationManager.Localize(ERROR_AUTH_FAILED_MESSAGE), _localizationManager.Localize(ERROR_AUTH_FAILED_RELOAD), _lifecycleController.Reboot);
    }

    /// <summary>
    /// Sets the flag before showing, so a later general error, guild error or other blocking notice
    /// returns null; dismissing calls Reboot.
    /// </summary>
    public MessageView ShowServerMaintenanceMessage()
    {
        if (_showingImportantPopup)
            return null;
        _showingImportantPopup = true;
        return ShowErrorMessage(_localizationManager.Localize(ERROR_SERVER_MAINTENANCE_TITLE), _localizationManager.Localize(ERROR_SERVER_MAINTENANCE_MESSAGE), _localizationManager.Localize(ERROR_DIALOG_OK_MESSAGE), _lifecycleController.Reboot);
    }

    public MessageView ShowClientUpgradeMessage()
    {
        if (_showingImportantPopup)
            return null;
        _showingImportantPopup = true;
        // Binds to the first ShowErrorMessage overload: no title, the store opens when the button
        // is used, and false in hideWindowOnClick keeps the notice open.
        return ShowErrorMessage(null, _localizationManager.Localize(ERROR_NEW_CLIENT_AVAILABLE), NativeStore.Open, false);
    }

    /// <summary>
    /// Sets the flag, then binds to the first overload with an empty callback and hideMainButton
    /// true, so the popup has no title and no main button.
    /// </summary>
    public MessageView ShowIncompatibleDeviceMessage()
    {
        if (_showingImportantPopup)
            return null;
        _showingImportantPopup = true;
        return ShowErrorMessage(null, _localizationManager.Localize(ERROR_INCOMPATIBLE_DEVICE), delegate() { }, true, true);
    }

    /// <summary>
    /// Neither checks nor sets the important-popup flag, so it can be shown repeatedly and
    /// alongside blocking notices.
    /// </summary>
    public MessageView ShowInsufficientDeviceStorageMessage()
    {
        string title = _localizationManager.Localize(ERROR_INSUFFICIENT_DEVICE_STORAGE_TITLE);
        string message = _localizationManager.Localize(ERROR_INSUFFICIENT_DEVICE_STORAGE_MESSAGE);
        return ShowErrorMessage(title, message, delegate () { }, true, true);
    }

    /// <summary>
    /// The third argument is an Action, so this binds to the first overload: isErrorMessage true,
    /// the default localized OK label, and Reboot on dismiss.
    /// </summary>
    public MessageView ShowClientRestartMessage()
    {
        if (_showingImportantPopup)
            return null;
        _showingImportantPopup = true;
        return ShowErrorMessage(_localizationManager.Localize(ERROR_FORCE_CLIENT_RESTART_TITLE), _localizationManager.Localize(ERROR_FORCE_CLIENT_RESTART_MESSAGE), _lifecycleController.Reboot);
    }

    /// <summary>
    /// Same binding as the restart notice, but dismissing calls KillApp.
    /// </summary>
    public MessageView ShowClientExitMessage()
    {
        if (_showingImportantPopup)
            return null;
        _showingImportantPopup = true;
        return ShowErrorMessage(_localizationManager.Localize(ERROR_FORCE_CLIENT_EXIT_TITLE), _localizationManager.Localize(ERROR_FORCE_CLIENT_EXIT_MESSAGE), _lifecycleController.KillApp);
    }

    /// <summary>
    /// Goes through ShowConfirmMessage, so it returns null while a connection-error view is
    /// detected, and keeps the raw default yes and no keys.
    /// </summary>
    public MessageView ShowQuitConfirmMessage(System.Action yesCallback, System.Action noCallback)
    {
        return ShowConfirmMessage(_localizationManager.Localize(BACK_BUTTON_CONFIRM_TITLE_LOC_KEY), _localizationManager.Localize(BACK_BUTTON_CONFIRM_MESSAGE_LOC_KEY), yesCallback, noCallback);
    }

    /// <summary>
    /// Disables the busy overlay instead of darkening the screen, and passes raw keys for both
    /// buttons.
    /// </summary>
    public MessageView ShowFullscreenConfirmationDialog(string message, System.Action yesCallback, System.Action noCallback = null)
    {
        return UIC.ShowView<MessageView>(null, true, ( IView view, bool result ) =>
        { 
            if( result )
			{
				((MessageView)view).MM_SetupFullscreenConfirmationDialog(message, yesCallback, noCallback, "CONFIRM_DIALOG_YES", "CONFIRM_DIALOG_NO");
			}
		}, BusyOverlay.BusyOverlayMode.disabled);
    }

    /// <summary>
    /// All four strings are localized before the view is requested, so they are fixed even if the
    /// view is set up later.
    /// </summary>
    public MessageView ShowFBLikePopup(System.Action yesCallback, System.Action noCallback = null)
    {
        string title = _localizationManager.Localize(FB_LIKE_TITLE_LOC_KEY);
        string message = _localizationManager.Localize(FB_LIKE_MESSAGE_LOC_KEY);
        string yesButtonLocString = _localizationManager.Localize(FB_LIKE_BUTTON_LIKE_LOC_KEY);
        string noButtonLocString = _localizationManager.Localize(FB_LIKE_BUTTON_NO_LOC_KEY);

        return UIC.ShowView<MessageView>(null, true, (IView view, bool result) =>
        {
            if (result)
            {
                ((MessageView)view).MM_SetupFBLikePopup(title, message, yesCallback, noCallback, yesButtonLocString, noButtonLocString);
            }
        }, BusyOverlay.BusyOverlayMode.disabled);
    }

    /// <summary>
    /// Removes the view through UIC.DestroyView; the view's own callbacks are not invoked here.
    /// </summary>
    public void HideMessage(MessageView msgView)
    {
        UIC.DestroyView(msgView);
    }

    /// <summary>
    /// Every view UIC lists under ViewType.Message is cast to MessageView, so a view of that type
    /// that is not a MessageView makes the cast throw InvalidCastException.
    /// </summary>
    public void HideAllMessages()
    {
        var views = UIC.Views(ViewType.Message);
        foreach (var v in views)
        {
            HideMessage((MessageView) v);
        }
    }

	/// <summary>
	/// Its parameters match Unity's Application.LogCallback; only Error and Exception produce
	/// popups, while Log, Warning and Assert are ignored.
	/// </summary>
	public void UnityLogResponse (string logString, string stackTrace, LogType type)
	{
        if (!_showLogErrorsInPopup) return;

		if (type == LogType.Error)
		{
            // The loading screen is destroyed first, then the popup text is the log string plus
            // stack trace, e.g. "NullRef \nStackTrace:\nat Foo()".
            UIC.DestroyView<LoadingScreenView>();
			ShowLongMessage ("ERROR", logString + " \nStackTrace:\n" + stackTrace);
		}
		else if (type == LogType.Exception)
		{
            UIC.DestroyView<LoadingScreenView>();
			ShowLongMessage ("Exception", logString + " \nStackTrace:\n" + stackTrace);
		}
	}

    /// <summary>
    /// Starts false, so no log popups appear until SetDebugLogErrorAsPopup(true) runs or
    /// EnableLogMessagingPopups reads a stored 1.
    /// </summary>
    private bool _showLogErrorsInPopup = false;

    /// <summary>
    /// Updates the live flag and persists it, so a later EnableLogMessagingPopups restores the same
    /// value.
    /// </summary>
    public void SetDebugLogErrorAsPopup( bool newVal )
    {
        _showLogErrorsInPopup = newVal;
        // Encodes true as 1 and false as 0, the same encoding EnableLogMessagingPopups decodes.
        _localPrefs.SetSharedInt(DEBUG_LOG_POPUP_KEY, (!_showLogErrorsInPopup ? 0 : 1), true);
    }

    public bool GetDebugLogErrorAsPopup( )
    {
        return _showLogErrorsInPopup;
    }

    /// <summary>
    /// Despite the name, this can also turn popups off: a stored 0, or any value other than 1,
    /// makes the flag false.
    /// </summary>
    public void EnableLogMessagingPopups()
    {
        // With no stored key the current in-memory value is left unchanged rather than reset.
        if (_localPrefs.HasSharedKey(DEBUG_LOG_POPUP_KEY))
        {
            _showLogErrorsInPopup = _localPrefs.GetSharedInt(DEBUG_LOG_POPUP_KEY, 0) == 1;
        }
    }

}
