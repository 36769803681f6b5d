/*
 * Static entry point to the game's server calls. Each static property returns either the Call
 * method of one injected service object or one of AuthenticationService's methods, as a delegate
 * that callers invoke directly, for example Services.BuyItem(actions, request). Every property
 * reads a single static instance that PostConstruct sets and Reset clears. Reading any of them
 * before PostConstruct has run, or after Reset, throws a NullReferenceException. A delegate taken
 * earlier stays bound to the service object it came from, even after Reset.
 */
using Protos;
using System;
using UnityEngine;

public class Services : ILifecycleAware
{
    /// <summary>
    /// These private fields are read only through the static properties further down;
    /// AuthenticationService backs three of those properties.
    /// </summary>
    [Inject]
    private BuyItemService				_buyItemService;
	[Inject]
	private BuySquadSlotService			_buySquadSlotService;
	[Inject]
	private RefreshEnergyService		_refreshEnergyService;
	[Inject]
	private RefreshStaminaService		_refreshStaminaService;
	[Inject]
	private DoPVPEventService			_doPVPEventService;
	[Inject]
	private DoBattleService				_doBattleService;
	[Inject]
	private DoPVEService 				_doPVEService;
	[Inject]
	private GetSquadForNodeService		_getSquadForNodeService;
	[Inject]
	private GetPVEStatusService			_getPVEStatusService;
	[Inject]
	private FindPlayerService			_findPlayerService;
	[Inject]
	private GetEnemyPlayerService		_getEnemyPlayerService;
	[Inject]
	private InitiateRevengeService		_initiateRevengeService;
	[Inject]
	private GetHistoryService			_getHistoryService;
	[Inject]
	private GetReplayService			_getReplayService;
	[Inject]
	private GetPlayerService			_getPlayerService;
    [Inject]
    private InterstitialMessageService  _getInterstitialMessageService;
	[Inject]
	private GetGameEventService			_getGameEventService;
	[Inject]
	private ClaimGameEventRewardService _claimGameEventRewardService;
	[Inject]
	private GetStoreService				_getStoreService;
	[Inject]
	private UpdateSquadService			_updateSquadService;
    [Inject]
    private ConsumeUnitsService         _consumeUnitsService;
    [Inject]
    private GrantAllRunesService        _grantAllRunesService;
    [Inject]
    private GrantAllUnitsService        _grantAllUnitsService;
	[Inject]
	private GetMetadataService			_getMetadataService;
	[Inject]
	private GetLocalizationBundleService			_getLocalizationBundleService;
	[Inject]
	private GetLeaderboardService		_getLeaderboardService;
	[Inject]
	private GetGameDataService			_getGameDataService;
	[Inject]
	private ResetPlayerService			_resetPlayerService;
    [Inject]
    private MakeMeRichService           _makeMeRichService;
	[Inject]
	private UpdatePlayerFtueStateService	_updatePlayerFtueStateService;
	[Inject]
	private AuthGuestService			_authGuestService;
	[Inject]
	private AuthGameCenterService		_authGameCenterService;
	[Inject]
	private AuthFacebookService			_authFacebookService;
	[Inject]
	private AuthGoogleService			_authGoogleService;
	[Inject]
	private GetRunesService				_getRunesService;
	[Inject]
	private ApplyRunesService			_applyRunesService;
	[Inject]
	private GetAllyListService			_getAllyListService;
	[Inject]
	private RequestAllyService			_requestAllyService;
	[Inject]
	private RequestAllyByAllyCodeService	_requestAllyByAllyCodeService;
	[Inject]
	private ApproveAllyService			_approveAllyService;
	[Inject]
	private RemoveAllyService			_removeAllyService;
	[Inject]
	private GrantRandomAlliesService	_grantRandomAlliesService;
	[Inject]
	private SubmitHelpRequestService	_submitHelpRequestService;
	[Inject]
	private IncreaseSquadLevelService	_increaseSquadLevelService;
	[Inject]
	private UpdatePlayerService			_updatePlayerService;
	[Inject]
	private ClaimAchievementService		_claimAchievementService;
	[Inject]
	private SetEarlyFeatureAccessService _setEarlyFeatureAccessService;
	[Inject]
	private ResetPurchaseCounterService _resetPurchaseCounterService;
	[Inject]
	private FlushSwrveCacheService		_flushSwrveCacheService;
	[Inject]
	private UnlockFullCodexService		_unlockFullCodexService;
    [Inject]
    private PingService                 _pingService;
    [Inject]
    private FortifyService              _fortifyService;
    [Inject]
	private AuthenticationService            _authenticationService;
	[Inject]
	private ClaimAllyCodeIncentiveService _claimAllyCodeIncentive;
	[Inject]
	private ClaimFacebookLinkIncentiveService _claimFacebookLinkIncentive;
	[Inject]
	private LinkFacebookService _linkFacebookService;
	[Inject]
	private ClaimDelayedPurchaseService _claimDelayedPurchaseService;
    
