/*
 * Sends an increase-squad-level request and rebuilds the roster and squads from the roster that
 * comes back in the reply. Start issues UnitRpc.IncreaseSquadLevel and subscribes to the task's
 * events. Succeeded passes the saved request and the reply to updateDomainHook, which the
 * constructor binds to UpdateDomain, and then notifies the caller. Failed hands retries to the
 * error handler.
 */
using System;
using Protos;
using UnityEngine;


public class IncreaseSquadLevelService : Service
{
	
	
	#region UpdateDomainHook
	private Action<IncreaseSquadLevelRequest, GetRosterResponse, byte[]> updateDomainHook = (request, response, resultBytes) => {};

	~IncreaseSquadLevelService()
	{
		updateDomainHook = (request, response, resultBytes) => {};
	}
	
	public delegate bool ReturnsBoolDelegate();
	#endregion
	

	
	#region UseServerHook
	private ReturnsBoolDelegate useServerHook = () => {return true;};
	#endregion
	
	
	public IncreaseSquadLevelService ()
	{
		updateDomainHook = UpdateDomain;
	}
	
	private void UpdateDomain(IncreaseSquadLevelRequest request, GetRosterResponse response, byte[] resultBytes)
	{
		
		// Only units and squad cells are cleared; runes are left as they are and passed unchanged
		// into each rebuilt SquadDO.
		_domain.Roster.ClearUnits();
		_domain.Squads.ClearAllCellsInSquads();

		// general pattern for processing response for per unit update
		foreach(Protos.Unit unit in response.Unit)
		{
			UnitDO unitDO = UnitUtil.CreateUnitDO(unit);
			_domain.Roster.AddUnit(unitDO, true);
		}
		
		// Squads come after the unit loop because each SquadDO receives the just-filled roster,
		// and SetSquadAtIndex places each one at the index the reply's squad carries.
		foreach(Squad squad in response.Squad)
		{
			SquadDO squadDO = new SquadDO(squad, _domain.Roster, _domain.Runes);
			_domain.Squads.SetSquadAtIndex(squad.SquadIndex, squadDO);
		}
		
	}
	
	public void Call(ServiceActions serviceActions, IncreaseSquadLevelRequest request)
	{
		Start(serviceActions, request);
	}
	
	#region Start
	private void Start(ServiceActions serviceActions, IncreaseSquadLevelRequest request)
	{
		retryCount = 0;
		
		if (requestTask != null)
		{
			return;
		}
		// actions is stored before the branch because both the task callbacks and
		// ImmediatelySucceeded read it.
		actions = serviceActions;

		if (useServerHook())
		{			
			originalRequest = request;
			requestTask = UnitRpc.IncreaseSquadLevel(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else
		{
			ImmediatelySucceeded();
		}
	}
	
	private void Succeeded(UnitRpc.GetRosterResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}
	
	private void Failed(UnitRpc.GetRosterResponseTask response)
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

	private void Completed(UnitRpc.GetRosterResponseTask response)
	{
		// The completion callback is read before unhooking, so requestTask is already null when it
		// runs and the caller can start another request from inside it.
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
	private Protos.IncreaseSquadLevelRequest originalRequest;
	private UnitRpc.GetRosterResponseTask requestTask;
	private int retryCount;
}
