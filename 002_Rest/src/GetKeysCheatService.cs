/*
 * Asks the server to grant keys and stores the returned count in the player's wallet. Call passes
 * the request to Start, which subscribes to the RPC task. Succeeded writes the wallet entry and
 * then signals success, Failed lets ServiceErrorHandler choose between resending the stored
 * request and reporting failure, and Completed detaches handlers and clears the task. Further
 * calls are ignored until that task completes.
 */
using System;

public class GetKeysCheatService : Service
{
	public delegate bool ReturnsBoolDelegate ();

	private ServiceActions actions;

	private Protos.GetKeysCheatRequest originalRequest;

	private PlayerRpc.GetKeysCheatResponseTask requestTask;

	private int retryCount;

	private Action<Protos.GetKeysCheatRequest, Protos.GetKeysCheatResponse, byte[]> updateDomainHook = delegate { };

	private ReturnsBoolDelegate useServerHook = () => true;

	public GetKeysCheatService()
	{
		this.updateDomainHook = this.UpdateDomain;
	}

	private void UpdateDomain(Protos.GetKeysCheatRequest request, Protos.GetKeysCheatResponse response, byte[] resultBytes)
	{
		// The server's count is assigned to the wallet entry for KeyId rather than added to it, so
		// a response with NumKeys 5 leaves that entry at 5.
		_domain.Player.Wallet[response.KeyId] = response.NumKeys;
	}

	~GetKeysCheatService()
	{
		this.updateDomainHook = delegate { };
	}

	public void Call(ServiceActions serviceActions, Protos.GetKeysCheatRequest request) 
	{
		this.Start(serviceActions, request);
	}

	private void Start(ServiceActions serviceActions, Protos.GetKeysCheatRequest request) 
	{
		this.retryCount = 0;
		if (this.requestTask != null) {
			return;
		}
		this.actions = serviceActions;
		if (this.useServerHook()) {
			this.originalRequest = request;
			this.requestTask = PlayerRpc.GetKeysCheat(request, serviceActions);
			this.requestTask.Succeeded += Succeeded;
			this.requestTask.Failed += Failed;
			this.requestTask.Completed += Completed;
		} else {
			this.ImmediatelySucceeded();
		}
	}

	private void Succeeded(PlayerRpc.GetKeysCheatResponseTask response)
	{
		this.updateDomainHook(this.originalRequest, response.Result, response.ResultBytes);
		this.actions.Succeeded();
	}

	private void Failed(PlayerRpc.GetKeysCheatResponseTask response)
	{
		ServiceErrorHandler serviceErrorHandler = this._serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>();
		serviceErrorHandler.HandleServiceError(ref this.retryCount, response, this.RetrySucceeded, this.RetryFailed);
	}

	private void RetrySucceeded()
	{
		// The counter is cleared before the stored request and actions are sent again through
		// Start.
		this.retryCount = 0;
		this.Start(this.actions, this.originalRequest);
	}

	private void RetryFailed(string message)
	{
		this.actions.Failed(message);
	}

	private void Completed(PlayerRpc.GetKeysCheatResponseTask response)
	{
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
		// Both the task and the actions reference are cleared before the saved completion callback
		// runs.
		Action action = this.actions.Completed;
		this.requestTask = null;
		this.actions = null;
		action();
	}
}
