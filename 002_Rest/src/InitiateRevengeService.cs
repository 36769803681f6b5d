/*
 * Starts a revenge match through the match-making RPC and hands the returned opponent to
 * FindPlayerService for the domain update. Start issues MatchMakingRpc.initiateRevenge unless a
 * request is in flight and subscribes to its events. Succeeded runs updateDomainHook, which is
 * bound to UpdateDomain, then notifies the caller, and Failed defers to the error handler.
 */
using System;
using Protos;
using UnityEngine;


public class InitiateRevengeService : Service
{
	
	
	#region UpdateDomainHook
	private Action<MatchMakingRequest, MatchMakingResponse, byte[]> updateDomainHook = (request, response, resultBytes) => {};

	~InitiateRevengeService()
	{
		updateDomainHook = (request, response, resultBytes) => {};
	}
	
	public delegate bool ReturnsBoolDelegate();
	#endregion
	

	
	#region UseServerHook
	private ReturnsBoolDelegate useServerHook = () => {return true;};
	#endregion
	
	
	/// <summary>
	/// This field is filled by injection; UpdateDomain falls back to Injector.Instance when it is
	/// still null.
	/// </summary>
	[Inject]
	private FindPlayerService _findPlayerService;
	
	public InitiateRevengeService ()
	{
		updateDomainHook = UpdateDomain;
	}
	
	/// <summary>
	/// The opponent is built by FindPlayerService.PopulateOpponent from both the original request
	/// and the reply, so this service changes no domain state itself.
	/// </summary>
	private void UpdateDomain(MatchMakingRequest request, MatchMakingResponse response, byte[] resultBytes)
	{
		(_findPlayerService ?? Injector.Instance.Get<FindPlayerService>()).PopulateOpponent(request,response);
	}
	
	public void Call(ServiceActions serviceActions, MatchMakingRequest request)
	{
		Start(serviceActions, request);
	}
	
	#region Start
	private void Start(ServiceActions serviceActions, MatchMakingRequest request)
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
			requestTask = MatchMakingRpc.initiateRevenge(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else
		{
			ImmediatelySucceeded();
		}
	}
	
	private void Succeeded(MatchMakingRpc.MatchMakingResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}
	
	private void Failed(MatchMakingRpc.MatchMakingResponseTask response)
	{
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).
			HandleServiceError(
				ref retryCount, 
				response, 
				retrySucceeded: RetrySucceeded, 
				retryFailed   : RetryFailed);
	}

	/// <summary>
	/// Runs when the error handler decides to retry, and resends the saved originalRequest with the
	/// same actions.
	/// </summary>
	private void RetrySucceeded()
	{
		retryCount = 0;
		Start(actions, originalRequest);
	}

	private void RetryFailed(string message)
	{
		actions.Failed(message);
	}

	private void Completed(MatchMakingRpc.MatchMakingResponseTask response)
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
		// Unlike Completed, this path also clears actions, and it captures the Completed callback
		// first so that clearing does not lose it.
		Action completeAction = actions.Completed;
		requestTask = null;
		actions = null;
		completeAction();
	}
	#endregion
	
	private ServiceActions actions;
	private Protos.MatchMakingRequest originalRequest;
	private MatchMakingRpc.MatchMakingResponseTask requestTask;
	private int retryCount;
}
