/*
 * Asks the server for a random set of allies and replaces the local ally list with the reply.
 * Start issues AllyListRpc.GrantRandomAllies unless a request is already in flight. Succeeded
 * writes the reply into the domain through updateDomainHook before notifying the caller, Failed
 * defers to the error handler, and Completed releases the task.
 */
using System;
using Protos;
using UnityEngine;


public class GrantRandomAlliesService : Service
{
	
	
	#region UpdateDomainHook
	private Action<AllyListRequest, AllyListResponse, byte[]> updateDomainHook = (request, response, resultBytes) => {};

	~GrantRandomAlliesService()
	{
		updateDomainHook = (request, response, resultBytes) => {};
	}
	
	public delegate bool ReturnsBoolDelegate();
	#endregion
	

	
	#region UseServerHook
	/// <summary>
	/// As initialised, this returns true, so Start takes the RPC branch rather than
	/// ImmediatelySucceeded.
	/// </summary>
	private ReturnsBoolDelegate useServerHook = () => {return true;};
	#endregion
	
	
	public GrantRandomAlliesService ()
	{
		updateDomainHook = UpdateDomain;
	}
	
	private void UpdateDomain(AllyListRequest request, AllyListResponse response, byte[] resultBytes)
	{
		// Clearing first makes the list hold only the allies in this reply, so an empty reply
		// leaves it empty.
		_domain.AllyList.Allies.Clear();
		
		foreach(Protos.Ally ally in response.AllyList.Ally)
		{
			_domain.AllyList.addAlly(AllyUtil.CreateAllyDO(ally));
		}
	}
	
	public void Call(ServiceActions serviceActions)
	{
		// The request is built empty here, so callers supply only the callbacks.
		Start(serviceActions, new AllyListRequest());
	}
	
	#region Start
	private void Start(ServiceActions serviceActions, AllyListRequest request)
	{
		retryCount = 0;
		
		// A non-null requestTask marks a request in flight, so a Call made before Completed runs
		// is dropped.
		if (requestTask != null)
		{
			return;
		}
		actions = serviceActions;

		if (useServerHook())
		{			
			originalRequest = request;
			requestTask = AllyListRpc.GrantRandomAllies(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else
		{
			ImmediatelySucceeded();
		}
	}
	
	private void Succeeded(AllyListRpc.AllyListResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}
	
	/// <summary>
	/// retryCount is passed by ref so the error handler can count attempts across failures;
	/// RetrySucceeded resets it and restarts with the saved request.
	/// </summary>
	private void Failed(AllyListRpc.AllyListResponseTask response)
	{
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).
			HandleServiceError(
				ref retryCount, 
				response, 
				retrySucceeded: RetrySucceeded, 
				retryFailed   : RetryFailed);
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

	private void Completed(AllyListRpc.AllyListResponseTask response)
	{
		Action completeAction = actions.Completed;
		requestTask.Succeeded -= Succeeded;
		requestTask.Failed -= Failed;
		requestTask.Completed -= Completed;
		requestTask = null;
		completeAction();
	}

	private void ImmediatelySucceeded()
	{
		actions.Succeeded();
		ImmediatelyCompleted();
	}

	private void ImmediatelyCompleted()
	{
		Action completeAction = actions.Completed;
		requestTask = null;
		actions = null;
		completeAction();
	}
	#endregion
	
	private ServiceActions actions;
	private Protos.AllyListRequest originalRequest;
	private AllyListRpc.AllyListResponseTask requestTask;
	private int retryCount;
}
