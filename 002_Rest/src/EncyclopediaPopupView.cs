/*
 * Help encyclopedia popup with four help categories. Each category is a slide panel of pages with
 * its own toggle button and marker, and each page has localized text; an About tab is optional.
 * Transition info can set the title, show the About tab and pass an Action to run on show. The
 * presence of the runes key opens category 4 at page 2 instead of category 1 at page 0.
 * ShowHelpPanel selects a category and page, OnHelpPanelChange refreshes the text and scroll
 * buttons for the active page, and GetCurrentPanel finds the enabled slide panel that the scroll
 * and image callbacks act on. Closing also runs an optional one-shot close handler and notifies
 * the FTUE manager.
 */
using System;

using iGUI;

using UnityEngine;



using Object = UnityEngine.Object;

public class EncyclopediaPopupView : PopupView
{
    /// <summary>
    /// Signature of the callback run once after the popup closes; stored through SetOnCloseHandler.
    /// </summary>
    public delegate void OnCloseHandler();
    private OnCloseHandler _onCloseHandler = null;

    /// <summary>
    /// Transition info key whose string value replaces the default localized title.
    /// </summary>
    public const string TITLE_KEY = "TITLE_KEY";
    /// <summary>
    /// Transition info key for a bool; true enables the dual-tab container with the About button,
    /// and a missing key means the single-tab layout.
    /// </summary>
    public const string ABOUT_ENABLED_KEY = "HELP_ENABLED_KEY";
    /// <summary>
    /// Transition info key for an Action that UIC_Show invokes each time it runs.
    /// </summary>
    public const string VIEW_LOADED_CALLBACK_KEY = "VIEW_LOADED_CALLBACK_KEY";
    /// <summary>
    /// Only the presence of this transition info key matters; it opens the fourth category at page
    /// 2.
    /// </summary>
    public const string RUNES_HELP_TABLE_FIELD_NAME = "RUNES_HELP";

    private const int SCROLL_BUTTON_SCROLL_AMOUNT = 500;
    //Web Player Input Scheme does NOT allow for clicks on some html content
    private const int CATEGORY_INDEX_FOR_CLICK_WORD = 2;
    /// <summary>
    /// Pages 3 and 4 of category 2 use the _CLICK variant of their text in the web player; see
    /// LookupHelpText.
    /// </summary>
    private const int PANEL_INDEX_FOR_CLICK_WORD_1 = 3;
    private const int PANEL_INDEX_FOR_CLICK_WORD_2 = 4;
    
	[Inject]
	private PrototypeSynergyService _synergyProxy = default(PrototypeSynergyService);

	public EncyclopediaPopupView()
    {
    }

    private EncyclopediaPopupElements Elements { get { return (EncyclopediaPopupElements)_elements; } }

    public override bool UIC_Initialize(UIC_Callback callback)
    {
        this.SetPrefab("EncyclopediaPopupV");
        // Clears any handler left over, so a handler set before initialization is dropped.
        this._onCloseHandler = null;

        return base.UIC_Initialize(callback);
    }

