/*
 * Sends a join-guild request through GuildRpc and applies the reply to the domain. It follows the
 * same flow as the other services: Start sends the request unless one is in flight, Succeeded
 * updates the domain before calling the caller's callbacks, Failed retries through the service
 * error handler, and Completed unhooks the task so a later Call can send again.
 */
using System;
using UnityEngine;

public class JoinGuildService : Service
{
	private ServiceActions actions;
	private Protos.JoinGuildRequest originalRequest;
	private GuildRpc.JoinGuildResponseTask requestTask;
	private int retryCount;

	private Action<Protos.JoinGuildRequest, Protos.JoinGuildResponse, byte[]> updateDomainHook = (a, b, e) => {};

	public JoinGuildService() //Constructors explicitly defined so we can
	{                                   //set up hooks that only run in the client.
		updateDomainHook = UpdateDomain; //When the hooks are not set they default to
	}                                    //empty lambdas.

	private void UpdateDomain (Protos.JoinGuildRequest request, Protos.JoinGuildResponse response, byte[] resultBytes)
	{
		// The response code is stored for every reply, including refusals, so callers can read why
		// a join did not succeed.
		_domain.LastGuildResponseCode = GuildHelper.GuildResponseProtoToEnum(response.ResponseCode);

		if (response.ResponseCode == Protos.GuildResponseCode.OK)
		{
			// The player's guild is replaced only when the reply is OK and includes guild data;
			// otherwise it is left as it was.
			if (response.GuildData != null)
			{
				_domain.Player.Guild = GuildHelper.GuildDataToGuildDO(response.GuildData);
				// Marks the newly stored guild data as freshly cached.
				_domain.Player.GuildCacheTimestamp.Cache();
			}
			else
			{
				this.LogError("Server response did not include required GuildData");
			}
		}
	}

	~JoinGuildService()
	{
		updateDomainHook = (a, b, e) => {};
	}

	public void Call(ServiceActions serviceActions, Protos.JoinGuildRequest request)
	{
		Start(serviceActions, request);
	}

	private Func<bool> useServerHook = () => {return true;};

	private void Start(ServiceActions serviceActions, Protos.JoinGuildRequest request)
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
			requestTask = GuildRpc.JoinGuild(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else
		{
			ImmediatelySucceeded();
		}
	}

	private void Succeeded(GuildRpc.JoinGuildResponseTask response)
	{
		// The domain is updated before the caller's success callback runs.
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	private void Failed(GuildRpc.JoinGuildResponseTask response)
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
	
	private void Completed(GuildRpc.JoinGuildResponseTask response)
	{
		
		// The completion callback runs last, after requestTask is cleared, so it may start another
		// join.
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
