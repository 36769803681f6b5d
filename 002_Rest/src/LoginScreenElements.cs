/*
 * Holds references to the login screen's iGUI widgets, grouped by panel: the sign-in choice
 * buttons, the Facebook link prompt, the EULA and policy links, name entry, a two-sided conflict
 * picker and two web player dialogs. It declares no methods and exposes the widgets as public
 * fields for other code. Each field is public but marked HideInInspector, so Unity still
 * serializes it while the Inspector hides it.
 */
using UnityEngine;
using iGUI;

public class LoginScreenElements : Elements
{
	// ButtonSelect
	[HideInInspector] 
	public iGUIContainer ButtonSelectContainer;
	[HideInInspector] 
	public iGUIButton GameServicesButton;
	[HideInInspector] 
	public iGUIButton LoginGPGSButton;	
	[HideInInspector] 
	public iGUIButton LoginWithFacebookButton;	
	[HideInInspector] 
	public iGUIButton GuestButton;

	// FBConnect
	[HideInInspector] 
	public iGUIContainer FBConnectContainer;
	[HideInInspector] 
	public iGUIButton LinkFacebookAccountButton;
	[HideInInspector] 
	public iGUIButton FBConnect_NotNowButton;
	
	/// <summary>
	/// These two labels carry the ButtonSelect name but sit after the FBConnect fields; declaration
	/// order has no effect on serialization, which goes by name.
	/// </summary>
	[HideInInspector] 
	public iGUILabel ButtonSelectContainerTitleLabel;
	[HideInInspector] 
	public iGUILabel ButtonSelectContainerMessageLabel;	

	[HideInInspector] 
	public iGUILabel FBConnect_MessageLabel;
	
	// EULA
	[HideInInspector]
	public iGUIContainer EulaContainer;
	/// <summary>
	/// The accept and decline buttons belong to the EULA panel, while EULAButton,
	/// PrivacyPolicyButton and TermsOfServiceButton are three further, independent buttons.
	/// </summary>
	[HideInInspector]
	public iGUILabel EulaTitleLabel;
	[HideInInspector]
	public iGUILabel EulaTextLabel;
	[HideInInspector]
	public iGUIButton EulaAcceptButton;
	[HideInInspector]
	public iGUIButton EulaDeclineButton;
	[HideInInspector]
	public iGUIButton EULAButton;
	[HideInInspector]
	public iGUIButton PrivacyPolicyButton;
	[HideInInspector]
	public iGUIButton TermsOfServiceButton;
	
	// Name Entry
	[HideInInspector]
	public iGUIContainer NameEntryContainer;
	[HideInInspector]
	public iGUIButton SetNameButton;
    /// <summary>
    /// The name is typed into an iGUITextfield, with its own prompt label and SetNameButton
    /// alongside.
    /// </summary>
    [HideInInspector]
    public iGUITextfield NameEntryTextField;
    [HideInInspector]
    public iGUILabel NameEntryPromptLabel;

    // ConflictResolve
    [HideInInspector]
    public iGUIContainer ConflictResolve_Container;
    /// <summary>
    /// The LHS and RHS fields mirror each other: a container, a squad select button, an empty and a
    /// filled check image and a nine-slice outline per side. One shared accept button serves both
    /// sides.
    /// </summary>
    [HideInInspector]
    public iGUILabel    ConflictResolve_TitleLabel;
    [HideInInspector]
    public iGUILabel    ConflictResolve_MessageLabel;
    [HideInInspector]
    public iGUIContainer    ConflictResolve_LHSContainer;
    [HideInInspector]
    public iGUIContainer ConflictResolve_RHSContainer;
    [HideInInspector]
    public iGUIButton   ConflictResolve_AcceptButton;
    [HideInInspector]
    public iGUIButton   ConflictResolve_LHSSquadSelectButton;
    [HideInInspector]
    public iGUIButton ConflictResolve_RHSSquadSelectButton;
    /// <summary>
    /// The empty and filled check images are separate fields on each side rather than one image
    /// with two states.
    /// </summary>
    [HideInInspector]
    public iGUIImage ConflictResolve_RHSCheckImageEmpty;
    [HideInInspector]
    public iGUIImage ConflictResolve_RHSCheckImageFilled;
    [HideInInspector]
    public iGUIImage ConflictResolve_LHSCheckImageEmpty;
    [HideInInspector]
    public iGUIImage ConflictResolve_LHSCheckImageFilled;
    [HideInInspector]
    public iGuiNineSlice ConflictResolve_LHSSelectionOutlineImage;
    [HideInInspector]
    public iGuiNineSlice ConflictResolve_RHSSelectionOutlineImage;

    // WebPlayerLogin
    [HideInInspector]
    public iGUIContainer WebPlayerLoginContainer;
    /// <summary>
    /// The WebPlayerLogin and WebPlayerSync groups have the same shape of background, decor, title
    /// and message, but login has confirm and cancel buttons while sync has only a close button.
    /// </summary>
    [HideInInspector]
    public iGUIImage WebPlayerLoginBackgroundImage;
    [HideInInspector]
    public iGUIImage WebPlayerLoginDecorImage;
    [HideInInspector]
    public iGUILabel WebPlayerLoginContainerTitleLabel;
    [HideInInspector]
    public iGUILabel WebPlayerLoginContainerMessageLabel;
    [HideInInspector]
    public iGUIButton WebPlayerLoginConfirmButton;
    [HideInInspector]
    public iGUIButton WebPlayerLoginCancelButton;
    
    // WebPlayerSync
    [HideInInspector]
    public iGUIContainer WebPlayerSyncContainer;
    [HideInInspector]
    public iGUIImage WebPlayerSyncBackgroundImage;
    [HideInInspector]
    public iGUIImage WebPlayerSyncDecorImage;
    [HideInInspector]
    public iGUILabel WebPlayerSyncContainerTitleLabel;
    [HideInInspector]
    public iGUILabel WebPlayerSyncContainerMessageLabel;
    [HideInInspector]
    public iGUIButton WebPlayerSyncCloseButton;
}
