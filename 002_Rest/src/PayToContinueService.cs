/*
 * Sends a pay-to-continue request through BattleRpc and copies the returned inventory quantities
 * into the player's wallet. Start drops calls while a request task is held, and otherwise
 * subscribes Succeeded, Failed and Completed to the new task. On success the wallet is written
 * before the caller is told. Failures go to a ServiceErrorHandler, which may resend the stored
 * request or report a message. Completed unhooks and clears the task so the next Call can send.
 */
using System;
using Protos;

public class PayToContinueService : Service
{
    public delegate bool ReturnsBoolDelegate();
    
    public void Call(ServiceActions serviceActions, Protos.PayToContinueRequest request)
    {
        Start(serviceActions, request);
    }

    private ServiceActions actions;
    private Protos.PayToContinueRequest originalRequest;
    private BattleRpc.PayToContinueResponseTask requestTask;
    private int retryCount;

    private System.Action<Protos.PayToContinueRequest, Protos.PayToContinueResponse, byte[]> updateDomainHook = (a,b,c) => {};
    private ReturnsBoolDelegate useServerHook = () => true;

    public PayToContinueService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.PayToContinueRequest request, Protos.PayToContinueResponse response, byte[] resultBytes)
    {
        // Each reply item overwrites the wallet entry for its id through the indexer; ids absent
        // from the reply are left unchanged.
        foreach(var item in response.Inventory.Item)
        {
            _domain.Player.Wallet[item.Id] = item.Quantity;
        }
        // One change notification after all items are written.
        _domain.Player.WalletChanged();
    }

    ~PayToContinueService()
    {
        updateDomainHook = (a,b,c) => {};
    }

    private void Start(ServiceActions serviceActions, Protos.PayToContinueRequest request)
    {
        retryCount = 0;
        if(requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if(useServerHook())
        {
            originalRequest = request;
            // The request is stored first so a retry can resend the same one.
            requestTask = BattleRpc.PayToContinue(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(BattleRpc.PayToContinueResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        // Follows the wallet update, so listeners see the new balances.
        actions.Succeeded();
    }

    private void Failed(BattleRpc.PayToContinueResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>())
        .HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    private void RetrySucceeded()
    {
        retryCount = 0;
        Start(actions, originalRequest);
    }

    private void RetryFailed(string message)
    {
        // The handler's message is passed through unchanged to the caller.
        actions.Failed(message);
    }

    private void Completed(BattleRpc.PayToContinueResponseTask response)
    {
        // Captured first so the callback still runs after the task reference is cleared.
        var localCompleted = actions.Completed;
        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;

        localCompleted();
    }

    private void ImmediatelySucceeded() 
    {
        actions.Succeeded();
        ImmediatelyCompleted();
    }

    private void ImmediatelyCompleted() 
    {
        var localCompleted = actions.Completed;
        requestTask = null;
        actions = null;

        localCompleted();
    }
}
