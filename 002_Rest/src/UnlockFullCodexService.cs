/*
 * Unlocks the full codex library through PlayerRpc.UnlockFullCodex. Once the server answers
 * successfully, it shows a restart message whose callback is _lifecycleController.Exit. Call leads
 * to Start, which subscribes to the task's Succeeded, Failed and Completed events, and Succeeded
 * shows the message before calling actions.Succeeded. On failure the ServiceErrorHandler gets the
 * shared retryCount plus callbacks to resend originalRequest or report a message. Completed
 * detaches the handlers and clears requestTask, so the service accepts another Call.
 */
using System;


public class UnlockFullCodexService : Service
{
	private ServiceActions actions;
	private Protos.UnlockFullCodexRequest originalRequest;
	private PlayerRpc.UnlockFullCodexResponseTask requestTask;
	private int retryCount;

	private System.Action<Protos.UnlockFullCodexRequest, Protos.UnlockFullCodexResponse, byte[]> updateDomainHook = (_1, responseContent, resultBytes) => { };

	public delegate bool ReturnsBoolDelegate();
	private ReturnsBoolDelegate useServerHook = () => true;

	public UnlockFullCodexService()
	{
		updateDomainHook = UpdateDomain;
	}

	/// <summary>
	/// Neither the request nor the response is read here; the message text is fixed, and
	/// _messageManager falls back to the Injector's MessageManager when null.
	/// </summary>
	private void UpdateDomain(Protos.UnlockFullCodexRequest request, Protos.UnlockFullCodexResponse response, byte[] resultBytes)
	{
		(_messageManager ?? Injector.Instance.Get<MessageManager>()).ShowMessage("Bye Bye", "You have unlocked the full codex library.\nPlease restart the game.", _lifecycleController.Exit);
	}

	~UnlockFullCodexService()
	{
        updateDomainHook = (_1, responseContent, resultBytes) => { };
    }

	public void Call(ServiceActions serviceActions, Protos.UnlockFullCodexRequest request)
	{
		Start(serviceActions, request);
	}  
	private void Start(ServiceActions serviceActions, Protos.UnlockFullCodexRequest request)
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
			requestTask = PlayerRpc.UnlockFullCodex(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;		
		}
		else
		{
			ImmediatelySucceeded();
		}	
	}  
	
	private void Succeeded(PlayerRpc.UnlockFullCodexResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	private void Failed(PlayerRpc.UnlockFullCodexResponseTask response)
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
	
	/// <summary>
	/// The caller's Completed is read before cleanup and invoked last, so by then the task holds no
	/// handlers from this instance.
	/// </summary>
	private void Completed(PlayerRpc.UnlockFullCodexResponseTask response)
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
