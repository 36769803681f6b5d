/*
 * Loads the player's runes from UnitRpc unless the rune domain is already initialized. In that
 * case Call reports success and completion at once without sending anything. On a server reply,
 * the injected GetRunesHelper writes the response into the domain before actions.Succeeded fires.
 * Failures go through the service error handler, whose retry path restarts with the same request.
 * Completed unhooks the task events and clears requestTask.
 */
using Protos;
using System;

public class GetRunesService : Service
{
	public delegate bool ReturnsBoolDelegate();

	private ServiceActions actions;

	private GetRunesRequest originalRequest;

	private UnitRpc.GetRunesResponseTask requestTask;

	private int retryCount;

	private Action<GetRunesRequest, GetRunesResponse, byte[]> updateDomainHook = delegate(GetRunesRequest a, GetRunesResponse b, byte[] e)
	{
	};

	private ReturnsBoolDelegate useServerHook = () => true;

	[Inject]
	private GetRunesHelper _getRunesHelper;

	public GetRunesService()
	{
		updateDomainHook = UpdateDomain;
		// LoadFromServer replaces the default always-true hook, so a request is sent only while
		// _domain.Runes.HasBeenInitialized is false.
		useServerHook = LoadFromServer;
	}

	private void UpdateDomain(GetRunesRequest request, GetRunesResponse response, byte[] resultBytes)
	{
		_getRunesHelper.UpdateDomain(request, response);
	}

	~GetRunesService()
	{
		updateDomainHook = delegate(GetRunesRequest a, GetRunesResponse b, byte[] e)
		{
		};
		// Both hooks are set to inert forms here: no domain writes and no server use.
		useServerHook = () => false;
	}

	private bool LoadFromServer()
	{
		return !_domain.Runes.HasBeenInitialized;
	}

	public void Call(ServiceActions serviceActions)
	{
		Start(serviceActions, new GetRunesRequest());
	}

	private void Start(ServiceActions serviceActions, GetRunesRequest request)
	{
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
		requestTask = UnitRpc.GetRunes(request, serviceActions);
		requestTask.Succeeded += Succeeded;
		requestTask.Failed += Failed;
		requestTask.Completed += Completed;
	}

	private void Succeeded(UnitRpc.GetRunesResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	private void Failed(UnitRpc.GetRunesResponseTask response)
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

	private void Completed(UnitRpc.GetRunesResponseTask response)
	{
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
		// Completed is captured first because actions is set to null right after, and the service
		// holds no caller reference until the next Call.
		Action completed = actions.Completed;
		requestTask = null;
		actions = null;
		completed();
	}
}
