/*
 * Holds public references to a guild search popup's widgets: a name textfield with a find button,
 * a recycling guild list with its header labels, and a no-results container. It also holds buttons
 * for creating a guild, for applications, for cancelling a request and for going back.
 */
using iGUI;
using UnityEngine;

public class GuildFindPopupElements : Elements {
    [HideInInspector]
    public iGUIRoot GuildFindPopupV;
    [HideInInspector]
    public iGUIContainer GuildFindPopupContainer;
    [HideInInspector]
    public iGUILabel TitleLabel;
    [HideInInspector]
    public iGUIButton CloseButton;
    [HideInInspector]
    public iGUILabel TopLeftTitleLabel;
    [HideInInspector]
    public iGUILabel TopLeftBodyLabel;
    [HideInInspector]
    public iGUILabel TopRightTitleLabel;
    [HideInInspector]
    public iGUITextfield GuildNameTextfield;
    [HideInInspector]
    public iGUIButton FindGuildButton;
    [HideInInspector]
    public iGUILabel ListBoxTitleLabel;
    /// <summary>
    /// These five labels are named after the same guild details the create popup edits: emblem,
    /// name, minimum level, status and language.
    /// </summary>
    [HideInInspector]
    public iGUILabel GuildEmblemLabel;
    [HideInInspector]
    public iGUILabel GuildNameLabel;
    [HideInInspector]
    public iGUILabel MinimumLevelLabel;
    [HideInInspector]
    public iGUILabel StatusLabel;
    [HideInInspector]
    public iGUILabel LanguageLabel;
    [HideInInspector]
    public iGUIContainer NoResultsContainer;
    [HideInInspector]
    public iGUILabel NoResultsTopLabel;
    [HideInInspector]
    public iGUILabel NoResultsBottomLabel;
    [HideInInspector]
    public iGUIButton CreateGuildButton;
    /// <summary>
    /// Applications has separate enabled and disabled buttons, plus a badge container and a badge
    /// label.
    /// </summary>
    [HideInInspector]
    public iGUIButton EnabledApplicationsButton;
    [HideInInspector]
    public iGUIButton DisabledApplicationsButton;
    [HideInInspector]
    public iGUIContainer ApplicationsBadgeContainer;
    [HideInInspector]
    public iGUILabel ApplicationsBadgeLabel;
    [HideInInspector]
    public iGUIButton CancelRequestButton;
    [HideInInspector]
    public iGUIButton BackButton;
    [HideInInspector]
    public iGUIButton BackButton2;
    [HideInInspector]
    public iGUIObverixSmartObjectRecyclingListBox GuildList;
    [HideInInspector]
    public iGUILabel InstructionalLabel;
}
