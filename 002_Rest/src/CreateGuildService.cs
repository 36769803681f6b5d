/*
 * Sends a create-guild request and records the guild response code from the reply. When creation
 * succeeded, it also stores the new guild and the player's remaining gold. Start, the task event
 * handlers and the retry callbacks share actions, originalRequest, requestTask and retryCount, and
 * Completed clears requestTask so another Call can go out.
 */
using System;
using UnityEngine;
using Debug=Log;

public class CreateGuildService : Service {
    public delegate bool ReturnsBoolDelegate();

    private ServiceActions actions;
    private Protos.CreateGuildRequest originalRequest;
    private GuildRpc.CreateGuildResponseTask requestTask;
    private int retryCount;

    /// <summary>
    /// Set to UpdateDomain in the constructor and back to a no-op in the finalizer.
    /// </summary>
    private System.Action<Protos.CreateGuildRequest, Protos.CreateGuildResponse, byte[]> updateDomainHook =
        (request, response, resultBytes) => {};
    private ReturnsBoolDelegate useServerHook = () => true;
    
    public CreateGuildService() {
      updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.CreateGuildRequest request, Protos.CreateGuildResponse response, byte[] resultBytes) {
      // Stored for every reply, so the result code is available even when creation was not GG_OK.
      _domain.LastGuildResponseCode = GuildHelper.GuildResponseProtoToEnum(response.ResponseCode);
      if (response.ResponseCode == Protos.GuildResponseCode.GG_OK) {
        _domain.Player.Guild = GuildHelper.GuildDataToGuildDO(response.GuildData);
        // The server's remaining gold overwrites the gold slot rather than a cost being subtracted
        // locally; WalletChanged is called once the slot holds the new value.
        _domain.Player.Wallet[(int)InventoryManager.CurrencyType.GOLD] = response.PlayerRemainingGold;
        _domain.Player.WalletChanged();
      }
    }

    ~CreateGuildService() {
      updateDomainHook = (request, response, resultBytes) => {};
    }
    
    public void Call(ServiceActions serviceActions, Protos.CreateGuildRequest request) {
      Start(serviceActions, request);
    }
  
    private void Start(ServiceActions serviceActions, Protos.CreateGuildRequest request) {
      retryCount = 0;
      // A second Call while a request is pending returns here, after zeroing retryCount.
      if (requestTask != null) { return; }
      actions = serviceActions;
      
      if (useServerHook()) {
        originalRequest = request;
        requestTask = GuildRpc.CreateGuild(request, serviceActions);
        requestTask.Succeeded += Succeeded;
        requestTask.Failed += Failed;
        requestTask.Completed += Completed;
      } else {
        ImmediatelySucceeded();
      }
    }
    
    private void Succeeded(GuildRpc.CreateGuildResponseTask response) {
      updateDomainHook(originalRequest, response.Result, response.ResultBytes);
      actions.Succeeded();
    }
  
    /// <summary>
    /// Hands retryCount by reference, plus RetrySucceeded and RetryFailed, to the injected error
    /// handler, or to one fetched from the Injector when none was injected.
    /// </summary>
    private void Failed(GuildRpc.CreateGuildResponseTask response) {
      (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }
    
    private void RetrySucceeded() {
      retryCount = 0;
      Start(actions, originalRequest);
    }
    
    private void RetryFailed(string message) {
      actions.Failed(message);
    }
    
    /// <summary>
    /// Captures the caller's completion callback and clears requestTask before invoking it, so a
    /// new guild request can be started from inside that callback.
    /// </summary>
    private void Completed(GuildRpc.CreateGuildResponseTask response) {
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
    
    private void ImmediatelyCompleted() {
      System.Action serviceCompleted = actions.Completed;
      requestTask = null;
      actions = null;
      serviceCompleted();
    }
  }
