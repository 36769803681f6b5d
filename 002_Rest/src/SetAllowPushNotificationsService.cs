/*
 * Stores the player's push-notification preference on the server through
 * PlayerRpc.SetAllowPushNotifications and mirrors it into the domain on success. Start sends the
 * request and wires the task's Succeeded, Failed and Completed events to this instance. Succeeded
 * writes the domain before calling actions.Succeeded. Failed lets the ServiceErrorHandler choose
 * between resending originalRequest and reporting a message. Completed detaches the handlers
 * before the caller's Completed runs, and while requestTask is set further Calls are ignored.
 */
using System;


public class SetAllowPushNotificationsService : Service
{
	private ServiceActions actions;
	private Protos.SetAllowPushNotificationsRequest originalRequest;
	private PlayerRpc.SetAllowPushNotificationsResponseTask requestTask;
	private int retryCount;

	private System.Action<Protos.SetAllowPushNotificationsRequest, Protos.SetAllowPushNotificationsResponse, byte[]> updateDomainHook = (_1, responseContent, resultBytes) => { };

	public delegate bool ReturnsBoolDelegate();
	private ReturnsBoolDelegate useServerHook = () => true;

	public SetAllowPushNotificationsService()
	{
		updateDomainHook = UpdateDomain;
	}

	/// <summary>
	/// Copies the flag from the request this service sent, not from the response, which this method
	/// does not read.
	/// </summary>
	private void UpdateDomain(Protos.SetAllowPushNotificationsRequest request, Protos.SetAllowPushNotificationsResponse response, byte[] resultBytes)
	{
		_domain.Player.AllowPushNotifications = request.AllowPushNotifications;
	}

	~SetAllowPushNotificationsService()
	{
        updateDomainHook = (_1, responseContent, resultBytes) => { };
    }

	public void Call(ServiceActions serviceActions, Protos.SetAllowPushNotificationsRequest request)
	{
		Start(serviceActions, request);
	}  
	private void Start(ServiceActions serviceActions, Protos.SetAllowPushNotificationsRequest request)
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
			requestTask = PlayerRpc.SetAllowPushNotifications(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;		
		}
		else
		{
			ImmediatelySucceeded();
		}	
	}  
	
	private void Succeeded(PlayerRpc.SetAllowPushNotificationsResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	/// <summary>
	/// retryCount is passed by reference so the handler can update the attempt count kept on this
	/// instance; RetrySucceeded later sets it back to zero.
	/// </summary>
	private void Failed(PlayerRpc.SetAllowPushNotificationsResponseTask response)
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
	
	private void Completed(PlayerRpc.SetAllowPushNotificationsResponseTask response)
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
	/// Clears actions as well as requestTask, which the task-based Completed path does not do.
	/// </summary>
	private void ImmediatelyCompleted()
	{
		var callerCompleted = actions.Completed;
		requestTask = null;
		actions = null;
		
		callerCompleted();
	}

}
