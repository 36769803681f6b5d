/*
 * Requests the grant-all-units RPC and rebuilds the local units, squads and gallery state from the
 * roster it returns. Call reaches Start, which subscribes Succeeded, Failed and Completed to the
 * RPC task. Succeeded applies the reply through updateDomainHook, which the constructor binds to
 * UpdateDomain, and then notifies the caller. Failed passes retryCount to the error handler, whose
 * retry path re-enters Start.
 */
using System;
using Protos;
using UnityEngine;


public class GrantAllUnitsService : Service
{
	
	
	#region UpdateDomainHook
	private Action<GetRosterRequest, GetRosterResponse, byte[]> updateDomainHook = (request, response, resultBytes) => {};

	~GrantAllUnitsService()
	{
		updateDomainHook = (request, response, resultBytes) => {};
	}
	
	public delegate bool ReturnsBoolDelegate();
	#endregion
	

	
	#region UseServerHook
	private ReturnsBoolDelegate useServerHook = () => {return true;};
	#endregion
	
	
	public GrantAllUnitsService ()
	{
		updateDomainHook = UpdateDomain;
	}
	
	private void UpdateDomain(GetRosterRequest request, GetRosterResponse response, byte[] resultBytes)
	{
		
		// Units, squad cells and runes are cleared first, so the reply replaces the previous state
		// wholesale instead of merging with it.
		_domain.Roster.ClearUnits();
		_domain.Squads.ClearAllCellsInSquads();
		_domain.Runes.ClearRunes();

		// general pattern for processing response for per unit update
		foreach(Protos.Unit unit in response.Unit)
		{
			UnitDO unitDO = UnitUtil.CreateUnitDO(unit);
			_domain.Roster.AddUnit(unitDO, true);
		}
		
		// Squads are built only after every unit has been added, because each SquadDO receives the
		// roster that was just filled.
		foreach(Squad squad in response.Squad)
		{
			SquadDO squadDO = new SquadDO(squad, _domain.Roster, _domain.Runes);
			_domain.Squads.SetSquadAtIndex(squad.SquadIndex, squadDO);
		}
		
		if(response.Gallery != null)
		{
			foreach(GalleryEntry entry in response.Gallery.GalleryEntry)
			{
				// The gallery id is a string that is parsed as the int key into UnitDefinitions,
				// so an id of "12" selects definition 12; a non-numeric id makes int.Parse throw.
				UnitDefinitionDO unitDefinitionDO = _domain.UnitDefinitions.UnitDefinitions[int.Parse(entry.Id)];
				unitDefinitionDO.ProcessGalleryEntry(entry, false);
			}
		}
	}
	
	public void Call(ServiceActions serviceActions, GetRosterRequest request)
	{
		Start(serviceActions, request);
	}
	
	#region Start
	private void Start(ServiceActions serviceActions, GetRosterRequest request)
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
			requestTask = UnitRpc.GrantAllUnits(request, serviceActions);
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
		// actions.Completed is captured before the handlers are removed and requestTask is nulled,
		// and it is invoked last, so a caller that starts a new request from it finds the service
		// idle.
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
	private Protos.GetRosterRequest originalRequest;
	private UnitRpc.GetRosterResponseTask requestTask;
	private int retryCount;
}
