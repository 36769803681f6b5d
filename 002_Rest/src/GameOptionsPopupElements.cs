/*
 * Holds references to the options popup's widgets, grouped into containers that each pair a title
 * and a close button with their content: more, help, legal information, game settings, shared
 * usage, about, contact us, GPGS and contact options. The fields are public and not hidden, so
 * they appear in the Unity inspector; the only behaviour is a refresh of the contact-options grid.
 */
using UnityEngine;
using iGUI;

// All UI elements for the in-game options popup.
public class GameOptionsPopupElements : Elements {

    public iGUILabel  MoreTitle;

	public iGUIContainer  MoreContainer;

	public iGUIButton  MoreCloseButton;

	public iGUIButton  EncyclopediaButton;

	public iGUIButton  HelpCloseButton;

	public iGUILabel  HelpTitle;

	public iGUIButton  ForumsButton;

	public iGUIButton  HelpButton;

	public iGUIButton  FAQButton;

	public iGUIButton  AudioSettingsButton;

	public iGUIButton  VideoSettingsButton;

	public iGUIButton  LegalInformationButton;

	public iGUIButton  ContactUsButton;

	/// <summary>
	/// A label for showing the player's identifier within the options screens.
	/// </summary>
	public iGUILabel  PlayerIDLabel;

	public iGUIButton  GPGSButton;

	public iGUIButton  GPGSSignInButton;

	public iGUIButton  GCAchievementsButton;

	public iGUIButton  RedeemCodeButton;

	public iGUIContainer  HelpContainer;

	public iGUILabel  LegalInfoTitle;

	public iGUIContainer  LegalInformationContainer;

	public iGUIButton  LegalCloseButton;

	public iGUIButton  AboutButton;

	public iGUIButton  TOSButton;

	public iGUIButton  PrivacyPolicyButton;

	public iGUIButton  EULAButton;

	public iGUIButton  OpenFontButton;

	public iGUIButton  SharedUsageButton;

	public iGUIButton  ImprintButton;

	public iGUIContainer  GameSettingsContainer;

	public iGUIButton  GameSettingsCloseButton;

	public iGUILabel  GameSettingsTitle;

	/// <summary>
	/// Each setting here has a caption label, a toggle button and a pair of On and Off labels.
	/// </summary>
	public iGUILabel  MusicLabel;

	public iGUIToggleButton  MusicToggleButton;

	public iGUILabel  MusicOnLabel;

	public iGUILabel  MusicOffLabel;

	public iGUILabel  SoundFXLabel;

	public iGUIToggleButton  SoundFXToggleButton;

	public iGUILabel  SoundFXOnLabel;

	public iGUILabel  SoundFXOffLabel;

	/// <summary>
	/// The push and local notification settings each sit in their own container, so either row can
	/// be shown or hidden as a unit.
	/// </summary>
	public iGUIContainer  PushNotificationsContainer;

	public iGUILabel  PushNotificationsLabel;

	public iGUIToggleButton  PushNotificationsToggleButton;

	public iGUILabel  PushNotificationsOnLabel;

	public iGUILabel  PushNotificationsOffLabel;

	public iGUIContainer  LocalNotificationsContainer;

	public iGUILabel  LocalNotificationsLabel;

	public iGUIToggleButton  LocalNotificationsToggleButton;

	public iGUILabel  LocalNotificationsOnLabel;

	public iGUILabel  LocalNotificationsOffLabel;

	public iGUIContainer  SharedUsageContainer;

	public iGUIButton  SharedUsageCloseButton;

	public iGUIToggleButton  SharedUsageToggleButton;

	public iGUILabel  SharedUsageTitle;

	public iGUILabel  SharedUsageText;

	public iGUILabel  UsageSharingLabel;

	public iGUILabel  SharedUsageOnLabel;

	public iGUILabel  SharedUsageOffLabel;

	public iGUIContainer  AboutContainer;

	public iGUIButton  AboutCloseButton;

	public iGUILabel  AboutTitle;

	public iGUILabel  AboutText;

	public iGUILabel  CreditsLabel;

	public iGUILabel  CreditsListLabel;

	public iGUIListBox  CreditsListBox;

	public iGUIContainer  ContactUsContainer;

	public iGUIButton  ContactUsCloseButton;

	public iGUITextarea  QuestionTextArea;

	public iGUITextarea  EmailTextArea;

	public iGUIButton  SubmitButton;

	public iGUILabel  ContactUsTitle;

	public iGUILabel  QuestionLabel;

	public iGUILabel  ContactEmailLabel;

	public iGUIContainer  GPGSContainer;

	public iGUILabel  GPGSTitleLabel;

	public iGUIButton  GPGSLeaderboardButton;

	public iGUIButton  GPGSAchievementsButton;

	public iGUIButton  GPGSSignOutButton;

	public iGUIButton  GPGSCloseButton;

	public iGUIContainer  ContactUsOptionsContainer;

	public iGUIButton  ContactUsOptionsCloseButton;

	public iGUILabel  ContactUsOptionsTitle;

	/// <summary>
	/// This grid view is the only widget the class acts on, through UpdtaeContactUsOptionsGrid.
	/// </summary>
	public iGUIScrollViewExposedBeforeDraw  ContactUsOptionsGridView;

	/// <summary>
	/// A separate display popup with accept and cancel buttons, distinct from the legal-information
	/// menu container above.
	/// </summary>
	public iGUIContainer  LegalInfoDisplayContainer;

	public iGUIButton  LegalInfoDisplayCancelButton;

	public iGUIButton  LegalInfoDisplayAcceptButton;

	public iGUILabel  LegalInfoDisplayTitle;

	public iGUILabel  LegalInfoDisplayText;

	public iGUIButton  FBConnectButton;

	public iGUIButton  FBLogoutButton;

	public GameOptionsPopupElements() {
	}
	
	/// <summary>
	/// Only calls refreshRect on the contact-options grid view so that its rect is recomputed; no
	/// state is kept.
	/// </summary>
	public void UpdtaeContactUsOptionsGrid(){
		ContactUsOptionsGridView.refreshRect();
	}
}
