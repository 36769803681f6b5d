using System;
using iGUI;
using UnityEngine;

/// <summary>
/// One row of the guild home list: a member (level, name, title, last login, and the duel,
/// promote, demote and kick buttons the viewer may use) or an application (level, name, and accept,
/// deny and view buttons for a reviewer, "pending" for anyone else), on the row's alternating
/// background. Each button hands the row's member or application to its callback.
/// </summary>
public class GuildMemberSmartElements : Elements
{
	[HideInInspector]
	public iGUIImage AlternateBackgroundImage;
	[HideInInspector]
	public iGUILabel LevelLabel;
	[HideInInspector]
	public iGUILabel NameLabel;
	[HideInInspector]
	public iGUILabel TitleLabel;
	[HideInInspector]
	public iGUILabel LastLoginLabel;
	[HideInInspector]
	public iGUIButton DuelButton;
	[HideInInspector]
	public iGUIButton PromoteButton;
	[HideInInspector]
	public iGUIButton DemoteButton;
	[HideInInspector]
	public iGUIButton KickButton;
	[HideInInspector]
	public iGUIButton HelpButton;
	[HideInInspector]
	public iGUIButton AcceptButton;
	[HideInInspector]
	public iGUIButton DenyButton;
	[HideInInspector]
	public iGUIButton ViewApplicationButton;
	[HideInInspector]
	public iGUILabel PendingLabel;

	/// <summary>
	/// An application row.
	/// </summary>
	public void Initialize(GuildPendingJoinRequestDO application, string acceptLabel, string denyLabel, string viewApplicationLabel,
		string pendingLabel, bool canReview, Action<GuildPendingJoinRequestDO> onAccept, Action<GuildPendingJoinRequestDO> onDeny,
		Action<GuildPendingJoinRequestDO> onViewApplication, bool alternate, Action initializedCallback)
	{
		ShowRow(application.PlayerLevel, application.Name, string.Empty, string.Empty, alternate);
		Bind(DuelButton, false, null, null);
		Bind(PromoteButton, false, null, null);
		Bind(DemoteButton, false, null, null);
		Bind(KickButton, false, null, null);
		HelpButton.enabled = false;
		Bind(AcceptButton, canReview, acceptLabel, caller => onAccept(application));
		Bind(DenyButton, canReview, denyLabel, caller => onDeny(application));
		Bind(ViewApplicationButton, canReview, viewApplicationLabel, caller => onViewApplication(application));
		PendingLabel.enabled = !canReview;
		PendingLabel.label.text = pendingLabel;
		initializedCallback();
	}

	/// <summary>
	/// A member row; a duel button that is shown but not enabled stays greyed out.
	/// </summary>
	public void Initialize(GuildMemberDO member, string memberTitle, string lastLogin, string duelLabel, bool showDuel,
		bool enableDuel, string promoteLabel, bool showPromote, string demoteLabel, bool showDemote, string kickLabel,
		bool showKick, bool showHelp, Action<GuildMemberDO> onDuel, Action<GuildMemberDO> onPromote,
		Action<GuildMemberDO> onDemote, Action<GuildMemberDO> onKick, bool alternate, Action initializedCallback)
	{
		ShowRow(member.PlayerLevel, member.Name, memberTitle, lastLogin, alternate);
		Bind(DuelButton, showDuel, duelLabel, caller => onDuel(member));
		DuelButton.passive = !enableDuel;
		Bind(PromoteButton, showPromote, promoteLabel, caller => onPromote(member));
		Bind(DemoteButton, showDemote, demoteLabel, caller => onDemote(member));
		Bind(KickButton, showKick, kickLabel, caller => onKick(member));
		HelpButton.enabled = showHelp;
		Bind(AcceptButton, false, null, null);
		Bind(DenyButton, false, null, null);
		Bind(ViewApplicationButton, false, null, null);
		PendingLabel.enabled = false;
		initializedCallback();
	}

	public override void Shutdown()
	{
		Bind(DuelButton, false, null, null);
		Bind(PromoteButton, false, null, null);
		Bind(DemoteButton, false, null, null);
		Bind(KickButton, false, null, null);
		Bind(AcceptButton, false, null, null);
		Bind(DenyButton, false, null, null);
		Bind(ViewApplicationButton, false, null, null);
	}

	private void ShowRow(int level, string name, string title, string lastLogin, bool alternate)
	{
		AlternateBackgroundImage.enabled = alternate;
		LevelLabel.label.text = level.ToString();
		NameLabel.label.text = name;
		TitleLabel.label.text = title;
		LastLoginLabel.label.text = lastLogin;
	}

	private static void Bind(iGUIButton button, bool shown, string label, iGUIEventCallback onClick)
	{
		button.enabled = shown;
		button.passive = false;
		if (label != null)
		{
			button.label.text = label;
		}
		button.clickUpCallback = onClick;
	}
}
