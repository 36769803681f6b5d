/*
 * Holds typed references to the widgets of one popup, one public field for each entry in the block
 * comment below, with each field named exactly like that entry's id. Each entry reads as kind,
 * then the id, caption and id again. The class adds no members beyond these fields and what it
 * inherits from Elements. Every field carries HideInInspector, so Unity leaves it out of the
 * Inspector view while it stays a public field.
 */
using iGUI;
using UnityEngine;

/*
    Image {#image1,Caption,Image}
    Button {#button1,Caption,Button}
    Button {#AllyPopup_CloseButton,Caption,AllyPopup_CloseButton}
    Label {#AllyPopup_TitleLabel,Caption,AllyPopup_TitleLabel}
    Label {#AllyPopup_TitleNameLabel,Caption,AllyPopup_TitleNameLabel}
    Label {#AllyPopup_TitleRankLabel,Caption,AllyPopup_TitleRankLabel}
    Label {#AllyPopup_TitleTrophiesLabel,Caption,AllyPopup_TitleTrophiesLabel}
    ScrollList {#AllyPopup_MainListBox,Caption,AllyPopup_MainListBox}
    Label {#AllyPopup_PlayerNameLabel,Caption,AllyPopup_PlayerNameLabel}
    Label {#AllyPopup_PlayerTrophyCountLabel,Caption,AllyPopup_PlayerTrophyCountLabel}
    Label {#AllyPopup_PlayerRankLabel,Caption,AllyPopup_PlayerRankLabel}
    Button {#AllyPopup_AllyRequestButton,Caption,AllyPopup_AllyRequestButton}
    Button {#AllyPopup_AllyListButton,Caption,AllyPopup_AllyListButton}
    Button {#AllyPopup_AddAlliesButton,Caption,AllyPopup_AddAlliesButton}
    Container {#AllyPopup_AllyTabContents,Caption,AllyPopup_AllyTabContents}
    Container {#AllyPopup_AllyRequestTabContents,Caption,AllyPopup_AllyRequestTabContents}
    Container {#AllyPopup_AddAllyViaCodeTabContents,Caption,AllyPopup_AddAllyViaCodeTabContents}
    Container {#AllyPopup_AddAllyViaFBTabContents,Caption,AllyPopup_AddAllyViaFBTabContents}
    Container {#AllyPopup_AddAllyTabContents,Caption,AllyPopup_AddAllyTabContents}
    Image {#AllyPopup_AllyTabBackground,Caption,AllyPopup_AllyTabBackground}
    Image {#AllyPopup_AddAlliesTabBackground,Caption,AllyPopup_AddAlliesTabBackground}
    Image {#AllyPopup_AllyRequestsTabBackground,Caption,AllyPopup_AllyRequestsTabBackground}
    Image {#AllyPopup_TabsBackground,Caption,AllyPopup_TabsBackground}
    ScrollList {#AllyPopup_AllyRequestList,Caption,AllyPopup_AllyRequestList}
    Container {#AllyPopup_InviteCTAContainer,Caption,AllyPopup_InviteCTAContainer}
    Label {#AllyPopup_InviteCTALabel,Caption,AllyPopup_InviteCTALabel}
    Button {#AllyPopup_InviteSMSButton,Caption,AllyPopup_InviteSMSButton}
    Button {#AllyPopup_InviteEmailButton,Caption,AllyPopup_InviteEmailButton}
    Container {#AllyPopup_InviteSMSContainer,Caption,AllyPopup_InviteSMSContainer}
    Container {#AllyPopup_InviteEmailContainer,Caption,AllyPopup_InviteEmailContainer}
    Container {#AllyPopup_NoAllyCodeMessageContainer,Caption,AllyPopup_NoAllyCodeMessageContainer}
    Label {#AllyPopup_NoAllyCodeMessageLabel,Caption,AllyPopup_NoAllyCodeMessageLabel}
    Image {#AllyPopup_RedeemAllyCodeBackground,Caption,AllyPopup_RedeemAllyCodeBackground}
    Button {#AllyPopup_AddAllyHelpButton,Caption,AllyPopup_AddAllyHelpButton}
    Container {#AllyPopup_RedeemAllyCodeContainer,Caption,AllyPopup_RedeemAllyCodeContainer}
    Button {#AllyPopup_RedeemAllyCodeButton,Caption,AllyPopup_RedeemAllyCodeButton}
    TextField {#AllyPopup_EnterAllyCodeBox,Caption,AllyPopup_EnterAllyCodeBox}
    Container {#AllyPopup_AllyCodeInformationContainer,Caption,AllyPopup_AllyCodeInformationContainer}
    Label {#AllyPopup_AllyCodeInformationLabel,Caption,AllyPopup_AllyCodeInformationLabel}
    Label {#AllyPopup_MyAllyCodeLabel,Caption,AllyPopup_MyAllyCodeLabel}
    Label {#AllyPopup_CodeEntryBoxExplanation,Caption,AllyPopup_CodeEntryBoxExplanation}
    Image {#AllyPopup_FreeRareHeroImage,Caption,AllyPopup_FreeRareHeroImage}
    Label {#AllyPopup_BattleWithFriendsLabel,Caption,AllyPopup_BattleWithFriendsLabel}
    Button {#AllyPopup_AddAllyViaFBHelpButton,Caption,AllyPopup_AddAllyViaFBHelpButton}
    Container {#AllyPopup_AddAllyViaFBControlsContainer,Caption,AllyPopup_AddAllyViaFBControlsContainer}
    Button {#AllyPopup_InviteFBFriendsButton,Caption,AllyPopup_InviteFBFriendsButton}
    Label {#AllyPopup_AddAllyViaFBExplanationLabel,Caption,AllyPopup_AddAllyViaFBExplanationLabel}
    Container {#AllyPopup_InviteAllyViaFBInformationContainer,Caption,AllyPopup_InviteAllyViaFBInformationContainer}
    Label {#AllyPopup_InviteAllyViaFBInformationLabel,Caption,AllyPopup_InviteAllyViaFBInformationLabel}
    Button {#AllyPopup_AddAlliesMoreInviteOptionsButton,Caption,AllyPopup_AddAlliesMoreInviteOptionsButton}
    Label {#AllyPopup_AddAlliesMoreInviteOptionsExplinationLabel,Caption,AllyPopup_AddAlliesMoreInviteOptionsExplinationLabel}
    Image {#AllyPopup_FBFreeHeroImage,Caption,AllyPopup_FBFreeHeroImage}
*/

