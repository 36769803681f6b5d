/*
 * Requests a squad max level-up through UnitRpc.SquadMaxLevelUp and loads the roster the server
 * returns into the domain via the injected GetRosterHelper. Start subscribes to the task's
 * Succeeded, Failed and Completed events. Succeeded updates the roster first, then calls
 * actions.Succeeded. Failures are routed to the ServiceErrorHandler, which either re-runs Start
 * with originalRequest or passes a message to actions.Failed. requestTask marks a request in
 * flight, blocking new Calls until Completed clears it.
 */
using System;


public class SquadMaxLevelUpService : Service
{
	private ServiceActions actions;
	private Protos.SquadMaxLevelUpRequest originalRequest;
	private UnitRpc.SquadMaxLevelUpResponseTask requestTask;
	private int retryCount;

	private System.Action<Protos.SquadMaxLevelUpRequest, Protos.SquadMaxLevelUpResponse, byte[]> updateDomainHook = (_1, responseContent, resultBytes) => { };

	public delegate bool ReturnsBoolDelegate();
	private ReturnsBoolDelegate useServerHook = () => true;

	public SquadMaxLevelUpService()
	{
		updateDomainHook = UpdateDomain;
	}

	/// <summary>
	/// Filled through the [Inject] attribute, not the constructor, so it has to be set before a
	/// successful response reaches UpdateDomain.
	/// </summary>
	[Inject] private GetRosterHelper _getRosterHelper;

	private void UpdateDomain(Protos.SquadMaxLevelUpRequest request, Protos.SquadMaxLevelUpResponse response, byte[] resultBytes)
	{
		// Hands the roster's Unit, Squad, Gallery and SquadSlotsAvailable from the response to the
		// helper in one call, so the domain is refreshed from the server's copy rather than from
		// the request.
		var roster = response.Roster;
		_getRosterHelper.UpdateDomain(roster.Unit, roster.Squad, roster.Gallery, roster.SquadSlotsAvailable);

	}

	~SquadMaxLevelUpService()
	{
        updateDomainHook = (_1, responseContent, resultBytes) => { };
    }

	public void Call(ServiceActions serviceActions, Protos.SquadMaxLevelUpRequest request)
	{
		Start(serviceActions, request);
	}  
	private void Start(ServiceActions serviceActions, Protos.SquadMaxLevelUpRequest request)
	{
		retryCount = 0;
		// An older version of this request is still outstanding. There's no way to cancel
		// this service, so we'll just let it finish, but not invoke the callbacks.
		if(requestTask != null)
		{
			return;
		}

		this.actions = serviceActions;
		if(useServerHook())
		{
			originalRequest = request;
			requestTask = UnitRpc.SquadMaxLevelUp(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;		
		}
		else
		{
			ImmediatelySucceeded();
		}	
	}  
	
	private void Succeeded(UnitRpc.SquadMaxLevelUpResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	private void Failed(UnitRpc.SquadMaxLevelUpResponseTask response)
	{
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
	}  
	
	private void RetrySucceeded()
	{
		retryCount = 0;
		Start(actions, this.originalRequest);
	}

	private void RetryFailed(string message)
	{
		actions.Failed(message);
	}
	
	private void Completed(UnitRpc.SquadMaxLevelUpResponseTask response)
	{
		var callerCompleted = actions.Completed;
		requestTask.Succeeded -= Succeeded;
		requestTask.Failed -= Failed;
		requestTask.Completed -= Completed;
		requestTask = null;
		
		callerCompleted();
	}

	private void ImmediatelySucceeded()
	{
		actions.Succeeded();
		ImmediatelyCompleted();
	}
	
	private void ImmediatelyCompleted()
	{
		var callerCompleted = actions.Completed;
		requestTask = null;
		actions = null;
		
		callerCompleted();
	}

}
