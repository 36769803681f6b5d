/*
 * Asks PlayerRpc to grant vouchers through a cheat request supplied by the caller, and records the
 * resulting count in the player's wallet. Start sends the request and subscribes to the task
 * events. On success the wallet is updated before actions.Succeeded. On failure the service error
 * handler chooses between resending originalRequest and reporting a message via actions.Failed.
 * Completed releases the task so another Call can start.
 */
using Protos;
using System;
using UnityEngine;

public class GetVouchersCheatService : Service
{
	public delegate bool ReturnsBoolDelegate();

	private ServiceActions actions;

	private GetVouchersCheatRequest originalRequest;

	private PlayerRpc.GetVouchersCheatResponseTask requestTask;

	private int retryCount;

	private Action<GetVouchersCheatRequest, GetVouchersCheatResponse, byte[]> updateDomainHook = delegate(GetVouchersCheatRequest a, GetVouchersCheatResponse b, byte[] e)
	{
	};

	private ReturnsBoolDelegate useServerHook = () => true;

	public GetVouchersCheatService()
	{
		updateDomainHook = UpdateDomain;
	}

	private void UpdateDomain(GetVouchersCheatRequest request, GetVouchersCheatResponse response, byte[] resultBytes)
	{
		// The wallet entry is overwritten with the server's value, not incremented. A reply with
		// NumVouchers 5 leaves 5 whatever the previous amount was.
		_domain.Player.Wallet[response.VoucherId] = response.NumVouchers;
	}

	~GetVouchersCheatService()
	{
		updateDomainHook = delegate(GetVouchersCheatRequest a, GetVouchersCheatResponse b, byte[] e)
		{
		};
	}

	public void Call(ServiceActions serviceActions, GetVouchersCheatRequest request)
	{
		Start(serviceActions, request);
	}

	private void Start(ServiceActions serviceActions, GetVouchersCheatRequest request)
	{
		// The counter is reset on every entry, including the restart from RetrySucceeded and calls
		// that the in-flight check below turns away.
		retryCount = 0;
		if (requestTask != null)
		{
			return;
		}
		actions = serviceActions;
		if (!useServerHook())
		{
			ImmediatelySucceeded();
			return;
		}
		originalRequest = request;
		requestTask = PlayerRpc.GetVouchersCheat(request, serviceActions);
		requestTask.Succeeded += Succeeded;
		requestTask.Failed += Failed;
		requestTask.Completed += Completed;
	}

	private void Succeeded(PlayerRpc.GetVouchersCheatResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	private void Failed(PlayerRpc.GetVouchersCheatResponseTask response)
	{
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>(null, null)).HandleServiceError(ref retryCount, response, delegate
		{
			RetrySucceeded();
		}, delegate(string message)
		{
			RetryFailed(message);
		});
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

	private void Completed(PlayerRpc.GetVouchersCheatResponseTask response)
	{
		// The caller's Completed runs last, after the task is unhooked and cleared, so the service
		// is ready for a new Call when it runs.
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
}
