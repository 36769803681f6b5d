/*
 * Turns early feature access on or off via PlayerRpc.SetEarlyFeatureAccess. After a successful
 * reply it shows a restart message, passing _lifecycleController.Exit as that message's callback.
 * Start subscribes this instance to the task's events, and UpdateDomain runs from Succeeded ahead
 * of actions.Succeeded. Failures go to the ServiceErrorHandler with retry and give-up callbacks,
 * and Completed unhooks everything and clears requestTask. No domain state is written here.
 */
using System;


public class SetEarlyFeatureAccessService : Service
{
	private ServiceActions actions;
	private Protos.SetEarlyFeatureAccessRequest originalRequest;
	private PlayerRpc.SetEarlyFeatureAccessResponseTask requestTask;
	private int retryCount;

	private System.Action<Protos.SetEarlyFeatureAccessRequest, Protos.SetEarlyFeatureAccessResponse, byte[]> updateDomainHook = (_1, responseContent, resultBytes) => { };

	public delegate bool ReturnsBoolDelegate();
	private ReturnsBoolDelegate useServerHook = () => true;

	public SetEarlyFeatureAccessService()
	{
		updateDomainHook = UpdateDomain;
	}

	/// <summary>
	/// The wording follows request.EarlyFeatureAccess: true yields "enabled" and false "disabled";
	/// the response is not read. _messageManager falls back to the Injector's MessageManager when
	/// unset.
	/// </summary>
	private void UpdateDomain(Protos.SetEarlyFeatureAccessRequest request, Protos.SetEarlyFeatureAccessResponse response, byte[] resultBytes)
	{
		(_messageManager ?? Injector.Instance.Get<MessageManager>()).ShowMessage("Bye Bye", "Your have " + (request.EarlyFeatureAccess ? "enabled" : "disabled") + " early feature access.\nPlease restart the game.", _lifecycleController.Exit);
	}

	~SetEarlyFeatureAccessService()
	{
        updateDomainHook = (_1, responseContent, resultBytes) => { };
    }

	public void Call(ServiceActions serviceActions, Protos.SetEarlyFeatureAccessRequest request)
	{
		Start(serviceActions, request);
	}  
	private void Start(ServiceActions serviceActions, Protos.SetEarlyFeatureAccessRequest request)
	{
		retryCount = 0;
		// An older version of this request is still outstanding. There's no way to cancel
		// this service, so we'll just let it finish, but not invoke the callbacks.
		if(requestTask != null)
		{
			return;
		}

		this.actions = serviceActions;
		// When useServerHook answers false the restart message is never shown, because
		// updateDomainHook only runs from the RPC's Succeeded handler.
		if(useServerHook())
		{
			originalRequest = request;
			requestTask = PlayerRpc.SetEarlyFeatureAccess(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;		
		}
		else
		{
			ImmediatelySucceeded();
		}	
	}  
	
	private void Succeeded(PlayerRpc.SetEarlyFeatureAccessResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	private void Failed(PlayerRpc.SetEarlyFeatureAccessResponseTask response)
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
	
	private void Completed(PlayerRpc.SetEarlyFeatureAccessResponseTask response)
	{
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
