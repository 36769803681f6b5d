/*
 * Calls StoreRpc.MakeMeRich with an empty StoreRequest and copies each returned inventory quantity
 * into the player's wallet. Start drops the call while a request task is held, and otherwise
 * subscribes Succeeded, Failed and Completed to the new task. Succeeded updates the wallet before
 * notifying the caller. Failures go to a ServiceErrorHandler that may resend the stored request.
 * Completed unsubscribes and clears the task.
 */
using System;
using Protos;

public class MakeMeRichService : Service
{
    public delegate bool ReturnsBoolDelegate();
    
    public void Call(ServiceActions serviceActions)
    {
        // Callers supply no request fields; each call builds a new, empty StoreRequest.
        Start(serviceActions, new Protos.StoreRequest());
    }

    private ServiceActions actions;
    private Protos.StoreRequest originalRequest;
    private StoreRpc.StoreTransactionResponseTask requestTask;
    private int retryCount;

    private System.Action<Protos.StoreRequest, Protos.StoreTransactionResponse, byte[]> updateDomainHook = (a,b,c) => {};
    private ReturnsBoolDelegate useServerHook = () => true;

    public MakeMeRichService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.StoreRequest request, Protos.StoreTransactionResponse response, byte[] resultBytes)
    {
        // Missing ids are added at 0 and then set. Example: wallet {A:5} with reply items A=10 and
        // B=3 becomes {A:10, B:3}; ids absent from the reply keep their values.
        foreach(var i in response.Inventory.Item)
        {
            int ignored;
            if(!_domain.Player.Wallet.TryGetValue(i.Id, out ignored))
            {
                _domain.Player.Wallet.Add(i.Id, 0);
            }
            
            _domain.Player.Wallet[i.Id] = i.Quantity;
        }
        // Raised once, after every reply item has been written, not once per item.
        _domain.Player.WalletChanged();
    }

    ~MakeMeRichService()
    {
        updateDomainHook = (a,b,c) => {};
    }

    private void Start(ServiceActions serviceActions, Protos.StoreRequest request)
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
            requestTask = StoreRpc.MakeMeRich(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(StoreRpc.StoreTransactionResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        // Runs after UpdateDomain, so success callbacks see the updated wallet.
        actions.Succeeded();
    }

    private void Failed(StoreRpc.StoreTransactionResponseTask response)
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
        actions.Failed(message);
    }

    private void Completed(StoreRpc.StoreTransactionResponseTask response)
    {
        // Captured before the task is cleared; actions is left set so a later RetrySucceeded can
        // still use it.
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
