/*
 * Holds one leaderboard row's widgets and sets up its rank display. SetRankIconColor colors the
 * rank icon by the reward bracket of a position. ShowRankIcon chooses between the first-place icon
 * and the regular icon with its rank label.
 */
using UnityEngine;

public class LeaderboardItemSmartElements : Elements, ILoggable
{
	public iGUI.iGUIContainer container;

	public iGUI.iGUILabel RankLabel;

	public iGUI.iGUILabel NameLabel;

	public iGUI.iGUILabel TrophiesLabel;

	public iGUI.iGUIButton BattleButton;

	public iGUI.iGUIButton ClaimButton;

	public iGUI.iGUILabel WonTitleLabel;

	public iGUI.iGUILabel LostTitleLabel;

	public iGUI.iGUILabel WonValueLabel;

	public iGUI.iGUILabel LostValueLabel;

	public iGUI.iGUIImage RankIcon;

	public iGUI.iGUIImage FirstRankIcon;

	public iGUI.iGUIImage RankChangeEffectImage;

	public bool RunningAnimateChangeEffectCoroutine;

	public iGUI.iGUIContainer RankIconContainer;

	public iGUI.iGUIContainer FirstRankIconContainer;

	public iGUI.iGUIContainer LocalPlayerContainer;

	public void SetRankIconColor(GameEventDO currentGameEvent, int leaderBoardPosition)
	{
		// Does nothing when RankIcon is unassigned. The award found for the bracket is discarded;
		// only the bracket index picks the color.
		if (!(RankIcon == null))
		{
			GameEventRankAwardDO awardReturn = null;
			int currentBracketIndex = currentGameEvent.FindCurrentRankBracket(leaderBoardPosition, out awardReturn);
			RankIcon.backgroundColor = UIUtils.FindRewardBracketColor(currentBracketIndex);
		}
	}

	public void ShowRankIcon(int leaderBoardPosition)
	{
		if (!(FirstRankIconContainer == null) && !(RankIconContainer == null) && !(RankLabel == null))
		{
			// Position 1 shows only the first-place icon. Any other value, including 0 or a
			// negative number, shows the regular icon and the rank label. Nothing changes unless
			// all three references are set.
			if (leaderBoardPosition == 1)
			{
				FirstRankIconContainer.enabled = true;
				RankIconContainer.enabled = false;
				RankLabel.enabled = false;
			}
			else
			{
				FirstRankIconContainer.enabled = false;
				RankIconContainer.enabled = true;
				RankLabel.enabled = true;
			}
		}
	}

	private void UpdateRankChangeEffectScale(float val)
	{
		if (RankChangeEffectImage != null)
		{
			RankChangeEffectImage.setScale(val);
		}
	}
}
