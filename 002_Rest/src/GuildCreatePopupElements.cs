/*
 * Holds public references to a guild create popup's widgets: name, description, message-of-the-day
 * and minimum-level textfields, three status toggle buttons, an emblem picker, a language button
 * and several action buttons. No logic lives here, and every member is a field.
 */
using iGUI;
using UnityEngine;

public class GuildCreatePopupElements : Elements {
    [HideInInspector]
    public iGUIRoot GuildCreatePopupV;
    [HideInInspector]
    public iGUIContainer GuildCreatePopupContainer;
    [HideInInspector]
    public iGUILabel TitleLabel;
    [HideInInspector]
    public iGUIButton CloseButton;
    [HideInInspector]
    public iGUILabel GuildNameLabel;
    [HideInInspector]
    public iGUITextfield GuildNameTextfield;
    [HideInInspector]
    public iGUILabel GuildStatusLabel;
    /// <summary>
    /// Each of the three status toggles has a matching label declared further down:
    /// GuildStatusOpenLabel, GuildStatusApplicationOnlyLabel and GuildStatusClosedLabel.
    /// </summary>
    [HideInInspector]
    public iGUIToggleButton StatusOpenButton;
    [HideInInspector]
    public iGUIToggleButton StatusApplicationOnlyButton;
    [HideInInspector]
    public iGUIToggleButton StatusClosedButton;
    [HideInInspector]
    public iGUILabel GuildStatusOpenLabel;
    [HideInInspector]
    public iGUILabel GuildStatusApplicationOnlyLabel;
    [HideInInspector]
    public iGUILabel GuildStatusClosedLabel;
    [HideInInspector]
    public iGUIImage ChosenEmblem;
    /// <summary>
    /// The emblem picker combines ChosenEmblem, this list box of the iGUIListBoxExposedBeforeDraw
    /// type, and the LeftArrow and RightArrow buttons that follow it.
    /// </summary>
    [HideInInspector]
    public iGUIListBoxExposedBeforeDraw EmblemList;
    [HideInInspector]
    public iGUIButton LeftArrow;
    [HideInInspector]
    public iGUIButton RightArrow;
    [HideInInspector]
    public iGUILabel GuildDescriptionTitleLabel;
    [HideInInspector]
    public iGUITextfield GuildDescriptionTextfield;
    [HideInInspector]
    public iGUILabel MessageOfTheDayLabel;
    [HideInInspector]
    public iGUITextfield MessageOfTheDayTextfield;
    [HideInInspector]
    public iGUILabel MinimumLevelLabel;
    /// <summary>
    /// Minimum level is entered in a textfield, so whatever reads it receives text, not a number.
    /// </summary>
    [HideInInspector]
    public iGUITextfield MinimumLevelTextfield;
    [HideInInspector]
    public iGUILabel LanguageLabel;
    [HideInInspector]
    public iGUIButton ChooseLanguageButton;
    [HideInInspector]
    public iGUIButton CancelButton;
    [HideInInspector]
    public iGUIButton SaveButton;
    /// <summary>
    /// Save has an enabled and a disabled button variant, declared as two fields.
    /// </summary>
    [HideInInspector]
    public iGUIButton DisabledSaveButton;
    [HideInInspector]
    public iGUIButton BackButton;
    [HideInInspector]
    public iGUIButton BackButton2;
    [HideInInspector]
    public iGUIContainer CreateGuildButtonContainer;
    [HideInInspector]
    public iGUIButton CreateGuildButton;
    [HideInInspector]
    public iGUILabel CreateGuildLabel;
    [HideInInspector]
    public iGUILabel CreateGuildCost;
    [HideInInspector]
    public iGUILabel NoEditLabel;
    [HideInInspector]
    public iGUIImage DisabledCover;
}
