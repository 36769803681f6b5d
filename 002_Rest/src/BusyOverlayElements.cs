/*
 * Holds references to the busy overlay's iGUI containers, images, labels and loading indicators so
 * that other code can show, hide and fill them. Nothing in this class assigns or reads these
 * fields. Initialize and Shutdown come unchanged from Elements, so Initialize only invokes its
 * callback at once.
 */
using UnityEngine;
using iGUI;

public class BusyOverlayElements : Elements {

	/// <summary>
	/// HideInInspector keeps each of these public fields out of the Unity Inspector, but code can
	/// still set and read them.
	/// </summary>
	[HideInInspector]
	public iGUIContainer TipsContainer;

	[HideInInspector]
	public iGUIContainer DarkenedScreenContainer;
	
	[HideInInspector]
	public iGUIImage DarkenedScreen_BackgroundImage;

	[HideInInspector]
	public iGUILabel TipLabel;


    /// <summary>
    /// Each help overlay panel is its own field rather than an array entry, so adding a panel means
    /// adding a field here.
    /// </summary>
    [HideInInspector]
    public iGUIImage HelpOverlayPanel_1_3;

    [HideInInspector]
    public iGUIImage HelpOverlayPanel_2_2;

    [HideInInspector]
    public iGUIImage HelpOverlayPanel_3_3;

    [HideInInspector]
    public iGUIImage HelpOverlayPanel_3_4;

    [HideInInspector]
    public iGUIImage HelpOverlayPanel_4_1;

    [HideInInspector]
    public iGUIImage HelpOverlayPanel_4_2;

    [HideInInspector]
    public iGUIImage HelpOverlayPanel_4_3;

    [HideInInspector]
    public iGUIImage HelpOverlayPanel_4_4;
    
    [HideInInspector]
    public iGUIImage HelpOverlayPanel_4_5;

	[HideInInspector]
	public iGUILabel WaitingLabel;

	[HideInInspector]
	public iGUIImage ClickCatcherFTUELoadingImage;

	[HideInInspector]
	public iGUILabel ClicCatcherFTUELoadingMessage;

	[HideInInspector]
	public iGUIContainer ClickCatcherFTUEMessageContainer;

	[HideInInspector]
	public iGUIContainer BusyOverlayTipsImageContainer;

	[HideInInspector]
	public iGUIContainer BusyOverlay_PleaseWaitContainer;
	
	[HideInInspector]
	public iGUIContainer BusyOverlay_InterstitialContainer;

	[HideInInspector]
	public iGUILabel BusyOverlay_InterstitialHeaderLabel;
	
	[HideInInspector]
	public iGUIImage BusyOverlay_InterstitialImage;
	
	[HideInInspector]
	public iGUILabel BusyOverlay_InterstitialTextLabel;
	
	[HideInInspector]
	public iGUILabel BusyOverlay_InterstitialSubtextLabel;
	
	[HideInInspector]
	public iGUILabel BusyOverlay_InterstitialDurationLabel;
	
	/// <summary>
	/// The two loading indicators are separate fields, so each container's indicator can be
	/// switched on its own.
	/// </summary>
	[HideInInspector]
	public iGUILoadingIndicator TipsLoadingIndicator;
	
	[HideInInspector]
	public iGUILoadingIndicator DarkenedScreenLoadingIndicator;
}
