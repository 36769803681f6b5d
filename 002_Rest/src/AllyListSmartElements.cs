using iGUI;
using UnityEngine;

/// <summary>
/// One row of the ally list: the ally's rank, name and trophies, and the buttons that fit the
/// ally's status. Each button carries the ally in its userData, the battle button the ally's id.
/// </summary>
public class AllyListSmartElements : Elements
{
	[HideInInspector]
	public iGUILabel RankLabel;
	[HideInInspector]
	public iGUILabel NameLabel;
	[HideInInspector]
	public iGUILabel TrophyCountLabel;
	[HideInInspector]
	public iGUIButton BattleButton;
	[HideInInspector]
	public iGUIButton RemoveButton;
	[HideInInspector]
	public iGUIButton AcceptButton;
	[HideInInspector]
	public iGUIButton ResendButton;

	public void SetData(AllyDO ally, int rank, iGUIEventCallback onRemove,
		iGUIEventCallback onBattle, iGUIEventCallback onAccept, iGUIEventCallback onResend)
	{
		bool allied = ally.AllyStatus == AllyStatus.ALLIED;
		RankLabel.label.text = allied ? rank.ToString() : string.Empty;
		NameLabel.label.text = ally.Name;
		TrophyCountLabel.label.text = ally.TrophyCount.ToString();
		Bind(BattleButton, allied, ally.AllyId, onBattle);
		Bind(RemoveButton, true, ally, onRemove);
		Bind(AcceptButton, ally.AllyStatus == AllyStatus.REQUEST_RECEIVED, ally, onAccept);
		Bind(ResendButton, ally.AllyStatus == AllyStatus.REQUEST_EXPIRED, ally, onResend);
	}

	private static void Bind(iGUIButton button, bool shown, object userData, iGUIEventCallback onClick)
	{
		button.setEnabled(shown);
		button.userData = userData;
		button.clickCallback = onClick;
	}
}
