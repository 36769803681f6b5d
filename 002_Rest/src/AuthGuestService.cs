/*
 * Requests a guest sign-in and, on success, stores only the returned auth id and token, then sends
 * a telemetry event that associates the new id. Start sends the request and attaches the handlers.
 * Succeeded updates the domain and then notifies the caller. Failed defers to the error handler
 * for a retry. Completed detaches the handlers and releases the task.
 */
using System;
using Protos;

public class AuthGuestService : Service {
	private ServiceActions actions = null;
	private AuthGuestRequest originalRequest;
	private AuthRpc.AuthGuestResponseTask requestTask;
	private int retryCount = 0;

	public delegate bool ReturnsBoolDelegate();
	private Action<AuthGuestRequest,AuthGuestResponse,byte[]> updateDomainHook = delegate{};
	private ReturnsBoolDelegate useServerHook = delegate() {return true;};

	public AuthGuestService() {
		updateDomainHook = UpdateDomain;
	}

	private void UpdateDomain(AuthGuestRequest request, AuthGuestResponse response, byte[] resultBytes) {
		_domain.Authentication.AuthId = response.AuthId;
		_domain.Authentication.AuthToken = response.AuthToken;
		// AuthId is read after the assignment above, so the event carries the id just received.
		_synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_USER_ID_ASSOCIATION,SynergyTrackingEventKey.ML_AdditionalInfo1,_domain.Authentication.AuthId);
	}

	~AuthGuestService() {
		updateDomainHook = delegate{};
	}

	public void Call(ServiceActions serviceActions,AuthGuestRequest request) {
		Start(serviceActions,request);
	}

	private void Start(ServiceActions serviceActions,AuthGuestRequest request) {
		retryCount = 0;
		if (requestTask != null) {
			return;
		}
		actions = serviceActions;
		// If this returns false, the caller is told of success with no request and no domain
		// change.
		if (useServerHook()) {
			originalRequest = request;
			requestTask = AuthRpc.DoAuthGuest(request,serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else {
			ImmediatelySucceeded();
		}
	}

	private void Succeeded(AuthRpc.AuthGuestResponseTask response) {
		updateDomainHook(originalRequest,response.Result,response.ResultBytes);
		actions.Succeeded();
	}

	/// <summary>
	/// The error handler decides, using retryCount, whether to resend via RetrySucceeded or give up
	/// via RetryFailed.
	/// </summary>
	private void Failed(AuthRpc.AuthGuestResponseTask response) {
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount,response,RetrySucceeded,RetryFailed);
	}

	private void RetrySucceeded() {
		retryCount = 0;
		Start(actions,originalRequest);
	}

	private void RetryFailed(string message) {
		actions.Failed(message);
	}

	private void Completed(AuthRpc.AuthGuestResponseTask response) {
		// This is captured before requestTask is cleared and invoked last, so the callback may
		// call Call again.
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
	/// Unlike Completed, this also clears actions, which is why Completed is captured first.
	/// </summary>
	private void ImmediatelyCompleted() {
		Action actionsCompleted = actions.Completed;
		requestTask = null;
		actions = null;
		actionsCompleted();
	}
}
