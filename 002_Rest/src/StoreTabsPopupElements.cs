using iGUI;
using UnityEngine;

/// <summary>
/// Controls of the store popup: the landing page with its category buttons, the pack list that
/// every category page fills, the container that holds the packs of the other pages, and the title,
/// subtext, scroll and close controls.
/// </summary>
public class StoreTabsPopupElements : Elements
{
	[HideInInspector]
	public iGUILabel StoreTitleLabel;

	[HideInInspector]
	public iGUILabel SubtextLabel;

	[HideInInspector]
	public iGUILabel SubtextLabel2;

	[HideInInspector]
	public iGUILabel ComingSoonLabel;

	[HideInInspector]
	public iGUIButton CloseButton;

	[HideInInspector]
	public iGUIButton BackButton;

	[HideInInspector]
	public iGUIButton LeftScrollButton;

	[HideInInspector]
	public iGUIButton RightScrollButton;

	[HideInInspector]
	public iGUIImage ProcessingPaymentImage;

	[HideInInspector]
	public iGUIImage StoreFtueScrim;

	/// <summary>
	/// The packs of the page shown.
	/// </summary>
	[HideInInspector]
	public iGUIListBox PackListBox;

	/// <summary>
	/// Lays out the pack list on the pages whose list box does not.
	/// </summary>
	[HideInInspector]
	public iGUIGrid ScrollGridLayout;

	[HideInInspector]
	public iGUIListBox LandingPageListBox;

	[HideInInspector]
	public iGUIListBox LandingPageFeatured;

	/// <summary>
	/// Lays out the landing page's category buttons.
	/// </summary>
	[HideInInspector]
	public iGUIGrid LandingGridLayout;

	/// <summary>
	/// Holds, out of sight, the packs of the pages not shown.
	/// </summary>
	[HideInInspector]
	public iGUIContainer InactiveContainer;
}
