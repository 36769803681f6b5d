/*
 * Submits a help request through PlayerRpc.SubmitHelpRequest and only reports the outcome, since
 * its UpdateDomain does nothing with the response. Start subscribes the task's Succeeded, Failed
 * and Completed events. Succeeded calls actions.Succeeded, and Failed lets the ServiceErrorHandler
 * choose between resending originalRequest and calling actions.Failed. Completed unsubscribes and
 * clears requestTask before the caller's Completed, and a Call arriving while requestTask is set
 * is dropped.
 */
using System;


public class SubmitHelpRequestService : Service
{
	private ServiceActions actions;
	private Protos.HelpRequest originalRequest;
	private PlayerRpc.HelpResponseTask requestTask;
	private int retryCount;

	private System.Action<Protos.HelpRequest, Protos.HelpResponse, byte[]> updateDomainHook = (_1, responseContent, resultBytes) => { };

	public delegate bool ReturnsBoolDelegate();
	private ReturnsBoolDelegate useServerHook = () => true;

	public SubmitHelpRequestService()
	{
		updateDomainHook = UpdateDomain;
	}

	/// <summary>
	/// Left empty, so a successful reply changes no domain state and only reaches the caller
	/// through actions.Succeeded.
	/// </summary>
	private void UpdateDomain(Protos.HelpRequest request, Protos.HelpResponse response, byte[] resultBytes)
	{
	}

	~SubmitHelpRequestService()
	{
        updateDomainHook = (_1, responseContent, resultBytes) => { };
    }

	public void Call(ServiceActions serviceActions, Protos.HelpRequest request)
	{
		Start(serviceActions, request);
	}  
	private void Start(ServiceActions serviceActions, Protos.HelpRequest request)
	{
		retryCount = 0;
		// An older version of this request is still outstanding. There's no way to cancel
		// this service, so we'll just let it finish, but not invoke the callbacks.
		if(requestTask != null)
		{
			return;
		}

		this.actions = serviceActions;
		if(useServerHook())
		{
			originalRequest = request;
			requestTask = PlayerRpc.SubmitHelpRequest(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;		
		}
		else
		{
			ImmediatelySucceeded();
		}	
	}  
	
	private void Succeeded(PlayerRpc.HelpResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	private void Failed(PlayerRpc.HelpResponseTask response)
	{
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
	}  
	
	/// <summary>
	/// Resends the stored request with the same ServiceActions, going back through the requestTask
	/// guard in Start.
	/// </summary>
	private void RetrySucceeded()
	{
		retryCount = 0;
		Start(actions, this.originalRequest);
	}

	private void RetryFailed(string message)
	{
		actions.Failed(message);
	}
	
	private void Completed(PlayerRpc.HelpResponseTask response)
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
	
	/// <summary>
	/// Reached only when useServerHook returns false; it captures actions.Completed before nulling
	/// actions so the callback can still run.
	/// </summary>
	private void ImmediatelyCompleted()
	{
		var callerCompleted = actions.Completed;
		requestTask = null;
		actions = null;
		
		callerCompleted();
	}

}
