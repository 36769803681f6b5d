/*
 * Holds public references to a guild home popup's widgets: guild name, status, icon, description
 * and message-of-the-day labels, member list headers, a recycling member list, and join and back
 * buttons. It also holds the navigation and tab fields that the chat and war popup element classes
 * share by name.
 */
using iGUI;
using UnityEngine;

public class GuildHomePopupElements : Elements {
    [HideInInspector]
    public iGUIRoot GuildHomePopupV;
    [HideInInspector]
    public iGUIContainer GuildHomePopupContainer;
    [HideInInspector]
    public iGUILabel TitleLabel;
    [HideInInspector]
    public iGUIButton CloseButton;
    [HideInInspector]
    public iGUILabel GuildNameLabel;
    [HideInInspector]
    public iGUILabel GuildStatusLabel;
    [HideInInspector]
    public iGUIImage GuildIcon;
    [HideInInspector]
    public iGUILabel GuildDescriptionTitleLabel;
    [HideInInspector]
    public iGUILabel GuildDescriptionLabel;
    [HideInInspector]
    public iGUILabel MessageOfTheDayTitleLabel;
    [HideInInspector]
    public iGUILabel MessageOfTheDayLabel;
    [HideInInspector]
    public iGUILabel GuildWarAnnouncementLabel;
    /// <summary>
    /// MemberCountLabel through LastLoginTimeTitle are five labels; the member list itself is
    /// GuildMemberList, declared further down.
    /// </summary>
    [HideInInspector]
    public iGUILabel MemberCountLabel;
    [HideInInspector]
    public iGUILabel MemberLevelLabel;
    [HideInInspector]
    public iGUILabel MemberNameLabel;
    [HideInInspector]
    public iGUILabel MemberTitleLabel;
    [HideInInspector]
    public iGUILabel LastLoginTimeTitle;
    /// <summary>
    /// Join has an enabled and a disabled button, and BackButton and ApplicationsBackButton are two
    /// distinct back buttons.
    /// </summary>
    [HideInInspector]
    public iGUIButton JoinGuildButton;
    [HideInInspector]
    public iGUIButton DisabledJoinGuildButton;
    [HideInInspector]
    public iGUIButton BackButton;
    [HideInInspector]
    public iGUIButton ApplicationsBackButton;
    [HideInInspector]
    public iGUIButton CancelRequestButton;
    [HideInInspector]
    public iGUIObverixSmartObjectRecyclingListBox GuildMemberList;
    /// <summary>
    /// From here to GuildWarButton the fields match, by name and type, those at the end of
    /// GuildChatPopupElements and GuildWarPopupElements, so keep all three lists in step when
    /// adding a navigation widget.
    /// </summary>
    [HideInInspector]
    public iGUIContainer TabNavigationContainer;
    [HideInInspector]
    public iGUIButton GuildSettingsButton;
    [HideInInspector]
    public iGUIButton DisabledGuildSettingsButton;
    [HideInInspector]
    public iGUIContainer ApplicationsButtonContainer;
    [HideInInspector]
    public iGUIButton ApplicationsButton;
    [HideInInspector]
    public iGUIButton ApplicationsDisabledButton;
    [HideInInspector]
    public iGUILabel ApplicationsBadgeLabel;
    [HideInInspector]
    public iGUIButton ReportAbuseButton;
    [HideInInspector]
    public iGUIButton LeaveGuildButton;
    [HideInInspector]
    public iGUIButton LeaveGuildDisabledButton;
    /// <summary>
    /// Each tab is a label, a selected-state image and a button, and that trio repeats for my
    /// guild, chat and guild war.
    /// </summary>
    [HideInInspector]
    public iGUILabel MyGuildButtonLabel;
    [HideInInspector]
    public iGUIImage MyGuildSelectedImage;
    [HideInInspector]
    public iGUIButton MyGuildButton;
    [HideInInspector]
    public iGUILabel ChatButtonLabel;
    [HideInInspector]
    public iGUIImage ChatSelectedImage;
    [HideInInspector]
    public iGUIButton ChatButton;
    [HideInInspector]
    public iGUILabel GuildWarButtonLabel;
    [HideInInspector]
    public iGUIImage GuildWarSelectedImage;
    [HideInInspector]
    public iGUIButton GuildWarButton;
}
