/*
 * Fetches the enemy squad for one PVE map node from BattleRpc and turns the reply into the single
 * opponent entry in the matchmaking domain. Call forwards the caller's request to Start, which
 * subscribes to the task's events. On success UpdateDomain rebuilds the opponent data before
 * actions.Succeeded. On failure the error handler either restarts the same request or reports a
 * message through actions.Failed. Completed unhooks the events and clears requestTask.
 */
using Protos;
using System;
using System.Collections.Generic;

public class GetSquadForNodeService : Service
{
	public delegate bool ReturnsBoolDelegate();

	private ServiceActions actions;

	private Protos.PVESquadRequest originalRequest;

	private BattleRpc.PVESquadResponseTask requestTask;

	private int retryCount;

	private Action<Protos.PVESquadRequest, Protos.PVESquadResponse, byte[]> updateDomainHook = delegate(Protos.PVESquadRequest a, Protos.PVESquadResponse b, byte[] e)
	{
	};

	private ReturnsBoolDelegate useServerHook = () => true;

	public GetSquadForNodeService()
	{
		updateDomainHook = UpdateDomain;
	}

	private void UpdateDomain(Protos.PVESquadRequest request, Protos.PVESquadResponse response, byte[] resultBytes)
	{
		// Battle data is populated first, then Opponents is cleared so that it ends up holding
		// only the entry built below.
		_domain.Matchmaking.UnitBattleDataCollection.Populate(response.UnitBattleData);
		_domain.Matchmaking.Opponents.Clear();
		OpponentsDO opponentsDO = new OpponentsDO();
		opponentsDO.Opponent = new OpponentPlayer();
		opponentsDO.OpponentSquads = new SquadDO();
		opponentsDO.OpponentUnits = new List<UnitDO>();
		// The opponent id joins map and step with a colon, so MapId 4 and Step 2 give "4:2".
		opponentsDO.Opponent.Id = request.MapId + ":" + request.Step;
		opponentsDO.OpponentSquads.RelativeDifficulty = response.RelativeDifficulty;
		// Each squad cell becomes a SquadCellDO that keeps the unit id and its X and Y values. An
		// empty cell list leaves the squad with no cells.
		using (List<SquadCell>.Enumerator enumerator = response.Squad.Cell.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				SquadCell cell = enumerator.Current;
				SquadDO squad = opponentsDO.OpponentSquads;
				SquadCellDO squadCellDO = new SquadCellDO();
				squadCellDO.UUID = cell.UnitId;
				squadCellDO.x = cell.X;
				squadCellDO.y = cell.Y;
				squad.AddCell(squadCellDO);
			}
		}
		opponentsDO.OpponentSquads.GiantUnitId = response.Squad.GiantUnitId;
		// Each response unit is converted by UnitUtil.CreateUnitDO and appended in response order.
		using (List<Unit>.Enumerator enumerator = response.Unit.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Unit unit = enumerator.Current;
				opponentsDO.OpponentUnits.Add(UnitUtil.CreateUnitDO(unit));
			}
		}
		_domain.Matchmaking.Opponents.Add(opponentsDO);
	}

	~GetSquadForNodeService()
	{
		updateDomainHook = delegate(Protos.PVESquadRequest a, Protos.PVESquadResponse b, byte[] e)
		{
		};
	}

	public void Call(ServiceActions serviceActions, Protos.PVESquadRequest request)
	{
		Start(serviceActions, request);
	}

	private void Start(ServiceActions serviceActions, Protos.PVESquadRequest request)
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
		requestTask = BattleRpc.GetSquadForNode(request, serviceActions);
		requestTask.Succeeded += Succeeded;
		requestTask.Failed += Failed;
		requestTask.Completed += Completed;
	}

	private void Succeeded(BattleRpc.PVESquadResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	/// <summary>
	/// retryCount is passed by ref so the handler can update it. Its first callback restarts the
	/// original request, and its second ends with actions.Failed and the handler's message.
	/// </summary>
	private void Failed(BattleRpc.PVESquadResponseTask response)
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
		// The counter returns to zero before originalRequest is resent. Start sends nothing while
		// requestTask is still set.
		retryCount = 0;
		Start(actions, originalRequest);
	}

	private void RetryFailed(string message)
	{
		actions.Failed(message);
	}

	private void Completed(BattleRpc.PVESquadResponseTask response)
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
