/*
 * Fetches the roster from UnitRpc using the shared request lifecycle. Call builds an empty request
 * and hands it to Start. Start either finishes at once, when useServerHook returns false, or
 * subscribes to the task's Succeeded, Failed and Completed events. On success updateDomainHook
 * runs and then actions.Succeeded, and on failure the service error handler may restart the same
 * request. Completed detaches the handlers and clears requestTask so a later Call can proceed.
 */
using Protos;
using System;

public class GetRosterService : Service
{
	public delegate bool ReturnsBoolDelegate();

	private ServiceActions actions;

	private GetRosterRequest originalRequest;

	private UnitRpc.GetRosterResponseTask requestTask;

	private int retryCount;

	private Action<GetRosterRequest, GetRosterResponse, byte[]> updateDomainHook = delegate(GetRosterRequest a, GetRosterResponse b, byte[] e)
	{
	};

	private ReturnsBoolDelegate useServerHook = () => true;

	public GetRosterService()
	{
		updateDomainHook = UpdateDomain;
	}

	/// <summary>
	/// The body is empty, so a roster reply changes no domain state and success only reaches
	/// actions.Succeeded.
	/// </summary>
	private void UpdateDomain(GetRosterRequest request, GetRosterResponse response, byte[] resultBytes)
	{
	}

	~GetRosterService()
	{
		updateDomainHook = delegate(GetRosterRequest a, GetRosterResponse b, byte[] e)
		{
		};
	}

	public void Call(ServiceActions serviceActions)
	{
		Start(serviceActions, new GetRosterRequest());
	}

	private void Start(ServiceActions serviceActions, GetRosterRequest request)
	{
		retryCount = 0;
		// While a request is in flight this call does nothing, and actions and originalRequest
		// keep the earlier caller's values.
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
		requestTask = UnitRpc.GetRoster(request, serviceActions);
		requestTask.Succeeded += Succeeded;
		requestTask.Failed += Failed;
		requestTask.Completed += Completed;
	}

	private void Succeeded(UnitRpc.GetRosterResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	private void Failed(UnitRpc.GetRosterResponseTask response)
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

	private void Completed(UnitRpc.GetRosterResponseTask response)
	{
		// actions.Completed is read before anything is cleared. requestTask is nulled before the
		// callback runs, so a callback that calls Call again passes the in-flight check in Start.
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
