/*
 * Claims achievements through a player RPC and folds the server's answer into the local domain:
 * mission rewards and progress, awarded units, gallery entries and telemetry. Call goes to Start,
 * which stores the caller's ServiceActions and does one of two things. It either sends the RPC
 * with Succeeded, Failed and Completed attached or, when useServerHook returns false, reports
 * success and completion at once without touching the domain. Succeeded updates the domain before
 * calling actions.Succeeded. Failed leaves retries to the error handler, whose retry path
 * re-enters Start with the stored actions and request. Start returns early while requestTask is
 * set, so one instance runs one request at a time.
 */
using System.Collections.Generic;

public class ClaimAchievementService : Service
{
    [Inject]
    private MissionsHelper _missionsHelper;

    /// <summary>
    /// Together with originalRequest, requestTask and retryCount this is the state of one call; a
    /// non-null requestTask marks a call in flight and is cleared in Completed or
    /// ImmediatelyCompleted.
    /// </summary>
    private ServiceActions actions;
    private Protos.ClaimAchievementRequest originalRequest;
    private PlayerRpc.AchievementResponseTask requestTask;
    private int retryCount;

    /// <summary>
    /// Starts as a no-op and is pointed at UpdateDomain by the constructor; Succeeded calls through
    /// this field rather than calling UpdateDomain directly.
    /// </summary>
    private System.Action<Protos.ClaimAchievementRequest, Protos.AchievementResponse, byte[]> updateDomainHook = (a, b, e) => {};
    public delegate bool ReturnsBoolDelegate();
    /// <summary>
    /// When this returns false, Start skips the RPC and reports immediate success; by default it
    /// returns true.
    /// </summary>
    private ReturnsBoolDelegate useServerHook = () => true;

    public ClaimAchievementService() : base()
    {
        updateDomainHook = UpdateDomain;
    }

    void UpdateDomain(Protos.ClaimAchievementRequest request, Protos.AchievementResponse response, byte[] resultBytes)
    {
        foreach (Protos.Achievement achievement in response.Achievement)
        {
            // Achievements whose ID matches no local mission are skipped entirely: no rewards,
            // units or progress are applied for them.
            MissionDO mission = _domain.MissionStatus.GetMissionByID(achievement.Id);
            if (mission != null)
            {
                _missionsHelper.AddRewardsToDomainForCompletedMission(mission, false);

                if (achievement.Award != null && achievement.Award.Unit != null)
                {
                    foreach (Protos.Unit unitProto in achievement.Award.Unit)
                    {
                        UnitDO unitDO = UnitUtil.CreateUnitDO(unitProto);
                        _domain.Roster.AddUnit(unitDO, true);
                    }
                }

                // Only the first currency reward the mission yields is reported. A mission
                // rewarding 100 Gold gives "Gold" and 100; a mission with no currency rewards
                // gives "None" and 0.
                string rewardCurrencyEnum;
                int rewardQty;
                IEnumerator<KeyValuePair<CurrencyEnum, int>> enumerator = mission.GetCurrencyRewardsEnumerator();
                if (enumerator.MoveNext())
                {
                    KeyValuePair<CurrencyEnum, int> rewardCurrency = enumerator.Current;
                    rewardCurrencyEnum = rewardCurrency.Key.ToString();
                    rewardQty = enumerator.Current.Value;
                }
                else
                {
                    //Placeholders
                    rewardCurrencyEnum = "None";
                    rewardQty = 0;
                }
                // mission.Completed is read here before it is overwritten from
                // achievement.Achieved below, so the telemetry reflects the mission's state prior
                // to this response.
                if(mission.Completed)
                {
                    _synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_MISSIONS, SynergyTrackingEventKey.Value, mission.Id,
                        SynergyTrackingEventKey.Value, rewardCurrencyEnum, SynergyTrackingEventKey.Value,
                        rewardQty.ToString());

                    // -1 marks "no currency event". It stays -1 for any currency other than Gold
                    // or Gems, including the "None" placeholder, and then no required telemetry
                    // event is sent.
                    SynergyTrackingEventType eventType = (SynergyTrackingEventType)(-1);

                    if (rewardCurrencyEnum == CurrencyEnum.Gold.ToString())
                    {
                        eventType = SynergyTrackingEventType.CurrencyGoldIncreased;
                    }
                    else if (rewardCurrencyEnum == CurrencyEnum.Gems.ToString())
                    {
                        eventType = SynergyTrackingEventType.CurrencyHardGemsIncreased;
                    }

                    if (eventType != (SynergyTrackingEventType)(-1))
                    {
                        _synergyProxy.SendRequiredTelemetryEvent((int)eventType,
                            SynergyTrackingEventKey.Amount, rewardQty.ToString(),
                            SynergyTrackingEventKey.Value, "Achievement",
                            SynergyTrackingEventKey.Value, mission.Id);
                    }
                }

                // The server's state is copied only after rewards and telemetry; moving these
                // assignments earlier would change what the Completed check above sees.
                mission.Completed = achievement.Achieved;
                mission.ProgressQuantity = achievement.Progress;
            }
        }
        foreach (Protos.GalleryEntry galleryEntry in response.GalleryEntry)
        {
            // Gallery entry IDs arrive as strings and are parsed to the int key of
            // UnitDefinitions; int.Parse throws on a non-numeric ID.
            UnitDefinitionDO unitDefinitionDO = _domain.UnitDefinitions.UnitDefinitions[int.Parse(galleryEntry.Id)];
            unitDefinitionDO.ProcessGalleryEntry(galleryEntry, false);
        }

