using UnityEngine;
using iGUI;

/// <summary>
/// Holds the loading screen's iGUI elements: the background, the loading message with its spinner,
/// the progress bar with its labels, the player's id and ally code, and the Facebook profile box.
/// </summary>
public class LoadingScreenElements : Elements
{
	[HideInInspector]
	public iGUIImage LoadingScreen_Background;
	[HideInInspector]
	public iGUIImage LoadingScreen_Spinner;

	// Loading message
	[HideInInspector]
	public iGUIContainer LoadingScreen_LoadingMessageContainer;
	[HideInInspector]
	public iGUILabel LoadingScreen_LoadingMessageLabel;
	[HideInInspector]
	public iGUILabel LoadingScreen_InfoLabel;

	// Progress
	[HideInInspector]
	public iGUIContainer LoadingScreen_LoadingBarContainer;
	[HideInInspector]
	public iGUIProgressBar LoadingScreen_LoadingBar;
	[HideInInspector]
	public iGUILabel LoadingScreen_ProgressLabel;
	[HideInInspector]
	public iGUIContainer LoadingScreen_ProgressDetailContainer;
	[HideInInspector]
	public iGUILabel LoadingScreen_ProgressDetailLabel;

	// Player
	[HideInInspector]
	public iGUILabel LoadingScreen_PlayerIdLabel;
	[HideInInspector]
	public iGUILabel LoadingScreen_AllyCodeLabel;

	// Facebook profile
	[HideInInspector]
	public iGUIContainer FBProfile_Container;
	[HideInInspector]
	public iGUIImage FBProfile_PicImage;
	[HideInInspector]
	public iGUILabel FBProfile_NameLabel;
	[HideInInspector]
	public iGUILabel FBProfile_LoggedInLabel;
}
