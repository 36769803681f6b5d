/*
 * Applies a rune change on the server and mirrors the reply into the local rune inventory, squad
 * rune lists, missions and telemetry. The request lifecycle matches the other services: Start
 * issues one RPC at a time, Succeeded runs UpdateDomain before signalling success, Failed hands
 * retries to the error handler, and Completed unsubscribes and clears requestTask. UpdateDomain
 * rebuilds the whole rune inventory from the response rather than patching the existing entries.
 */
using System;
using System.Collections.Generic;
using Protos;
using UnityEngine;

public class ApplyRunesService : Service
{
	public delegate bool ReturnsBoolDelegate();

	private const int SYNERGY_UNIVERSAL_SQUAD = -1;

	[Inject]
	private MissionsHelper _missionsHelper;

	private ServiceActions actions;

	private ApplyRunesRequest originalRequest;

	private UnitRpc.ApplyRunesResponseTask requestTask;

	private int retryCount;

	private System.Action<ApplyRunesRequest, ApplyRunesResponse, byte[]> updateDomainHook = delegate
	{
	};

	private ReturnsBoolDelegate useServerHook = () => true;

	public ApplyRunesService()
	{
		updateDomainHook = UpdateDomain;
	}

	private void UpdateDomain(ApplyRunesRequest request, ApplyRunesResponse response, byte[] resultBytes)
	{
		HashSet<string> requestedRuneIds = new HashSet<string>();
		foreach (Rune rune in request.Rune)
		{
			requestedRuneIds.Add(rune.Id);
		}
		_domain.Runes.SuspendChangeEvents = true;
		// Collects the unactivated runes whose inventory expiry is later than the last reported
		// expiry time. Any of these missing from the response are reported as expired below. For
		// example, if unactivated runes A and B qualify and the response lists only A, then B is
		// reported.
		Dictionary<string, RuneDO> possiblyExpiredRunes = new Dictionary<string, RuneDO>();
		long lastReportedRuneExpireTime = RuneUtil.GetLastReportedRuneExpireTime();
		foreach (RuneDO ownedRune in _domain.Runes.Runes)
		{
			if (!ownedRune.HasBeenActivated && ownedRune.InventoryExpireTime > lastReportedRuneExpireTime)
			{
				possiblyExpiredRunes.Add(ownedRune.UUID, ownedRune);
			}
		}
		// With squad-based runes enabled, removals are applied before additions on the squad at
		// request.SquadIndex.
		if (_config.GetSquadBasedRunesFeatureEnabled())
		{
			SquadDO squadAtIndex = _domain.Squads.GetSquadAtIndex(request.SquadIndex);
			foreach (Rune runeToDelete in request.RuneToDelete)
			{
				squadAtIndex.RemoveRuneFromSquad(runeToDelete.Id);
			}
			foreach (Rune runeToAdd in request.Rune)
			{
				squadAtIndex.AddRuneToSquad(runeToAdd.Id);
			}
		}
		_domain.Runes.ClearRunes();
		foreach (Rune runeProto in response.Rune)
		{
			RuneDO runeDO = RuneUtil.CreateRuneDO(runeProto);
			_domain.Runes.AddRune(runeDO);
			possiblyExpiredRunes.Remove(runeDO.UUID);
			if (runeDO.HasBeenActivated && requestedRuneIds.Contains(runeDO.UUID))
			{
				// Telemetry is sent only for runes that are both activated in the reply and named
				// in the request. The squad value is the request's index, or -1 when squad-based
				// runes are off.
				int value = (_config.GetSquadBasedRunesFeatureEnabled() ? request.SquadIndex : (-1));
				_synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_RUNE_ACTIVATION, SynergyTrackingEventKey.Section, runeDO.DefinitionId, SynergyTrackingEventKey.Section, runeDO.Rarity.ToString(), SynergyTrackingEventKey.Section, value.ToString());
			}
		}
		// Change events are suspended across the clear and re-add, and expiry reports are sent
		// only after events resume.
		_domain.Runes.SuspendChangeEvents = false;
		foreach (RuneDO expiredRune in possiblyExpiredRunes.Values)
		{
			RuneUtil.ReportRuneExpiration(expiredRune);
		}
		_missionsHelper.UpdateMissionsFromProto(response.Achievement);
	}

	~ApplyRunesService()
	{
		updateDomainHook = delegate
		{
		};
	}

	public void Call(ServiceActions serviceActions, ApplyRunesRequest request)
	{
		Start(serviceActions, request);
	}

	private void Start(ServiceActions serviceActions, ApplyRunesRequest request)
	{
		// retryCount is reset on every Start, including the restart that RetrySucceeded makes.
		retryCount = 0;
		if (requestTask != null)
		{
			return;
		}
		actions = serviceActions;
		if (useServerHook())
		{
			originalRequest = request;
			requestTask = UnitRpc.ApplyRunes(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else
		{
			ImmediatelySucceeded();
		}
	}

	private void Succeeded(UnitRpc.ApplyRunesResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	private void Failed(UnitRpc.ApplyRunesResponseTask response)
	{
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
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

	private void Completed(UnitRpc.ApplyRunesResponseTask response)
	{
		System.Action action = actions.Completed;
		requestTask.Succeeded -= Succeeded;
		requestTask.Failed -= Failed;
		requestTask.Completed -= Completed;
		requestTask = null;
		action();
	}

	private void ImmediatelySucceeded()
	{
		actions.Succeeded();
		ImmediatelyCompleted();
	}

	private void ImmediatelyCompleted()
	{
		System.Action completed = actions.Completed;
		requestTask = null;
		actions = null;
		completed();
	}
}
