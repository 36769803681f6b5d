/*
 * Holds the challenge-unlocked popup's two labels and its try-now and next-map buttons.
 */
using UnityEngine;

public class ChallengeNodeUnlockedPopupElements : Elements
{
	[HideInInspector] public iGUI.iGUILabel ChallengeLabel;
	[HideInInspector] public iGUI.iGUILabel DiscoveredChallengeLabel;
	[HideInInspector] public iGUI.iGUIButton TryNowButton;
	[HideInInspector] public iGUI.iGUIButton NextMapButton;
}
