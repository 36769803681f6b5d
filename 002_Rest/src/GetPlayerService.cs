/*
 * Requests the player record from the server and copies the response into the shared domain model,
 * local prefs and several helper objects. Call starts one in-flight PlayerRpc task. Its Succeeded
 * event runs UpdateDomain through updateDomainHook, then the caller's ServiceActions. Failed
 * passes retry decisions to the service error handler, and Completed detaches the handlers and
 * clears requestTask. UpdateDomain also compares the response's Synergy ID with the last one
 * stored locally and sends telemetry for a mismatch, wallet sizes, experiments and leaderboard
 * rank. Only combined requests refresh events, gear, roster, PVE status, achievements and store.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GetPlayerService : Service, ILoggable
{
    private const string defaultFeaturedHeaderKey = "FEATURED_INTERSTITIAL_HEADER";
    private const string defaultSingleDealKey = "";
    private const string defaultBulkDealKey = "FEATURED_INTERSTITIAL_BEST_DEAL";
    /// <summary>
    /// Shared pref key holding the last Synergy ID stored on this device. It is the fallback read
    /// in AttemptToDetermineLastLoggedInSynergyId and is rewritten on every successful load.
    /// </summary>
    private const string LAST_LOGGED_IN_SYNERGY_ID_LOCAL_PREFS_KEY = "DeviceLastLoggedInSynergyID";

    [Inject]
    private TimeInfo _timeInfo;

    [Inject]
    private LocalPrefs _localPrefs;

    [Inject]
    private UpdatePlayerService _updatePlayerService;

    [Inject]
    private InterstitialMessageService _interstitialMessageService;

    [Inject]
    private GetAchievementsHelper _getAchievementsHelper;

    [Inject]
    private GetGameEventHelper _getGameEventHelper;

    [Inject]
    private GetPVEStatusHelper _getPVEStatusHelper;

    [Inject]
    private GetRosterHelper _getRosterHelper;

    [Inject]
    private GetStoreHelper _getStoreHelper;

    [Inject]
    private GetRunesHelper _getRunesHelper;

    [Inject]
    private GetNexusMapHelper _nexusMapHelper;

    [Inject] 
    private StaminaUpdater _staminaUpdater;

    [Inject] 
    private EnergyUpdater _energyUpdater;

    [Inject] 
    private EventUpdater _eventUpdater;
    
    [Inject]
    private GeolocationHelper _geolocationHelper;

    [Inject]
    private IEmailAndSmsPlugin _emailSmsPlugin;

    [Inject]
    private IPlatformSupportPlugin _platformSupportPlugin;
    
    public delegate bool ReturnsBoolDelegate();

    /// <summary>
    /// Callbacks of the current call, set in Start. RetrySucceeded reuses them to restart for the
    /// same caller.
    /// </summary>
    private ServiceActions actions;
    /// <summary>
    /// Kept so Succeeded can hand it to the domain hook and a retry can resend the identical
    /// request.
    /// </summary>
    private Protos.PlayerRequest originalRequest;
    /// <summary>
    /// Non-null while an RPC is in flight. Start ignores new calls until Completed sets it back to
    /// null.
    /// </summary>
    private PlayerRpc.PlayerResponseTask requestTask;
    /// <summary>
    /// Initialised to a no-op and pointed at UpdateDomain by the constructor. Succeeded always
    /// updates the domain through this field.
    /// </summary>
    private Action<Protos.PlayerRequest, Protos.PlayerResponse, byte[]> updateDomainHook = delegate { };
    /// <summary>
    /// Returns true by default, which sends the RPC. If it returned false, Start would skip the
    /// server and report success without touching the domain.
    /// </summary>
    private ReturnsBoolDelegate useServerHook = delegate { return true; };
    /// <summary>
    /// Passed by ref to the error handler, which reads and changes it across retries of one call.
    /// </summary>
    private int retryCount;

	public GetPlayerService()
    {
        updateDomainHook = UpdateDomain;
    }

    private void SendAccountOrphanedTelemetry(string synergyId, string ObverixId)
    {
        _synergyProxy.SendRequiredTelemetryEvent(
            (int) CustomSynergyTrackingEventType.CEVT_ACCOUNT_ORPHANED,
            SynergyTrackingEventKey.SynergyId, synergyId,
            SynergyTrackingEventKey.OBVERIX_Id, ObverixId);
    }

    /// <summary>
    /// Returns the Synergy ID stored under the player-based key, falling back to the shared device
    /// key. An empty string means neither is set. It must run before UpdateDomain overwrites both
    /// keys, or it would return the new ID and no mismatch could ever be detected.
    /// </summary>
    private string AttemptToDetermineLastLoggedInSynergyId()
    {
        var lastLoggedInSynergyId = _localPrefs.GetString(_platformSupportPlugin.SynergyIdLocalPrefsKey, string.Empty);
        if (string.IsNullOrEmpty(lastLoggedInSynergyId))
        {
            lastLoggedInSynergyId = _localPrefs.GetSharedString(LAST_LOGGED_IN_SYNERGY_ID_LOCAL_PREFS_KEY, string.Empty);
            if (string.IsNullOrEmpty(lastLoggedInSynergyId))
            {
                this.Log(
                    "We were unable to retrieve a player-based last-logged-in Synergy ID or a device-based ID.  It is likely this is a first-time player.");
            }
            else
            {
                this.LogWarning(
                    $"We were able to retrieve a device-based last-logged-in Synergy ID.  It is likely that the game is starting up from the device launcher. ID = {lastLoggedInSynergyId}.  Be warned that if we see telemetry event CEVT_ACCOUNT_ORPHANED (3015) on this startup that it is possible it will mark the wrong Synergy ID as orphaned if this is a multi-user device or a multi-user PC with the Facebook app on it.");
            }
        }
        else
        {
            this.Log(
                $"We were able to retrieve a player-based last-logged-in Synergy ID.  It is likely that we have just soft-rebooted the game.  ID = {lastLoggedInSynergyId}");
        }
        return lastLoggedInSynergyId;
    }

    private void SaveLastLoggedInSynergyIdForDevice(string id)
    {
        //May help to determine if a user accessed the game with multiple Synergy Ids.

        this.Log($"Saving device-based last-logged-in Synergy ID: {id}");
        _localPrefs.SetSharedString(LAST_LOGGED_IN_SYNERGY_ID_LOCAL_PREFS_KEY, id);
    }
    
    /// <summary>
    /// Copies a successful player response into the domain. Succeeded calls it through
    /// updateDomainHook before actions.Succeeded, so callers see the updated model. A parse
    /// exception part way through stops every later step.
    /// </summary>
    private void UpdateDomain(Protos.PlayerRequest request, Protos.PlayerResponse response, byte[] resultBytes) 
    {
        var player = _domain.Player;
        // Cache settings are reapplied from config on every load, so a config change takes effect
        // at the next player fetch.
        player.GuildCacheTimestamp.Setup(_config.GetGuildPlayerCachingEnabled(), _config.GetGuildPlayerCacheTime());
        _domain.GuildListDO.CacheTimestamp.Setup(_config.GetGuildRecommendedListCachingEnabled(),  _config.GetGuildRecommendedListCacheTime());
        
        player.Name = response.Name;
        player.Id = response.Id;
        
        // Read the stored ID now, before SetString and SaveLastLoggedInSynergyIdForDevice below
        // replace it with the response's ID.
        var lastLoggedInSynergyId = AttemptToDetermineLastLoggedInSynergyId();
        _localPrefs.SetPlayerId(player.Id);
        
        string countryCode = _geolocationHelper.GetCountryCode();
        _emailSmsPlugin.Configure(countryCode);
        
        // Fires only when an earlier ID exists and differs. For example, stored A and response B
        // reports A together with the new player id. A first-time player, with an empty stored ID,
        // sends nothing.
        if (!string.IsNullOrEmpty(lastLoggedInSynergyId) && lastLoggedInSynergyId != response.SynergyId)
        {
            SendAccountOrphanedTelemetry(lastLoggedInSynergyId, player.Id);
        }
        player.SynergyId = response.SynergyId;
        NimbleBridge_SynergyIdManager.GetComponent().Login(player.SynergyId, "ObveRix");
        _localPrefs.SetString(_platformSupportPlugin.SynergyIdLocalPrefsKey, player.SynergyId);
        SaveLastLoggedInSynergyIdForDevice(player.SynergyId);
        
        this.LogOutput("*** Player Id: " + player.Id + ", Name: " + player.Name);
        player.Level = response.Level;
        player.Xp = response.Xp;
        player.LevelMaxXp = response.NextLevelXp;
        player.LevelMinXp = response.CurrentLevelXp;
        player.Trophies = response.Trophies;
        player.FTUEState = response.FtueState;
        player.FTUEComplete = response.FtueComplete;
        player.FTUEStep = response.FtueStep;
        player.AmountSpent = response.AmountSpent;
        player.NameChangeCount = response.NameChangeCount;
        player.EulaAccepted = response.EulaAccepted;
        
        // The server sends comma-separated integers, so "100,200,400" becomes {100,200,400}. An
        // empty or non-numeric element makes Convert.ToInt32 throw FormatException.
        player.SquadSlotCosts = Array.ConvertAll(response.SquadSlotsCosts.Split(new char[]{','}), Convert.ToInt32);
        player.SquadSlotLevels = Array.ConvertAll(response.SquadSlotsLevels.Split(new char[]{','}), Convert.ToInt32);
        
        // The slot count is pushed to the squads before the check, so a count other than 8 is
        // logged but still applied.
        _domain.Squads.SetNumberOfSquadSlots(player.GetNumberOfSquadSlots());
        if (player.GetNumberOfSquadSlots() != 8)
        {
            this.LogError("ObveRix now requires exactly 8 squad slots to be specified");
        }

        // Each list is cleared before refilling, so a reload replaces its values rather than
        // appending to them.
        player.ConsumeXpBaseWorthStandard.Clear();
        player.ConsumeXpBaseWorthStandard.AddRange(
            Array.ConvertAll(response.ConsumeXpBaseWorthsStandard.Split(new char[]{','}), Convert.ToInt32));
        player.ConsumeXpBaseWorthGiant.Clear();
        player.ConsumeXpBaseWorthGiant.AddRange(
            Array.ConvertAll(response.ConsumeXpBaseWorthsGiant.Split(new char[]{','}), Convert.ToInt32));

        player.ConsumeLevelXpBonusWorthStandard.Clear();
        player.ConsumeLevelXpBonusWorthStandard.AddRange(
            Array.ConvertAll(response.ConsumeLevelXpBonusWorthsStandard.Split(new char[]{','}), Convert.ToInt32));
        player.ConsumeLevelXpBonusWorthGiant.Clear();
        player.ConsumeLevelXpBonusWorthGiant.AddRange(
            Array.ConvertAll(response.ConsumeLevelXpBonusWorthsGiant.Split(new char[]{','}), Convert.ToInt32));

        player.ConsumeSamePromoteGroupBonusCoefficient = response.ConsumeSamePromoteGroupBonusCoefficient;
        player.ConsumeSameFactionBonusCoefficient = response.ConsumeSameFactionBonusCoefficient;
        player.ConsumeSamePromoteLevelBonusCoefficient = response.ConsumeSamePromoteLevelBonusCoefficient;

        player.ConnectedPlatforms = response.ConnectedPlatforms;

        player.FortifyFeatureUnlockLevel = response.FortifyFeatureUnlockLevel;
        player.ConsumeFeatureUnlockLevel = response.ConsumeFeatureUnlockLevel;
        player.FtueCompleteFortify = response.FtueCompleteFortify;
        player.FtueCompleteConsume = response.FtueCompleteConsume;

        // -1 is the default when nothing was stored, and telemetry is sent only if both prefs
        // exist. Old energy goes under the OldValue key and old stamina under the NewValue key.
        int oldEnergyValue = _localPrefs.GetInt("LastStoredEnergyValuePref", -1);
        int oldStaminaValue = _localPrefs.GetInt("LastStoredStaminaValuePref", -1);
        
        if (oldEnergyValue != -1 && oldStaminaValue != -1)
        {
            //Track value from prior rejoin.
            _synergyProxy.SendGameTelemetryEvent(
                (int) GameTelemetryEvents.CEVT_TRACK_OLD_ENERGY_STAMINA_ON_RESTART,
                SynergyTrackingEventKey.GTEVTP_OldValue, oldEnergyValue.ToString(),
                SynergyTrackingEventKey.GTEVTP_NewValue, oldStaminaValue.ToString());
        }

        player.StaminaRegenRate = response.StaminaRegenRate;
        player.EnergyRegenRate = response.EnergyRegenRate;
        player.StaminaRefreshCost = response.StaminaRefreshCost;
        player.EnergyRefreshCost = response.EnergyRefreshCost;
        player.StaminaMax = response.StaminaMax;
        player.EnergyMax = response.EnergyMax;
        
        // Both updaters and TimeInfo receive the same CurrentServerTime, so stamina, energy and
        // the server clock all rest on one response timestamp.
        _staminaUpdater.ServerUpdatedValue(response.CurrentServerTime, response.StaminaFullTime); 
        _energyUpdater.ServerUpdatedValue(response.CurrentServerTime, response.EnergyFullTime);
        _timeInfo.UpdateServerTimestamp(response.CurrentServerTime);

        player.CanSubmitTicket = response.CanSubmitTicket;
        _domain.PVEStatus.LastCompletedStep = response.PlayerPvemapsCompleted;
        player.EarlyFeatureAccess = response.EarlyFeatureAccess;
        
        player.AllyCode = response.AllyCode;
        player.IsIncentiveForAllyCodeEntryAvailable = response.IsIncentiveForAllyCodeEntryAvailable;
        player.NumberOfAllyIncentiveAwardsAvailable = response.NumberOfAllyIncentiveAwardsAvailable;

        // Replaced with a fresh dictionary on each load. Without ShareIncentive it stays empty,
        // and a duplicate item id makes Add throw ArgumentException.
        player.ViralIncentives = new Dictionary<int, int>();
        if (response.ShareIncentive != null)
        {
            foreach (var item in response.ShareIncentive.Item)
            {
                player.ViralIncentives.Add(item.Id, item.Quantity);
            }
        }

        // These stay 0 when the inventory lacks the matching item, and the wallet telemetry then
        // reports 0.
        int crystalWalletQuantity = 0;
        int coinWalletQuantity = 0;
        
        foreach (Protos.InventoryItem item in response.Inventory.Item)
        {
            player.Wallet[item.Id] = item.Quantity;

            // Item id 4 is reported as the crystal quantity and id 1 as the coin quantity. Every
            // item, these included, is also written to Wallet.
            if (item.Id == 4)
            {
                crystalWalletQuantity = item.Quantity;
            }
            
            if (item.Id == 1)
            {
                coinWalletQuantity = item.Quantity;
            }
        }

        _synergyProxy.SendGameTelemetryEvent((int)GameTelemetryEvents.CEVT_TRACK_WALLET_SIZES_ON_REJOIN,
            SynergyTrackingEventKey.GTEVTP_Coin, coinWalletQuantity.ToString(),
            SynergyTrackingEventKey.GTEVTP_Crystals, crystalWalletQuantity.ToString());

        // Called once, after all inventory items are written, rather than once per item.
        player.WalletChanged();
        
        foreach (Protos.PurchasedItem item in response.Inventory.Purchased)
        {
            player.Purchases[item.Id] = item.Quantity;

            Log.Info($"GetPlayerService: Id = {item.Id}. Count = {item.Quantity}");
        }

        player.VIPBronzeDaysToClaim = response.Inventory.VipBronzeDaysToClaim;
        player.VIPBronzeEndTime = response.Inventory.VipBronzeEnd;
        
        player.VIPSilverDaysToClaim = response.Inventory.VipSilverDaysToClaim;
        player.VIPSilverEndTime = response.Inventory.VipSilverEnd;
        
        player.VIPGoldDaysToClaim = response.Inventory.VipGoldDaysToClaim;
        player.VIPGoldEndTime = response.Inventory.VipGoldEnd;

        //Update player state in Swrve with AB variants and player level
        foreach (string abVariant in response.SwrveAbVariants)
        {
            // Appending '|' guarantees at least two parts. "expA|B" gives ["expA","B",""] and a
            // bare "expA" gives ["expA",""]. So splitValue[1] never goes out of range, and it is
            // empty when no variant is given.
            string paramValues = abVariant + "|";
            string[] splitValue = paramValues.Split('|');
            _synergyProxy.SendGameTelemetryEvent((int)GameTelemetryEvents.CEVT_TRACK_CHANGE_IN_EXPERIMENTS,
                SynergyTrackingEventKey.ExperimentKey, splitValue[0],
                SynergyTrackingEventKey.VariantChosen, splitValue[1],
                SynergyTrackingEventKey.PlayerLevel, _domain.Player.Level.ToString());
        }

        _synergyProxy.SendGameTelemetryEvent((int)GameTelemetryEvents.CEVT_TRACK_LEADERBOARD_RANK,
            SynergyTrackingEventKey.LeaderboardRank, response.LeaderboardRank.ToString(),
            SynergyTrackingEventKey.PlayerTotalTrophies, response.Trophies.ToString(),
            SynergyTrackingEventKey.PlayerTotalIGCSpent, response.AmountSpent.ToString());

        player.AllowPushNotifications = response.AllowPushNotifications;

        // Only a combined request refreshes events, runes, gear, roster, PVE status, achievements
        // and store. Otherwise those parts of the domain keep their previous values.
        if (request.Combined)
        {
            _getGameEventHelper.UpdateDomain(response.PvpEvent);
            _getGameEventHelper.UpdateDomainWithProvingGroundsEvents(response.ProvingGroundsWeek);
            _eventUpdater.QueueNextEventForExpiry();
            _nexusMapHelper.UpdateDomain(response.NexusMapEvent);
            _getRunesHelper.UpdateDomain(response.Rune);

            // The gear list is emptied and rebuilt from the response, so any gear missing from the
            // response is dropped.
            _domain.GearList.Clear();
            foreach (Protos.Gear gear in response.Gear)
            {
                _domain.GearList.AddGear(GearUtil.CreateGearDO(gear));
            }

            _getRosterHelper.UpdateDomain(response.Unit, response.Squad, response.Gallery, response.SquadSlotsAvailable);
            _getPVEStatusHelper.UpdateDomain(response.PveStatus.MapStatus, response.PveStatus.CurrentMapStep);
            _getAchievementsHelper.UpdateDomain(response.Achievement);
            _getStoreHelper.UpdateDomain(response.Store.StoreItem, response.Store.StoreVersion);
        }

        _interstitialMessageService.UpdateDomain(response.InterstitialMessages);

        player.ShowPendingPaymentIcon = response.ShowPendingPaymentIcon;
        this.LogInfo("ShowPendingPaymentIcon = " + player.ShowPendingPaymentIcon);

        _domain.NexusMapEventCollection.PotionMaxCap = response.PotionMax;

        player.AgeGateShown = response.AgeGateShown;
        player.AgeGatePassed = response.AgeGatePassed;
        player.AgeGateDay = response.AgeGateDay;
        player.AgeGateMonth = response.AgeGateMonth;
        player.AgeGateYear = response.AgeGateYear;

        player.GuildFeatureUnlockLevel = response.GuildFeatureUnlockLevel;
       
        // With no guild data, player.Guild is left as it was and the guild cache timestamp is not
        // refreshed.
        if (response.GuildData != null)
        {    
            player.Guild = GuildHelper.GuildDataToGuildDO(response.GuildData);
            player.GuildCacheTimestamp.Cache();

            if (Debug.isDebugBuild)
            {
                this.Log("Player's Guild: " + player.Guild.ToString());
            }
        }

        // Badges are refreshed only when GetView returns a main screen; otherwise this step is
        // skipped.
        var mainScreen = UIC.GetView<MainScreenView>();
        if (mainScreen != null)
        {
            mainScreen.UpdateBadges();
        }
        // Written last, so these shared prefs only ever hold values from a load that got through
        // every step above.
        _localPrefs.SetSharedString("LoadingScreen_PlayerId", player.Id);
        _localPrefs.SetSharedLong("LoadingScreen_AllyCode", player.AllyCode);
    }

    /// <summary>
    /// Finalizer swaps the hook for a no-op.
    /// </summary>
    ~GetPlayerService() 
    {
        updateDomainHook = delegate { };
    }

    public void Call(ServiceActions serviceActions, Protos.PlayerRequest request)
    {
        Start(serviceActions, request);
    }

    /// <summary>
    /// retryCount resets on every start. If a task is already in flight, the call returns at once
    /// and its ServiceActions get no callback.
    /// </summary>
    private void Start(ServiceActions serviceActions, Protos.PlayerRequest request)
    {
        retryCount = 0;
        
        if (requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if (useServerHook())
        {
            originalRequest = request;
            // All three handlers are attached to the new task, and Completed removes all three.
            requestTask = PlayerRpc.GetPlayer(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            // Server-less path: success and completion fire synchronously, and UpdateDomain is not
            // run.
            ImmediatelySucceeded();
        }
    }

    /// <summary>
    /// The domain is updated before the caller's success callback, so that callback already sees
    /// the new player data.
    /// </summary>
    private void Succeeded(PlayerRpc.PlayerResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }  
    
    /// <summary>
    /// Uses an Injector lookup when the inherited _serviceErrorHandler is null. The handler gets
    /// retryCount by ref and calls RetrySucceeded to resend or RetryFailed to give up.
    /// </summary>
    private void Failed(PlayerRpc.PlayerResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref this.retryCount, response, RetrySucceeded, RetryFailed);
    }

    /// <summary>
    /// Resets the count and resends originalRequest with the same ServiceActions.
    /// </summary>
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
    /// actions.Completed is captured first, and the handlers and requestTask are cleared before it
    /// runs. So the callback can start a new Call without hitting the in-flight check.
    /// </summary>
    private void Completed(PlayerRpc.PlayerResponseTask response)
    {
        Action completed = actions.Completed;
        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;
        completed();
    }

    private void ImmediatelySucceeded()
    {
        actions.Succeeded();
        ImmediatelyCompleted();
    }

    /// <summary>
    /// Unlike Completed, this path also clears actions.
    /// </summary>
    private void ImmediatelyCompleted()
    {
        Action completed = actions.Completed;
        requestTask = null;
        actions = null;
        completed();
    }
}
