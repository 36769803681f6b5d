/// <summary>
/// Service module.
/// </summary>
public class ServiceModule : NimbleJect.Module
{
	/// <summary>
	/// Configure all bindings in this module.
	/// </summary>
	protected override void Configure()
	{
		// Client Init
		Bind<BootStrapLoader>();

		// Data loaders
		Bind<MetaDataLoader>();
		// MetaDataLoader and GameDataLoader are bound as plain loaders; the synergy binding chosen
		// just below depends on WebPlayerSettings.IsWebPlayerMode, the same flag AssetModule and
		// PluginModule use to pick their web player bindings.
		Bind<GameDataLoader>();

		// Synergy Service Proxy
		if(WebPlayerSettings.IsWebPlayerMode)
		{
			// Web Player mode
			Bind<PrototypeSynergyService>().To<SynergyEmulation>();
			// WebPlayerTelemetryManager and NanigansTelemetry are registered only in web player
			// mode; the native branch binds neither, so these registrations exist only when that
			// flag is true.
			Bind<WebPlayerTelemetryManager>();
			Bind<NanigansTelemetry>();
		}
		else
		{
			// Native device and Editor or Web Player in Native Emulation Mode
			Bind<PrototypeSynergyService>().To<SynergyProxy>();
		}

		// Service Error Handler
		Bind<ServiceErrorHandler>();

		// Services
		Bind<Services>();

		// Services - Remote/Network
		Bind<AuthenticationService>();
		// From here on each Bind<T>() registers a concrete service type as itself, with no To
		// mapping and no In(Scope.SINGLETON), unlike the download and resource-cache bindings in
		// AssetModule.
		Bind<ApplyRunesService>();
		Bind<ApproveAllyService>();
		Bind<AuthFacebookService>();
		Bind<AuthGameCenterService>();
		Bind<AuthGoogleService>();
		Bind<AuthGuestService>();
		Bind<BuyItemService>();
		Bind<BuySquadSlotService>();
		Bind<ClaimAchievementService>();
		Bind<ClaimAllyCodeIncentiveService>();
		Bind<ClaimGameEventRewardService>();
		Bind<ClaimDelayedPurchaseService>();
		Bind<ClaimProvingGroundsRewardService>();
		Bind<ConsumeUnitsService>();
		Bind<DoBattleService>();
		Bind<DoPVEService>();
		Bind<DoPVPEventService>();
		Bind<FindPlayerService>();
		Bind<CheckBattleStatsService>();
		Bind<FlushSwrveCacheService>();
		Bind<GetAllyListService>();
		Bind<GetEnemyPlayerService>();
		Bind<GetGameDataService>();
		Bind<GetGameEventService>();
		Bind<GetHistoryService>();
		Bind<GetLeaderboardService>();
		Bind<GetLocalizationBundleService>();
		Bind<GetMetadataService>();
		Bind<GetPVEStatusService>();
		Bind<GetPlayerService>();
		Bind<GetReplayService>();
		Bind<GetRunesService>();
		Bind<CraftRunesService>();
		Bind<GetSquadForNodeService>();
		Bind<GetStoreService>();
		Bind<GrantAllRunesService>();
		Bind<GrantAllUnitsService>();
		Bind<GrantRandomAlliesService>();
		Bind<IncreaseSquadLevelService>();
		Bind<InitiateRevengeService>();
		Bind<MakeMeRichService>();
		Bind<PingService>();
		Bind<RefreshEnergyService>();
		Bind<RefreshStaminaService>();
		Bind<RemoveAllyService>();
		Bind<RequestAllyService>();
		Bind<RequestAllyByAllyCodeService>();
		Bind<ResetPlayerService>();
		Bind<ResetPurchaseCounterService>();
		Bind<SetEarlyFeatureAccessService>();
		Bind<SubmitHelpRequestService>();
		Bind<UnlockFullCodexService>();
		Bind<UnlockNexusEventService>();
		Bind<UpdatePlayerFtueStateService>();
		Bind<UpdatePlayerService>();
		Bind<UpdateSquadService>();
		Bind<FortifyService>();
		// FortifyService is bound both as itself and as the unnamed IService, while
		// FortifyMockService is bound as IService only under the name "FortifyMockService", so
		// only a lookup by that name selects the mock.
		Bind<IService>().To<FortifyService>();
		Bind<IService>().To<FortifyMockService>("FortifyMockService");
		Bind<LinkFacebookService>();
		Bind<ResetMapProgressService>();
		Bind<PayToContinueService>();
		Bind<ClaimDelayedPurchaseService>();
		Bind<InterstitialMessageService>(); 
		Bind<ClaimFacebookLinkIncentiveService>();
		Bind<PlayerLevelUpService>();
		Bind<RequestAllyByFacebookIdService>();
		Bind<PurgeRosterService>();
		Bind<SquadMaxLevelUpService>();
		Bind<FinalizeFacebookAlliancesService>();
		Bind<ClaimService>();
		Bind<GetKeysCheatService>();
		Bind<GetVouchersCheatService>();
		Bind<SetAllowPushNotificationsService>();

		// Guild Service
		Bind<AcceptJoinService>();
		// Guild services; GuildHelper and GuildChatPollController are bound in GameModule, and the
		// guild popup views are bound in ViewModule.
		Bind<ChangeSettingsService>();
		Bind<CreateGuildService>();
		Bind<GetGuildByNameService>();
		Bind<UpdateGuildMessagesService>();
		Bind<GetRecommendedGuildsService>();
		Bind<JoinGuildService>();
		Bind<LeaveGuildService>();
		Bind<RankChangeService>();
		Bind<RemovePlayerService>();
		Bind<GetGuildInfoService>();
		Bind<GetGuildLeaderboardService>();
		Bind<ClaimGuildEventRewardService>();

		// Client Message Logging
		Bind<LogClientMessageService>();

		// Gear services
		Bind<AssignGearService>();
		// EvoUpgradeUnitService and RemoveFortifyService sit under the gear heading but are bound
		// the same way as every other concrete service in this module.
		Bind<SellGearService>();
		Bind<EvoUpgradeUnitService>();
		Bind<RemoveFortifyService>();
	}
}
