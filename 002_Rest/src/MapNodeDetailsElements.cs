/*
 * Shows one quest map node's details: title, description and call-to-action text, a pair of
 * wins-toward-mastery bars with a progress label, and a mastery reward image. SetData decides all
 * of this from two facts, whether the node's step has been reached and whether it is a grind node.
 * ToggleDisplay only shows or hides the container.
 */
using UnityEngine;
using iGUI;

/// <summary>
/// Map node details elements.
/// </summary>
public class MapNodeDetailsElements : Elements, ILoggable
{
	/// <summary>
	/// The name of the node.
	/// </summary>
	public iGUILabel NodeTitleLabel;

	/// <summary>
	/// The wins bar.
	/// </summary>
	public iGUIProgressBar oldWinsBar;
	public iGUIProgressBar newWinsBar;

	public iGUILabel NodeCompletionProgressLabel;

	public iGUIImage MasteryRewardImage;

	public iGUIImage ExpandedBackgroundImage;
	public iGUIImage CollapsedBackgroundImage;

	public iGUIImage ProgressBarImage;

	public iGUILabel NodeDescriptionLabel;
	public iGUILabel NodeCTALabel;

	public iGUIContainer MapDetailsContainer;

	public iGUIButton PVEMapInfoButton;
	
	public iGUIImage ProgressFtueGlow;

	[Inject]
	LocalizationManager _lm;
	/// <summary>
	/// Y values passed to setY. Grind nodes use the grind description position, while the CTA label
	/// always takes its original position.
	/// </summary>
	private const float NODE_DESCRIPTION_LABEL_ORIGINAL_POSITION = 0.65f;
	private const float NODE_DESCRIPTION_LABEL_GRIND_POSITION = 0.4f;
	private const float NODE_CTA_LABEL_ORIGINAL_POSITION = 0.975f;
	private const float NODE_CTA_LABEL_GRIND_POSITION = 0.225f;

	/// <summary>
	/// Toggles whether the node's details are visible or not.
	/// </summary>
	/// <param name="show">If set to <c>true</c> show.</param>
	public void ToggleDisplay( bool show )
	{
		MapDetailsContainer.setEnabled( show );
	}

	void Awake()
	{
		this.Inject();
		if ( NodeCompletionProgressLabel != null )
		{
			NodeCompletionProgressLabel.label.text = string.Empty;
		}
	}

	public void SetData( IQuestMapDO map, IQuestMapNodeDO selectedNode )
	{
		// A node is revealed once the map's current step has reached its step. For example, with
		// current step 4, a node at step 3 is visible and a node at step 5 is not.
		var nodeVisible = selectedNode.Step <= map.CurrentNodeStep;

		ExpandedBackgroundImage.setEnabled( nodeVisible );
		CollapsedBackgroundImage.setEnabled( !nodeVisible );

		NodeDescriptionLabel.setEnabled(nodeVisible);
		// Grind nodes keep their call-to-action visible even while locked.
		NodeCTALabel.setEnabled(nodeVisible || selectedNode.IsGrindNode);
		NodeDescriptionLabel.setY(selectedNode.IsGrindNode ? NODE_DESCRIPTION_LABEL_GRIND_POSITION : NODE_DESCRIPTION_LABEL_ORIGINAL_POSITION);
		NodeCTALabel.setY(NODE_CTA_LABEL_ORIGINAL_POSITION);

		NodeTitleLabel.label.text = selectedNode.NodeName;
		NodeDescriptionLabel.label.text = selectedNode.NodeDescription;
		NodeCTALabel.label.text = selectedNode.NodeCTA;

		ProgressBarImage.setEnabled(!selectedNode.IsGrindNode);
		oldWinsBar.setEnabled(nodeVisible && !selectedNode.IsGrindNode);
		newWinsBar.setEnabled(nodeVisible && !selectedNode.IsGrindNode);

		if (selectedNode.IsGrindNode)
		{
			NodeCompletionProgressLabel.label.text = string.Empty;
		}
		else if ( selectedNode.WinsToMaster > 0 )
		{
			// Bars and label are set only when mastery needs wins. For example, 2 of 5 wins shows
			// the formatted progress, 0 wins shows the unlocked text, and 5 or more shows the
			// mastered text.
			oldWinsBar.min = newWinsBar.min = 0.0f;
			oldWinsBar.max = newWinsBar.max = selectedNode.WinsToMaster;
			oldWinsBar.value = newWinsBar.value = selectedNode.Wins;

			if ( selectedNode.Wins >= selectedNode.WinsToMaster )
			{
				NodeCompletionProgressLabel.label.text = _lm.Localize( "PVE_NODE_MASTERED" );
			}
			else if (selectedNode.Wins == 0)
			{
				NodeCompletionProgressLabel.label.text = _lm.Localize( "PVE_UNLOCKED" );
			}
			else
			{
				NodeCompletionProgressLabel.label.text = _lm.LocalizeAndFormat( "BUTTON_BATTLERESULTS_MASTERYPROGRESS", selectedNode.Wins, selectedNode.WinsToMaster );
			}

			// Hide either the oldWinsBar or the newWinsBar if this if we are at the beginning or end of
			// of a mastery cycle.

			oldWinsBar.setEnabled(oldWinsBar.value > oldWinsBar.min );
			newWinsBar.setEnabled(newWinsBar.value > newWinsBar.min );
		}
		// Runs last so the locked text replaces any progress text set above.
		if (!nodeVisible)
		{
			NodeCompletionProgressLabel.label.text = _lm.Localize( "PVE_NODE_NODE_LOCKED" );
		}

		// Shown only mid-cycle: with 5 wins to master, 2 wins shows it, while 0 or 5 wins hides
		// it.
		MasteryRewardImage.setEnabled( nodeVisible && selectedNode.Wins > 0 && selectedNode.Wins < selectedNode.WinsToMaster && !selectedNode.IsGrindNode);
	}
}
