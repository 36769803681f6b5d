/*
 * Requests store contents from StoreRpc using a request supplied by the caller, and hands the
 * reply to the injected GetStoreHelper to update the domain. Start subscribes to the task's
 * Succeeded, Failed and Completed events. Success updates the domain and then calls
 * actions.Succeeded. Failure passes through the service error handler, which can resend the same
 * request. Completed detaches the events and clears requestTask.
 */
using Protos;
using System;

public class GetStoreService : Service
{
	public delegate bool ReturnsBoolDelegate();

	private ServiceActions actions;

	private StoreRequest originalRequest;

	private StoreRpc.StoreResponseTask requestTask;

	private int retryCount;

	private Action<StoreRequest, StoreResponse, byte[]> updateDomainHook = delegate(StoreRequest a, StoreResponse b, byte[] e)
	{
	};

	private ReturnsBoolDelegate useServerHook = () => true;

	/// <summary>
	/// Filled by the injector through the Inject attribute. UpdateDomain calls it, so it must be
	/// set before a reply arrives.
	/// </summary>
	[Inject]
	private GetStoreHelper _getStoreHelper;

	public GetStoreService()
	{
		updateDomainHook = UpdateDomain;
	}

	private void UpdateDomain(StoreRequest request, StoreResponse response, byte[] resultBytes)
	{
		_getStoreHelper.UpdateDomain(request, response);
	}

	~GetStoreService()
	{
		updateDomainHook = delegate(StoreRequest a, StoreResponse b, byte[] e)
		{
		};
	}

	public void Call(ServiceActions serviceActions, StoreRequest request)
	{
		Start(serviceActions, request);
	}

	private void Start(ServiceActions serviceActions, StoreRequest request)
	{
		retryCount = 0;
		if (requestTask != null)
		{
			return;
		}
		actions = serviceActions;
		// useServerHook is assigned only at its declaration, returning true, so every Call here
		// goes to the server.
		if (!useServerHook())
		{
			ImmediatelySucceeded();
			return;
		}
		originalRequest = request;
		requestTask = StoreRpc.GetStore(request, serviceActions);
		requestTask.Succeeded += Succeeded;
		requestTask.Failed += Failed;
		requestTask.Completed += Completed;
	}

	private void Succeeded(StoreRpc.StoreResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	private void Failed(StoreRpc.StoreResponseTask response)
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

	private void Completed(StoreRpc.StoreResponseTask response)
	{
		// All three handlers are unsubscribed before requestTask is dropped, so the finished task
		// holds no further callbacks into this service.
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
