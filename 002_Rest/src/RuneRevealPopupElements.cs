using iGUI;
using UnityEngine;

/// <summary>
/// The iGUI elements of the rune reveal popup.
/// </summary>
public class RuneRevealPopupElements : Elements
{
	[HideInInspector] public iGUIContainer PopupShapeContainer;
	[HideInInspector] public iGUILabel TitleLabel;
	[HideInInspector] public iGUIScrollView RuneScrollArea;
	/// <summary>
	/// Holds the revealed rewards, laid out in rows inside the scroll area.
	/// </summary>
	[HideInInspector] public iGUIContainer RuneAspectContainer;
	[HideInInspector] public iGUIButton BuyAnotherButton;
	[HideInInspector] public iGUIButton DoneNextButton;
	[HideInInspector] public iGUIContainer RuneDetailsContainer;
	[HideInInspector] public iGUIContainer RuneDetailsPositioningContainer;
	[HideInInspector] public iGUIButton DismissRuneDetailsButton;

	/// <summary>
	/// The reveal coroutine runs on these elements, so it stops with them.
	/// </summary>
	public override void Shutdown()
	{
		StopAllCoroutines();
		base.Shutdown();
	}
}
