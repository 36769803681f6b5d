/*
 * Shows a guild's home popup and lets the player act on it, in one of three display states: a
 * member viewing their own guild, a non-member viewing another guild, or an officer reviewing join
 * applications. UIC_LoadUIResources reports readiness only after two things finish: the pooled
 * member-row objects are available and the guild data is refreshed. UIC_OnReadyToShow then picks
 * the state from the transition info, fills the labels and builds the member list. Row buttons and
 * popup buttons call a service with input blocked. On SUCCESS the handler reloads _guildData from
 * the domain and rebuilds the list; any other response code shows an error that soft-reboots.
 * ChangeDisplayState and PopulateMemberList share _displayState and _guildData, so the state is
 * always set before the list is rebuilt.
 */
using iGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Popup view over the shared guild footer; the footer's tab, settings and leave buttons are wired
/// through SetupElements.
/// </summary>
public class GuildHomePopupView : GuildCommonFooter
{
	[Inject]
	private RankChangeService _rankChangeService;

	[Inject]
	private RemovePlayerService _removePlayerService;

	[Inject]
	private JoinGuildService _joinGuildService;

	[Inject]
	private AcceptJoinService _acceptJoinService;

	[Inject]
	private GetGuildInfoService _getGuildInfoService;

	/// <summary>
	/// Pooled row objects currently placed in the member list, kept so CleanMemberListItems can
	/// hand each back to the pool before the list is rebuilt or the view hides.
	/// </summary>
	private List<GameObject> _guildMemberElementsToClean = new List<GameObject>();

	/// <summary>
	/// Set by the pool callback in CreateSmartObjectPool; it is null until that callback runs, and
	/// PopulateMemberList and Clean depend on it.
	/// </summary>
	private SmartObjectPool _guildMemberSmartObjectPool;

	/// <summary>
	/// Collects the two readiness signals (pool ready, guild data refreshed) before
	/// SmartObjectPoolsLoaded runs.
	/// </summary>
	private readonly Waiter _smartObjectPoolsWaiter = new Waiter();

	/// <summary>
	/// Handles for the textures loaded into this view, such as the guild icon; Clean releases them
	/// and then empties the list.
	/// </summary>
	protected List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	/// <summary>
	/// Callback from UIC_LoadUIResources, held until both readiness signals have arrived.
	/// </summary>
	private UIC_Callback savedCallback;

	/// <summary>
	/// Remembered by DuelCallback so EnemyPlayerSuccess, which gets no arguments, knows which
	/// opponent id to pass to matchmaking.
	/// </summary>
	private GuildMemberDO _selectedDuelOpponent;

	/// <summary>
	/// Application currently open in the application popup; the accept, reject and report-abuse
	/// handlers of that popup all act on it.
	/// </summary>
	private GuildPendingJoinRequestDO _selectedPendingJoinRequest;

	private GuildHomePopupView.DISPLAY_STATE _displayState;

	private const string GUILD_HOME_POPUP = "GuildHomeV";

	private const string GUILD_HOME_TITLE = "GUILD_HOME_TITLE";

	private const string GUILD_HOME_GUILD_DESCRIPTION_TITLE_STRING = "GUILD_HOME_GUILD_DESCRIPTION_TITLE";

	private const string GUILD_HOME_MEMBER_COUNT_STRING = "GUILD_HOME_MEMBER_COUNT_STRING";

	private const string GUILD_HOME_APPICATION_COUNT_STRING = "GUILD_HOME_APPLICATION_COUNT_STRING";

	private const string GUILD_HOME_MEMBER_LEVEL_STRING = "GUILD_HOME_MEMBER_LEVEL";

	private const string GUILD_HOME_MEMBER_NAME_STRING = "GUILD_HOME_MEMBER_NAME";

	private const string GUILD_HOME_MEMBER_TITLE_STRING = "GUILD_HOME_MEMBER_TITLE";

	private const string GUILD_HOME_MEMBER_GUILD_XP_STRING = "GUILD_HOME_MEMBER_GUILD_XP";

	private const string GUILD_LAST_LOGIN_TITLE_STRING = "GUILD_LAST_LOGIN_TITLE";

	private const string GUILD_HOME_LEAVE_GUILD_BUTTON_STRING = "GUILD_HOME_LEAVE_GUILD_BUTTON";

	private const string GUILD_HOME_SETTINGS_BUTTON_STRING = "GUILD_HOME_SETTINGS_BUTTON";

	private const string GUILD_HOME_APPLICATIONS_BUTTON_STRING = "GUILD_HOME_APPLICATIONS_BUTTON";

	private const string GUILD_HOME_JOIN_BUTTON_STRING = "GUILD_HOME_JOIN_BUTTON";

	private const string GUILD_HOME_APPLY_BUTTON_STRING = "GUILD_HOME_APPLY_BUTTON";

	private const string GUILD_HOME_CANCEL_REQUEST_STRING = "GUILD_FIND_CANCEL_REQUEST";

	private const string GUILD_HOME_REPORT_ABUSE_BUTTON_STRING = "GUILD_HOME_REPORT_ABUSE_BUTTON";

	private const string GUILD_MEMBER_DUEL_BUTTON_STRING = "GUILD_MEMBER_DUEL_BUTTON";

	private const string GUILD_MEMBER_PROMOTE_BUTTON_STRING = "GUILD_MEMBER_PROMOTE_BUTTON";

	private const string GUILD_MEMBER_DEMOTE_BUTTON_STRING = "GUILD_MEMBER_DEMOTE_BUTTON";

	private const string GUILD_MEMBER_KICK_BUTTON_STRING = "GUILD_MEMBER_KICK_BUTTON";

	private const string GUILD_MEMBER_ACCEPT_BUTTON_STRING = "GUILD_MEMBER_ACCEPT_BUTTON";

	private const string GUILD_MEMBER_DENY_BUTTON_STRING = "GUILD_MEMBER_DENY_BUTTON";

	private const string GUILD_MEMBER_PENDING_STRING = "GUILD_MEMBER_PENDING";

	private const string GUILD_APPLICATION_INFO_BUTTON_STRING = "GUILD_APPLICATION_INFO_BUTTON";

	private const string GUILD_LEAVE_CONFIRMATION_TITLE_STRING = "GUILD_LEAVE_CONFIRMATION_TITLE";

	private const string GUILD_LEAVE_CONFIRMATION_MESSAGE_STRING = "GUILD_LEAVE_CONFIRMATION_MESSAGE";

