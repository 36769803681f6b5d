/*
 * Signs the player in with a server request and, on success, stores the returned auth id, token,
 * bind challenge and conflicting players, and marks the session as not a guest. Start sends the
 * request and attaches the task's handlers. Succeeded writes to the domain and then notifies the
 * caller. Failed defers to the error handler, which may restart with the same request. Completed
 * detaches the handlers and clears the task so a later Call is accepted.
 */
using System;
using Protos;

public class AuthGoogleService : Service {
	private ServiceActions actions = null;
	private AuthGoogleRequest originalRequest;
	private AuthRpc.AuthGoogleResponseTask requestTask;
	private int retryCount = 0;

	public delegate bool ReturnsBoolDelegate();
	private Action<AuthGoogleRequest,AuthGoogleResponse,byte[]> updateDomainHook = delegate{};
	private ReturnsBoolDelegate useServerHook = delegate() {return true;};

	public AuthGoogleService() {
		updateDomainHook = UpdateDomain;
	}

	private void UpdateDomain(AuthGoogleRequest request, AuthGoogleResponse response, byte[] resultBytes) {
		_domain.Authentication.AuthId = response.AuthId;
		_domain.Authentication.AuthToken = response.AuthToken;
		_domain.Authentication.BindChallenge = response.BindChallenge;
		// This is set false on every successful response, whatever the other fields hold.
		_domain.Authentication.IsGuest = false;
		_domain.Authentication.ConflictingPlayers = response.ConflictingPlayer;
		if(response.IsFirstFacebookLogin)
		{
			Injector.Instance.Get<PrototypeSynergyService>().SendGameTelemetryEvent(2404,SynergyTrackingEventKey.NotSet,string.Empty);
		}
	}

	~AuthGoogleService() {
		updateDomainHook = delegate{};
	}

	public void Call(ServiceActions serviceActions,AuthGoogleRequest request) {
		Start(serviceActions,request);
	}

	private void Start(ServiceActions serviceActions,AuthGoogleRequest request) {
		retryCount = 0;
		// Only one request may be pending; a second Call while the task exists is ignored.
		if (requestTask != null) {
			return;
		}
		actions = serviceActions;
		if (useServerHook()) {
			originalRequest = request;
			requestTask = AuthRpc.DoAuthGoogle(request,serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else {
			ImmediatelySucceeded();
		}
	}

	private void Succeeded(AuthRpc.AuthGoogleResponseTask response) {
		// The domain is updated before actions.Succeeded, so the caller already sees the new
		// credentials.
		updateDomainHook(originalRequest,response.Result,response.ResultBytes);
		actions.Succeeded();
	}

	private void Failed(AuthRpc.AuthGoogleResponseTask response) {
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount,response,RetrySucceeded,RetryFailed);
	}

	private void RetrySucceeded() {
		retryCount = 0;
		Start(actions,originalRequest);
	}

	private void RetryFailed(string message) {
		actions.Failed(message);
	}

	private void Completed(AuthRpc.AuthGoogleResponseTask response) {
		// The handlers are removed before the callback runs, so a restarted request does not
		// receive them twice.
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

	private void ImmediatelyCompleted() {
		Action actionsCompleted = actions.Completed;
		requestTask = null;
		actions = null;
		actionsCompleted();
	}
}
