/*
 * Holds public references to one popup's widgets: a root, an outer container with a close button,
 * and two inner containers. One inner container is followed by a title, a textfield and a submit
 * button, the other by two labels and three buttons.
 */
using iGUI;
using UnityEngine;

public class GuildApplicationPopupElements : Elements {
    /// <summary>
    /// HideInInspector hides each field from the Unity inspector, and the field stays public.
    /// </summary>
    [HideInInspector]
    public iGUIRoot GuildApplicationPopupV;
    [HideInInspector]
    public iGUIContainer GuildApplicationPopupContainer;
    [HideInInspector]
    public iGUIButton CloseButton;
    [HideInInspector]
    public iGUIContainer ApplicantContainer;
    [HideInInspector]
    public iGUILabel TitleLabel;
    [HideInInspector]
    public iGUITextfield ApplicationTextfield;
    [HideInInspector]
    public iGUIButton SubmitButton;
    [HideInInspector]
    public iGUIContainer ReviewerContainer;
    [HideInInspector]
    public iGUILabel PlayerNameLabel;
    [HideInInspector]
    public iGUILabel ApplicationTextLabel;
    [HideInInspector]
    public iGUIButton AcceptButton;
    [HideInInspector]
    public iGUIButton RejectButton;
    [HideInInspector]
    public iGUIButton ReportAbuseButton;
}
