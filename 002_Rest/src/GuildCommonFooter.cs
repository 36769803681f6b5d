/*
 * Shared footer behaviour for guild popups: a subclass passes its widgets and its own tab to
 * SetupElements, which localizes the tab labels, wires the tab and settings clicks and marks the
 * current tab as selected. Tab and settings clicks destroy this popup and open another guild view.
 * Leaving a guild goes through a confirmation dialog to LeaveGuildService, with input blocked
 * until the call completes; the outcome is either the guild finder or an error that soft-reboots.
 * Reporting abuse opens a report popup, and the type chosen there is sent as a help request. The
 * Show* methods set paired enabled and disabled widgets from membership and the loaded _guildData.
 */
using System;
using System.Collections;
using UnityEngine;

public class GuildCommonFooter : PopupView
{
	private const string GUILD_LAST_MEMBER_LEAVE_TITLE_STRING = "GUILD_LAST_MEMBER_LEAVE_TITLE";
	private const string GUILD_LAST_MEMBER_LEAVE_MESSAGE_STRING = "GUILD_LAST_MEMBER_LEAVE_MESSAGE";
	private const string GUILD_LAST_MEMBER_LEAVE_CONFIRM_STRING = "GUILD_LAST_MEMBER_LEAVE_CONFIRM";
	private const string GUILD_LAST_MEMBER_LEAVE_CANCEL_STRING = "GUILD_LAST_MEMBER_LEAVE_CANCEL";
	private const string GUILD_LEAVE_CONFIRMATION_TITLE_STRING = "GUILD_LEAVE_CONFIRMATION_TITLE";
	private const string GUILD_LEAVE_CONFIRMATION_MESSAGE_STRING = "GUILD_LEAVE_CONFIRMATION_MESSAGE";
	private const string GUILD_LEAVE_CONFIRMATION_LEADER_TITLE_STRING = "GUILD_LEAVE_CONFIRMATION_LEADER_TITLE";
	private const string GUILD_LEAVE_CONFIRMATION_LEADER_MESSAGE_STRING = "GUILD_LEAVE_CONFIRMATION_LEADER_MESSAGE";
	private const string REPORT_ABUSE_SUCCESS_TITLE_STRING = "REPORT_ABUSE_SUCCESS_TITLE";
	private const string REPORT_ABUSE_SUCCESS_MESSAGE_STRING = "REPORT_ABUSE_SUCCESS_MESSAGE";
	private const string REPORT_ABUSE_FAILED_TITLE_STRING = "REPORT_ABUSE_FAILED_TITLE";
	private const string REPORT_ABUSE_FAILED_MESSAGE_STRING = "REPORT_ABUSE_FAILED_MESSAGE";
	private const string GUILD_TABS_MY_GUILD_BUTTON_STRING = "GUILD_TABS_MY_GUILD_BUTTON";
	private const string GUILD_TABS_CHAT_BUTTON_STRING = "GUILD_TABS_CHAT_BUTTON";
	private const string GUILD_TABS_ONSLAUGHT_BUTTON_STRING = "GUILD_TABS_ONSLAUGHT_BUTTON";
	/// <summary>
	/// HIDE turns off the whole tab bar. Each other value names the view currently shown:
	/// ShowTabNavigationButtons marks that tab as selected, and the tab handlers ignore clicks on
	/// it.
	/// </summary>
	protected enum GUILD_TAB
	{
		HIDE,
		GUILD_HOME,
		GUILD_CHAT,
		GUILD_ONSLAUGHT
	}

	[Inject]
	protected GuildHelper _guildHelper;

	[Inject]
	protected LeaveGuildService _leaveGuildService;

	/// <summary>
	/// Guild being displayed. The leave messages, abuse reports and applications button read its
	/// member list, name, id, status and pending requests, so it must be assigned before those
	/// paths run.
	/// </summary>
	protected GuildDO _guildData;

	private iGUI.iGUIContainer _tabNavigationContainer;
	private iGUI.iGUIContainer _applicationsButtonContainer;
	private iGUI.iGUIButton _applicationsDisabledButton;
	private iGUI.iGUILabel _applicationsBadgeLabel;
	private iGUI.iGUIButton _leaveGuildButton;
	private iGUI.iGUIButton _leaveGuildDisabledButton;
	private iGUI.iGUIButton _guildSettingsButton;
	private iGUI.iGUIButton _guildSettingsDisabledButton;
	private iGUI.iGUILabel _chatButtonLabel;
	private iGUI.iGUILabel _myGuildButtonLabel;
	private iGUI.iGUILabel _guildWarButtonLabel;
	private iGUI.iGUIImage _myGuildSelectedImage;
	private iGUI.iGUIImage _chatSelectedImage;
	private iGUI.iGUIImage _guildWarSelectedImage;
	private iGUI.iGUIButton _myGuildButton;
	private iGUI.iGUIButton _chatButton;
	private iGUI.iGUIButton _guildWarButton;
	/// <summary>
	/// Fixed at setup. The tab click handlers compare against it to ignore a click on the tab that
	/// is already open.
	/// </summary>
	private GUILD_TAB _currentGuildTab;