	private const string GUILD_LEAVE_CONFIRMATION_LEADER_TITLE_STRING = "GUILD_LEAVE_CONFIRMATION_LEADER_TITLE";

	private const string GUILD_LEAVE_CONFIRMATION_LEADER_MESSAGE_STRING = "GUILD_LEAVE_CONFIRMATION_LEADER_MESSAGE";

	private const string GUILD_CANCEL_CONFIRMATION_TITLE_STRING = "GUILD_CANCEL_CONFIRMATION_TITLE";

	private const string GUILD_CANCEL_CONFIRMATION_MESSAGE_STRING = "GUILD_CANCEL_CONFIRMATION_MESSAGE";

	private const string GUILD_MEMBER_PROMOTE_CONFIRMATION_TITLE_STRING = "GUILD_MEMBER_PROMOTE_CONFIRMATION_TITLE";

	private const string GUILD_MEMBER_PROMOTE_CONFIRMATION_MESSAGE_STRING = "GUILD_MEMBER_PROMOTE_CONFIRMATION_MESSAGE";

	private const string GUILD_PROMOTE_NEW_LEADER_CONFIRMATION_TITLE_STRING = "GUILD_PROMOTE_NEW_LEADER_CONFIRMATION_TITLE";

	private const string GUILD_PROMOTE_NEW_LEADER_CONFIRMATION_MESSAGE_STRING = "GUILD_PROMOTE_NEW_LEADER_CONFIRMATION_MESSAGE";

	private const string GUILD_MEMBER_DEMOTE_CONFIRMATION_TITLE_STRING = "GUILD_MEMBER_DEMOTE_CONFIRMATION_TITLE";

	private const string GUILD_MEMBER_DEMOTE_CONFIRMATION_MESSAGE_STRING = "GUILD_MEMBER_DEMOTE_CONFIRMATION_MESSAGE";

	private const string GUILD_MEMBER_KICK_CONFIRMATION_TITLE_STRING = "GUILD_MEMBER_KICK_CONFIRMATION_TITLE";

	private const string GUILD_MEMBER_KICK_CONFIRMATION_MESSAGE_STRING = "GUILD_MEMBER_KICK_CONFIRMATION_MESSAGE";

	private const string GUILD_APPLICATION_SUCCESS_TITLE_STRING = "GUILD_APPLICATION_SUCCESS_TITLE";

	private const string GUILD_APPLICATION_SUCCESS_MESSAGE_STRING = "GUILD_APPLICATION_SUCCESS_MESSAGE";

	private const string ERROR_MULTIPLE_APPLICATIONS_TITLE_STRING = "ERROR_MULTIPLE_APPLICATIONS_TITLE";

	private const string ERROR_MULTIPLE_APPLICATIONS_MESSAGE_STRING = "ERROR_MULTIPLE_APPLICATIONS_MESSAGE";

	private const string GUILD_LAST_MEMBER_LEAVE_TITLE_STRING = "GUILD_LAST_MEMBER_LEAVE_TITLE";

	private const string GUILD_LAST_MEMBER_LEAVE_MESSAGE_STRING = "GUILD_LAST_MEMBER_LEAVE_MESSAGE";

	private const string GUILD_LAST_MEMBER_LEAVE_CONFIRM_STRING = "GUILD_LAST_MEMBER_LEAVE_CONFIRM";

	private const string GUILD_LAST_MEMBER_LEAVE_CANCEL_STRING = "GUILD_LAST_MEMBER_LEAVE_CANCEL";

	private const string ERROR_GUILD_NOT_FOUND_TITLE_STRING = "ERROR_GUILD_NOT_FOUND_TITLE";

	private const string ERROR_GUILD_NOT_FOUND_MESSAGE_STRING = "ERROR_GUILD_NOT_FOUND_MESSAGE";

	private const string ERROR_GUILD_FULL_TITLE_STRING = "ERROR_GUILD_FULL_TITLE";

	private const string ERROR_GUILD_FULL_MESSAGE_STIRNG = "ERROR_GUILD_FULL_MESSAGE";

	private const string ERROR_MAX_APPLICATIONS_REACHED_TITLE_STRING = "ERROR_MAX_APPLICATIONS_REACHED_TITLE";

	private const string ERROR_MAX_APPLICATIONS_REACHED_MESSAGE_STRING = "ERROR_MAX_APPLICATIONS_REACHED_MESSAGE";

	private const string GUILD_CREATE_GUILD_MOTD_TITLE_STRING = "GUILD_CREATE_GUILD_MOTD_TITLE";

	private const string GUILD_HOME_GUILD_WAR_ANNOUNCEMENT_STRING = "GUILD_HOME_GUILD_WAR_ANNOUNCEMENT";

	private const string REPORT_ABUSE_SUCCESS_TITLE_STRING = "REPORT_ABUSE_SUCCESS_TITLE";

	private const string REPORT_ABUSE_SUCCESS_MESSAGE_STRING = "REPORT_ABUSE_SUCCESS_MESSAGE";

	private const string REPORT_ABUSE_FAILED_TITLE_STRING = "REPORT_ABUSE_FAILED_TITLE";

	private const string REPORT_ABUSE_FAILED_MESSAGE_STRING = "REPORT_ABUSE_FAILED_MESSAGE";

	/// <summary>
	/// Transition-info key whose value is the GuildDO to show to a non-member; UIC_OnReadyToShow
	/// checks the same literal.
	/// </summary>
	public const string OTHER_GUILD_KEY = "other-guild";

	/// <summary>
	/// Transition-info key whose mere presence opens a member's view straight on the applications
	/// list.
	/// </summary>
	public const string GO_TO_APPLICATIONS = "go-to-applications";

	private const string GUILD_MEMBER_SMART = "GuildMemberSmart";

	/// <summary>
	/// Typed view of the base class's _elements; the cast goes through object first and yields the
	/// popup's element set.
	/// </summary>
	private GuildHomePopupElements Elements
	{
		get
		{
			return (GuildHomePopupElements)(object)_elements;
		}
	}

