/*
 * Sends an ally-approval request and, when it succeeds, passes the ally from the reply to the ally
 * list's updateAlly. It shares the one-request-at-a-time lifecycle of the other services: Start
 * subscribes to the RPC task, Succeeded updates the domain and then signals success, Failed passes
 * the current retryCount to the error handler, and Completed detaches the handlers before calling
 * back.
 */
using Protos;
using UnityEngine;

public class ApproveAllyService : Service
{
	public delegate bool ReturnsBoolDelegate();

	private ServiceActions actions;

	private AllyChangeRequest originalRequest;

	private AllyListRpc.AllyChangeResponseTask requestTask;

	private int retryCount;

	private System.Action<AllyChangeRequest, AllyChangeResponse, byte[]> updateDomainHook = delegate
	{
	};

	private ReturnsBoolDelegate useServerHook = () => true;

	public ApproveAllyService()
	{
		updateDomainHook = UpdateDomain;
	}

	private void UpdateDomain(AllyChangeRequest request, AllyChangeResponse response, byte[] resultBytes)
	{
		_domain.AllyList.updateAlly(AllyUtil.CreateAllyDO(response.Ally));
	}

	~ApproveAllyService()
	{
		updateDomainHook = delegate
		{
		};
	}

	public void Call(ServiceActions serviceActions, AllyChangeRequest request)
	{
		Start(serviceActions, request);
	}

	private void Start(ServiceActions serviceActions, AllyChangeRequest request)
	{
		retryCount = 0;
		if (requestTask != null)
		{
			return;
		}
		actions = serviceActions;
		if (useServerHook())
		{
			originalRequest = request;
			requestTask = AllyListRpc.ApproveAlly(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else
		{
			ImmediatelySucceeded();
		}
	}

	private void Succeeded(AllyListRpc.AllyChangeResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	/// <summary>
	/// retryCount goes by reference so the handler can count attempts across retries.
	/// RetrySucceeded zeroes it and restarts with the stored request and actions.
	/// </summary>
	private void Failed(AllyListRpc.AllyChangeResponseTask response)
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

	private void Completed(AllyListRpc.AllyChangeResponseTask response)
	{
		System.Action action = actions.Completed;
		requestTask.Succeeded -= Succeeded;
		requestTask.Failed -= Failed;
		requestTask.Completed -= Completed;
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
		// Unlike Completed, this path also clears actions, after first capturing the Completed
		// callback it still needs.
		System.Action completed = actions.Completed;
		requestTask = null;
		actions = null;
		completed();
	}
}