public class AllyPopupElements : Elements
{
    /// <summary>
    /// The first two ids are generic rather than prefixed with AllyPopup_. Keep each field name
    /// identical to its id in the list above when renaming or adding widgets.
    /// </summary>
    [HideInInspector]
    public iGUIImage image1;   
    [HideInInspector]
    public iGUIButton button1;   
    /// <summary>
    /// Listed as a Button in the block comment, so it is typed iGUIButton like the other Button
    /// entries.
    /// </summary>
    [HideInInspector]
    public iGUIButton AllyPopup_CloseButton;   
    /// <summary>
    /// Title row of four labels, declared in the same order as their entries in the list above.
    /// </summary>
    [HideInInspector]
    public iGUILabel AllyPopup_TitleLabel;   
    [HideInInspector]
    public iGUILabel AllyPopup_TitleNameLabel;   
    [HideInInspector]
    public iGUILabel AllyPopup_TitleRankLabel;   
    [HideInInspector]
    public iGUILabel AllyPopup_TitleTrophiesLabel;   
    /// <summary>
    /// Entries listed as ScrollList are typed iGUIObverixSmartObjectRecyclingListBox rather than a
    /// plain iGUI list type. Any new ScrollList entry needs this same field type to match the list.
    /// </summary>
    [HideInInspector]
    public iGUIObverixSmartObjectRecyclingListBox AllyPopup_MainListBox;   
    /// <summary>
    /// Three labels for a player's name, trophy count and rank, declared in the list's order.
    /// </summary>
    [HideInInspector]
    public iGUILabel AllyPopup_PlayerNameLabel;   
    [HideInInspector]
    public iGUILabel AllyPopup_PlayerTrophyCountLabel;   
    [HideInInspector]
    public iGUILabel AllyPopup_PlayerRankLabel;   
    /// <summary>
    /// These three buttons are followed by five containers whose ids end in TabContents.
    /// </summary>
    [HideInInspector]
    public iGUIButton AllyPopup_AllyRequestButton;   
    [HideInInspector]
    public iGUIButton AllyPopup_AllyListButton;   
    [HideInInspector]
    public iGUIButton AllyPopup_AddAlliesButton;   
    /// <summary>
    /// The five tab content containers sit side by side here. The fields record no link between a
    /// button and a container; any such pairing lives outside this class.
    /// </summary>
    [HideInInspector]
    public iGUIContainer AllyPopup_AllyTabContents;   
    [HideInInspector]
    public iGUIContainer AllyPopup_AllyRequestTabContents;   
    [HideInInspector]
    public iGUIContainer AllyPopup_AddAllyViaCodeTabContents;   
    [HideInInspector]
    public iGUIContainer AllyPopup_AddAllyViaFBTabContents;   
    [HideInInspector]
    public iGUIContainer AllyPopup_AddAllyTabContents;   
    /// <summary>
    /// Four background images, three with tab-specific ids and one for the whole tab strip.
    /// </summary>
    [HideInInspector]
    public iGUIImage AllyPopup_AllyTabBackground;   
    [HideInInspector]
    public iGUIImage AllyPopup_AddAlliesTabBackground;   
    [HideInInspector]
    public iGUIImage AllyPopup_AllyRequestsTabBackground;   
    [HideInInspector]
    public iGUIImage AllyPopup_TabsBackground;   
    /// <summary>
    /// The second recycling list box, with the same field type as AllyPopup_MainListBox.
    /// </summary>
    [HideInInspector]
    public iGUIObverixSmartObjectRecyclingListBox AllyPopup_AllyRequestList;   
    /// <summary>
    /// Container and label whose ids carry the CTA suffix, followed by separate SMS and email
    /// buttons.
    /// </summary>
    [HideInInspector]
    public iGUIContainer AllyPopup_InviteCTAContainer;   
    [HideInInspector]
    public iGUILabel AllyPopup_InviteCTALabel;   
    [HideInInspector]
    public iGUIButton AllyPopup_InviteSMSButton;   
    [HideInInspector]
    public iGUIButton AllyPopup_InviteEmailButton;   
    /// <summary>
    /// Containers for the SMS and email options, declared apart from the buttons that share those
    /// names.
    /// </summary>
    [HideInInspector]
    public iGUIContainer AllyPopup_InviteSMSContainer;   
    [HideInInspector]
    public iGUIContainer AllyPopup_InviteEmailContainer;   
    /// <summary>
    /// A message container paired with its label, the same container-then-label order used by later
    /// groups.
    /// </summary>
    [HideInInspector]
    public iGUIContainer AllyPopup_NoAllyCodeMessageContainer;   
    [HideInInspector]
    public iGUILabel AllyPopup_NoAllyCodeMessageLabel;   
    /// <summary>
    /// Widgets for the code-redeem area: a background, a help button, a container and a redeem
    /// button.
    /// </summary>
    [HideInInspector]
    public iGUIImage AllyPopup_RedeemAllyCodeBackground;   
    [HideInInspector]
    public iGUIButton AllyPopup_AddAllyHelpButton;   
    [HideInInspector]
    public iGUIContainer AllyPopup_RedeemAllyCodeContainer;   
    [HideInInspector]
    public iGUIButton AllyPopup_RedeemAllyCodeButton;   
    /// <summary>
    /// The only entry listed as TextField, typed iGUITextfield, so text input in this popup comes
    /// through this field.
    /// </summary>
    [HideInInspector]
    public iGUITextfield AllyPopup_EnterAllyCodeBox;   
    /// <summary>
    /// Information container and label, then two more labels whose ids mention the player's own
    /// code and the entry box.
    /// </summary>
    [HideInInspector]
    public iGUIContainer AllyPopup_AllyCodeInformationContainer;   
    [HideInInspector]
    public iGUILabel AllyPopup_AllyCodeInformationLabel;   
    [HideInInspector]
    public iGUILabel AllyPopup_MyAllyCodeLabel;   
    [HideInInspector]
    public iGUILabel AllyPopup_CodeEntryBoxExplanation;   
    /// <summary>
    /// An image and a label placed between the code widgets and the FB widgets in the list.
    /// </summary>
    [HideInInspector]
    public iGUIImage AllyPopup_FreeRareHeroImage;   
    [HideInInspector]
    public iGUILabel AllyPopup_BattleWithFriendsLabel;   
    /// <summary>
    /// FB-specific group: a help button, a controls container, an invite button and an explanation
    /// label.
    /// </summary>
    [HideInInspector]
    public iGUIButton AllyPopup_AddAllyViaFBHelpButton;   
    [HideInInspector]
    public iGUIContainer AllyPopup_AddAllyViaFBControlsContainer;   
    [HideInInspector]
    public iGUIButton AllyPopup_InviteFBFriendsButton;   
    [HideInInspector]
    public iGUILabel AllyPopup_AddAllyViaFBExplanationLabel;   
    /// <summary>
    /// Another container-then-label pair, this one for the FB information text.
    /// </summary>
    [HideInInspector]
    public iGUIContainer AllyPopup_InviteAllyViaFBInformationContainer;   
    [HideInInspector]
    public iGUILabel AllyPopup_InviteAllyViaFBInformationLabel;   
    /// <summary>
    /// Keep the spelling Explination in the label id below, because the field and its list entry
    /// use the same name.
    /// </summary>
    [HideInInspector]
    public iGUIButton AllyPopup_AddAlliesMoreInviteOptionsButton;   
    [HideInInspector]
    public iGUILabel AllyPopup_AddAlliesMoreInviteOptionsExplinationLabel;   
    /// <summary>
    /// The last entry in the block comment and the last field, an image whose id begins with the FB
    /// prefix.
    /// </summary>
    [HideInInspector]
    public iGUIImage AllyPopup_FBFreeHeroImage;   
}