	/// <summary>
	/// The prefab must be set before base initialization, which uses it.
	/// </summary>
	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab(GUILD_HOME_POPUP);
		return base.UIC_Initialize(callback);
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		return base.UIC_Destroy(callback);
	}

	/// <summary>
	/// Wires the controls, chooses the display state and fills every label; it expects
	/// UIC_LoadUIResources to have already produced the pool and refreshed data.
	/// </summary>
	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		if (this.Elements == null)
		{
			LogExtensions.LogError(this, "Elements is null");
		}
		else if (this.Elements.CloseButton == null)
		{
			LogExtensions.LogError(this, "Close Button is null");
		}
		else
		{
			this.Elements.CloseButton.clickUpCallback = OnClose;
		}
		// Hands all the footer controls to the shared base, with GUILD_HOME as the active tab.
		SetupElements(this.Elements.TabNavigationContainer, this.Elements.ApplicationsButtonContainer, this.Elements.ApplicationsDisabledButton, this.Elements.ApplicationsBadgeLabel, this.Elements.LeaveGuildButton, this.Elements.LeaveGuildDisabledButton, this.Elements.MyGuildButtonLabel, this.Elements.MyGuildSelectedImage, this.Elements.ChatButtonLabel, this.Elements.ChatSelectedImage, this.Elements.GuildWarButtonLabel, this.Elements.GuildWarSelectedImage, this.Elements.MyGuildButton, this.Elements.ChatButton, this.Elements.GuildWarButton, this.Elements.GuildSettingsButton, this.Elements.DisabledGuildSettingsButton, GUILD_TAB.GUILD_HOME);
		this.Elements.TitleLabel.label.text = _localizationManager.Localize("GUILD_HOME_TITLE");
		// Viewing another guild: that guild's DO comes from transition info, and the join button
		// text depends on whether it only accepts applications.
		if (HasTransitionInfoItem("other-guild"))
		{
			GuildDO transitionInfoItem = GetTransitionInfoItem("other-guild") as GuildDO;
			if (transitionInfoItem == null)
			{
				LogExtensions.LogError(this, "TransitionInfo contains null value for key other-guild");
			}
			// The null case is only logged; the value is still assigned and used below.
			_guildData = transitionInfoItem;
			if (_guildData.Status == GuildStatus.APPLICATION_ONLY)
			{
				SetJoinButtonLabel(_localizationManager.Localize(GUILD_HOME_APPLY_BUTTON_STRING));
			}
			else
			{
				SetJoinButtonLabel(_localizationManager.Localize(GUILD_HOME_JOIN_BUTTON_STRING));
			}
			ChangeDisplayState(DISPLAY_STATE.NON_MEMBER);
		}
		else
		{
			// Viewing the player's own guild; the missing-guild case is only logged.
			if (_domain.Player.Guild == null)
			{
				LogExtensions.LogError(this, "User is not a guild member.  This UI should not have been shown.");
			}
			_guildData = _domain.Player.Guild;
			if (HasTransitionInfoItem("go-to-applications"))
			{
				ChangeDisplayState(DISPLAY_STATE.APPLICATIONS);
			}
			else
			{
				ChangeDisplayState(DISPLAY_STATE.GUILD_MEMBER);
			}
		}
		// These calls run after ChangeDisplayState, so their results apply to every display state.
		ShowApplicationsButton(false);
		ShowLeaveGuildButton();
		this.Elements.LeaveGuildButton.clickUpCallback = OnLeaveGuild;
		this.Elements.BackButton.clickUpCallback = OnBack;
		this.Elements.ApplicationsBackButton.clickUpCallback = OnBack;
		this.Elements.JoinGuildButton.clickUpCallback = OnJoinGuild;
		this.Elements.CancelRequestButton.clickUpCallback = OnCancelRequest;
		this.Elements.ApplicationsButton.clickUpCallback = OnApplications;
		this.Elements.ReportAbuseButton.clickUpCallback = OnReportAbuse;
		this.Elements.GuildNameLabel.label.text = _guildData.Name;
		this.Elements.GuildStatusLabel.label.text = _localizationManager.Localize(GuildHelper.GetLocKeyForGuildStatus(_guildData.Status));
		this.Elements.GuildDescriptionTitleLabel.label.text = _localizationManager.Localize("GUILD_HOME_GUILD_DESCRIPTION_TITLE");
		this.Elements.GuildDescriptionLabel.label.text = _guildData.Description;
		this.Elements.MessageOfTheDayTitleLabel.label.text = _localizationManager.Localize("GUILD_CREATE_GUILD_MOTD_TITLE");
		this.Elements.MessageOfTheDayLabel.label.text = _guildData.MessageOfTheDay;
		this.Elements.GuildWarAnnouncementLabel.label.text = _localizationManager.Localize("GUILD_HOME_GUILD_WAR_ANNOUNCEMENT");
		this.Elements.MemberLevelLabel.label.text = _localizationManager.Localize("GUILD_HOME_MEMBER_LEVEL");
		this.Elements.MemberNameLabel.label.text = _localizationManager.Localize("GUILD_HOME_MEMBER_NAME");
		this.Elements.MemberTitleLabel.label.text = _localizationManager.Localize("GUILD_HOME_MEMBER_TITLE");
		this.Elements.LastLoginTimeTitle.label.text = _localizationManager.Localize("GUILD_LAST_LOGIN_TITLE");
		this.Elements.CancelRequestButton.label.text = _localizationManager.Localize("GUILD_FIND_CANCEL_REQUEST");
		// The texture handle is added to _textureHandles so Clean can release it.
		ResourceCacheUtil.LoadTextureIntoIGUIImage(_domain.GuildIconList.GetIconAtIndex(_guildData.Icon), this.Elements.GuildIcon, _textureHandles, null, null, true);
		Injector.Instance.Get<IPlatformSupportPlugin>().PrepareVerticalScrollbarCommonStyle(this);
		// Must come after ChangeDisplayState, because the rows built depend on _displayState.
		PopulateMemberList();
	}

	public override bool UIC_LoadUIResources(UIC_Callback callback = null)
	{
		// The base is given a null callback so that this view's callback fires only after its own
		// readiness signals.
		if (!base.UIC_LoadUIResources(null))
		{
			return false;
		}
		savedCallback = callback;
		// The waiter must be armed before the pool is requested, because
		// GetOrCreateSmartObjectPool may invoke its callback at once if the pool already exists.
		// If it were armed afterwards, that early Called would be missed and savedCallback would
		// never fire.
		// The guild's data is refreshed from the server (GetGuildInfo) before the view shows it.
		_smartObjectPoolsWaiter.Wait(SmartObjectPoolReady).Wait(GuildDataRefreshed).OnFinished(SmartObjectPoolsLoaded);
		CreateSmartObjectPool("GuildMemberSmart", SmartObjectPoolReady);
		UpdateGuildData();
		return true;
	}

	private void SmartObjectPoolsLoaded()
	{
		if (savedCallback != null)
		{
			savedCallback(this, true);
		}
	}

	/// <summary>
	/// Whatever resource type is requested, the resulting pool is stored in
	/// _guildMemberSmartObjectPool before the ready callback is invoked.
	/// </summary>
	public void CreateSmartObjectPool(string smartObjectResourceType, Action smartObjectPoolReadyCallback)
	{
		SmartObjectPool.GetOrCreateSmartObjectPool(smartObjectResourceType, delegate(SmartObjectPool pool)
		{
			_guildMemberSmartObjectPool = pool;
			smartObjectPoolReadyCallback();
		});
	}

	/// <summary>
	/// Marks the pool half of the waiter as done.
	/// </summary>
	private void SmartObjectPoolReady()
	{
		_smartObjectPoolsWaiter.Called(SmartObjectPoolReady);
	}

	/// <summary>
	/// Marks the guild-data half of the waiter as done.
	/// </summary>
	private void GuildDataRefreshed()
	{
		_smartObjectPoolsWaiter.Called(GuildDataRefreshed);
	}

	private void SmartElementCallback()
	{
	}

	public override bool UIC_Show(UIC_Callback callback = null)
	{
		return base.UIC_Show(callback);
	}

	/// <summary>
	/// Clicking the scrim behaves like the close button.
	/// </summary>
	public override void UIC_OnScrimClicked()
	{
		OnClose(null);
	}

	public override void UIC_OnRevealed()
	{
		base.UIC_OnRevealed();
	}

	public override void UIC_OnOccluded(IView occludedBy)
	{
		base.UIC_OnOccluded(occludedBy);
	}

	/// <summary>
	/// Pooled rows and textures are released before the base hides the view.
	/// </summary>
	public override bool UIC_Hide(UIC_Callback callback)
	{
		Clean();
		return base.UIC_Hide(callback);
	}

	/// <summary>
	/// Asks the server again only when the cached guild data is stale; otherwise the refresh signal
	/// fires synchronously.
	/// </summary>
	private void UpdateGuildData()
	{
		if (_domain.Player.GuildCacheTimestamp.IsCacheStale())
		{
			// GuildDataRefreshed is wired to Completed rather than Succeeded.
			_getGuildInfoService.Call(new ServiceActions(null, null, null, true, true, true)
			{
				Completed = delegate
				{
					GuildDataRefreshed();
				}
			});
		}
		else
		{
			GuildDataRefreshed();
		}
	}

	/// <summary>
	/// Rebuilds the scrolling list from scratch for the current display state: pending applications
	/// in APPLICATIONS, otherwise members sorted by level.
	/// </summary>
	private void PopulateMemberList()
	{
		CleanMemberListItems();
		// Alternates per row (false, true, false, …) and is passed to each row, so consecutive
		// rows get opposite values.
		bool visualToggle = false;
		if (_displayState == DISPLAY_STATE.APPLICATIONS)
		{
			foreach (GuildPendingJoinRequestDO pendingRequest in _guildData.PendingRequests)
			{
				GameObject element = _guildMemberSmartObjectPool.GetElement();
				GuildMemberSmartElements guildMemberSmartElements = SmartObjectUtil.PushListItemWithAllocatedElement<GuildMemberSmartElements>(this.Elements.GuildMemberList, element);
				string acceptButtonLabel = _localizationManager.Localize(GUILD_MEMBER_ACCEPT_BUTTON_STRING);
				string declineButtonLabel = _localizationManager.Localize(GUILD_MEMBER_DENY_BUTTON_STRING);
				string pendingButtonLabel = _localizationManager.Localize("GUILD_MEMBER_PENDING");
				string viewApplicationButtonLabel = _localizationManager.Localize(GUILD_APPLICATION_INFO_BUTTON_STRING);
				// Accept and deny are enabled for any rank other than MEMBER.
				guildMemberSmartElements.Initialize(pendingRequest, acceptButtonLabel, declineButtonLabel, viewApplicationButtonLabel, pendingButtonLabel, _guildHelper.GetGuildRank() != GuildRank.MEMBER, AcceptCallback, DenyCallback, ShowApplicationCallback, visualToggle, SmartElementCallback);
				_guildMemberElementsToClean.Add(element);
				visualToggle = !visualToggle;
			}
		}
		else
		{
			// Stays NOT_MEMBER in NON_MEMBER state, so none of the rank-gated buttons below can
			// appear for a visitor.
			GuildRank guildRank = GuildRank.NOT_MEMBER;
			if (_displayState == DISPLAY_STATE.GUILD_MEMBER)
			{
				guildRank = _guildHelper.GetGuildRank();
			}
			// Sorting a copy leaves _guildData.Members in its original order.
			List<GuildMemberDO> list = new List<GuildMemberDO>(_guildData.Members);
			// Negating the comparison sorts by level, highest first: levels 5, 12 and 8 come out
			// as 12, 8, 5.
			list.Sort((GuildMemberDO a, GuildMemberDO b) => -a.PlayerLevel.CompareTo(b.PlayerLevel));
			foreach (GuildMemberDO item in list)
			{
				GameObject element2 = _guildMemberSmartObjectPool.GetElement();
				GuildMemberSmartElements guildMemberSmartElements2 = SmartObjectUtil.PushListItemWithAllocatedElement<GuildMemberSmartElements>(this.Elements.GuildMemberList, element2);
				string memberTitle = _localizationManager.Localize(GuildHelper.GetLocKeyForGuildRank(item.Rank));
				string duelButtonLabel = _localizationManager.Localize(GUILD_MEMBER_DUEL_BUTTON_STRING);
				// A member cannot duel themselves; duelling is only offered from the member view,
				// and the config decides whether it is enabled.
				bool showDuelButton = _displayState == DISPLAY_STATE.GUILD_MEMBER && item.Id != _domain.Player.Id;
				bool enableDuelButton = _config.GetGuildAllowDuels();
				string promoteButtonLabel = _localizationManager.Localize(GUILD_MEMBER_PROMOTE_BUTTON_STRING);
				// Only a leader sees promote, and never on another leader; demote is shown only on
				// officers.
				bool showPromoteButton = _displayState == DISPLAY_STATE.GUILD_MEMBER && guildRank == GuildRank.LEADER && item.Rank != GuildRank.LEADER;
				string demoteButtonLabel = _localizationManager.Localize(GUILD_MEMBER_DEMOTE_BUTTON_STRING);
				bool showDemoteButton = _displayState == DISPLAY_STATE.GUILD_MEMBER && guildRank == GuildRank.LEADER && item.Rank == GuildRank.OFFICER;
				string kickButtonLabel = _localizationManager.Localize(GUILD_MEMBER_KICK_BUTTON_STRING);
				// Kicking needs a strictly higher rank value than the target and never applies to
				// a leader; for example, an officer viewing a member sees kick, but an officer
				// viewing an officer does not.
				bool showKickButton = _displayState == DISPLAY_STATE.GUILD_MEMBER && (int)guildRank > (int)item.Rank && item.Rank != GuildRank.LEADER;
				bool showHelpButton = _displayState == DISPLAY_STATE.GUILD_MEMBER;
				// LastLoginDate is divided by 1000 before subtracting from server time: with
				// current time 5000 and LastLoginDate 4,400,000 the result is 5000 − 4400 = 600.
				// Math.Abs keeps the result positive if the login value is ahead.
				long secondsSinceLogin = Math.Abs(_domain.DeviceInfo.ServerAdjustedCurrentTime - item.LastLoginDate / 1000);
				string fuzzyTime = TimeUtil.ShortTimeStringPastTenseOneTerm(secondsSinceLogin);
				guildMemberSmartElements2.Initialize(item, memberTitle, fuzzyTime, duelButtonLabel, showDuelButton, enableDuelButton, promoteButtonLabel, showPromoteButton, demoteButtonLabel, showDemoteButton, kickButtonLabel, showKickButton, showHelpButton, DuelCallback, PromoteCallback, DemoteCallback, KickCallback, visualToggle, SmartElementCallback);
				_guildMemberElementsToClean.Add(element2);
				visualToggle = !visualToggle;
			}
		}
		// After filling, the list is re-laid out and scrolled back to the top.
		this.Elements.GuildMemberList.refreshRect();
		this.Elements.GuildMemberList.setScrollPosition(Vector2.zero);
	}

	/// <summary>
	/// Full teardown run from UIC_Hide: rows go back to the pool, the pool is reset, the list is
	/// emptied and every texture handle is released.
	/// </summary>
	public void Clean()
	{
		CleanMemberListItems();
		_guildMemberSmartObjectPool.Reset();
		this.Elements.GuildMemberList.removeAll();
		foreach (ResourceHandle textureHandle in _textureHandles)
		{
			textureHandle.Release();
		}
		_textureHandles.Clear();
	}

	/// <summary>
	/// Each row is detached from the list and shut down before it goes back to the pool; the
	/// tracking list is then emptied so no element is returned twice.
	/// </summary>
	public void CleanMemberListItems()
	{
		foreach (GameObject item in _guildMemberElementsToClean)
		{
			GuildMemberSmartElements component = item.GetComponent<GuildMemberSmartElements>();
			component.gameObject.transform.parent = null;
			component.Shutdown();
			_guildMemberSmartObjectPool.CleanElement(item);
		}
		_guildMemberElementsToClean.Clear();
	}

	/// <summary>
	/// Looks up the chosen opponent on the server with input blocked; failure only unblocks input,
	/// and success goes on to EnemyPlayerSuccess.
	/// </summary>
	private void DuelCallback(GuildMemberDO opponent)
	{
		_selectedDuelOpponent = opponent;
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		// AsyncBlockInput returns a delegate; calling it at once with null applies the block now.
		AsyncBlockInput(null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f, "CLICKCATCHER_WAIT")(null);
		Services.GetEnemyPlayer(new ServiceActions(null, null, null, true, true, true)
		{
			Succeeded = EnemyPlayerSuccess,
			Failed = delegate
			{
				UnblockInput();
			}
		}, new Protos.MatchMakingRequest
		{
			EnemyPlayerId = opponent.Id
		});
	}

	/// <summary>
	/// Unblocks input, then enters matchmaking in PVP mode against the opponent stored by
	/// DuelCallback.
	/// </summary>
	private void EnemyPlayerSuccess()
	{
		UnblockInput();
		Hashtable matchmakingInfo = new Hashtable();
		matchmakingInfo.Add("battleMode", BattleMode.PVP);
		matchmakingInfo.Add("opponentId", _selectedDuelOpponent.Id);
		StateController.Instance.EnterState<BattleMatchmakingScreenState>(matchmakingInfo, BusyOverlay.BusyOverlayMode.rotatingTips, 0f, "CLICKCATCHER_WAIT");
	}

	/// <summary>
	/// A leader promoting an officer gets the new-leader confirmation; every other promotion gets
	/// the ordinary one. Both run OnPromoteConfirm.
	/// </summary>
	private void PromoteCallback(GuildMemberDO guildMember)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		if (_guildHelper.GetGuildRank() == GuildRank.LEADER && guildMember.Rank == GuildRank.OFFICER)
		{
			_messageManager.ShowConfirmMessage(_localizationManager.Localize("GUILD_PROMOTE_NEW_LEADER_CONFIRMATION_TITLE"), _localizationManager.LocalizeAndFormat("GUILD_PROMOTE_NEW_LEADER_CONFIRMATION_MESSAGE", guildMember.Name), delegate
			{
				OnPromoteConfirm(guildMember);
			});
		}
		else
		{
			_messageManager.ShowConfirmMessage(_localizationManager.Localize("GUILD_MEMBER_PROMOTE_CONFIRMATION_TITLE"), _localizationManager.LocalizeAndFormat("GUILD_MEMBER_PROMOTE_CONFIRMATION_MESSAGE", guildMember.Name), delegate
			{
				OnPromoteConfirm(guildMember);
			});
		}
	}

	private void OnPromoteConfirm(GuildMemberDO guildMember)
	{
		AsyncBlockInput(null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f, "CLICKCATCHER_WAIT")(null);
		// Adding one to the enum value gives the next rank up; on this path an officer's next rank
		// is leader.
		GuildRank rank = guildMember.Rank + 1;
		// Completed unblocks input; Succeeded only means the call returned, so the guild response
		// code is checked in PromoteSuccess.
		_rankChangeService.Call(new ServiceActions(null, null, null, true, true, true)
		{
			Succeeded = PromoteSuccess,
			Completed = delegate
			{
				UnblockInput();
			}
		}, new Protos.RankChangeRequest
		{
			PlayerId = guildMember.Id,
			TargetRank = GuildHelper.GuildRankToProto(rank)
		});
	}

	/// <summary>
	/// On SUCCESS the rank change is already in the domain's guild data, so the list is rebuilt
	/// from it and the event state is saved. Any other code logs and shows the guild error, whose
	/// callback soft-reboots.
	/// </summary>
	private void PromoteSuccess()
	{
		if (_domain.LastGuildResponseCode == GuildResponseCode.SUCCESS)
		{
			_guildData = _domain.Player.Guild;
			_guildHelper.PersistGuildEventState();
			PopulateMemberList();
		}
		else
		{
			LogExtensions.LogError(this, "RankChangeService (promote) returned error: " + _domain.LastGuildResponseCode);
			_messageManager.ShowGuildErrorMessage(_lifecycleController.SoftReboot);
		}
	}

	/// <summary>
	/// Demotion always asks for confirmation before calling the service.
	/// </summary>
	private void DemoteCallback(GuildMemberDO guildMember)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		_messageManager.ShowConfirmMessage(_localizationManager.Localize("GUILD_MEMBER_DEMOTE_CONFIRMATION_TITLE"), _localizationManager.LocalizeAndFormat("GUILD_MEMBER_DEMOTE_CONFIRMATION_MESSAGE", guildMember.Name), delegate
		{
			OnDemoteConfirm(guildMember);
		});
	}

	private void OnDemoteConfirm(GuildMemberDO guildMember)
	{
		AsyncBlockInput(null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f, "CLICKCATCHER_WAIT")(null);
		// Subtracting one from the enum value gives the next rank down, for example officer to
		// member.
		GuildRank rank = guildMember.Rank - 1;
		_rankChangeService.Call(new ServiceActions(null, null, null, true, true, true)
		{
			Succeeded = DemoteSuccess,
			Completed = delegate
			{
				UnblockInput();
			}
		}, new Protos.RankChangeRequest
		{
			PlayerId = guildMember.Id,
			TargetRank = GuildHelper.GuildRankToProto(rank)
		});
	}

	/// <summary>
	/// Same response-code handling as PromoteSuccess, except that no guild event state is saved.
	/// </summary>
	private void DemoteSuccess()
	{
		if (_domain.LastGuildResponseCode == GuildResponseCode.SUCCESS)
		{
			_guildData = _domain.Player.Guild;
			PopulateMemberList();
		}
		else
		{
			LogExtensions.LogError(this, "RankChangeService (demote) returned error: " + _domain.LastGuildResponseCode);
			_messageManager.ShowGuildErrorMessage(_lifecycleController.SoftReboot);
		}
	}

	/// <summary>
	/// Only the member id is carried into the confirmation, which then runs OnKickConfirm.
	/// </summary>
	private void KickCallback(GuildMemberDO guildMember)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		_messageManager.ShowConfirmMessage(_localizationManager.Localize("GUILD_MEMBER_KICK_CONFIRMATION_TITLE"), _localizationManager.LocalizeAndFormat("GUILD_MEMBER_KICK_CONFIRMATION_MESSAGE", guildMember.Name), delegate
		{
			OnKickConfirm(guildMember.Id);
		});
	}

	private void OnKickConfirm(string guildMemberId)
	{
		AsyncBlockInput(null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f, "CLICKCATCHER_WAIT")(null);
		_removePlayerService.Call(new ServiceActions(null, null, null, true, true, true)
		{
			Succeeded = KickSuccess,
			Completed = delegate
			{
				UnblockInput();
			}
		}, new Protos.RemovePlayerRequest
		{
			PlayerId = guildMemberId
		});
	}

	/// <summary>
	/// On SUCCESS the list is rebuilt from the domain's guild data after the removal.
	/// </summary>
	private void KickSuccess()
	{
		if (_domain.LastGuildResponseCode == GuildResponseCode.SUCCESS)
		{
			_guildData = _domain.Player.Guild;
			PopulateMemberList();
		}
		else
		{
			LogExtensions.LogError(this, "RemovePlayerService (Kick) returned error: " + _domain.LastGuildResponseCode);
			_messageManager.ShowGuildErrorMessage(_lifecycleController.SoftReboot);
		}
	}

	/// <summary>
	/// Accepts an applicant right away, with no confirmation; the request carries the applicant's
	/// id as PlayerId.
	/// </summary>
	private void AcceptCallback(GuildPendingJoinRequestDO pendingJoinRequest)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		AsyncBlockInput(null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f, "CLICKCATCHER_WAIT")(null);
		_acceptJoinService.Call(new ServiceActions(null, null, null, true, true, true)
		{
			Succeeded = AcceptSuccess,
			Completed = delegate
			{
				UnblockInput();
			}
		}, new Protos.AcceptJoinRequest
		{
			PlayerId = pendingJoinRequest.Id
		});
	}

	/// <summary>
	/// On SUCCESS the list is rebuilt from the domain's guild data, which holds the updated members
	/// and pending requests.
	/// </summary>
	private void AcceptSuccess()
	{
		if (_domain.LastGuildResponseCode == GuildResponseCode.SUCCESS)
		{
			_guildData = _domain.Player.Guild;
			PopulateMemberList();
		}
		else
		{
			LogExtensions.LogError(this, "AcceptJoinService returned error: " + _domain.LastGuildResponseCode);
			_messageManager.ShowGuildErrorMessage(_lifecycleController.SoftReboot);
		}
	}

	/// <summary>
	/// Denying an application uses the remove-player service with the applicant's id.
	/// </summary>
	private void DenyCallback(GuildPendingJoinRequestDO pendingJoinRequest)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		AsyncBlockInput(null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f, "CLICKCATCHER_WAIT")(null);
		_removePlayerService.Call(new ServiceActions(null, null, null, true, true, true)
		{
			Succeeded = DenySuccess,
			Completed = delegate
			{
				UnblockInput();
			}
		}, new Protos.RemovePlayerRequest
		{
			PlayerId = pendingJoinRequest.Id
		});
	}

	private void DenySuccess()
	{
		if (_domain.LastGuildResponseCode == GuildResponseCode.SUCCESS)
		{
			_guildData = _domain.Player.Guild;
			PopulateMemberList();
		}
		else
		{
			LogExtensions.LogError(this, "RemovePlayerService (Deny) returned error: " + _domain.LastGuildResponseCode);
			_messageManager.ShowGuildErrorMessage(_lifecycleController.SoftReboot);
		}
	}

	/// <summary>
	/// display-state 1 opens the application popup for reviewing an existing application. The
	/// popup's accept, reject and report buttons act on _selectedPendingJoinRequest.
	/// </summary>
	private void ShowApplicationCallback(GuildPendingJoinRequestDO pendingJoinRequest)
	{
		_selectedPendingJoinRequest = pendingJoinRequest;
		Hashtable applicationInfo = new Hashtable();
		applicationInfo.Add("display-state", 1);
		applicationInfo.Add("player-name", pendingJoinRequest.Name);
		applicationInfo.Add("application-text", pendingJoinRequest.ApplicationText);
		GuildApplicationPopupView view = UIC.ShowView<GuildApplicationPopupView>(applicationInfo);
		view.SetupCallbacks(OnSubmitGuildApplication, OnAcceptGuildApplication, OnRejectGuildApplication, OnReportAbuseGuildApplication);
	}

	private void OnSubmitGuildApplication(string applicationText)
	{
		SendGuildApplication(applicationText);
	}

	private void OnAcceptGuildApplication()
	{
		AcceptCallback(_selectedPendingJoinRequest);
	}

	private void OnRejectGuildApplication()
	{
		DenyCallback(_selectedPendingJoinRequest);
	}

	/// <summary>
	/// display-state 0 is passed to the report popup along with the applicant's name and text; the
	/// chosen abuse type goes to OnSubmitApplicationAbuse.
	/// </summary>
	private void OnReportAbuseGuildApplication()
	{
		Hashtable reportAbuseInfo = new Hashtable();
		reportAbuseInfo.Add("display-state", 0);
		reportAbuseInfo.Add("player-name", _selectedPendingJoinRequest.Name);
		reportAbuseInfo.Add("application-text", _selectedPendingJoinRequest.ApplicationText);
		ReportAbusePopupView view = UIC.ShowView<ReportAbusePopupView>(reportAbuseInfo);
		view.SetupCallbacks(OnSubmitApplicationAbuse);
	}

	/// <summary>
	/// A visitor goes back to the guild finder and this popup is destroyed. From the applications
	/// list, a member returns to the member view and the list is rebuilt.
	/// </summary>
	private void OnBack(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		if (_displayState == DISPLAY_STATE.NON_MEMBER)
		{
			Destroy();
			UIC.ShowView<GuildFindPopupView>(null);
		}
		else
		{
			ChangeDisplayState(DISPLAY_STATE.GUILD_MEMBER);
			PopulateMemberList();
		}
	}

	/// <summary>
	/// If the player already has an application pending, they must confirm first; the message names
	/// both this guild and the one in _domain.Player.Guild.
	/// </summary>
	private void OnJoinGuild(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		if (_guildHelper.IsPlayerAGuildApplicant())
		{
			_messageManager.ShowConfirmMessage(_localizationManager.Localize("ERROR_MULTIPLE_APPLICATIONS_TITLE"), _localizationManager.LocalizeAndFormat("ERROR_MULTIPLE_APPLICATIONS_MESSAGE", _guildData.Name, _domain.Player.Guild.Name), OnJoinConfirm);
		}
		else
		{
			OnJoinConfirm();
		}
	}

	/// <summary>
	/// Guilds that only accept applications open the application popup in write mode (display-state
	/// 0), whose submit sends the text. Other guilds are joined at once with empty text.
	/// </summary>
	private void OnJoinConfirm()
	{
		if (_guildData.Status == GuildStatus.APPLICATION_ONLY)
		{
			Hashtable applicationInfo = new Hashtable();
			applicationInfo.Add("display-state", 0);
			GuildApplicationPopupView guildApplicationPopupView = UIC.ShowView<GuildApplicationPopupView>(applicationInfo);
			guildApplicationPopupView.SetupCallbacks(OnSubmitGuildApplication, OnAcceptGuildApplication, OnRejectGuildApplication, OnReportAbuseGuildApplication);
		}
		else
		{
			SendGuildApplication(string.Empty);
		}
	}

	private void OnCancelRequest(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		// Confirming here runs OnLeaveConfirm.
		_messageManager.ShowConfirmMessage(_localizationManager.Localize("GUILD_CANCEL_CONFIRMATION_TITLE"), _localizationManager.LocalizeAndFormat("GUILD_CANCEL_CONFIRMATION_MESSAGE", _domain.Player.Guild.Name), OnLeaveConfirm);
	}

	private void OnApplications(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		ChangeDisplayState(DISPLAY_STATE.APPLICATIONS);
		PopulateMemberList();
	}

	/// <summary>
	/// Files a help request whose description holds the applicant's name, id and application text;
	/// the issue type is the enum name of the chosen abuse type.
	/// </summary>
	private void OnSubmitApplicationAbuse(ReportAbusePopupView.AbuseType abuseType)
	{
		Services.SubmitHelp(new ServiceActions(null, null, null, true, true, true)
		{
			Succeeded = SubmitHelpSucceded,
			Failed = SubmitHelpFailed
		}, new Protos.HelpRequest
		{
			Description = "Player Name: " + _selectedPendingJoinRequest.Name + ", Id: " + _selectedPendingJoinRequest.Id + ", Application Text: " + _selectedPendingJoinRequest.ApplicationText,
			Email = string.Empty,
			IssueType = abuseType.ToString(),
			ClientSpecs = _client.GetClientSpecs()
		});
	}

	/// <summary>
	/// Sets _displayState and shows or hides the controls for it. It does not rebuild the list, so
	/// callers follow it with PopulateMemberList when rows must change.
	/// </summary>
	private void ChangeDisplayState(DISPLAY_STATE newDisplayState)
	{
		_displayState = newDisplayState;
		switch (_displayState)
		{
		case DISPLAY_STATE.GUILD_MEMBER:
			ShowApplicationsButton(false);
			ShowTabNavigationButtons(GUILD_TAB.GUILD_HOME);
			ShowLeaveGuildButton();
			ShowGuildSettingsButton();
			// The literal 30 is passed as the second format argument after the member count.
			this.Elements.MemberCountLabel.label.text = _localizationManager.LocalizeAndFormat("GUILD_HOME_MEMBER_COUNT_STRING", _guildData.Members.Count, 30);
			this.Elements.ReportAbuseButton.enabled = true;
			this.Elements.BackButton.enabled = false;
			this.Elements.ApplicationsBackButton.enabled = false;
			this.Elements.JoinGuildButton.enabled = false;
			this.Elements.DisabledJoinGuildButton.enabled = false;
			this.Elements.CancelRequestButton.enabled = false;
			this.Elements.LastLoginTimeTitle.enabled = true;
			break;
		case DISPLAY_STATE.APPLICATIONS:
			ShowApplicationsButton(true);
			ShowTabNavigationButtons(GUILD_TAB.HIDE);
			ShowLeaveGuildButton();
			ShowGuildSettingsButton();
			// The applications header formats the pending-request count, with the literal 10 as
			// the second argument.
			this.Elements.MemberCountLabel.label.text = _localizationManager.LocalizeAndFormat("GUILD_HOME_APPLICATION_COUNT_STRING", _guildData.PendingRequests.Count, 10);
			this.Elements.ReportAbuseButton.enabled = false;
			this.Elements.BackButton.enabled = false;
			this.Elements.ApplicationsBackButton.enabled = true;
			this.Elements.JoinGuildButton.enabled = false;
			this.Elements.DisabledJoinGuildButton.enabled = false;
			this.Elements.CancelRequestButton.enabled = false;
			this.Elements.LastLoginTimeTitle.enabled = false;
			break;
		case DISPLAY_STATE.NON_MEMBER:
			ShowApplicationsButton(true);
			ShowTabNavigationButtons(GUILD_TAB.HIDE);
			ShowLeaveGuildButton();
			ShowGuildSettingsButton();
			this.Elements.MemberCountLabel.label.text = _localizationManager.LocalizeAndFormat("GUILD_HOME_MEMBER_COUNT_STRING", _guildData.Members.Count, 30);
			this.Elements.ReportAbuseButton.enabled = true;
			this.Elements.BackButton.enabled = true;
			this.Elements.ApplicationsBackButton.enabled = false;
			this.Elements.LastLoginTimeTitle.enabled = true;
			// An existing applicant to this guild sees only Cancel Request; neither join button is
			// shown.
			if (_guildHelper.IsPlayerAnApplicantToThisGuild(_guildData))
			{
				this.Elements.CancelRequestButton.enabled = true;
				this.Elements.JoinGuildButton.enabled = false;
				this.Elements.DisabledJoinGuildButton.enabled = false;
			}
			else
			{
				this.Elements.CancelRequestButton.enabled = false;
				// Joining needs a guild that is not CLOSED and a player level at least the
				// minimum: at level 9 with a minimum of 10, the disabled join button is shown
				// instead.
				bool canJoin = _guildData.Status != GuildStatus.CLOSED && _domain.Player.Level >= _guildData.MinimumPlayerLevel;
				this.Elements.JoinGuildButton.enabled = canJoin;
				this.Elements.DisabledJoinGuildButton.enabled = !canJoin;
			}
			break;
		}
	}

	/// <summary>
	/// Sends a join request for the displayed guild with input blocked; the outcome is decided in
	/// JoinSuccess from the domain's response code.
	/// </summary>
	private void SendGuildApplication(string applicationText)
	{
		AsyncBlockInput(null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f, "CLICKCATCHER_WAIT")(null);
		_joinGuildService.Call(new ServiceActions(null, null, null, true, true, true)
		{
			Succeeded = JoinSuccess,
			Completed = delegate
			{
				UnblockInput();
			}
		}, new Protos.JoinGuildRequest
		{
			GuildId = _guildData.Id,
			ApplicationText = applicationText
		});
	}

	/// <summary>
	/// Dispatches on the guild response code left by the join call; the "full" and "not found"
	/// codes only show a message.
	/// </summary>
	private void JoinSuccess()
	{
		switch (_domain.LastGuildResponseCode)
		{
		case GuildResponseCode.GUILD_APPLICATIONS_FULL:
			_messageManager.ShowMessage(_localizationManager.Localize("ERROR_MAX_APPLICATIONS_REACHED_TITLE"), _localizationManager.Localize("ERROR_MAX_APPLICATIONS_REACHED_MESSAGE"), null, string.Empty);
			break;
		case GuildResponseCode.GUILD_FULL:
			_messageManager.ShowMessage(_localizationManager.Localize("ERROR_GUILD_FULL_TITLE"), _localizationManager.Localize("ERROR_GUILD_FULL_MESSAGE"), null, string.Empty);
			break;
		case GuildResponseCode.SUCCESS:
			// After a successful join the player's own guild replaces the one being viewed.
			_guildData = _domain.Player.Guild;
			// Open guilds make the player a member immediately, so the view switches to the member
			// layout and the list is rebuilt.
			if (_guildData.Status != GuildStatus.APPLICATION_ONLY)
			{
				_guildHelper.PersistGuildEventState();
				_messageManager.ShowFanfareMessage(null, _localizationManager.LocalizeAndFormat("GUILD_PENDING_EVENT_APPLICATION_ACCEPTED", _domain.Player.Guild.Name), _localizationManager.Localize("GUILD_PENDING_EVENT_CONGRATULATIONS"));
				ChangeDisplayState(DISPLAY_STATE.GUILD_MEMBER);
				PopulateMemberList();
				break;
			}
			_messageManager.ShowMessage(_localizationManager.Localize("GUILD_APPLICATION_SUCCESS_TITLE"), _localizationManager.Localize("GUILD_APPLICATION_SUCCESS_MESSAGE"), null, string.Empty);
			_guildHelper.PersistGuildEventState();
			// Re-applying the current state re-evaluates the join and cancel buttons against the
			// new application.
			ChangeDisplayState(_displayState);
			break;
		case GuildResponseCode.GUILD_NOT_FOUND:
			_messageManager.ShowMessage(_localizationManager.Localize("ERROR_GUILD_NOT_FOUND_TITLE"), _localizationManager.Localize("ERROR_GUILD_NOT_FOUND_MESSAGE"), null, string.Empty);
			break;
		default:
			LogExtensions.LogError(this, "JoinSuccessService returned error: " + _domain.LastGuildResponseCode);
			_messageManager.ShowGuildErrorMessage(_lifecycleController.SoftReboot);
			break;
		}
	}

	private void OnClose(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		Destroy();
	}

	/// <summary>
	/// Both the enabled and disabled join buttons get the same text, so the label stays the same
	/// whichever one is shown.
	/// </summary>
	private void SetJoinButtonLabel(string localizedText)
	{
		this.Elements.JoinGuildButton.label.text = localizedText;
		this.Elements.DisabledJoinGuildButton.label.text = localizedText;
	}

	/// <summary>
	/// The back key closes the popup, and returning true reports it as handled.
	/// </summary>
	public override bool OnBackPressed()
	{
		OnClose(null);
		return true;
	}

	/// <summary>
	/// The numeric values are fixed explicitly; _displayState starts at GUILD_MEMBER (0) until
	/// ChangeDisplayState sets it.
	/// </summary>
	private enum DISPLAY_STATE
	{
		GUILD_MEMBER = 0,
		NON_MEMBER = 1,
		APPLICATIONS = 2
	}
}
