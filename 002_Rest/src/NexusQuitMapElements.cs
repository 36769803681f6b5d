using iGUI;
using UnityEngine;

/// <summary>
/// Contains variables for placement of the initial view of the Nexus Map Quit Popup.
/// These must be serialized in the Editor, for the popup to have visibility
/// on these placement properties.
/// </summary>
public class NexusQuitMapElements : Elements
{
	/// <summary>
	/// These are hidden from the inspector but still serialized, so the popup can read their
	/// placement.
	/// </summary>
	[HideInInspector] public iGUIContainer ConfirmContainer;
	[HideInInspector] public iGUIContainer Loot1Container;
	[HideInInspector] public iGUIContainer Loot2Container;
	[HideInInspector] public iGUIContainer Loot3Container;
    [HideInInspector] public iGUIContainer Loot4Container;
    /// <summary>
    /// Each loot slot, the revive controls and the no-loot panel are separate containers, so the
    /// popup can show or hide them independently.
    /// </summary>
    [HideInInspector] public iGUIContainer PurgatoryContainer;

	[HideInInspector] public iGUILabel QuitMapTitle;
	[HideInInspector] public iGUILabel QuitMapBody;

	[HideInInspector] public iGUIButton StayButton;
	[HideInInspector] public iGUIButton QuitMapButton;
	[HideInInspector] public iGUIButton ConfirmButton;
	[HideInInspector] public iGUIButton ConfirmYesButton;
	[HideInInspector] public iGUIButton ConfirmNoButton;

    [HideInInspector] public iGUIContainer LootContainer;
    [HideInInspector] public iGUIContainer ReviveButtonContainer;
    [HideInInspector] public iGUIButton ReviveButton;
    [HideInInspector] public iGUILabel ReviveLabel;
    [HideInInspector] public iGUILabel ReviveCostLabel;
    [HideInInspector] public iGUIContainer PotionsContainer;
    [HideInInspector] public iGUILabel PotionsLabel;
    [HideInInspector] public iGUIContainer NoLootContainer;
}