        // Raised once after every achievement and gallery entry is applied, not once per reward.
        _domain.Player.WalletChanged();
    }

    ~ClaimAchievementService()
    {
        updateDomainHook = (a, b, e) => {};
    }

    public void Call(ServiceActions serviceActions, Protos.ClaimAchievementRequest request)
    {
        Start(serviceActions, request);
    }

    void Start(ServiceActions serviceActions, Protos.ClaimAchievementRequest request)
    {
        // retryCount is reset even when the call is then dropped because a request is already
        // pending.
        retryCount = 0;

        // A second Call while a request is pending is ignored, and the serviceActions passed with
        // it are never stored.
        if (requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if (useServerHook())
        {
            originalRequest = request;

            requestTask = PlayerRpc.ClaimAchievement(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    void Succeeded(PlayerRpc.AchievementResponseTask response)
    {
        // originalRequest is the request saved in Start; it is passed to match the hook's
        // signature, and UpdateDomain does not read it.
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    /// <summary>
    /// The error handler takes retryCount by reference so it can count attempts across retries. It
    /// then calls RetrySucceeded to send the request again or RetryFailed to give up.
    /// </summary>
    void Failed(PlayerRpc.AchievementResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    void RetrySucceeded()
    {
        retryCount = 0;
        // Re-enters Start with the same actions and request.
        Start(actions, originalRequest);
    }

    void RetryFailed(string message)
    {
        actions.Failed(message);
    }

    void Completed(PlayerRpc.AchievementResponseTask response)
    {
        //Save the action because it is nulled out in ImmediatelyCompleted, which is an important reminder that services are not threadsafe
        var savedAction = actions.Completed;
        // Handlers are detached and requestTask cleared before the caller's Completed runs, so
        // that callback can start a new request on this service.
        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;
        savedAction();
    }

    /// <summary>
    /// Reached only when useServerHook returns false: success is reported with no server call or
    /// domain update, followed directly by completion.
    /// </summary>
    void ImmediatelySucceeded()
    {
        actions.Succeeded();
        ImmediatelyCompleted();
    }

    void ImmediatelyCompleted()
    {
        //Save the action because it is nulled out in ImmediatelyCompleted, which is an important reminder that services are not threadsafe
        var savedAction = actions.Completed;
        // Unlike Completed, this path also clears actions.
        requestTask = null;
        actions = null;
        savedAction();
    }
}