    /// <summary>
    /// Holds the most recently post-constructed instance; if a second Services is built, it
    /// replaces the first for every static property.
    /// </summary>
    static private Services	_instance;

	/// <summary>
	/// Assigning _instance here is what makes the static properties usable; before this runs, they
	/// throw.
	/// </summary>
	[PostConstruct]
	private void PostConstruct()
	{
		_instance = this;
	}
    
	/// <summary>
	/// Only the static reference is dropped. The injected services stay on this object, and
	/// delegates handed out earlier still point at them.
	/// </summary>
	public void Reset()
	{
		_instance = null;
	}

	// =========================================================================
	// Static interface
	// =========================================================================
	static public Action<ServiceActions,LinkFacebookRequest> LinkFacebook
	{
		get 
		{
			// The getter dereferences _instance and binds the delegate when the property is read,
			// so storing the result in a variable captures the service object current at that
			// moment.
			return _instance._linkFacebookService.Call;
		}
	}
	static public Action<ServiceActions, ClaimAllyCodeIncentiveRequest> ClaimAllyCodeIncentive
	{
		get 
		{
			return _instance._claimAllyCodeIncentive.Call;
		}
	}
	static public Action<ServiceActions,ClaimFacebookLinkIncentiveRequest> ClaimFacebookLinkIncentive
	{
		get 
		{
			return _instance._claimFacebookLinkIncentive.Call;
		}
	}
	
	/// <summary>
	/// Store purchases send a StoreTransactionRequest, while GetStore below takes a StoreRequest.
	/// </summary>
	static public Action<ServiceActions, StoreTransactionRequest> BuyItem
	{
		get 
		{
			return _instance._buyItemService.Call;
		}
	}
	static public Action<ServiceActions,BuySquadSlotRequest> BuySquadSlot
	{
		get 
		{
			return _instance._buySquadSlotService.Call;
		}
	}
	/// <summary>
	/// Takes no request body, since the delegate has only the ServiceActions parameter. The same
	/// holds for RefreshStamina, GetGameEvent, GrantAllRunes, MakeMeRich, GetRunes, GetAllyList,
	/// GrantRandomAllies and LogOutUser.
	/// </summary>
	static public Action<ServiceActions> RefreshEnergy
	{
		get 
		{
			return _instance._refreshEnergyService.Call;
		}
	}
	static public Action<ServiceActions> RefreshStamina
	{
		get 
		{
			return _instance._refreshStaminaService.Call;
		}
	}

	/// <summary>
	/// DoPVPEvent, DoBattle and DoPVE all take a BattleRequest, so the server call made depends
	/// only on which property is read.
	/// </summary>
	static public Action<ServiceActions, BattleRequest> DoPVPEvent
	{
		get 
		{
			return _instance._doPVPEventService.Call;
		}
	}
	static public Action<ServiceActions, BattleRequest> DoBattle
	{
		get 
		{
			return _instance._doBattleService.Call;
		}
	}
	static public Action<ServiceActions, BattleRequest> DoPVE
	{
		get 
		{
			return _instance._doPVEService.Call;
		}
	}

	static public Action<ServiceActions, PVESquadRequest> GetSquadForNode
	{
		get 
		{
			return _instance._getSquadForNodeService.Call;
		}
	}
	static public Action<ServiceActions, PVEStatusRequest> GetPVEStatus
	{
		get 
		{
			return _instance._getPVEStatusService.Call;
		}
	}
	
	/// <summary>
	/// FindPlayer, GetEnemyPlayer and InitiateRevenge likewise share MatchMakingRequest, so the
	/// compiler will not catch a request built for one being sent through another.
	/// </summary>
	static public Action<ServiceActions, MatchMakingRequest> FindPlayer
	{
		get 
		{
			return _instance._findPlayerService.Call;
		}
	}
	static public Action<ServiceActions,MatchMakingRequest> GetEnemyPlayer
	{
		get 
		{
			return _instance._getEnemyPlayerService.Call;
		}
	}
	static public Action<ServiceActions,MatchMakingRequest> InitiateRevenge
	{
		get 
		{
			return _instance._initiateRevengeService.Call;
		}
	}

