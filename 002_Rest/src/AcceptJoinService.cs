/*
 * Sends one accept-join RPC at a time and routes its outcome back to the caller's ServiceActions.
 * Call leads to Start, which subscribes to the RPC task. On a reply, Succeeded updates the domain
 * through updateDomainHook and then reports success, Failed hands off to the shared error handler,
 * and Completed detaches the handlers and clears requestTask so a new call can start. When
 * useServerHook returns false, success and completion are reported at once with no domain update.
 */
using Protos;
using UnityEngine;

/// <summary>
/// Sends a guild accept-join request and, on a SUCCESS reply, stores the returned guild and refreshes
/// its cache timestamp.
/// </summary>
public class AcceptJoinService : Service
{
	public delegate bool ReturnsBoolDelegate();

	private ServiceActions actions;

	private AcceptJoinRequest originalRequest;

	private GuildRpc.AcceptJoinResponseTask requestTask;

	private int retryCount;

	private System.Action<AcceptJoinRequest, AcceptJoinResponse, byte[]> updateDomainHook = delegate
	{
	};

	private ReturnsBoolDelegate useServerHook = () => true;

	public AcceptJoinService()
	{
		updateDomainHook = UpdateDomain;
	}

	private void UpdateDomain(AcceptJoinRequest request, AcceptJoinResponse response, byte[] resultBytes)
	{
		// The response code is recorded for every reply, failures included, while the player's
		// guild and its cache timestamp change only on SUCCESS.
		_domain.LastGuildResponseCode = GuildHelper.GuildResponseProtoToEnum(response.ResponseCode);
		if (response.ResponseCode == Protos.GuildResponseCode.SUCCESS)
		{
			_domain.Player.Guild = GuildHelper.GuildDataToGuildDO(response.GuildData);
			_domain.Player.GuildCacheTimestamp.Cache();
		}
	}

	~AcceptJoinService()
	{
		updateDomainHook = delegate
		{
		};
	}

	public void Call(ServiceActions serviceActions, AcceptJoinRequest request)
	{
		Start(serviceActions, request);
	}

	private void Start(ServiceActions serviceActions, AcceptJoinRequest request)
	{
		retryCount = 0;
		// A call made while a request is in flight is dropped, and the serviceActions passed to it
		// never receive callbacks.
		if (requestTask != null)
		{
			return;
		}
		actions = serviceActions;
		if (useServerHook())
		{
			originalRequest = request;
			requestTask = GuildRpc.AcceptJoin(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else
		{
			ImmediatelySucceeded();
		}
	}

	private void Succeeded(GuildRpc.AcceptJoinResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	private void Failed(GuildRpc.AcceptJoinResponseTask response)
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

	private void Completed(GuildRpc.AcceptJoinResponseTask response)
	{
		System.Action action = actions.Completed;
		requestTask.Succeeded -= Succeeded;
		requestTask.Failed -= Failed;
		requestTask.Completed -= Completed;
		// requestTask is cleared before the completion callback runs, so a Call made from inside
		// that callback is accepted rather than ignored.
		requestTask = null;
		action();
	}

	private void ImmediatelySucceeded()
	{
		actions.Succeeded();
		ImmediatelyCompleted();
	}

	private void ImmediatelyCompleted()
	{
		System.Action completed = actions.Completed;
		requestTask = null;
		actions = null;
		completed();
	}
}
