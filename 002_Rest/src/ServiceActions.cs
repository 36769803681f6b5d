using System;

/// <summary>
/// The caller's callbacks for one service call, and the three switches that say how the call is
/// sent and how its failure is handled. Callbacks left unset do nothing, since the services
/// invoke them without a null check. Every switch is on unless the caller turns it off.
/// </summary>
public class ServiceActions
{
	/// <summary>
	/// Raised after the reply has been applied to the domain.
	/// </summary>
	public Action Succeeded = delegate { };

	/// <summary>
	/// Raised with the failure message once the error handler gives up on the call.
	/// </summary>
	public Action<string> Failed = delegate { };

	/// <summary>
	/// Raised when a request ends, after Succeeded or after the failure has been handed on.
	/// </summary>
	public Action Completed = delegate { };

	/// <summary>
	/// The request carries the player's tutorial (FTUE) state for the server to record.
	/// </summary>
	public bool UpdatesFtueState { get; private set; }

	/// <summary>
	/// The request carries the client's startup timestamp, so the server can tell a client that
	/// started before its last restart to restart too.
	/// </summary>
	public bool SendsStartupTimestamp { get; private set; }

	/// <summary>
	/// Failures go through ServiceErrorHandler's retries and messages; when off, the failure goes
	/// straight to Failed.
	/// </summary>
	public bool IsErrorHandlerEnabled { get; private set; }

	/// <summary>
	/// The three flags are the three switches in the order the setters below name them: the
	/// reply may modify the client's tutorial state, the request is checked against the client's
	/// startup, and a failure is handled by the error handler.
	/// </summary>
	public ServiceActions(Action succeeded = null, Action<string> failed = null, Action completed = null,
		bool expectsClientModification = true, bool handleModification = true, bool handleMapDataModification = true)
	{
		Succeeded = succeeded ?? Succeeded;
		Failed = failed ?? Failed;
		Completed = completed ?? Completed;
		UpdatesFtueState = expectsClientModification;
		SendsStartupTimestamp = handleModification;
		IsErrorHandlerEnabled = handleMapDataModification;
	}

	public ServiceActions UpdateFtueState(bool enabled)
	{
		UpdatesFtueState = enabled;
		return this;
	}

	public ServiceActions SendStartupTimestamp(bool enabled)
	{
		SendsStartupTimestamp = enabled;
		return this;
	}

	public ServiceActions ErrorHandlerEnabled(bool enabled)
	{
		IsErrorHandlerEnabled = enabled;
		return this;
	}
}
