using iGUI;
using UnityEngine;

/// <summary>
/// Controls of the report abuse popup: one layout for a guild application (the applicant's name and
/// text) and one for a guild, each with the four kinds of abuse as toggle buttons, and the submit,
/// cancel and close buttons.
/// </summary>
public class ReportAbusePopupElements : Elements
{
	[HideInInspector]
	public iGUIButton CloseButton;

	[HideInInspector]
	public iGUIContainer ApplicationContainer;

	[HideInInspector]
	public iGUILabel PlayerNameLabel;

	[HideInInspector]
	public iGUILabel GuildApplicationTextLabel;

	[HideInInspector]
	public iGUILabel ApplicationAbuseMessageLabel;

	/// <summary>
	/// The kinds of abuse are toggle buttons, one pressed in at a time.
	/// </summary>
	[HideInInspector]
	public iGUIButton ApplicationAbuseHarrassmentButton;

	[HideInInspector]
	public iGUILabel ApplicationAbuseHarrassmentLabel;

	[HideInInspector]
	public iGUIButton ApplicationAbuseSexualButton;

	[HideInInspector]
	public iGUILabel ApplicationAbuseSexualLabel;

	[HideInInspector]
	public iGUIButton ApplicationAbuseExplicitButton;

	[HideInInspector]
	public iGUILabel ApplicationAbuseExplicitLabel;

	[HideInInspector]
	public iGUIButton ApplicationAbuseOtherButton;

	[HideInInspector]
	public iGUILabel ApplicationAbuseOtherLabel;

	[HideInInspector]
	public iGUIContainer GuildContainer;

	[HideInInspector]
	public iGUILabel GuildAbuseTitle;

	[HideInInspector]
	public iGUILabel GuildAbuseMessageLabel;

	[HideInInspector]
	public iGUIButton GuildAbuseHarrassmentButton;

	[HideInInspector]
	public iGUILabel GuildAbuseHarrassmentLabel;

	[HideInInspector]
	public iGUIButton GuildAbuseSexualButton;

	[HideInInspector]
	public iGUILabel GuildAbuseSexualLabel;

	[HideInInspector]
	public iGUIButton GuildAbuseExplicitButton;

	[HideInInspector]
	public iGUILabel GuildAbuseExplicitLabel;

	[HideInInspector]
	public iGUIButton GuildAbuseOtherButton;

	[HideInInspector]
	public iGUILabel GuildAbuseOtherLabel;

	[HideInInspector]
	public iGUIButton SubmitButton;

	[HideInInspector]
	public iGUIButton CancelButton;
}
