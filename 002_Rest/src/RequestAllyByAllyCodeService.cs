/*
 * Sends an ally-code ally request through AllyListRpc and applies the returned ally, award and
 * gallery data to the shared domain. Call goes straight to Start, which keeps at most one request
 * task open and wires its Succeeded, Failed and Completed events back to this instance. On success
 * the domain hook runs before the caller's Succeeded callback. On failure the retry counter goes
 * to the shared error handler, whose retry path restarts with the stored request. Completed
 * detaches the handlers and clears the task so that a later Call can go ahead.
 */
using UnityEngine;
using System;

public class RequestAllyByAllyCodeService : Service
{
	private ServiceActions actions;
    private Protos.AllyChangeRequest originalRequest;
	private AllyListRpc.AllyChangeResponseTask requestTask;
    private int retryCount;

    public delegate bool ReturnsBoolDelegate();

    /// <summary>
    /// Starts as a no-op so the field is never null; the constructor then points it at
    /// UpdateDomain.
    /// </summary>
    private Action<Protos.AllyChangeRequest, Protos.AllyChangeResponse, byte[]> updateDomainHook = (a,b,c) => {};
    /// <summary>
    /// While this returns true, Start always sends a real request; the local shortcut runs only if
    /// the delegate is replaced.
    /// </summary>
    private ReturnsBoolDelegate useServerHook = delegate() { return true; };

    public RequestAllyByAllyCodeService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.AllyChangeRequest request, Protos.AllyChangeResponse response, byte[] resultBytes)
    {
		_domain.AllyList.updateAlly(AllyUtil.CreateAllyDO(response.Ally));
		if (response.Award != null) 
		{
			_domain.InboxMessages.InboxMessages.Add(new InboxMessageDO(response.Award));
			// Each unit in the award becomes a UnitDO and is added to the roster, so an award
			// holding three units adds three.
			foreach(Protos.Unit unitProto in response.Award.Unit)
			{
				UnitDO unit = UnitUtil.CreateUnitDO(unitProto);
				_domain.Roster.AddUnit(unit, true);
			}
		}
		if (response.GalleryEntry != null && response.GalleryEntry.Count > 0) 
		{
			foreach(Protos.GalleryEntry galleryEntry in response.GalleryEntry)
			{
				// The string Id is parsed to an int to index the definitions, so an Id of "42"
				// reads UnitDefinitions[42]; a non-numeric Id makes int.Parse throw.
				UnitDefinitionDO definition = _domain.UnitDefinitions.UnitDefinitions[int.Parse(galleryEntry.Id)];
				definition.ProcessGalleryEntry(galleryEntry, false);
			}
		}
    }

    ~RequestAllyByAllyCodeService()
    {
        updateDomainHook = delegate(Protos.AllyChangeRequest a, Protos.AllyChangeResponse b, byte[] e) { return; };
    }

    public void Call(ServiceActions serviceActions, Protos.AllyChangeRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, Protos.AllyChangeRequest request)
    {
        retryCount = 0;
        // If a request is already in flight, this call returns without sending anything or
        // replacing the stored actions.
        if (requestTask != null) return;
        actions = serviceActions;
        if (useServerHook())
        {
            originalRequest = request;
			requestTask = AllyListRpc.RequestAllyByAllyCode(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

	private void Succeeded(AllyListRpc.AllyChangeResponseTask response)
    {
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

	private void Failed(AllyListRpc.AllyChangeResponseTask response)
    {
        _serviceErrorHandler.HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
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

    private void Completed(AllyListRpc.AllyChangeResponseTask response)
    {
        // The callback is read first; the handlers are then removed and requestTask is cleared, so
        // the Start guard stops blocking before the callback runs and the callback may issue a new
        // Call.
        Action completedCallback = actions.Completed;
		requestTask.Succeeded -= Succeeded;
		requestTask.Failed -= Failed;
		requestTask.Completed -= Completed;
        requestTask = null;
        completedCallback();
    }

    private void ImmediatelySucceeded()
    {
        actions.Succeeded();
        ImmediatelyCompleted();
    }

    private void ImmediatelyCompleted()
    {
        Action completedCallback = actions.Completed;
        requestTask = null;
        actions = null;
        completedCallback();
    }
}