    public override void UIC_OnReadyToShow()
    {
        base.UIC_OnReadyToShow();

        this.Elements.HelpCloseButton.clickUpCallback = OnClose;
        this.Elements.AboutButton.clickUpCallback = this.OnAboutButton;

        //store category id for each button in userdata
        this.Elements.HelpButton1.userData = 1;
        this.Elements.HelpButton2.userData = 2;
        this.Elements.HelpButton3.userData = 3;
        this.Elements.HelpButton4.userData = 4;

        // All four tab buttons share OnHelpButton, which reads the category id back from userData.
        this.Elements.HelpButton1.clickUpCallback = this.OnHelpButton;
        this.Elements.HelpButton2.clickUpCallback = this.OnHelpButton;
        this.Elements.HelpButton3.clickUpCallback = this.OnHelpButton;
        this.Elements.HelpButton4.clickUpCallback = this.OnHelpButton;
		
		//store category id for each panel in userdata
        this.Elements.HelpSlidePanel1.userData = 1;
        this.Elements.HelpSlidePanel2.userData = 2;
        this.Elements.HelpSlidePanel3.userData = 3;
        this.Elements.HelpSlidePanel4.userData = 4;
		
		//register for panel change events
        this.Elements.HelpSlidePanel1.panelChangeCallback = this.OnHelpPanelChange;
        this.Elements.HelpSlidePanel2.panelChangeCallback = this.OnHelpPanelChange;
        this.Elements.HelpSlidePanel3.panelChangeCallback = this.OnHelpPanelChange;
        this.Elements.HelpSlidePanel4.panelChangeCallback = this.OnHelpPanelChange;
		
		//register for click events on carousel images
		Elements.Panel1Image1.clickCallback = OnChangePanel;
		Elements.Panel1Image2.clickCallback = OnChangePanel;
		Elements.Panel1Image3.clickCallback = OnChangePanel;
		Elements.Panel1Image4.clickCallback = OnChangePanel;
		Elements.Panel1Image5.clickCallback = OnChangePanel;
		Elements.Panel2Image1.clickCallback = OnChangePanel;
		Elements.Panel2Image2.clickCallback = OnChangePanel;
		Elements.Panel2Image3.clickCallback = OnChangePanel;
		Elements.Panel2Image4.clickCallback = OnChangePanel;
		Elements.Panel2Image5.clickCallback = OnChangePanel;
		Elements.Panel2Image6.clickCallback = OnChangePanel;
		Elements.Panel3Image1.clickCallback = OnChangePanel;
		Elements.Panel3Image2.clickCallback = OnChangePanel;
		Elements.Panel3Image3.clickCallback = OnChangePanel;
		Elements.Panel3Image4.clickCallback = OnChangePanel;
		Elements.Panel3Image5.clickCallback = OnChangePanel;
		Elements.Panel4Image1.clickCallback = OnChangePanel;
		Elements.Panel4Image2.clickCallback = OnChangePanel;
		Elements.Panel4Image3.clickCallback = OnChangePanel;
		Elements.Panel4Image4.clickCallback = OnChangePanel;
		Elements.Panel4Image5.clickCallback = OnChangePanel;
		Elements.Panel4Image6.clickCallback = OnChangePanel;
		Elements.Panel4Image7.clickCallback = OnChangePanel;
		
		//register for scroll button events
        this.Elements.LeftScrollButton.clickUpCallback = this.OnLeftScrollButtonUp;
        this.Elements.RightScrollButton.clickUpCallback = this.OnRightScrollButtonUp;
        // Pressing tints a scroll button yellow; release restores white and moves one page.
        this.Elements.LeftScrollButton.clickDownCallback = this.OnScrollButtonDown;
        this.Elements.RightScrollButton.clickDownCallback = this.OnScrollButtonDown;
		
		//set scroll buttons color to white upon mouse out
		Elements.LeftScrollButton.addAction<SetElementToWhiteOnMouseOutAction>("onMouseOut");
		Elements.RightScrollButton.addAction<SetElementToWhiteOnMouseOutAction>("onMouseOut");
		Elements.LeftScrollButton.addAction<SetElementToWhiteOnMouseOutAction>("onEnable");
		Elements.RightScrollButton.addAction<SetElementToWhiteOnMouseOutAction>("onEnable");
		
		//enable horizontal scrolling by wheel
		this.Elements.HelpSlidePanel1.enableHorizontalScrollingByWheel=true;
		this.Elements.HelpSlidePanel2.enableHorizontalScrollingByWheel=true;
		this.Elements.HelpSlidePanel3.enableHorizontalScrollingByWheel=true;
		this.Elements.HelpSlidePanel4.enableHorizontalScrollingByWheel=true;

        //set localized labels

        this.Elements.AboutButton.label.text = LocalizationManager.Instance.Localize("HELPOVERLAY_TAB_ABOUT");
        this.Elements.HelpTabLabel.label.text = LocalizationManager.Instance.Localize("HELPOVERLAY_TAB_HELP");
        // The web player gets a different instruction string.
        this.Elements.HelpLabel.label.text = LocalizationManager.Instance.Localize(!WebPlayerSettings.IsWebPlayerMode ? "HELPOVERLAY_TAB_INSTRUCTIONS" : "HELP_ARROW_VIEW_1");

        this.Elements.HelpButton1.label.text = LocalizationManager.Instance.Localize("HELPOVERLAY_CATEGORY_1");
        this.Elements.HelpButton2.label.text = LocalizationManager.Instance.Localize("HELPOVERLAY_CATEGORY_2");
        this.Elements.HelpButton3.label.text = LocalizationManager.Instance.Localize("HELPOVERLAY_CATEGORY_3");
        this.Elements.HelpButton4.label.text = LocalizationManager.Instance.Localize("HELPOVERLAY_CATEGORY_4");

		//Pull title from transition data or use basic Encyclopedia
        this.Elements.TitleLabel.label.text = !HasTransitionInfoItem(TITLE_KEY) ? LocalizationManager.Instance.Localize("OPTIONS_ENCYCLOPEDIA") : (string)GetTransitionInfoItem(TITLE_KEY);
    }

