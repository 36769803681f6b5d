/*
 * Asks the server to craft runes and records the outcome code and crafted count in the rune
 * domain, plus the new rune inventory on success. Start sends one request at a time and hooks the
 * task's events. Succeeded applies the reply before notifying the caller, and Completed unhooks
 * and clears the task so another Call can go out.
 */
using System;
using UnityEngine;
using Debug=Log;

public class CraftRunesService : Service {
    public delegate bool ReturnsBoolDelegate();
    [Inject]
    private GetRunesHelper _getRunesHelper;

    private ServiceActions actions;
    private Protos.CraftRunesRequest originalRequest;
    private UnitRpc.CraftRunesResponseTask requestTask;
    private int retryCount;

    private System.Action<Protos.CraftRunesRequest, Protos.CraftRunesResponse, byte[]> updateDomainHook =
        (request, response, resultBytes) => {};
    private ReturnsBoolDelegate useServerHook = () => true;

    public CraftRunesService() {
      updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.CraftRunesRequest request, Protos.CraftRunesResponse response, byte[] resultBytes) {
      // The proto enum is cast to the domain enum by numeric value, so the two must keep matching
      // values; code and count are stored for every response, not only OK ones.
      _domain.Runes.RuneCraftingResponseCode = (RuneCraftingResponseCode)response.ResponseCode;
      _domain.Runes.CraftedCount = response.CraftedRuneCount;
      if(response.ResponseCode == Protos.RuneCraftingResponseCode.OK) {
        // Change events are held off while the helper rewrites the inventory and resumed once it
        // returns.
        _domain.Runes.SuspendChangeEvents = true;
        _getRunesHelper.UpdateDomain(response.RuneInventory);
        _domain.Runes.SuspendChangeEvents = false;
      }
    }

    ~CraftRunesService() {
      updateDomainHook = (request, response, resultBytes) => {};
    }
    
    public void Call(ServiceActions serviceActions, Protos.CraftRunesRequest request) {
      Start(serviceActions, request);
    }
  
    private void Start(ServiceActions serviceActions, Protos.CraftRunesRequest request) {
      retryCount = 0;
      // Only one craft request runs at once; a repeat Call before Completed clears requestTask is
      // ignored.
      if (requestTask != null) { return; }
      actions = serviceActions;
      
      if (useServerHook()) {
        originalRequest = request;
        requestTask = UnitRpc.CraftRunes(request, serviceActions);
        requestTask.Succeeded += Succeeded;
        requestTask.Failed += Failed;
        requestTask.Completed += Completed;
      } else {
        ImmediatelySucceeded();
      }
    }
    
    private void Succeeded(UnitRpc.CraftRunesResponseTask response) {
      updateDomainHook(originalRequest, response.Result, response.ResultBytes);
      actions.Succeeded();
    }
  
    /// <summary>
    /// retryCount goes by reference so the error handler can change it between failures; the
    /// injected handler is used, or one from the Injector if none was injected.
    /// </summary>
    private void Failed(UnitRpc.CraftRunesResponseTask response) {
      (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }
    
    private void RetrySucceeded() {
      retryCount = 0;
      Start(actions, originalRequest);
    }
    
    private void RetryFailed(string message) {
      actions.Failed(message);
    }
    
    private void Completed(UnitRpc.CraftRunesResponseTask response) {
      System.Action serviceCompleted = actions.Completed;
      requestTask.Succeeded -= Succeeded;
      requestTask.Failed -= Failed;
      requestTask.Completed -= Completed;
      requestTask = null;
      serviceCompleted();
    }
    
    private void ImmediatelySucceeded() {
      actions.Succeeded();
      ImmediatelyCompleted();
    }
    
    /// <summary>
    /// Unlike Completed, this path also drops actions, since no task handlers will fire for it
    /// later.
    /// </summary>
    private void ImmediatelyCompleted() {
      System.Action serviceCompleted = actions.Completed;
      requestTask = null;
      actions = null;
      serviceCompleted();
    }
  }
