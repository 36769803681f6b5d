/*
 * Sends a player level-up request through PlayerRpc and copies the returned level, XP bounds and
 * stamina and energy maxima onto the domain player. Start drops calls while a request task is held
 * and otherwise subscribes Succeeded, Failed and Completed to the new task. Succeeded writes the
 * player fields before notifying the caller. Failures go to a ServiceErrorHandler that may resend
 * the stored request. Completed unhooks and clears the task.
 */
using System;
using Protos;

public class PlayerLevelUpService : Service
{
    public delegate bool ReturnsBoolDelegate();
    
    public void Call(ServiceActions serviceActions, Protos.PlayerLevelUpRequest request)
    {
        Start(serviceActions, request);
    }

    private ServiceActions actions;
    private Protos.PlayerLevelUpRequest originalRequest;
    private PlayerRpc.PlayerLevelUpResponseTask requestTask;
    private int retryCount;

    private System.Action<Protos.PlayerLevelUpRequest, Protos.PlayerLevelUpResponse, byte[]> updateDomainHook = (a,b,c) => {};
    private ReturnsBoolDelegate useServerHook = () => true;

    public PlayerLevelUpService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void UpdateDomain(Protos.PlayerLevelUpRequest request, Protos.PlayerLevelUpResponse response, byte[] resultBytes)
    {
        // Six fields are copied straight from the reply, with no checks, before actions.Succeeded
        // runs.
        _domain.Player.Level = response.PlayerLevel;
        _domain.Player.Xp = response.PlayerXp;
        _domain.Player.LevelMinXp = response.CurrentLevelXp;
        _domain.Player.LevelMaxXp = response.NextLevelXp;
        _domain.Player.StaminaMax = response.MaxStamina;
        _domain.Player.EnergyMax = response.MaxEnergy;
    }

    ~PlayerLevelUpService()
    {
        updateDomainHook = (a,b,c) => {};
    }

    private void Start(ServiceActions serviceActions, Protos.PlayerLevelUpRequest request)
    {
        // The count starts fresh on each accepted call.
        retryCount = 0;
        if(requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if(useServerHook())
        {
            originalRequest = request;
            requestTask = PlayerRpc.PlayerLevelUp(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    private void Succeeded(PlayerRpc.PlayerLevelUpResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    private void Failed(PlayerRpc.PlayerLevelUpResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>())
        .HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    private void RetrySucceeded()
    {
        retryCount = 0;
        // Resends the stored request, not a new one.
        Start(actions, originalRequest);
    }

    private void RetryFailed(string message)
    {
        actions.Failed(message);
    }

    private void Completed(PlayerRpc.PlayerLevelUpResponseTask response)
    {
        // Unsubscribing before the task is cleared keeps this instance's handlers off a finished
        // task.
        var localCompleted = actions.Completed;
        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;

        localCompleted();
    }

    private void ImmediatelySucceeded() 
    {
        // The local path skips the domain update; the player fields stay as they were.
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