    public override bool UIC_Show(UIC_Callback callback)
    {
        bool displayAboutTab = HasTransitionInfoItem(ABOUT_ENABLED_KEY) ? (bool)GetTransitionInfoItem(ABOUT_ENABLED_KEY) : false;
        // Exactly one of the two tab containers is enabled.
        this.Elements.DualTabContainer.enabled = displayAboutTab;
        this.Elements.SingularTabContainer.enabled = !displayAboutTab;

		//Run handler if given
        if(HasTransitionInfoItem(VIEW_LOADED_CALLBACK_KEY))
        {
            Action action = (Action)GetTransitionInfoItem(VIEW_LOADED_CALLBACK_KEY);
            action();
        }

        // Sends one help-UI telemetry event per show, with every extra key set to NONE and an
        // empty value.
        this._synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_UI_HELP, SynergyTrackingEventKey.NONE, string.Empty, SynergyTrackingEventKey.NONE, string.Empty, SynergyTrackingEventKey.NONE, string.Empty);

		// Runs first; ShowHelpPanel below does nothing while the view is not Enabled.
		bool result = base.UIC_Show(callback);
		
		// Default to the Runes help menu if key exists
		if (HasTransitionInfoItem(RUNES_HELP_TABLE_FIELD_NAME))
		{
			// Category id 4, read from the fourth button's userData, opened at page 2.
			this.ShowHelpPanel((int)this.Elements.HelpButton4.userData, 2); 
		}
		else
		{
			// Default is category 1 at its first page.
			this.ShowHelpPanel((int)this.Elements.HelpButton1.userData, 0);
		}

