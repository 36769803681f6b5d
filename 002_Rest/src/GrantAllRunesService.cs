/*
 * Sends a grant-all-runes request through UnitRpc, reusing the GetRunes request and response
 * types. It replaces the local rune collection with the runes the server returns. Call always
 * sends an empty GetRunesRequest, and Start subscribes to the task events. Success rebuilds the
 * domain before actions.Succeeded, and failure goes to the service error handler, which may resend
 * the same request. Completed unhooks the task and clears requestTask.
 */
using Protos;
using System;
using System.Collections.Generic;

public class GrantAllRunesService : Service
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

	public GrantAllRunesService()
	{
		updateDomainHook = UpdateDomain;
	}

	private void UpdateDomain(GetRunesRequest request, GetRunesResponse response, byte[] resultBytes)
	{
		// Existing runes are cleared first, so afterward the domain holds only the runes in this
		// response. An empty response leaves none.
		_domain.Runes.ClearRunes();
		using (List<Rune>.Enumerator enumerator = response.Rune.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Rune element = enumerator.Current;
				RunesDO runes = _domain.Runes;
				// Each RuneDO copies the id, the definition id and both expiry times from the
				// server rune.
				RuneDO runeDO = new RuneDO();
				runeDO.UUID = element.Id;
				runeDO.DefinitionId = element.RuneDefId;
				runeDO.ExpireTime = element.ExpireTime;
				runeDO.InventoryExpireTime = element.InventoryExpireTime;
				runes.AddRune(runeDO);
			}
		}
	}

	~GrantAllRunesService()
	{
		updateDomainHook = delegate(GetRunesRequest a, GetRunesResponse b, byte[] e)
		{
		};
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
		// useServerHook keeps its declared value of true, so this class never takes the
		// immediate-success branch.
		if (!useServerHook())
		{
			ImmediatelySucceeded();
			return;
		}
		originalRequest = request;
		requestTask = UnitRpc.GrantAllRunes(request, serviceActions);
		requestTask.Succeeded += Succeeded;
		requestTask.Failed += Failed;
		requestTask.Completed += Completed;
	}

	private void Succeeded(UnitRpc.GetRunesResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	/// <summary>
	/// The handler comes from _serviceErrorHandler when that is non-null, otherwise from Injector.
	/// The ref retryCount lets the handler change the attempt count between retries.
	/// </summary>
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
		Action completed = actions.Completed;
		requestTask = null;
		actions = null;
		completed();
	}
}
