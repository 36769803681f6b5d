/*
 * Fetches the player's battle history and rebuilds the domain's record list from it, newest battle
 * first. UpdateDomain sorts the response in place, clears the existing records and maps each proto
 * record into a BattleRecordDO, turning the relative revenge delay into an absolute time. Request
 * handling follows the shared pattern: Start ignores calls while a task is pending, Succeeded
 * updates the domain and then notifies the caller, Failed passes retry decisions to
 * ServiceErrorHandler, and Completed unsubscribes and clears the task.
 */
using System;

public class GetHistoryService : Service
{
	public delegate bool ReturnsBoolDelegate ();

	private ServiceActions actions;

	private Protos.BattleHistoryRequest originalRequest;

	private BattleRpc.BattleHistoryResponseTask requestTask;

	private int retryCount;

	private Action<Protos.BattleHistoryRequest, Protos.BattleHistoryResponse, byte[]> updateDomainHook = delegate { };

	private ReturnsBoolDelegate useServerHook = () => true;

	[Inject]
	private TimeInfo _timeInfo;

	public GetHistoryService()
	{
		this.updateDomainHook = this.UpdateDomain;
	}

	private void UpdateDomain(Protos.BattleHistoryRequest request, Protos.BattleHistoryResponse response, byte[] resultBytes)
	{
		// Sorting before the loop sets the order of the domain records, and the response list
		// itself is reordered.
		response.Battle.Sort(new Comparison<Protos.BattleRecord>(MostRecentUnixTimestampFirst));
		// Records are replaced, not merged, so an empty response leaves the history empty.
		_domain.BattleHistory.Records.Clear();
		foreach (Protos.BattleRecord battleRecord in response.Battle) {
			var newBattleRecord = new BattleRecordDO();
			newBattleRecord.Id = battleRecord.Id;
			newBattleRecord.OpponentAvatar = battleRecord.TargetPlayerAvatarRef;
			newBattleRecord.OpponentId = battleRecord.TargetPlayerId;
			newBattleRecord.OpponentName = battleRecord.TargetPlayerFullName;
			newBattleRecord.PlayerInitiatedBattle = battleRecord.Initiated;
			// Any outcome other than SUCCESS is stored as a loss.
			newBattleRecord.PlayerWon = (battleRecord.Outcome == Protos.Outcome.SUCCESS);
			newBattleRecord.WonXp = battleRecord.TotalXp;
			newBattleRecord.Timestamp = battleRecord.UnixTime;
			newBattleRecord.ReplayAvailable = battleRecord.ReplayAvailable;
			// convert to absolute time
			newBattleRecord.RevengeAvailableTime = _domain.DeviceInfo.ServerAdjustedCurrentTime + battleRecord.TimeTillNextRevenge;

			// Guild info stays unset when the opponent's record has none.
			if(battleRecord.TargetGuildInfo != null) {
				newBattleRecord.OtherPlayerGuildInfo = ObservedGuildInfoDO.CreateFromProto(battleRecord.TargetGuildInfo);
			}

			_domain.BattleHistory.Records.Add(newBattleRecord);
		}
	}

	/// <summary>
	/// Compares b to a, so a larger UnixTime sorts first: times 100 and 200 come out as 200, 100.
	/// </summary>
	private static int MostRecentUnixTimestampFirst(Protos.BattleRecord a, Protos.BattleRecord b) 
	{
		return b.UnixTime.CompareTo(a.UnixTime);
	}

	~GetHistoryService()
	{
		this.updateDomainHook = delegate { };
	}

	public void Call(ServiceActions serviceActions, Protos.BattleHistoryRequest request) 
	{
		this.Start(serviceActions, request);
	}

	private void Start(ServiceActions serviceActions, Protos.BattleHistoryRequest request) 
	{
		this.retryCount = 0;
		if (this.requestTask != null) {
			return;
		}
		this.actions = serviceActions;
		if (this.useServerHook()) {
			this.originalRequest = request;
			this.requestTask = BattleRpc.GetHistory(request, serviceActions);
			this.requestTask.Succeeded += Succeeded;
			this.requestTask.Failed += Failed;
			this.requestTask.Completed += Completed;
		} else {
			this.ImmediatelySucceeded();
		}
	}

	private void Succeeded(BattleRpc.BattleHistoryResponseTask response)
	{
		this.updateDomainHook(this.originalRequest, response.Result, response.ResultBytes);
		this.actions.Succeeded();
	}

	private void Failed(BattleRpc.BattleHistoryResponseTask response)
	{
		// An injected handler is used when present; otherwise one is fetched from the Injector.
		// retryCount is passed by ref so the handler can count attempts across retries.
		ServiceErrorHandler serviceErrorHandler = this._serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>();
		serviceErrorHandler.HandleServiceError(ref this.retryCount, response, this.RetrySucceeded, this.RetryFailed);
	}

	private void RetrySucceeded()
	{
		this.retryCount = 0;
		this.Start(this.actions, this.originalRequest);
	}

	private void RetryFailed(string message)
	{
		this.actions.Failed(message);
	}

	private void Completed(BattleRpc.BattleHistoryResponseTask response)
	{
		// The completion callback is captured before the task is cleared, and it runs only after
		// the service is free for another Call.
		Action action = this.actions.Completed;
		this.requestTask.Succeeded -= Succeeded;
		this.requestTask.Failed -= Failed;
		this.requestTask.Completed -= Completed;
		this.requestTask = null;
		action();
	}

	private void ImmediatelySucceeded()
	{
		this.actions.Succeeded();
		this.ImmediatelyCompleted();
	}

	private void ImmediatelyCompleted()
	{
		Action action = this.actions.Completed;
		this.requestTask = null;
		this.actions = null;
		action();
	}
}
