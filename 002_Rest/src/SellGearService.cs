/*
 * Sells one gear item through UnitRpc.SellGear. On a success code it removes that gear from the
 * domain gear list and credits the gold gained. Call leads to Start, which sends the request and
 * subscribes Succeeded, Failed and Completed to the returned task. Succeeded applies UpdateDomain
 * through updateDomainHook before notifying the caller's ServiceActions. Failed passes retryCount
 * and two callbacks to the ServiceErrorHandler, whose retry path resends originalRequest.
 * requestTask doubles as a busy flag: a Call made while it is set is dropped.
 */
using System;


public class SellGearService : Service
{
	/// <summary>
	/// Set from every response UpdateDomain sees, so it can hold a failure code; Succeeded still
	/// calls actions.Succeeded in that case.
	/// </summary>
	private GearResponseCode m_lastResponseCode;
	private ServiceActions actions;
	private Protos.SellGearRequest originalRequest;
	private UnitRpc.SellGearResponseTask requestTask;
	private int retryCount;

	private System.Action<Protos.SellGearRequest, Protos.SellGearResponse, byte[]> updateDomainHook = (_1, responseContent, resultBytes) => { };

	public delegate bool ReturnsBoolDelegate();
	private ReturnsBoolDelegate useServerHook = () => true;

	public SellGearService()
	{
		updateDomainHook = UpdateDomain;
	}

	public GearResponseCode LastResponseCode
	{
		get
		{
			return m_lastResponseCode;
		}
	}

	private void UpdateDomain(Protos.SellGearRequest request, Protos.SellGearResponse response, byte[] resultBytes)
	{
		m_lastResponseCode = (GearResponseCode)response.ResponseCode;

		if (m_lastResponseCode != GearResponseCode.RESPONSE_SUCCESS)
		{
			return;
		}

		_domain.GearList.RemoveGear(response.GearSold);

		// Adds to the current balance rather than replacing it: 100 gold plus an AmountGained of
		// 25 gives 125, then WalletChanged announces the new value.
		_domain.Player.Wallet[CurrencyType.Gold] = _domain.Player.Wallet[CurrencyType.Gold] + response.AmountGained;
		_domain.Player.WalletChanged();
	}

	~SellGearService()
	{
        updateDomainHook = (_1, responseContent, resultBytes) => { };
    }

	public void Call(ServiceActions serviceActions, Protos.SellGearRequest request)
	{
		Start(serviceActions, request);
	}  
	private void Start(ServiceActions serviceActions, Protos.SellGearRequest request)
	{
		retryCount = 0;
		// An older version of this request is still outstanding. There's no way to cancel
		// this service, so we'll just let it finish, but not invoke the callbacks.
		if(requestTask != null)
		{
			return;
		}

		this.actions = serviceActions;
		// When the hook returns false, no RPC is sent and UpdateDomain never runs; the caller just
		// receives Succeeded and Completed synchronously.
		if(useServerHook())
		{
			originalRequest = request;
			requestTask = UnitRpc.SellGear(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;		
		}
		else
		{
			ImmediatelySucceeded();
		}	
	}  
	
	private void Succeeded(UnitRpc.SellGearResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	private void Failed(UnitRpc.SellGearResponseTask response)
	{
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
	}  
	
	private void RetrySucceeded()
	{
		retryCount = 0;
		Start(actions, this.originalRequest);
	}

	private void RetryFailed(string message)
	{
		actions.Failed(message);
	}
	
	private void Completed(UnitRpc.SellGearResponseTask response)
	{
		// Captured first so the caller's callback runs only after the handlers are detached and
		// requestTask is null, which lets that callback start a new Call.
		var callerCompleted = actions.Completed;
		requestTask.Succeeded -= Succeeded;
		requestTask.Failed -= Failed;
		requestTask.Completed -= Completed;
		requestTask = null;
		
		callerCompleted();
	}

	private void ImmediatelySucceeded()
	{
		actions.Succeeded();
		ImmediatelyCompleted();
	}
	
	private void ImmediatelyCompleted()
	{
		var callerCompleted = actions.Completed;
		requestTask = null;
		actions = null;
		
		callerCompleted();
	}

}
