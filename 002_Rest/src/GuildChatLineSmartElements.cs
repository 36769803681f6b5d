using System;
using iGUI;
using UnityEngine;

/// <summary>
/// One line of the guild chat or event log: who or what, in the title's colour, the message in its
/// own colour and how long ago, on the line's alternating background. The one-line and two-line
/// chat smart objects both carry it.
/// </summary>
public class GuildChatLineSmartElements : Elements
{
	[HideInInspector]
	public iGUIImage AlternateBackgroundImage;
	[HideInInspector]
	public iGUILabel TitleLabel;
	[HideInInspector]
	public iGUILabel MessageLabel;
	[HideInInspector]
	public iGUILabel TimeLabel;

	public void Initialize(string title, Color titleColor, string message, Color messageColor, string time, bool alternate,
		Action initializedCallback)
	{
		AlternateBackgroundImage.enabled = alternate;
		TitleLabel.label.text = title;
		TitleLabel.setLabelColor(titleColor);
		MessageLabel.label.text = message;
		MessageLabel.setLabelColor(messageColor);
		TimeLabel.label.text = time;
		if (initializedCallback != null)
		{
			initializedCallback();
		}
	}
}
