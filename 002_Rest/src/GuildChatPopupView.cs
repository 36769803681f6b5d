/*
 * Shows the guild chat popup. It merges guild events and player messages from the domain's chat
 * object into one list ordered by time, and draws each entry from one of two pooled row prefabs,
 * one-line or two-line, picked by measured text width. Loading waits for both pools before
 * reporting ready through the saved callback. While shown, the view rebuilds the list on every
 * chat change and clears unread state; hiding unsubscribes, tells the poll controller it is off
 * screen and hands the rows back to the pools. Sending posts the text through the guild messages
 * service, with input blocked until the call completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using iGUI;
using Protos;
using SmartAssembly.Attributes;
using UnityEngine;

[DoNotObfuscateClass]
public class GuildChatPopupView : GuildCommonFooter
{
	private const string GUILD_CHAT_POPUP = "GuildChatV";
	private const string GUILD_CHAT_TITLE = "GUILD_CHAT_TITLE";
	private const string GUILD_CHAT_SEND_BUTTON_STRING = "GUILD_CHAT_SEND_BUTTON";
	private const string GUILD_EVENT_MODE_BUTTON_STRING = "GUILD_EVENT_MODE_BUTTON";
	private const string GUILD_CHAT_MODE_BUTTON_STRING = "GUILD_CHAT_MODE_BUTTON";
	private const string GUILD_CHAT_TEXTFIELD_HELPER_STRING = "GUILD_CHAT_TEXTFIELD_HELPER";
	private const string GUILD_CHAT_ONE_LINE_SMART = "ChatOneLineSmart";
	private const string GUILD_CHAT_TWO_LINES_SMART = "ChatTwoLinesSmart";

	[Inject] private UpdateGuildMessagesService _updateGuildMessagesService;
	/// <summary>
	/// Told whether the chat is on screen, and told of a manual poll after a message is sent
	/// successfully.
	/// </summary>
	[Inject] private GuildChatPollController _guildChatPollController;

	/// <summary>
	/// Rows taken from each pool by the last PopulateChatList. CleanChatLineListItems returns each
	/// row to the pool whose list holds it, so a row must only go into its own pool's list.
	/// </summary>
	private List<GameObject> _guildChatOneLineElementsToClean = new List<GameObject>();
	private List<GameObject> _guildChatTwoLineElementsToClean = new List<GameObject>();
	/// <summary>
	/// Set from the asynchronous pool callback and null until it runs, yet PopulateChatList and
	/// Clean use it directly.
	/// </summary>
	private SmartObjectPool _guildChatOneLineSmartObjectPool;
	private SmartObjectPool _guildChatTwoLineSmartObjectPool;
	/// <summary>
	/// The callback given to UIC_LoadUIResources, held until both pools are ready.
	/// </summary>
	private UIC_Callback savedCallback;
	private readonly Waiter _smartObjectPoolsWaiter = new Waiter();

	enum DISPLAY_STATE
	{
		CHAT = 0,
		EVENT_LOG = 1,
	}

	/// <summary>
	/// One display-ready row, built from either an event or a player message so that both kinds
	/// sort together.
	/// </summary>
	class ChatElementData
	{
		public string TitleString;
		public Color TitleColor;
		public string MessageString;
		public Color MessageColor;
		public string TimeString;
		/// <summary>
		/// The raw Time value, used as the sort key. BuildChatElementData divides it by 1000 before
		/// comparing it with the server-adjusted current time.
		/// </summary>
		public long OriginalTimeStamp;
		public bool TwoLine;
	}

	TouchScreenKeyboard _keyboard;
	/// <summary>
	/// Replaced as a whole by BuildSortedChatElementsList, never changed in place.
	/// </summary>
	List<ChatElementData> _sortedChatElements = new List<ChatElementData>();
	List<GuildChatEventDO> _sortedGuildChatEventDO;
	List<GuildChatPlayerMessageDO> _sortedGuildChatPlayerMessageDO;
	/// <summary>
	/// Holds CHAT, the value 0, until ChangeDisplayState first runs.
	/// </summary>
	DISPLAY_STATE _displayState;

	private GuildChatPopupElements Elements
	{
		get { return (GuildChatPopupElements)_elements; }
	}

	override public bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab(GUILD_CHAT_POPUP);

		return base.UIC_Initialize(callback);
	}

	override public bool UIC_Destroy(UIC_Callback callback)
	{
		return base.UIC_Destroy(callback);
	}

	override public void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();

		if (Elements == null)
		{
			this.LogError("Elements is null");
		}
		else if (Elements.CloseButton == null)
		{
			this.LogError("Close Button is null");
		}
		else
		{
			Elements.CloseButton.clickUpCallback = OnClose;
		}

		SetupElements(Elements.TabNavigationContainer, Elements.ApplicationsButtonContainer,
			Elements.ApplicationsDisabledButton, Elements.ApplicationsBadgeLabel,
			Elements.LeaveGuildButton, Elements.LeaveGuildDisabledButton,
			this.Elements.MyGuildButtonLabel, this.Elements.MyGuildSelectedImage,
			this.Elements.ChatButtonLabel, this.Elements.ChatSelectedImage,
			this.Elements.GuildWarButtonLabel, this.Elements.GuildWarSelectedImage,
			this.Elements.MyGuildButton, this.Elements.ChatButton, this.Elements.GuildWarButton,
			this.Elements.GuildSettingsButton,
			this.Elements.DisabledGuildSettingsButton, GUILD_TAB.GUILD_CHAT);

		_guildData = _domain.Player.Guild;

		ShowApplicationsButton(false);
		ShowLeaveGuildButton();
		Elements.ApplicationsButton.clickUpCallback = OnApplications;
		Elements.LeaveGuildButton.clickUpCallback = OnLeaveGuild;
		Elements.ReportAbuseButton.clickUpCallback = OnReportAbuse;

		Elements.TitleLabel.label.text = _localizationManager.Localize(GUILD_CHAT_TITLE);
		Elements.SendButton.label.text = _localizationManager.Localize(GUILD_CHAT_SEND_BUTTON_STRING);
		Elements.EventModeButton.label.text = _localizationManager.Localize(GUILD_EVENT_MODE_BUTTON_STRING);
		Elements.ChatModeButton.label.text = _localizationManager.Localize(GUILD_CHAT_MODE_BUTTON_STRING);

		Elements.SendButton.clickUpCallback = this.HandleChatEnter;
		Elements.EventModeButton.clickUpCallback = this.OnEventMode;
		Elements.ChatModeButton.clickUpCallback = this.OnChatMode;
		// The helper text acts as a placeholder. HandleChatFocus and HandleChatEnter spot it by
		// comparing the field with the same localized string.
		Elements.ChatTextfield.value = _localizationManager.Localize(GUILD_CHAT_TEXTFIELD_HELPER_STRING);
		Elements.ChatTextfield.focusCallback = this.HandleChatFocus;
		Elements.ChatTextfield.blurCallback = this.HandleChatBlurred;

		// The state is set before populating, so the first list is the merged chat view.
		ChangeDisplayState(DISPLAY_STATE.CHAT);
		this.PopulateChatList();

		// reset unread count/last read cutoff
		_domain.GuildChatDO.UnreadMessages = 0;
		// Marks everything up to the latest known message as read.
		_domain.GuildChatDO.LastReadMessageTimestamp = _domain.GuildChatDO.LastMessageTimestamp;

		// add listener for received chat messages
		_domain.GuildChatDO.OnChange += this.OnChatDOChanged;


		IPlatformSupportPlugin platformSupportPlugin = Injector.Instance.Get<IPlatformSupportPlugin>();
		platformSupportPlugin.PrepareVerticalScrollbarCommonStyle(this);
	}

	/// <summary>
	/// Repeats the read-state reset from UIC_OnReadyToShow, so messages that arrive while the popup
	/// is open never count as unread.
	/// </summary>
	void OnChatDOChanged()
	{
		PopulateChatList();
		_domain.GuildChatDO.UnreadMessages = 0;
		_domain.GuildChatDO.LastReadMessageTimestamp = _domain.GuildChatDO.LastMessageTimestamp;
	}

	override public bool UIC_LoadUIResources(UIC_Callback callback = null)
	{
		// If the base load fails, the pools are never created and the saved callback never fires.
		if (!base.UIC_LoadUIResources())
		{
			return false;
		}

		savedCallback = callback;
		// The waits are registered before pool creation starts, so a pool callback that arrives at
		// once still finds its wait in place.
		_smartObjectPoolsWaiter.Wait(SmartObjectPool1Ready)
			.Wait(SmartObjectPool2Ready)
			.OnFinished(SmartObjectPoolsLoaded);

		CreateSmartObjectPoolOneLine(SmartObjectPool1Ready);
		CreateSmartObjectPoolTwoLine(SmartObjectPool2Ready);

		return true;
	}

	void SmartObjectPoolsLoaded()
	{
		if (savedCallback != null)
		{
			// Reports success once both pools are set; this path never reports failure.
			savedCallback (this, true);
		}
	}

	public void CreateSmartObjectPoolOneLine(System.Action smartObjectPoolReadyCallback)
	{
		SmartObjectPool.GetOrCreateSmartObjectPool(
			GUILD_CHAT_ONE_LINE_SMART,
			(pool) =>
		{
			_guildChatOneLineSmartObjectPool = pool;
			smartObjectPoolReadyCallback();
		}
		);
	}

	public void CreateSmartObjectPoolTwoLine(System.Action smartObjectPoolReadyCallback)
	{
		SmartObjectPool.GetOrCreateSmartObjectPool(
			GUILD_CHAT_TWO_LINES_SMART,
			(pool) =>
		{
			_guildChatTwoLineSmartObjectPool = pool;
			smartObjectPoolReadyCallback();
		}
		);
	}

	void SmartObjectPool1Ready()
	{
		_smartObjectPoolsWaiter.Called(SmartObjectPool1Ready);
	}

	void SmartObjectPool2Ready()
	{
		_smartObjectPoolsWaiter.Called(SmartObjectPool2Ready);
	}

	/// <summary>
	/// An empty callback handed to every row's Initialize.
	/// </summary>
	void SmartElementCallback()
	{

	}

	override public bool UIC_Show(UIC_Callback callback = null)
	{
		_guildChatPollController.ChangeOnScreen(true);
		return base.UIC_Show(callback);
	}

	override public void UIC_OnScrimClicked()
	{
		OnClose(null);
	}

	override public void UIC_OnRevealed()
	{
		base.UIC_OnRevealed();
	}

	override public void UIC_OnOccluded(IView occludedBy)
	{
		base.UIC_OnOccluded(occludedBy);
	}

	/// <summary>
	/// Unsubscribing before Clean means a chat change can no longer refill the list that Clean
	/// empties.
	/// </summary>
	override public bool UIC_Hide(UIC_Callback callback)
	{
		_guildChatPollController.ChangeOnScreen(false);
		_domain.GuildChatDO.OnChange-=this.OnChatDOChanged;
		Clean();
		return base.UIC_Hide(callback);
	}

	void PopulateChatList()
	{
		// The previous rows go back to their pools first, so the rebuild can reuse them.
		this.CleanChatLineListItems();

		// The event log passes null for the messages, so it shows events only; chat mode shows
		// both kinds.
		if(_displayState == DISPLAY_STATE.EVENT_LOG)
		{
			BuildSortedChatElementsList(_domain.GuildChatDO.GuildEvents, null);
		}
		else
		{
			BuildSortedChatElementsList(_domain.GuildChatDO.GuildEvents, _domain.GuildChatDO.PlayerMessages);
		}

		// Flips after each row, so the rows get false, true, false and so on, passed to Initialize
		// for alternating rows.
		bool color = false;
		foreach (var data in _sortedChatElements)
		{
			SmartObjectPool pool;
			List<GameObject> elementsToClean;
			if(data.TwoLine)
			{
				pool = _guildChatTwoLineSmartObjectPool;
				elementsToClean = _guildChatTwoLineElementsToClean;
			}
			else
			{
				pool = _guildChatOneLineSmartObjectPool;
				elementsToClean = _guildChatOneLineElementsToClean;
			}

			// The row is recorded in the clean list that matches its pool, so cleanup returns it
			// to that same pool.
			GameObject element = pool.GetElement();
			GuildChatLineSmartElements chatLine = SmartObjectUtil.PushListItemWithAllocatedElement<GuildChatLineSmartElements>(Elements.ChatLinesList, element);
			chatLine.Initialize(data.TitleString, data.TitleColor, data.MessageString, data.MessageColor, data.TimeString, color, SmartElementCallback);
			elementsToClean.Add(element);
			color = !color;
		}
		Elements.ChatLinesList.refreshRect();
		// Scrolls to the maximum y. The list is sorted in ascending order, so this shows the
		// newest entry.
		Elements.ChatLinesList.setScrollPosition(new Vector2(0, Elements.ChatLinesList.GetMaxScrollPosition().y));
	}

	void BuildSortedChatElementsList(List<GuildChatEventDO> events, List<GuildChatPlayerMessageDO> playerMessages)
	{
		int totalAmount = 0;
		if (events != null)
		{
			totalAmount += events.Count;
		}
		if (playerMessages != null)
		{
			totalAmount += playerMessages.Count;
		}

		// Capacity is set to the combined count, and a null list adds zero to it.
		List<ChatElementData> data = new List<ChatElementData>(totalAmount);
		if (events != null)
		{
			foreach (var e in events)
			{
				data.Add(BuildChatElementData(e));
			}
		}

		if (playerMessages != null)
		{
			foreach (var m in playerMessages)
			{
				data.Add(BuildChatElementData(m));
			}
		}

		// Ascending by raw timestamp, oldest first. List.Sort is not stable, so entries with equal
		// timestamps may appear in either order.
		data.Sort(delegate(ChatElementData a, ChatElementData b)
		{
			return a.OriginalTimeStamp.CompareTo(b.OriginalTimeStamp);
		});

		_sortedChatElements = data;
	}

	ChatElementData BuildChatElementData(GuildChatEventDO chatEvent)
	{
		ChatElementData eventData = new ChatElementData();
		eventData.TitleString = chatEvent.Title;
		eventData.TitleColor = _guildHelper.Orange;
		eventData.MessageString = chatEvent.Text;
		eventData.MessageColor = chatEvent.TextColor;
		eventData.OriginalTimeStamp = chatEvent.Time;
		// Example: a Time of 125500 becomes 125 after integer division. With a current time of 200
		// the result is 75 seconds. Abs keeps entries stamped in the future positive.
		long seconds = System.Math.Abs(_domain.DeviceInfo.ServerAdjustedCurrentTime - (chatEvent.Time / 1000L));
		eventData.TimeString = TimeUtil.RelativeTimeStringPastTenseMediumFormat(seconds);

		// Measures the text as a single line with the hidden dummy label's style. Text 410 wide
		// against a label 300 wide gets a two-line row.
		if (Elements.DummyMessageLabel.style.CalcSize(new GUIContent(chatEvent.Text)).x > Elements.DummyMessageLabel.rect.width)
		{
			eventData.TwoLine = true;
		}
		else
		{
			eventData.TwoLine = false;
		}

		return eventData;
	}

	/// <summary>
	/// Matches the event overload, except the title and text color come from the message's derived
	/// values.
	/// </summary>
	ChatElementData BuildChatElementData(GuildChatPlayerMessageDO playerMessage)
	{
		ChatElementData playerMessageData = new ChatElementData();
		playerMessageData.TitleString = playerMessage.DerivedTitle;
		playerMessageData.TitleColor = _guildHelper.Orange;
		playerMessageData.MessageString = playerMessage.Text;
		playerMessageData.MessageColor = playerMessage.DerivedTextColor;
		playerMessageData.OriginalTimeStamp = playerMessage.Time;
		long seconds = System.Math.Abs(_domain.DeviceInfo.ServerAdjustedCurrentTime - (playerMessage.Time / 1000L));
		playerMessageData.TimeString = TimeUtil.RelativeTimeStringPastTenseMediumFormat(seconds);

		if (Elements.DummyMessageLabel.style.CalcSize(new GUIContent(playerMessage.Text)).x > Elements.DummyMessageLabel.rect.width)
		{
			playerMessageData.TwoLine = true;
		}
		else
		{
			playerMessageData.TwoLine = false;
		}

		return playerMessageData;
	}

	/// <summary>
	/// Both pools must already be loaded, because they are reset directly after the rows are
	/// returned.
	/// </summary>
	public void Clean()
	{
		CleanChatLineListItems();
		_guildChatOneLineSmartObjectPool.Reset();
		_guildChatTwoLineSmartObjectPool.Reset();
		Elements.ChatLinesList.removeAll();
	}

	/// <summary>
	/// Each row is detached from its parent, shut down and handed back to its pool. The lists are
	/// then cleared so that no row is returned twice.
	/// </summary>
	public void CleanChatLineListItems()
	{
		foreach (var element in _guildChatOneLineElementsToClean)
		{
			var smartElement = element.GetComponent<GuildChatLineSmartElements>();
			smartElement.gameObject.transform.parent = null;
			smartElement.Shutdown();
			_guildChatOneLineSmartObjectPool.CleanElement(element);
		}
		_guildChatOneLineElementsToClean.Clear();

		foreach (var element in _guildChatTwoLineElementsToClean)
		{
			var smartElement = element.GetComponent<GuildChatLineSmartElements>();
			smartElement.gameObject.transform.parent = null;
			smartElement.Shutdown();
			_guildChatTwoLineSmartObjectPool.CleanElement(element);
		}
		_guildChatTwoLineElementsToClean.Clear();
	}

	/// <summary>
	/// The button for the current mode is disabled, and the send button and text field work only in
	/// chat mode.
	/// </summary>
	void ChangeDisplayState(DISPLAY_STATE newDisplayState)
	{
		_displayState = newDisplayState;
		switch (_displayState)
		{
			case DISPLAY_STATE.CHAT:
			{
				Elements.EventModeButton.enabled = true;
				Elements.ChatModeButton.enabled = false;
				Elements.SendButton.enabled = true;
				Elements.ChatTextfield.enabled = true;
				break;
			}
			case DISPLAY_STATE.EVENT_LOG:
			{
				Elements.EventModeButton.enabled = false;
				Elements.ChatModeButton.enabled = true;
				Elements.SendButton.enabled = false;
				Elements.ChatTextfield.enabled = false;
				break;
			}
		}
	}

	/// <summary>
	/// The state must change before PopulateChatList, which reads it to decide what to show.
	/// </summary>
	void OnEventMode(iGUIElement caller)
	{
		ChangeDisplayState(DISPLAY_STATE.EVENT_LOG);
		PopulateChatList();
	}

	void OnChatMode(iGUIElement caller)
	{
		ChangeDisplayState(DISPLAY_STATE.CHAT);
		PopulateChatList();
	}

	void OnClose(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();

		Destroy();
	}

	void HandleChatFocus(iGUIElement caller)
	{
		// Clears the field only when it still holds the placeholder, so text the player has typed
		// stays.
		if (Elements.ChatTextfield.value == _localizationManager.Localize(GUILD_CHAT_TEXTFIELD_HELPER_STRING))
		{
			Elements.ChatTextfield.value = string.Empty;
			Elements.ChatTextfield.style.fontStyle = FontStyle.Normal;
		}

		// Opens the on-screen keyboard with the field's current text and keeps a reference for
		// CloseKeyboard.
		_keyboard = TouchScreenKeyboard.Open(((iGUITextfield)caller).value, TouchScreenKeyboardType.ASCIICapable, false, false, false, false);
	}

	void HandleChatBlurred(iGUIElement caller)
	{
		CloseKeyboard();

		// Trailing whitespace is trimmed whenever the field loses focus.
		Elements.ChatTextfield.value = Elements.ChatTextfield.value.TrimEnd();
	}

	void HandleChatEnter(iGUIElement caller)
	{
		// Nothing is sent when the field is empty or still shows the placeholder.
		if (string.IsNullOrEmpty(Elements.ChatTextfield.value) || Elements.ChatTextfield.value == _localizationManager.Localize(GUILD_CHAT_TEXTFIELD_HELPER_STRING))
		{
			return;
		}

		// AsyncBlockInput returns a delegate that is invoked at once. Input is unblocked in
		// Completed, apart from the Succeeded handling.
		AsyncBlockInput()(null);
		_updateGuildMessagesService.Call(new ServiceActions(null, null, null,true, true, true) { 
			Succeeded = this.SendGuildChatSuccess,
			Completed = () => UnblockInput()}, new GuildMessagesRequest
			{ 
				NewChatText = Elements.ChatTextfield.value, 
				LastKnownMessageTime = _domain.GuildChatDO.LastMessageTimestamp
			});
	}

	void SendGuildChatSuccess()
	{
		// Success here means the call finished; the outcome is read from the response code stored
		// on the domain.
		switch (_domain.LastGuildResponseCode)
		{
			case GuildResponseCode.SUCCESS:
				_guildChatPollController.ManuallyPolled();
				break;
			case GuildResponseCode.NOT_IN_GUILD:
			case GuildResponseCode.GUILD_NOT_FOUND:
				// The guild cache is invalidated, and the popup is destroyed once the error
				// message is dismissed.
				_domain.Player.GuildCacheTimestamp.InvalidateCache();
				_messageManager.ShowGeneralErrorMessage(Destroy);
				break;
			case GuildResponseCode.CHAT_MESSAGE_TOO_LONG:
				this.LogError("Server returned CHAT_MESSAGE_TOO_LONG when client believed message length to be acceptable");
				_messageManager.ShowGeneralErrorMessage();
				break;
			default:
				this.LogError("UpdateGuildMessagesService returned error: " + _domain.LastGuildResponseCode);
				_messageManager.ShowGeneralErrorMessage();
				break;
		}

		// Runs after every branch, so the field is emptied whatever the response code.
		Elements.ChatTextfield.value = string.Empty;
	}

	/// <summary>
	/// Does nothing when no keyboard is open, so calling it more than once has no effect.
	/// </summary>
	void CloseKeyboard()
	{
		if (_keyboard != null)
		{
			_keyboard.active = false;
			_keyboard = null;
		}
	}

	private void OnApplications(iGUIElement caller)
	{
		Hashtable extras = new Hashtable();
		// The key is added with a null value, so only its presence reaches the home view.
		extras.Add("go-to-applications", null);

		// The home popup is shown before this popup closes.
		UIC.ShowView<GuildHomePopupView>(extras);
		OnClose(null);
	}

	/// <summary>
	/// Back closes the popup like the close button, and returning true marks the press as handled.
	/// </summary>
	override public bool OnBackPressed()
	{
		OnClose(null);

		return true;
	}
}
