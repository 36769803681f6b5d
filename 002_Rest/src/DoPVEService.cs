/*
 * Sends a PVE battle request and hands the reply to the battle helper, choosing the mode from
 * whether the request names an event. It follows the same one-request-at-a-time lifecycle as
 * DoBattleService. Start, the task event handlers, the error handler's retry callbacks and
 * Completed share actions, originalRequest, requestTask and retryCount.
 */
using System;
using UnityEngine;
using Debug=Log;

public class DoPVEService : Service {
    public delegate bool ReturnsBoolDelegate();

    [Inject]
    private DoBattleHelper _doBattleHelper;

    private ServiceActions actions;
    private Protos.BattleRequest originalRequest;
    private BattleRpc.BattleResponseTask requestTask;
    private int retryCount;
    private System.Action<Protos.BattleRequest, Protos.BattleResponse, byte[]> updateDomainHook =
        (request, response, resultBytes) => {};
    
    /// <summary>
    /// As initialized this returns true, so Start goes to the server; the false branch reports
    /// success without any domain update.
    /// </summary>
    private ReturnsBoolDelegate useServerHook = () => true;
    
    public DoPVEService() {
      updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.BattleRequest request, Protos.BattleResponse response, byte[] resultBytes) {
      // A null or empty EventId selects plain PVE; any non-empty EventId selects PVE_NEXUS.
      _doBattleHelper.UpdateDomain(request, response, (string.IsNullOrEmpty(request.EventId)) ? BattleMode.PVE : BattleMode.PVE_NEXUS);
    }

    ~DoPVEService() {
      updateDomainHook = (request, response, resultBytes) => {};
    }
    
    public void Call(ServiceActions serviceActions, Protos.BattleRequest request) {
      Start(serviceActions, request);
    }
  
    private void Start(ServiceActions serviceActions, Protos.BattleRequest request) {
      retryCount = 0;
      if (requestTask != null) { return; }
      actions = serviceActions;
      
      if (useServerHook()) {
        originalRequest = request;
        requestTask = BattleRpc.DoPVE(request, serviceActions);
        requestTask.Succeeded += Succeeded;
        requestTask.Failed += Failed;
        requestTask.Completed += Completed;
      } else {
        ImmediatelySucceeded();
      }
    }
    
    private void Succeeded(BattleRpc.BattleResponseTask response) {
      updateDomainHook(originalRequest, response.Result, response.ResultBytes);
      actions.Succeeded();
    }
  
    private void Failed(BattleRpc.BattleResponseTask response) {
      (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }
    
    /// <summary>
    /// Zeroes the counter and resends originalRequest with the saved actions; Start ignores it if
    /// the earlier task is still set.
    /// </summary>
    private void RetrySucceeded() {
      retryCount = 0;
      Start(actions, originalRequest);
    }
    
    private void RetryFailed(string message) {
      actions.Failed(message);
    }
    
    private void Completed(BattleRpc.BattleResponseTask response) {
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
    /// Clears actions after capturing its Completed callback, so the callback still runs though the
    /// field is gone.
    /// </summary>
    private void ImmediatelyCompleted() {
      System.Action serviceCompleted = actions.Completed;
      requestTask = null;
      actions = null;
      serviceCompleted();
    }
  }
