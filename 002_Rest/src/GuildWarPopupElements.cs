/*
 * Holds public references to a guild war popup's widgets: a guild header, an event status area
 * with its button, and a leaderboard with guild and member mode buttons. It also holds a footer
 * for the player's own guild, a reward list with a claim button, and the shared navigation and tab
 * fields.
 */
using iGUI;
using UnityEngine;

public class GuildWarPopupElements : Elements {
    [HideInInspector]
    public iGUIRoot GuildWarPopupV;
    [HideInInspector]
    public iGUIContainer GuildWarPopupContainer;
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
    public iGUILabel OnslaughtStatusMessage;
    [HideInInspector]
    public iGUILabel OnslaughtEventName;
    [HideInInspector]
    public iGUIButton OnslaughtButton;
    [HideInInspector]
    public iGUILabel LeaderboardTitle;
    /// <summary>
    /// Guild and member mode each have an active and an inactive button, so one mode choice is
    /// spread over four separate buttons.
    /// </summary>
    [HideInInspector]
    public iGUIButton GuildModeActiveButton;
    [HideInInspector]
    public iGUIButton GuildModeInactiveButton;
    [HideInInspector]
    public iGUIButton MemberModeActiveButton;
    [HideInInspector]
    public iGUIButton MemberModeInactiveButton;
    [HideInInspector]
    public iGUIButton HelpButton;
    /// <summary>
    /// LeaderboardList and RewardList are plain iGUIListBox fields, unlike the recycling list boxes
    /// used in the chat, find and home popups.
    /// </summary>
    [HideInInspector]
    public iGUIListBox LeaderboardList;
    /// <summary>
    /// The four fields from PlayerGuildEventRankLabel to PlayerGuildBannersLabel are declared just
    /// before PlayerGuildLeaderboardFooter and share its PlayerGuild prefix.
    /// </summary>
    [HideInInspector]
    public iGUILabel PlayerGuildEventRankLabel;
    [HideInInspector]
    public iGUIImage PlayerGuildIcon;
    [HideInInspector]
    public iGUILabel PlayerGuildNameLabel;
    [HideInInspector]
    public iGUILabel PlayerGuildBannersLabel;
    [HideInInspector]
    public iGUIContainer PlayerGuildLeaderboardFooter;
    [HideInInspector]
    public iGUILabel NoEntriesLabel;
    [HideInInspector]
    public iGUILabel LeaderboardHelpLabel;
    [HideInInspector]
    public iGUILabel RewardsTitle;
    [HideInInspector]
    public iGUIListBox RewardList;
    [HideInInspector]
    public iGUILabel MinimumBannersLabel;
    [HideInInspector]
    public iGUIButton ClaimButton;
    [HideInInspector]
    public iGUILabel PreviousResultsLabel;
    /// <summary>
    /// The navigation and tab fields from here to the end repeat, by name and type, those in the
    /// chat and home popup element classes.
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