	/// <summary>
	/// Only the three tab buttons and the settings button get click callbacks here; the leave,
	/// applications and report handlers are not attached by this method. The tab fields must be
	/// assigned before the final call, because ShowTabNavigationButtons dereferences them.
	/// </summary>
	protected void SetupElements(iGUI.iGUIContainer tabNavigationContainer, iGUI.iGUIContainer applicationsButtonContainer, iGUI.iGUIButton applicationsDisabledButton, iGUI.iGUILabel applicationsBadgeLabel, iGUI.iGUIButton leaveGuildButton, iGUI.iGUIButton leaveGuildDisabledButton, iGUI.iGUILabel myGuildButtonLabel, iGUI.iGUIImage myGuildSelectedImage, iGUI.iGUILabel chatButtonLabel, iGUI.iGUIImage chatSelectedImage, iGUI.iGUILabel guildWarButtonLabel, iGUI.iGUIImage guildWarSelectedImage, iGUI.iGUIButton myGuildButton, iGUI.iGUIButton chatButton, iGUI.iGUIButton guildWarButton, iGUI.iGUIButton guildSettingsButton, iGUI.iGUIButton guildSettingsDisabledButton, GUILD_TAB guildTab)
	{
		this._applicationsButtonContainer = applicationsButtonContainer;
		this._applicationsDisabledButton = applicationsDisabledButton;
		this._applicationsBadgeLabel = applicationsBadgeLabel;
		this._leaveGuildButton = leaveGuildButton;
		this._leaveGuildDisabledButton = leaveGuildDisabledButton;
		this._guildSettingsButton = guildSettingsButton;
		this._guildSettingsDisabledButton = guildSettingsDisabledButton;
		this._tabNavigationContainer = tabNavigationContainer;
		this._myGuildButtonLabel = myGuildButtonLabel;
		this._myGuildSelectedImage = myGuildSelectedImage;
		this._chatButtonLabel = chatButtonLabel;
		this._chatSelectedImage = chatSelectedImage;
		this._guildWarButtonLabel = guildWarButtonLabel;
		this._guildWarSelectedImage = guildWarSelectedImage;
		this._myGuildButton = myGuildButton;
		this._chatButton = chatButton;
		this._guildWarButton = guildWarButton;
		this._myGuildButtonLabel.label.text = this._localizationManager.Localize("GUILD_TABS_MY_GUILD_BUTTON");
		this._chatButtonLabel.label.text = this._localizationManager.Localize("GUILD_TABS_CHAT_BUTTON");
		this._guildWarButtonLabel.label.text = this._localizationManager.Localize("GUILD_TABS_ONSLAUGHT_BUTTON");
		this._myGuildButton.clickUpCallback = new iGUI.iGUIEventCallback(this.OnMyGuildTab);
		this._chatButton.clickUpCallback = new iGUI.iGUIEventCallback(this.OnChatTab);
		this._guildWarButton.clickUpCallback = new iGUI.iGUIEventCallback(this.OnGuildWarTab);
		this._guildSettingsButton.clickUpCallback = new iGUI.iGUIEventCallback(this.OnSettings);
		this._currentGuildTab = guildTab;
		this.ShowTabNavigationButtons(this._currentGuildTab);
	}

