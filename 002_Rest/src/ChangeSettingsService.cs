/*
 * Sends guild settings changes through GuildRpc.ChangeSettings. On success it records the server's
 * guild response code, and when that code is SUCCESS it replaces the player's guild with the
 * returned guild data. Call routes through Start, which ignores calls while a request is in
 * flight. The task callbacks then update the domain, hand failures to the service error handler
 * for retry, and clear requestTask before running the caller's completion callback.
 */
using System;

public class ChangeSettingsService : Service
{
	public delegate bool ReturnsBoolDelegate();

	private ServiceActions actions;
	private Protos.ChangeSettingsRequest originalRequest;
	private GuildRpc.ChangeSettingsResponseTask requestTask;
	private Action<Protos.ChangeSettingsRequest, Protos.ChangeSettingsResponse, byte[]> updateDomainHook = delegate(Protos.ChangeSettingsRequest a, Protos.ChangeSettingsResponse b, byte[] e){};
	private ReturnsBoolDelegate useServerHook = delegate() { return true; };
	private int retryCount;
	
	public ChangeSettingsService() : base()
	{
		updateDomainHook = UpdateDomain;
	}

	/// <summary>
	/// A non-SUCCESS code still counts as a successful RPC: the code is stored and
	/// actions.Succeeded runs, leaving the existing guild in place.
	/// </summary>
	private void UpdateDomain(Protos.ChangeSettingsRequest request, Protos.ChangeSettingsResponse response, byte[] resultBytes)
	{
        // Store the response code; guild info is only taken from a successful response.
        _domain.LastGuildResponseCode = GuildHelper.GuildResponseProtoToEnum(response.ResponseCode);

        if (response.ResponseCode == Protos.GuildResponseCode.SUCCESS) 
        {
            _domain.Player.Guild = GuildHelper.GuildDataToGuildDO(response.GuildData);
        }
	}

	~ChangeSettingsService()
	{
		updateDomainHook = delegate(Protos.ChangeSettingsRequest a, Protos.ChangeSettingsResponse b, byte[] e){};
	}

	public void Call(ServiceActions serviceActions, Protos.ChangeSettingsRequest request) 
	{
		Start(serviceActions, request);
	}

	private void Start(ServiceActions serviceActions, Protos.ChangeSettingsRequest request) 
	{
        retryCount = 0;

		if (requestTask != null)
			return;
		
		actions = serviceActions;
		
		if (useServerHook())
		{
			originalRequest = request;	
			requestTask = GuildRpc.ChangeSettings(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else 
		{
			ImmediatelySucceeded();
		}
	}
	
	private void Succeeded(GuildRpc.ChangeSettingsResponseTask response)
	{
		// The domain update runs before the caller's success callback, so that callback sees the
		// new guild state.
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);

		actions.Succeeded();
	}

	private void Failed(GuildRpc.ChangeSettingsResponseTask response)
	{
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>(null, null)).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
	}

	private void RetrySucceeded()
	{
		retryCount = 0;
		Start(actions, originalRequest);
	}
	
	private void RetryFailed(string message)
	{
		actions.Failed(message);
	}

	/// <summary>
	/// Handlers are detached so the finished task no longer calls into this service.
	/// </summary>
	private void Completed(GuildRpc.ChangeSettingsResponseTask response)
	{
		Action completedSave = actions.Completed;
		requestTask.Succeeded -= Succeeded;
		requestTask.Failed -= Failed;
		requestTask.Completed -= Completed;
		requestTask = null;
		completedSave();
	}
	
	private void ImmediatelySucceeded()
	{
		actions.Succeeded();
		
		ImmediatelyCompleted();
	}
	
	/// <summary>
	/// The completion callback is read before actions is nulled, because it runs last.
	/// </summary>
	private void ImmediatelyCompleted()
	{
		Action completedSave = actions.Completed;
		requestTask = null;
		actions = null;
		completedSave();
	}
}