	/// <summary>
	/// GetHistory and GetReplay take separate request types, BattleHistoryRequest and
	/// BattleReplayRequest.
	/// </summary>
	static public Action<ServiceActions,BattleHistoryRequest> GetHistory
	{
		get 
		{
			return _instance._getHistoryService.Call;
		}
	}
	static public Action<ServiceActions,BattleReplayRequest> GetReplay
	{
		get 
		{
			return _instance._getReplayService.Call;
		}
	}
	static public Action<ServiceActions,PlayerRequest> GetPlayer
	{
		get 
		{
			return _instance._getPlayerService.Call;
		}
	}
    static public Action<ServiceActions,InterstitialMessageRequest> InterstitialMessage
    {
        get 
        {
            return _instance._getInterstitialMessageService.Call;
        }
    }
	static public Action<ServiceActions> GetGameEvent
	{
		get 
		{
			return _instance._getGameEventService.Call;
		}
	}
	static public Action<ServiceActions,ClaimGameEventRewardRequest> ClaimGameEventReward
	{
		get 
		{
			return _instance._claimGameEventRewardService.Call;
		}
	}
	static public Action<ServiceActions,ClaimDelayedPurchaseRequest> ClaimDelayedPurchase
	{
		get 
		{
			return _instance._claimDelayedPurchaseService.Call;
		}
	}
	static public Action<ServiceActions,StoreRequest> GetStore
	{
		get 
		{
			return _instance._getStoreService.Call;
		}
	}
	static public Action<ServiceActions,UpdateSquadRequest> UpdateSquad
	{
		get 
		{
			return _instance._updateSquadService.Call;
		}
	}
    static public Action<ServiceActions,ConsumeUnitsRequest> ConsumeUnits
    {
        get 
        {
            return _instance._consumeUnitsService.Call;
        }
    }
    static public Action<ServiceActions> GrantAllRunes
    {
        get 
        {
            return _instance._grantAllRunesService.Call;
        }
    }
    /// <summary>
    /// GrantAllUnits takes a GetRosterRequest rather than a request type of its own.
    /// </summary>
    static public Action<ServiceActions,GetRosterRequest> GrantAllUnits
    {
        get 
        {
            return _instance._grantAllUnitsService.Call;
        }
    }
	static public Action<ServiceActions,MetadataRequest> GetMetadata
	{
		get 
		{
			return _instance._getMetadataService.Call;
		}
	}
	static public Action<ServiceActions,LocalizationBundleRequest> GetLocalizationBundle
	{
		get 
		{
			return _instance._getLocalizationBundleService.Call;
		}
	}
	static public Action<ServiceActions,LeaderboardRequest> GetLeaderboard
	{
		get 
		{
			return _instance._getLeaderboardService.Call;
		}
	}
	static public Action<ServiceActions,GameDataRequest> GetGameData
	{
		get 
		{
			return _instance._getGameDataService.Call;
		}
	}
	/// <summary>
	/// Shares PlayerRequest with GetPlayer, so the same request type serves both reading and
	/// resetting a player.
	/// </summary>
	static public Action<ServiceActions,PlayerRequest> ResetPlayer
	{
		get 
		{
			return _instance._resetPlayerService.Call;
		}
	}
    static public Action<ServiceActions> MakeMeRich
    {
        get 
        {
            return _instance._makeMeRichService.Call;
        }
    }
	static public Action<ServiceActions,UpdateFtueStateRequest> UpdatePlayerFtueState
	{
		get 
		{
			return _instance._updatePlayerFtueStateService.Call;
		}
	}
	/// <summary>
	/// AuthenticationService's guest path reaches the server through this property. Its Facebook
	/// and server branches go through the game service plugin rather than through DoAuthFacebook or
	/// the other auth properties here.
	/// </summary>
	static public Action<ServiceActions,AuthGuestRequest> DoAuthGuest
	{
		get 
		{
			return _instance._authGuestService.Call;
		}
	}
	static public Action<ServiceActions,AuthGameCenterRequest> DoAuthGameCenter
	{
		get 
		{
			return _instance._authGameCenterService.Call;
		}
	}
	static public Action<ServiceActions,AuthFacebookRequest> DoAuthFacebook
	{
		get 
		{
			return _instance._authFacebookService.Call;
		}
	}
	static public Action<ServiceActions,AuthGoogleRequest> DoAuthGoogle
	{
		get 
		{
			return _instance._authGoogleService.Call;
		}
	}
	static public Action<ServiceActions> GetRunes
	{
		get 
		{
			return _instance._getRunesService.Call;
		}
	}
	static public Action<ServiceActions,ApplyRunesRequest> ApplyRunes
	{
		get 
		{
			return _instance._applyRunesService.Call;
		}
	}
	static public Action<ServiceActions> GetAllyList
	{
		get 
		{
			return _instance._getAllyListService.Call;
		}
	}
	/// <summary>
	/// RequestAlly, RequestAllyByAllyCode, ApproveAlly and RemoveAlly all take an
	/// AllyChangeRequest; the property chosen decides the action.
	/// </summary>
	static public Action<ServiceActions,AllyChangeRequest> RequestAlly
	{
		get 
		{
			return _instance._requestAllyService.Call;
		}
	}
	static public Action<ServiceActions,AllyChangeRequest> RequestAllyByAllyCode
	{
		get 
		{
			return _instance._requestAllyByAllyCodeService.Call;
		}
	}
	static public Action<ServiceActions,AllyChangeRequest> ApproveAlly
	{
		get 
		{
			return _instance._approveAllyService.Call;
		}
	}
	static public Action<ServiceActions,AllyChangeRequest> RemoveAlly
	{
		get 
		{
			return _instance._removeAllyService.Call;
		}
	}
	static public Action<ServiceActions> GrantRandomAllies
	{
		get 
		{
			return _instance._grantRandomAlliesService.Call;
		}
	}
	static public Action<ServiceActions,HelpRequest> SubmitHelp
	{
		get 
		{
			return _instance._submitHelpRequestService.Call;
		}
	}
	static public Action<ServiceActions,IncreaseSquadLevelRequest> IncreaseSquadLevel
	{
		get 
		{
			return _instance._increaseSquadLevelService.Call;
		}
	}
	/// <summary>
	/// Takes a PlayerUpdateRequest, distinct from the PlayerRequest used by GetPlayer and
	/// ResetPlayer.
	/// </summary>
	static public Action<ServiceActions,PlayerUpdateRequest> UpdatePlayer
	{
		get 
		{
			return _instance._updatePlayerService.Call;
		}
	}
	static public Action<ServiceActions,ClaimAchievementRequest> ClaimAchievement
	{
		get 
		{
			return _instance._claimAchievementService.Call;
		}
	}
	static public Action<ServiceActions,SetEarlyFeatureAccessRequest> SetEarlyFeatureAccess
	{
		get 
		{
			return _instance._setEarlyFeatureAccessService.Call;
		}
	}
	static public Action<ServiceActions,ResetPurchaseCounterRequest> ResetPurchaseCounter
	{
		get 
		{
			return _instance._resetPurchaseCounterService.Call;
		}
	}
	static public Action<ServiceActions, FlushSwrveCacheRequest> FlushSwrveCache
	{
		get 
		{
			return _instance._flushSwrveCacheService.Call;
		}
	}
	static public Action<ServiceActions,UnlockFullCodexRequest> UnlockFullCodex
	{
		get 
		{
			return _instance._unlockFullCodexService.Call;
		}
	}
	/// <summary>
	/// Ping goes through the same ServiceActions-plus-request shape as the other calls here.
	/// </summary>
	static public Action<ServiceActions,PingRequest> Ping
	{
		get 
		{
			return _instance._pingService.Call;
		}
	}
    static public Action<ServiceActions, FortifyUnitRequest> Fortify
    {
        get
        {
            return _instance._fortifyService.Call;
        }
    }

    /// <summary>
    /// Delegates do not carry optional parameters, so callers must pass all three arguments. Use
    /// AuthType.Current to reuse the last type. The name argument is read only on the guest path.
    /// </summary>
    static public Action<ServiceActions, AuthenticationService.AuthType, string> AuthenticateUser
    {
        get
        {
			return _instance._authenticationService.AuthenticateUser;
        }
    }

    /// <summary>
    /// LogOutUser calls only the plugin's LogOut before running Succeeded and then Completed.
    /// </summary>
    static public Action<ServiceActions> LogOutUser
    {
        get
        {
			return _instance._authenticationService.LogOutUser;
        }
    }

    /// <summary>
    /// A bind response authenticates again with the remembered type. If no earlier AuthenticateUser
    /// call set one, the type is None and the call falls through to the server RPC.
    /// </summary>
    static public Action<ServiceActions, BindOption> RespondToBindChallenge
    {
        get
        {
			return _instance._authenticationService.RespondToBindChallenge;
        }
    }

}
