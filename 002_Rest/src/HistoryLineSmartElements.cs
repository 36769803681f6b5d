/*
 * Holds references to one history line's widgets: the guild emblems, the versus, description and
 * time labels, a battle button, and the XP display.
 */
using UnityEngine;

public class HistoryLineSmartElements : Elements
{
	public iGUI.iGUIContainer GuildContainer;

	public iGUI.iGUIImage AttackerGuildEmblem;

	public iGUI.iGUIImage DefenderGuildEmblem;

	public iGUI.iGUILabel VersusLabel;

	public iGUI.iGUILabel DescriptionLabel;

	public iGUI.iGUILabel TimeLabel;

	public iGUI.iGUIButton BattleButton;

	public iGUI.iGUIContainer XPContainer;

	public iGUI.iGUILabel XPLabel;
}