	/// <summary>
	/// The popup is destroyed before the next view opens, so the two popups never stack.
	/// </summary>
	protected void OnSettings(iGUI.iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		base.Destroy();
		base.UIC.ShowView<GuildCreatePopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f);
	}

	/// <summary>
	/// The outcome depends on rank and member count. A leader who is the only member gets a leave
	/// confirmation. A leader with other members only gets an informational message. Any other rank
	/// gets a yes/no confirmation that names the guild.
	/// </summary>
	protected void OnLeaveGuild(iGUI.iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		if (this._guildHelper.GetGuildRank() == GuildRank.LEADER)
		{
			// For example, a leader with a member count of 1 is alone in the guild, so confirming
			// here leaves it with no members.
			if (this._guildData.Members.Count == 1)
			{
				this._messageManager.ShowConfirmMessage(this._localizationManager.Localize("GUILD_LAST_MEMBER_LEAVE_TITLE"), this._localizationManager.Localize("GUILD_LAST_MEMBER_LEAVE_MESSAGE"), new Action(this.OnLeaveConfirm), null, "GUILD_LAST_MEMBER_LEAVE_CONFIRM", "GUILD_LAST_MEMBER_LEAVE_CANCEL", false, false, null, true, false, false);
			}
			else
			{
				// No callback is passed, so dismissing this message does nothing and
				// OnLeaveConfirm is never reached for a leader who still has members.
				this._messageManager.ShowMessage(this._localizationManager.Localize("GUILD_LEAVE_CONFIRMATION_LEADER_TITLE"), this._localizationManager.Localize("GUILD_LEAVE_CONFIRMATION_LEADER_MESSAGE"), null, string.Empty, false, false);
			}
		}
		else
		{
			this._messageManager.ShowConfirmMessage(this._localizationManager.Localize("GUILD_LEAVE_CONFIRMATION_TITLE"), this._localizationManager.LocalizeAndFormat("GUILD_LEAVE_CONFIRMATION_MESSAGE", new object[]
			{
				this._guildData.Name
			}), new Action(this.OnLeaveConfirm), null, "CONFIRM_DIALOG_YES", "CONFIRM_DIALOG_NO", false, false, null, true, false, false);
		}
	}

	protected void OnLeaveConfirm()
	{
		// AsyncBlockInput returns a callback, which is invoked at once to show the darkened busy
		// overlay. The Completed handler below removes that overlay.
		this.AsyncBlockInput(null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f, "CLICKCATCHER_WAIT")(null);
		// Completed unblocks input whether the call succeeded or failed. Succeeded only means the
		// call went through, so LeaveSuccess still checks the guild response code.
		this._leaveGuildService.Call(new ServiceActions(null, null, null, true, true, true)
		{
			Succeeded = new Action(this.LeaveSuccess),
			Completed = delegate
			{
				this.UnblockInput();
			}
		});
	}

	private void LeaveSuccess()
	{
		// A successful service call can still carry a guild error, so the domain's last response
		// code decides which branch runs.
		if (this._domain.LastGuildResponseCode == GuildResponseCode.SUCCESS)
		{
			// The guild event state is persisted before this view is destroyed and the finder
			// popup replaces it.
			this._guildHelper.PersistGuildEventState();
			base.Destroy();
			base.UIC.ShowView<GuildFindPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f);
			return;
		}
		this.LogError("LeaveGuildService (Leave) returned error: " + this._domain.LastGuildResponseCode, null);
		// The error dialog's only action is a soft reboot of the app.
		this._messageManager.ShowGuildErrorMessage(new Action(this._lifecycleController.SoftReboot));
	}

	protected void OnReportAbuse(iGUI.iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		Hashtable reportAbuseInfo = new Hashtable();
		// The display-state entry selects the guild variant of the report popup.
		reportAbuseInfo.Add("display-state", ReportAbusePopupView.DISPLAY_STATE.GUILD);
		ReportAbusePopupView reportAbusePopupView = base.UIC.ShowView<ReportAbusePopupView>(reportAbuseInfo, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f);
		// The submit callback is attached to the instance returned by ShowView, so it is set only
		// after the popup exists.
		reportAbusePopupView.SetupCallbacks(new Action<ReportAbusePopupView.AbuseType>(this.OnSubmitGuildAbuse));
	}

	protected void OnSubmitGuildAbuse(ReportAbusePopupView.AbuseType abuseType)
	{
		// The report identifies the guild by name and id in the description. It sends an empty
		// email, and IssueType is the enum member's name, for example its ToString text.
		Services.SubmitHelp(new ServiceActions(null, null, null, true, true, true)
		{
			Succeeded = new Action(this.SubmitHelpSucceded),
			Failed = new Action<string>(this.SubmitHelpFailed)
		}, new Protos.HelpRequest
		{
			Description = "Guild Name: " + this._guildData.Name + ", Id: " + this._guildData.Id,
			Email = string.Empty,
			IssueType = abuseType.ToString(),
			ClientSpecs = this._client.GetClientSpecs()
		});
	}

	protected void SubmitHelpSucceded()
	{
		// Success and failure both show a fixed localized message. Their click handler is
		// MessageClicked, which does nothing.
		this._messageManager.ShowMessage(this._localizationManager.Localize("REPORT_ABUSE_SUCCESS_TITLE"), this._localizationManager.Localize("REPORT_ABUSE_SUCCESS_MESSAGE"), new Action(this.MessageClicked), string.Empty, false, false);
	}

	protected void SubmitHelpFailed(string error)
	{
		this._messageManager.ShowMessage(this._localizationManager.Localize("REPORT_ABUSE_FAILED_TITLE"), this._localizationManager.Localize("REPORT_ABUSE_FAILED_MESSAGE"), new Action(this.MessageClicked), string.Empty, false, false);
	}

	/// <summary>
	/// Empty callback, so dismissing a report result message has no further effect.
	/// </summary>
	protected void MessageClicked()
	{
	}

	/// <summary>
	/// Exactly one of the pair is enabled: the live button for members, and the disabled copy
	/// otherwise.
	/// </summary>
	protected void ShowLeaveGuildButton()
	{
		bool isMember = this._guildHelper.IsPlayerAGuildMember();
		this._leaveGuildButton.enabled = isMember;
		this._leaveGuildDisabledButton.enabled = !isMember;
	}

	protected void ShowGuildSettingsButton()
	{
		bool isMember = this._guildHelper.IsPlayerAGuildMember();
		this._guildSettingsButton.enabled = isMember;
		this._guildSettingsDisabledButton.enabled = !isMember;
	}

	/// <summary>
	/// The button is active only when all three hold: it is not forced hidden, the player is a
	/// member, and the guild status is APPLICATION_ONLY. Otherwise the disabled copy is shown
	/// instead.
	/// </summary>
	protected void ShowApplicationsButton(bool forceHidden)
	{
		bool active = !forceHidden;
		active &= this._guildHelper.IsPlayerAGuildMember();
		active &= (this._guildData.Status == GuildStatus.APPLICATION_ONLY);
		this._applicationsButtonContainer.enabled = active;
		this._applicationsDisabledButton.enabled = !active;
		// The count is read even when the button is inactive, so PendingRequests must be non-null
		// in every case.
		int count = this._guildData.PendingRequests.Count;
		// For example, an active button with 3 pending requests shows the badge "3". With 0
		// requests, or when forceHidden is true, the badge is hidden whatever the count.
		if (active && count > 0)
		{
			this._applicationsBadgeLabel.enabled = true;
			this._applicationsBadgeLabel.label.text = count.ToString();
			return;
		}
		this._applicationsBadgeLabel.enabled = false;
	}

	/// <summary>
	/// In each visible mode, the selected tab's button is disabled and its selected image is shown,
	/// while the other two buttons are enabled and their images hidden. A value outside the four
	/// cases leaves the widgets unchanged.
	/// </summary>
	protected void ShowTabNavigationButtons(GUILD_TAB navigationTabMode)
	{
		switch (navigationTabMode)
		{
		case GUILD_TAB.HIDE:
			this._tabNavigationContainer.enabled = false;
			break;
		case GUILD_TAB.GUILD_CHAT:
			this._tabNavigationContainer.enabled = true;
			this._myGuildButton.enabled = true;
			this._myGuildSelectedImage.enabled = false;
			this._chatButton.enabled = false;
			this._chatSelectedImage.enabled = true;
			this._guildWarButton.enabled = true;
			this._guildWarSelectedImage.enabled = false;
			break;
		case GUILD_TAB.GUILD_HOME:
			this._tabNavigationContainer.enabled = true;
			this._myGuildButton.enabled = false;
			this._myGuildSelectedImage.enabled = true;
			this._chatButton.enabled = true;
			this._chatSelectedImage.enabled = false;
			this._guildWarButton.enabled = true;
			this._guildWarSelectedImage.enabled = false;
			break;
		case GUILD_TAB.GUILD_ONSLAUGHT:
			this._tabNavigationContainer.enabled = true;
			this._myGuildButton.enabled = true;
			this._myGuildSelectedImage.enabled = false;
			this._chatButton.enabled = true;
			this._chatSelectedImage.enabled = false;
			this._guildWarButton.enabled = false;
			this._guildWarSelectedImage.enabled = true;
			break;
		}
	}

	/// <summary>
	/// The early return comes before the sound and Destroy, so clicking the open tab has no effect
	/// at all.
	/// </summary>
	protected void OnMyGuildTab(iGUI.iGUIElement caller)
	{
		if (this._currentGuildTab == GUILD_TAB.GUILD_HOME)
		{
			return;
		}
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		base.Destroy();
		base.UIC.ShowView<GuildHomePopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f);
	}

	/// <summary>
	/// The same guard-then-replace flow as OnMyGuildTab, targeting the chat view.
	/// </summary>
	protected void OnChatTab(iGUI.iGUIElement caller)
	{
		if (this._currentGuildTab == GUILD_TAB.GUILD_CHAT)
		{
			return;
		}
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		base.Destroy();
		base.UIC.ShowView<GuildChatPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f);
	}

	/// <summary>
	/// The same guard-then-replace flow, opening the guild war view for the onslaught tab.
	/// </summary>
	protected void OnGuildWarTab(iGUI.iGUIElement caller)
	{
		if (this._currentGuildTab == GUILD_TAB.GUILD_ONSLAUGHT)
		{
			return;
		}
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		base.Destroy();
		base.UIC.ShowView<GuildWarPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f);
	}
}
