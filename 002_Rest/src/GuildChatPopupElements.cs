/*
 * Holds public references to a chat popup's widgets: a title and close button, a recycling list
 * box for chat lines, a textfield with a send button, and two mode buttons. It also holds a tab
 * navigation container with settings, applications, report and leave buttons, plus three tabs. The
 * same navigation and tab fields appear, with the same names and types, in the home and war popup
 * element classes.
 */
using iGUI;
using UnityEngine;

public class GuildChatPopupElements : Elements {
    [HideInInspector]
    public iGUIRoot GuildChatPopupV;
    [HideInInspector]
    public iGUIContainer GuildChatPopupContainer;
    [HideInInspector]
    public iGUILabel TitleLabel;
    [HideInInspector]
    public iGUIButton CloseButton;
    [HideInInspector]
    public iGUIObverixSmartObjectRecyclingListBox ChatLinesList;
    [HideInInspector]
    public iGUITextfield ChatTextfield;
    [HideInInspector]
    public iGUIButton SendButton;
    [HideInInspector]
    public iGUIButton EventModeButton;
    [HideInInspector]
    public iGUIButton ChatModeButton;
    [HideInInspector]
    public iGUIContainer TabNavigationContainer;
    [HideInInspector]
    public iGUIButton GuildSettingsButton;
    /// <summary>
    /// Enabled and disabled variants are declared as two separate buttons rather than one button
    /// with a state, and the same holds for the applications and leave buttons.
    /// </summary>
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
    public iGUILabel DummyMessageLabel;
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