        return result;
    }
	
	public override void UIC_OnScrimClicked()
	{
		OnClose();
	}

	//enable closing with back button
    public override bool OnBackPressed()
    {
        OnClose();

        // Returning true reports the back press as handled.
        return true;
    }

    private void OnClose(iGUIElement element = null)
    {
        AudioPoolSystem.Instance.PlayPopupCloseSound();

        // Destroy is requested first; the close handler and FTUE event still run afterwards in
        // this same call.
        Destroy();

        //if there's a close handler, call it and clean it up
        if(this._onCloseHandler != null)
        {
            this._onCloseHandler();
            // Cleared so each handler set runs at most once.
            this._onCloseHandler = null;
        }
		
        // Sent on every close that goes through OnClose, including the scrim, back button and FTUE
        // trigger.
        FTUEManager.Instance.HandleStateEventForFtue(FtueScriptEvents.EncyclopediaClosed);
    }

    public void SetOnCloseHandler(OnCloseHandler onCloseHandler)
    {
        this._onCloseHandler = onCloseHandler;
    }

    public override bool TriggerButtonEvent(FtueHighlightedElements elementType)
    {
        if(elementType == FtueHighlightedElements.Encyclopedia_CloseButton)
        {
            OnClose();
        }

        // Returns true for any element type, even ones it does not act on.
        return true;
    }

    private void OnAboutButton(iGUIElement element)
    {
        // Tab clicks are ignored while the FTUE is overriding input.
        if(FTUEManager.Instance.IsFtueOverridingInput())
        {
            return;
        }

        AudioPoolSystem.Instance.PlayUITabSound();

        // The About screen takes over and this popup is destroyed.
        FTUEManager.Instance.ShowMostRecentAboutScreen();
        Destroy();
    }

    private void OnHelpPanelChange(iGUIElement element)
    {
		//if view is disabled, then this panel change event
		//is being emitted for some cause other than user interaction
		//so it is best to ignore this event rather than process the proceeding logic to provide
		//decently designed behavior
        if(!this.Enabled)
        {
            Log.Warning("Update triggered while view is disabled");
            return;
        }

        // Elements other than slide panels are ignored.
        iGUISlidePanel panel = element as iGUISlidePanel;

        if(panel != null)
        {
            int activePanel = panel.activePanel;

            // userData holds the category id 1 to 4 set in UIC_OnReadyToShow, and activePanel the
            // page index.
            this.Elements.HelpText.label.text = LookupHelpText((int)panel.userData, activePanel);

            // Example: on a panel with 5 pages, page 0 hides the left button and page 4 hides the
            // right one; pages 1 to 3 show both.
            this.Elements.LeftScrollButton.enabled = activePanel > 0;
            this.Elements.RightScrollButton.enabled = activePanel < panel.itemCount - 1;
        }
    }

    private void OnHelpButton(iGUIElement element)
    {
        // Clicks are dropped while the gesture manager is not ready, except in the editor and the
        // web player.
        if(GestureManager.isReady == false && !Application.isEditor && !WebPlayerSettings.IsWebPlayerMode)
        {
			LogExtensions.Log(this, "GestureManager not ready!", null);
			return;
        }

        iGUIToggleButton button = element as iGUIToggleButton;

        // Clicking the tab that is already active does nothing.
        if(button != null && !button.Active)
        {
            AudioPoolSystem.Instance.PlayUITabSound();

            // Opens the chosen category at page 0.
            this.ShowHelpPanel((int)button.userData);
        }
    }
	
	/// <summary>
	/// Selects category panelId, expected 1 to 4, and page pageIndex: updates the tab buttons, the
	/// panel visibility and the markers, then brings the panel to the requested page.
	/// </summary>
	private void ShowHelpPanel(int panelId, int pageIndex = 0)
	{
		//if view is disabled, then this show panel event
		//is being emitted for some cause other than user interaction
		//so it is best to ignore this event rather than process the proceeding logic to provide
		//decently designed behavior
	    if (!Enabled)
	    {
	        Log.Warning("Update triggered while view is disabled");
	        return;
	    }

	    //toggle buttons on or off
        this.Elements.HelpButton1.Active = panelId == 1;
        this.Elements.HelpButton2.Active = panelId == 2;
        this.Elements.HelpButton3.Active = panelId == 3;
        this.Elements.HelpButton4.Active = panelId == 4;

        //show only the selected slide panel
		this.Elements.HelpSlidePanel1.enabled = panelId == 1;
		this.Elements.HelpSlidePanel2.enabled = panelId == 2;
		this.Elements.HelpSlidePanel3.enabled = panelId == 3;
		this.Elements.HelpSlidePanel4.enabled = panelId == 4;
		
		//display button markers for help buttons
		this.Elements.HelpButtonMarker1.enabled = panelId == 1;
		this.Elements.HelpButtonMarker2.enabled = panelId == 2;
		this.Elements.HelpButtonMarker3.enabled = panelId == 3;
		this.Elements.HelpButtonMarker4.enabled = panelId == 4;
		
		// Since only the chosen category's panel was just enabled, this finds that panel.
		iGUISlidePanel currentPanel = GetCurrentPanel();
		// When the page is already active, OnHelpPanelChange is called directly so the text and
		// scroll buttons still refresh; otherwise setActivePanel moves to the page.
		if(currentPanel.activePanel == pageIndex)
		{
		    this.OnHelpPanelChange(currentPanel);
		}
		else
		{
			currentPanel.setActivePanel(pageIndex);
		}
	}
	
	private void OnChangePanel(iGUIElement element)
	{
		// Any carousel image click is forwarded to UIUtils.ChangePanel with the visible slide
		// panel.
		UIUtils.ChangePanel(GetCurrentPanel());
	}
	
	//scroll to left panel
	private void OnLeftScrollButtonUp(iGUIElement caller)
	{
		((iGUIButton)caller).backgroundColor = Color.white;
		iGUISlidePanel panel = GetCurrentPanel();
		if (panel != null)
		{
			// Stops at the first page; there is no wraparound.
			int pageIndex = panel.activePanel - 1;
			if(pageIndex >= 0)
			{
				panel.setActivePanel(pageIndex);
			}
		}
	}
	
	//scroll to right panel
	private void OnRightScrollButtonUp(iGUIElement caller)
	{
		((iGUIButton)caller).backgroundColor = Color.white;
		iGUISlidePanel panel = GetCurrentPanel();
		if (panel != null)
		{
			int pageIndex = panel.activePanel + 1;
			// Stops at the last page, itemCount - 1.
			if (pageIndex < panel.itemCount)
			{
				panel.setActivePanel(pageIndex);
			}
		}
	}
	
	
	/// <summary>
	/// Returns the first enabled panel, checked in order 1 to 4, or null when none is enabled.
	/// </summary>
	private iGUISlidePanel GetCurrentPanel()
	{
		if (Elements.HelpSlidePanel1.enabled)
		{
			return Elements.HelpSlidePanel1;
		}
		else if (Elements.HelpSlidePanel2.enabled)
		{
			return Elements.HelpSlidePanel2;
		}
		else if (Elements.HelpSlidePanel3.enabled)
		{
			return Elements.HelpSlidePanel3;
		}
		else if (Elements.HelpSlidePanel4.enabled)
		{
			return Elements.HelpSlidePanel4;
		}
		return null;
	}
	
	//tint button yellow while pressed
    private void OnScrollButtonDown(iGUIElement caller)
    {
		((iGUIButton)caller).backgroundColor = new Color(1.0f, 1.0f, 0.0f, 1.0f);
    }

    private string LookupHelpText(int categoryId, int panelIndex)
    {
        // Example: category 3, page 1 gives HELPOVERLAY_PANEL_3_1.
        string idString = "HELPOVERLAY_PANEL_" + categoryId + "_" + panelIndex;

        // In the web player, pages 3 and 4 of category 2 use keys ending in _CLICK, such as
        // HELPOVERLAY_PANEL_2_3_CLICK.
        if(Application.isWebPlayer && categoryId == CATEGORY_INDEX_FOR_CLICK_WORD
                && (panelIndex == PANEL_INDEX_FOR_CLICK_WORD_1 || panelIndex == PANEL_INDEX_FOR_CLICK_WORD_2))
        {
            idString += "_CLICK";
        }

        return LocalizationManager.Instance.Localize(idString);
    }
	
	/// <summary>
	/// Only the close button can be highlighted by the FTUE; every other element type gets null.
	/// </summary>
	public override MonoBehaviour GetElementForFtue(FtueHighlightedElements elementType)
	{
		if (elementType == FtueHighlightedElements.Encyclopedia_CloseButton)
		{
			return this.Elements.HelpCloseButton;
		}

		return null;
	}
}
