/*
 * Sends a gear-assignment request and, on a success code, records the unit's new equipment in the
 * roster and removes the used gear from the gear list. Call goes through Start, which sends the
 * request and attaches Succeeded, Failed and Completed to the task. Those handlers update the
 * domain, pass failures to the error handler for a retry, and then release the task. Each instance
 * runs at most one request at a time.
 */
using System;
using Protos;

public class AssignGearService : Service {
	private GearResponseCode m_lastResponseCode;
	private ServiceActions actions = null;
	private AssignGearRequest originalRequest;
	private UnitRpc.AssignGearResponseTask requestTask;
	private int retryCount = 0;
	public GearResponseCode LastResponseCode { get { return m_lastResponseCode; } }

	public delegate bool ReturnsBoolDelegate();
	private Action<AssignGearRequest,AssignGearResponse,byte[]> updateDomainHook = delegate{};
	private ReturnsBoolDelegate useServerHook = delegate() {return true;};

	public AssignGearService() {
		updateDomainHook = UpdateDomain;
	}

	private void UpdateDomain(AssignGearRequest request, AssignGearResponse response, byte[] resultBytes) {
		// This is stored before the success check, so LastResponseCode shows failure codes too; a
		// failure code leaves the domain unchanged, but Succeeded still calls actions.Succeeded.
		m_lastResponseCode = (GearResponseCode)response.ResponseCode;
		if (m_lastResponseCode != GearResponseCode.RESPONSE_SUCCESS){
			return;
		}

		_domain.Roster.UnitEquippedGear(request.UnitId, UnitUtil.CreateUnitDO(response.Unit));
		_domain.GearList.RemoveGear(response.GearUsed);
	}

	~AssignGearService() {
		updateDomainHook = delegate{};
	}

	public void Call(ServiceActions serviceActions,AssignGearRequest request) {
		Start(serviceActions,request);
	}

	private void Start(ServiceActions serviceActions,AssignGearRequest request) {
		retryCount = 0;
		// While a request is in flight, a new Call does nothing and its actions and request are
		// dropped.
		if (requestTask != null) {
			return;
		}
		actions = serviceActions;
		if (useServerHook()) {
			originalRequest = request;
			requestTask = UnitRpc.AssignGear(request,serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else {
			ImmediatelySucceeded();
		}
	}

	private void Succeeded(UnitRpc.AssignGearResponseTask response) {
		updateDomainHook(originalRequest,response.Result,response.ResultBytes);
		actions.Succeeded();
	}

	/// <summary>
	/// retryCount is passed by ref so the handler can count attempts; it calls RetrySucceeded to
	/// resend originalRequest, or RetryFailed to report a message.
	/// </summary>
	private void Failed(UnitRpc.AssignGearResponseTask response) {
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount,response,RetrySucceeded,RetryFailed);
	}

	private void RetrySucceeded() {
		retryCount = 0;
		Start(actions,originalRequest);
	}

	private void RetryFailed(string message) {
		actions.Failed(message);
	}

	private void Completed(UnitRpc.AssignGearResponseTask response) {
		// This is captured first and invoked last, after the handlers are detached and requestTask
		// is cleared, so a completion callback that calls Call again starts a new request.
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
