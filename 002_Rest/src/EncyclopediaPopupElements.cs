/*
 * Holds the references for the help popup: four toggle buttons, each with a marker image, and four
 * slide panels, along with labels, tab containers and scroll buttons. It has no logic of its own.
 */
using UnityEngine;

public class EncyclopediaPopupElements : Elements
{
	[HideInInspector] public iGUI.iGUIRoot EncyclopediaPopupV;
	[HideInInspector] public iGUI.iGUIButton HelpCloseButton;
	[HideInInspector] public iGUI.iGUIButton AboutButton;
	
	[HideInInspector] public iGUI.iGUILabel HelpTabLabel;
	[HideInInspector] public iGUI.iGUIContainer SingularTabContainer;
	[HideInInspector] public iGUI.iGUIContainer DualTabContainer;
	[HideInInspector] public iGUI.iGUILabel TitleLabel;
	[HideInInspector] public iGUI.iGUILabel HelpLabel;
	
	/// <summary>
	/// The four buttons and four markers pair up by their numeric suffix.
	/// </summary>
	[HideInInspector] public iGUIToggleButton HelpButton1, HelpButton2, HelpButton3, HelpButton4;
	[HideInInspector] public iGUI.iGUIImage HelpButtonMarker1, HelpButtonMarker2, HelpButtonMarker3, HelpButtonMarker4;
	[HideInInspector] public iGUI.iGUILabel HelpText;
	
	/// <summary>
	/// The image fields for each panel follow its number; the panels hold five, six, five and seven
	/// images in turn.
	/// </summary>
	[HideInInspector] public iGUI.iGUISlidePanel HelpSlidePanel1;
	[HideInInspector] public iGUI.iGUIImage Panel1Image1, Panel1Image2, Panel1Image3, Panel1Image4, Panel1Image5;

	[HideInInspector] public iGUI.iGUISlidePanel HelpSlidePanel2;
	[HideInInspector] public iGUI.iGUIImage Panel2Image1, Panel2Image2, Panel2Image3, Panel2Image4, Panel2Image5, Panel2Image6;

	[HideInInspector] public iGUI.iGUISlidePanel HelpSlidePanel3;
	[HideInInspector] public iGUI.iGUIImage Panel3Image1, Panel3Image2, Panel3Image3, Panel3Image4, Panel3Image5;

	[HideInInspector] public iGUI.iGUISlidePanel HelpSlidePanel4;
	[HideInInspector] public iGUI.iGUIImage Panel4Image1, Panel4Image2, Panel4Image3, Panel4Image4, Panel4Image5, Panel4Image6, Panel4Image7;

	/// <summary>
	/// The left and right scroll buttons sit in one container with the arrows.
	/// </summary>
	[HideInInspector] public iGUI.iGUIContainer PackListArrowContainer;
	[HideInInspector] public iGUI.iGUIButton LeftScrollButton;
	[HideInInspector] public iGUI.iGUIButton RightScrollButton;
}
