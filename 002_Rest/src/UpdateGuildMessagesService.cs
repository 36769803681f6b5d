/*
 * Polls the server for new guild chat and event messages and merges them into the local guild chat
 * state. Start sends the request unless one is already pending. Succeeded feeds the response
 * through UpdateDomain before calling the caller's Succeeded. Failed passes control to the shared
 * error handler, whose retry reruns the stored request. Completed detaches the handlers so another
 * poll can start. UpdateDomain appends messages, advances the last-message timestamp and counts
 * unread messages, raising NewMessages only when that count is positive.
 */
using System;
using Protos;

public class UpdateGuildMessagesService : Service
{
	private ServiceActions actions;

	private GuildMessagesRequest originalRequest;

	private GuildRpc.GuildMessagesResponseTask requestTask;

	private int retryCount;

	// Members
	public delegate bool ReturnsBoolDelegate ();

	// Fields
	private Action<GuildMessagesRequest, GuildMessagesResponse, byte[]> updateDomainHook = delegate
	{
	};

	private ReturnsBoolDelegate useServerHook = () => {
		return true;
	};

#region Service
	public UpdateGuildMessagesService ()
	{
		this.updateDomainHook = this.UpdateDomain;
	}

	[Inject]
	private GuildHelper _guildHelper;

	private void UpdateDomain (GuildMessagesRequest request, GuildMessagesResponse response, byte[] resultBytes)
	{
		// The response code is stored even when it is not SUCCESS; in that case nothing else
		// changes.
		this._domain.LastGuildResponseCode = GuildHelper.GuildResponseProtoToEnum( response.ResponseCode );
		// newUnread counts messages in both lists that are newer than the last-read timestamp.
		// Example: with LastReadMessageTimestamp 100, chats at 90 and 120 and an event at 130,
		// newUnread is 2 and highestMessageTime is 130.
		int newUnread = 0;

		if ( response.ResponseCode == Protos.GuildResponseCode.SUCCESS )
		{
			// Add the new chat messages
			long highestMessageTime = 0;
			foreach ( GuildPlayerChat playerChat in response.ChatMessages )
			{
				// Every chat message in the response is appended to PlayerMessages, whether or not
				// its time is after the last-read timestamp.
				this._domain.GuildChatDO.PlayerMessages.Add( this._guildHelper.GuildPlayerChatToDO( playerChat ) );

				// Update max time
				if( playerChat.Time > highestMessageTime )
				{
					highestMessageTime = playerChat.Time;
				}

				// Sum up unread messages
				if( playerChat.Time > this._domain.GuildChatDO.LastReadMessageTimestamp )
				{
					++newUnread;
				}
			}

			// Add the new event messages
			foreach ( GuildEventMessage guildEvent in response.EventMessages )
			{
				this._domain.GuildChatDO.GuildEvents.Add( this._guildHelper.GuildEventMessageToDO( guildEvent ) );

				// Update max time
				if( guildEvent.Time > highestMessageTime )
				{
					highestMessageTime = guildEvent.Time;
				}

				// Sum up unread messages
				if( guildEvent.Time > this._domain.GuildChatDO.LastReadMessageTimestamp )
				{
					++newUnread;
				}
			}

			// Store the time in the last event, for the next call
			if( highestMessageTime > this._domain.GuildChatDO.LastMessageTimestamp )
			{
				// The stored timestamp only moves forward. With no messages, highestMessageTime
				// stays 0 and the stored value is kept.
				this._domain.GuildChatDO.LastMessageTimestamp = highestMessageTime;
			}

			// Add the unread messages to the counter
			this._domain.GuildChatDO.UnreadMessages += newUnread;
			// UnreadMessages keeps a running total, while MessagesReceivedLastPoll holds only this
			// poll's unread count. In the example above, UnreadMessages grows by 2 and
			// MessagesReceivedLastPoll becomes 2.
			this._domain.GuildChatDO.MessagesReceivedLastPoll = newUnread;

			// If there is anything new, trigger an event
			if( newUnread > 0 )
			{
				this._domain.GuildChatDO.NewMessages();
			}
		}
	}

	~UpdateGuildMessagesService ()
	{
		this.updateDomainHook = delegate
		{
		};
	}

	public void Call (ServiceActions serviceActions, GuildMessagesRequest request)
	{
		Start (serviceActions, request);
	}

	private void Start (ServiceActions serviceActions, GuildMessagesRequest request)
	{
		this.retryCount = 0;

		if (this.requestTask != null)
		{
			return;
		}


		this.actions = serviceActions;

		if (this.useServerHook())
		{
			this.originalRequest = request;
			this.requestTask = GuildRpc.UpdateGuildMessages (request, serviceActions);
			this.requestTask.Succeeded += Succeeded;
			this.requestTask.Failed += Failed;
			this.requestTask.Completed += Completed;
		}
		else
		{
			ImmediatelySucceeded ();
		}
	}

	private void Succeeded (GuildRpc.GuildMessagesResponseTask response)
	{
		this.updateDomainHook (this.originalRequest, response.Result, response.ResultBytes);
		this.actions.Succeeded.Invoke ();
	}

	private void Failed (GuildRpc.GuildMessagesResponseTask response)
	{
		(this._serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError (ref this.retryCount, response, new Action (RetrySucceeded), new Action<string> (RetryFailed));
	}

	private void RetrySucceeded ()
	{
		this.retryCount = 0;
		Start (this.actions, this.originalRequest);
	}

	private void RetryFailed (string message)
	{
		this.actions.Failed.Invoke (message);
	}

	private void Completed (GuildRpc.GuildMessagesResponseTask response)
	{
		var actions = this.actions;

		// Unsubscribing before clearing requestTask stops the task from calling back into this
		// instance. Start accepts a new request only once requestTask is null.
		this.requestTask.Succeeded -= Succeeded;
		this.requestTask.Failed -= Failed;
		this.requestTask.Completed -= Completed;
		this.requestTask = null;

		actions.Completed.Invoke ();
	}

	private void ImmediatelySucceeded ()
	{
		this.actions.Succeeded.Invoke ();
		ImmediatelyCompleted ();
	}

	private void ImmediatelyCompleted ()
	{
		var actions = this.actions;
		this.requestTask = null;
		this.actions = null;
		actions.Completed.Invoke ();
	}
	#endregion
}
