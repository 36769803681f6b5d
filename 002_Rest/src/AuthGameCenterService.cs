/*
 * Signs the player in with a server request and, on success, copies the returned auth id, token,
 * bind challenge and conflicting players into the authentication domain, and clears the guest
 * flag. Start sends the request unless one is already pending and attaches the task's handlers.
 * Succeeded updates the domain first and then notifies the caller. Failed passes the error and the
 * retry counter to the error handler, which either restarts with the stored request or reports
 * failure. Completed detaches the handlers and clears the task before signalling completion.
 */
using System;
using Protos;

public class AuthGameCenterService : Service {
	private ServiceActions actions = null;
	private AuthGameCenterRequest originalRequest;
	private AuthRpc.AuthGameCenterResponseTask requestTask;
	private int retryCount = 0;

	public delegate bool ReturnsBoolDelegate();
	private Action<AuthGameCenterRequest,AuthGameCenterResponse,byte[]> updateDomainHook = delegate{};
	private ReturnsBoolDelegate useServerHook = delegate() {return true;};

	public AuthGameCenterService() {
		updateDomainHook = UpdateDomain;
	}

	private void UpdateDomain(AuthGameCenterRequest request, AuthGameCenterResponse response, byte[] resultBytes) {
		// Logs the id, the bind challenge and the number of conflicting players, then stores the
		// response fields.
		this.Log(string.Concat("AuthGameCenterResponse:"
		    , "\n\t response.AuthId = ", response.AuthId
		    , "\n\t response.BindChallenge = ", response.BindChallenge
		    , "\n\t response.ConflictingPlayer.Count = ", response.ConflictingPlayer.Count
		    ));
		_domain.Authentication.AuthId = response.AuthId;
		_domain.Authentication.AuthToken = response.AuthToken;
		_domain.Authentication.BindChallenge = response.BindChallenge;
		_domain.Authentication.IsGuest = false;
		_domain.Authentication.ConflictingPlayers = response.ConflictingPlayer;
		// A telemetry event with a literal numeric id is sent only when the response's first-login
		// flag is set.
		if(response.IsFirstFacebookLogin)
		{
			Injector.Instance.Get<PrototypeSynergyService>().SendGameTelemetryEvent(2404,SynergyTrackingEventKey.NotSet,string.Empty);
		}
	}

	~AuthGameCenterService() {
		updateDomainHook = delegate{};
	}

	public void Call(ServiceActions serviceActions,AuthGameCenterRequest request) {
		Start(serviceActions,request);
	}

	private void Start(ServiceActions serviceActions,AuthGameCenterRequest request) {
		retryCount = 0;
		// A pending request makes this call return without sending anything or replacing actions.
		if (requestTask != null) {
			return;
		}
		actions = serviceActions;
		if (useServerHook()) {
			originalRequest = request;
			requestTask = AuthRpc.DoAuthGameCenter(request,serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else {
			ImmediatelySucceeded();
		}
	}

	private void Succeeded(AuthRpc.AuthGameCenterResponseTask response) {
		updateDomainHook(originalRequest,response.Result,response.ResultBytes);
		actions.Succeeded();
	}

	/// <summary>
	/// The injected handler is used if set, otherwise one is resolved from the Injector; retryCount
	/// is shared by ref across attempts.
	/// </summary>
	private void Failed(AuthRpc.AuthGameCenterResponseTask response) {
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount,response,RetrySucceeded,RetryFailed);
	}

	private void RetrySucceeded() {
		retryCount = 0;
		Start(actions,originalRequest);
	}

	private void RetryFailed(string message) {
		actions.Failed(message);
	}

	private void Completed(AuthRpc.AuthGameCenterResponseTask response) {
		Action actionsCompleted = actions.Completed;
		requestTask.Succeeded -= Succeeded;
		requestTask.Failed -= Failed;
		requestTask.Completed -= Completed;
		requestTask = null;
		actionsCompleted();
	}

	private void ImmediatelySucceeded() {
		actions.Succeeded();
		ImmediatelyCompleted();
	}

	/// <summary>
	/// This runs on the path that skips the server, clearing both fields before invoking the
	/// captured callback.
	/// </summary>
	private void ImmediatelyCompleted() {
		Action actionsCompleted = actions.Completed;
		requestTask = null;
		actions = null;
		actionsCompleted();
	}
}
