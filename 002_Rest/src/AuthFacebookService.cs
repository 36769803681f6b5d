/*
 * Signs the player in with a server request and, on success, stores the returned auth id, token,
 * bind challenge and conflicting players in the domain, and marks the player as not a guest. Start
 * sends the request and attaches the task's handlers. Succeeded updates the domain before
 * notifying the caller. Failed hands off to the error handler, which may restart with the same
 * request. Completed detaches and clears the task so another Call can run.
 */
using System;
using Protos;

public class AuthFacebookService : Service {
	private ServiceActions actions = null;
	private AuthFacebookRequest originalRequest;
	private AuthRpc.AuthFacebookResponseTask requestTask;
	private int retryCount = 0;

	public delegate bool ReturnsBoolDelegate();
	private Action<AuthFacebookRequest,AuthFacebookResponse,byte[]> updateDomainHook = delegate{};
	private ReturnsBoolDelegate useServerHook = delegate() {return true;};

	public AuthFacebookService() {
		updateDomainHook = UpdateDomain;
	}

	private void UpdateDomain(AuthFacebookRequest request, AuthFacebookResponse response, byte[] resultBytes) {
		_domain.Authentication.AuthId = response.AuthId;
		_domain.Authentication.AuthToken = response.AuthToken;
		_domain.Authentication.BindChallenge = response.BindChallenge;
		_domain.Authentication.IsGuest = false;
		_domain.Authentication.ConflictingPlayers = response.ConflictingPlayer;
		// A telemetry event is sent only when the response flags a first login; it carries no key
		// and an empty value.
		if(response.IsFirstFacebookLogin)
		{
			Injector.Instance.Get<PrototypeSynergyService>().SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_FIRST_FB_SIGNON,SynergyTrackingEventKey.NotSet,string.Empty);
		}
	}

	~AuthFacebookService() {
		updateDomainHook = delegate{};
	}

	public void Call(ServiceActions serviceActions,AuthFacebookRequest request) {
		Start(serviceActions,request);
	}

	private void Start(ServiceActions serviceActions,AuthFacebookRequest request) {
		retryCount = 0;
		if (requestTask != null) {
			return;
		}
		actions = serviceActions;
		// As initialized, this hook always returns true; if it returned false, Succeeded and
		// Completed would fire at once, with no request and no domain update.
		if (useServerHook()) {
			originalRequest = request;
			requestTask = AuthRpc.DoAuthFacebook(request,serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else {
			ImmediatelySucceeded();
		}
	}

	private void Succeeded(AuthRpc.AuthFacebookResponseTask response) {
		updateDomainHook(originalRequest,response.Result,response.ResultBytes);
		actions.Succeeded();
	}

	private void Failed(AuthRpc.AuthFacebookResponseTask response) {
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount,response,RetrySucceeded,RetryFailed);
	}

	private void RetrySucceeded() {
		retryCount = 0;
		Start(actions,originalRequest);
	}

	private void RetryFailed(string message) {
		actions.Failed(message);
	}

	private void Completed(AuthRpc.AuthFacebookResponseTask response) {
		// Completed is read from actions before anything is cleared, and it is invoked only after
		// requestTask is null, so the callback can start a new call.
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
		// actions is set to null just below, so its Completed delegate must be captured first.
		Action actionsCompleted = actions.Completed;
		requestTask = null;
		actions = null;
		actionsCompleted();
	}
}
