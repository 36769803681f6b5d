/*
 * Fetches the player's guild over RPC and writes the result into the shared domain. Call builds an
 * empty request and passes it to Start, which subscribes Succeeded, Failed and Completed to the
 * returned task. Succeeded runs the domain-update hook before reporting success. Failed lets a
 * ServiceErrorHandler either restart the stored request through RetrySucceeded or report failure.
 * Completed detaches the handlers and clears the task so a new call can begin, and further calls
 * are ignored until then.
 */
using System;
using Protos;

public class GetGuildInfoService : Service
{
	public delegate bool ReturnsBoolDelegate ();

	private ServiceActions actions;

	private GuildInfoRequest originalRequest;

	private GuildRpc.GuildInfoResponseTask requestTask;

	private int retryCount;

	/// <summary>
	/// Runs after a successful response with the stored request, the decoded result and the raw
	/// bytes; the constructor points it at UpdateDomain.
	/// </summary>
	private Action<GuildInfoRequest, GuildInfoResponse, byte[]> updateDomainHook = delegate { };

	/// <summary>
	/// Decides whether Start contacts the server at all; when it returns false, success and
	/// completion are reported at once and the domain is left untouched.
	/// </summary>
	private ReturnsBoolDelegate useServerHook = () => true;

	public GetGuildInfoService()
	{
		this.updateDomainHook = this.UpdateDomain;
	}

	private void UpdateDomain(GuildInfoRequest request, GuildInfoResponse response, byte[] resultBytes)
	{
		// The response code is recorded for every response, whatever its value, before the guild
		// is set or cleared.
		_domain.LastGuildResponseCode = GuildHelper.GuildResponseProtoToEnum (response.ResponseCode);
		if(response.ResponseCode == Protos.GuildResponseCode.SUCCESS) {
			if(response.GuildData != null) {
				_domain.Player.Guild = GuildHelper.GuildDataToGuildDO(response.GuildData);
				_domain.Player.GuildCacheTimestamp.Cache();
			} else {
				this.LogError("Server response did not include required GuildData");
			}
		} else {
			// Any non-success code clears the cached guild. A success without GuildData only logs,
			// so the previous guild and cache timestamp stay as they were.
			_domain.Player.Guild = null;
		}

	}

	~GetGuildInfoService()
	{
		this.updateDomainHook = delegate { };
	}

	public void Call(ServiceActions serviceActions)
	{
		this.Start(serviceActions, new GuildInfoRequest());
	}

	private void Start(ServiceActions serviceActions, GuildInfoRequest request) 
	{
		this.retryCount = 0;
		if (this.requestTask != null) {
			return;
		}
		this.actions = serviceActions;
		if (this.useServerHook()) {
			this.originalRequest = request;
			this.requestTask = GuildRpc.GetGuildInfo(request, serviceActions);
			this.requestTask.Succeeded += Succeeded;
			this.requestTask.Failed += Failed;
			this.requestTask.Completed += Completed;
		} else {
			this.ImmediatelySucceeded();
		}
	}

	private void Succeeded(GuildRpc.GuildInfoResponseTask response)
	{
		this.updateDomainHook(this.originalRequest, response.Result, response.ResultBytes);
		this.actions.Succeeded();
	}

	private void Failed(GuildRpc.GuildInfoResponseTask response)
	{
		ServiceErrorHandler serviceErrorHandler = this._serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>();
		serviceErrorHandler.HandleServiceError(ref this.retryCount, response, this.RetrySucceeded, this.RetryFailed);
	}

	private void RetrySucceeded()
	{
		this.retryCount = 0;
		this.Start(this.actions, this.originalRequest);
	}

	private void RetryFailed(string message)
	{
		this.actions.Failed(message);
	}

	private void Completed(GuildRpc.GuildInfoResponseTask response)
	{
		// The caller's Completed callback is read first and invoked last, after the handlers are
		// detached and the task is nulled, so it can start a new Call.
		Action action = this.actions.Completed;
		this.requestTask.Succeeded -= Succeeded;
		this.requestTask.Failed -= Failed;
		this.requestTask.Completed -= Completed;
		this.requestTask = null;
		action();
	}

	private void ImmediatelySucceeded()
	{
		this.actions.Succeeded();
		this.ImmediatelyCompleted();
	}

	private void ImmediatelyCompleted()
	{
		Action action = this.actions.Completed;
		this.requestTask = null;
		// This path also drops the actions reference, which the server path keeps.
		this.actions = null;
		action();
	}
}
