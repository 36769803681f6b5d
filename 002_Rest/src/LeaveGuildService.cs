/*
 * Sends a leave-guild request through GuildRpc and clears the player's guild state from the reply.
 * Call always sends a new, empty request. The request follows the same flow as the other services:
 * Start skips calls while a request is in flight, Succeeded updates the domain and then calls the
 * caller's callbacks, Failed retries through the service error handler, and Completed unhooks the
 * task.
 */
using System;
using UnityEngine;

public class LeaveGuildService : Service
{
	private ServiceActions actions;
	private Protos.LeaveGuildRequest originalRequest;
	private GuildRpc.LeaveGuildResponseTask requestTask;
	private int retryCount;

	private Action<Protos.LeaveGuildRequest, Protos.LeaveGuildResponse, byte[]> updateDomainHook = (a, b, e) => {};

	public LeaveGuildService() //Constructors explicitly defined so we can
	{                                   //set up hooks that only run in the client.
		updateDomainHook = UpdateDomain; //When the hooks are not set they default to
	}                                    //empty lambdas.

	private void UpdateDomain (Protos.LeaveGuildRequest request, Protos.LeaveGuildResponse response, byte[] resultBytes)
	{
		// The response code is stored for every reply, so a refused leave can still be inspected.
		_domain.LastGuildResponseCode = GuildHelper.GuildResponseProtoToEnum(response.ResponseCode);

		// clear our guild in the player object.
		if (response.ResponseCode == Protos.GuildResponseCode.OK)
		{
			// Only an OK reply removes the guild from the player.
			_domain.Player.Guild = null;
		}

		// Guild chat is cleared on every successful reply, whatever the response code, so a
		// refused leave also empties the chat.
		_domain.GuildChatDO.Clear();
	}

	~LeaveGuildService()
	{
		updateDomainHook = (a, b, e) => {};
	}

	/// <summary>
	/// The request carries no fields; RetrySucceeded resends this same empty request.
	/// </summary>
	public void Call(ServiceActions serviceActions)
	{
		Start(serviceActions, new Protos.LeaveGuildRequest());
	}

	private Func<bool> useServerHook = () => {return true;};

	private void Start(ServiceActions serviceActions, Protos.LeaveGuildRequest request)
	{
		retryCount = 0;
		// While a request is in flight, further calls are dropped and their callbacks never run.
		if (requestTask != null)
		{
			return;
		}
		
		actions = serviceActions;

		if (useServerHook())
		{
			originalRequest = request;
			requestTask = GuildRpc.LeaveGuild(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else
		{
			ImmediatelySucceeded();
		}
	}

	private void Succeeded(GuildRpc.LeaveGuildResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	private void Failed(GuildRpc.LeaveGuildResponseTask response)
	{
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
	}

	private void RetrySucceeded()
	{
		retryCount = 0;
		Start(actions, originalRequest);
	}

	private void RetryFailed(string message)
	{
		actions.Failed(message);
	}
	
	private void Completed(GuildRpc.LeaveGuildResponseTask response)
	{
		
		// The completion callback runs after requestTask is cleared, so it may call again.
		Action completed = actions.Completed;
		requestTask.Succeeded -= Succeeded;
		requestTask.Failed -= Failed;
		requestTask.Completed -= Completed;
		requestTask = null;
		completed();
	}

	private void ImmediatelySucceeded()
	{
		actions.Succeeded();
		ImmediatelyCompleted();
	}

	private void ImmediatelyCompleted()
	{
		Action completed = actions.Completed;
		requestTask = null;
		actions = null;
		completed();
	}

	public delegate bool ReturnsBoolDelegate();
}
