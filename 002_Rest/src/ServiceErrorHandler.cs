using System;
using Protos;

/// <summary>
/// What the services do with a failed call. A call whose ServiceActions turn the handler off
/// fails at once. A reply whose code needs the player (sign-in refused, maintenance, an upgrade or
/// restart) shows its message and fails. Any other failure is sent again up to MAX_RETRIES times;
/// after that a call that got no reply offers the player to try again (a fresh call through
/// retrySucceeded), and a call the server refused fails with the server's message.
/// </summary>
public class ServiceErrorHandler : ILoggable
{
	public const int MAX_RETRIES = 2;

	/// <summary>
	/// retryCount belongs to the service and counts the sends of its current task.
	/// </summary>
	public void HandleServiceError<T>(ref int retryCount, T task, Action retrySucceeded, Action<string> retryFailed) where T : TaskBase
	{
		string message = task.ErrorMessage;
		this.LogWarning(task.ServiceName + "." + task.MethodName + " failed" + (task.IsConnectionError ? "" : " (" + task.ResponseCode + ")") + ": " + message);

		if (!task.ServiceActions.IsErrorHandlerEnabled)
		{
			retryFailed(message);
			return;
		}

		if (!task.IsConnectionError && ShowMessageFor(task.ResponseCode))
		{
			retryFailed(message);
			return;
		}

		if (retryCount < MAX_RETRIES)
		{
			retryCount++;
			task.Retry();
			return;
		}

		if (task.IsConnectionError)
		{
			MessageManager.Instance.ShowConnectionErrorMessage(retrySucceeded);
			return;
		}
		retryFailed(message);
	}

	/// <summary>
	/// Shows the message a code that needs the player calls for; false for every other code.
	/// </summary>
	private bool ShowMessageFor(ResponseCode code)
	{
		switch (code)
		{
			case ResponseCode.ERROR_AUTHENTICATION:
				MessageManager.Instance.ShowAuthFailedMessage();
				return true;
			case ResponseCode.ERROR_SERVER_MAINTENANCE:
				MessageManager.Instance.ShowServerMaintenanceMessage();
				return true;
			case ResponseCode.ERROR_CLIENT_UPGRADE:
				MessageManager.Instance.ShowClientUpgradeMessage();
				return true;
			case ResponseCode.ERROR_CLIENT_RESTART:
				MessageManager.Instance.ShowClientRestartMessage();
				return true;
			default:
				return false;
		}
	}
}
