using NimbleJect;

/// <summary>
/// Game module. Contains all bindings needed to inject the game.
/// </summary>
public class GameModule : NimbleJect.Module
{
	/// <summary>
	/// Configure all bindings in this module.
	/// </summary>
	protected override void Configure()
	{
		// Context
		Bind<IGameContext>().To<GameContext>();

		// Online Systems
		Bind<FTUEManager>();

		// NormalOffline Systems
		Bind<AudioPoolSystem>().ObjectName("prefab.audio_pool");
		// Audio pool uses an object name, so it is bound to a named scene object rather than a
		// bare instance.
		Bind<WorldSceneSystem>();

		// Offline Systems
		Bind<StaminaUpdater>();
		// The updaters are grouped as offline systems, separate from the online systems above.
		Bind<EnergyUpdater>();
		Bind<EventUpdater>();

		// NexusEventUpdater
		Bind<NexusEventUpdater>().In(Scope.SINGLETON);

		// MessageManager
		Bind<MessageManager>();

		// LevelUpMessageManager
		Bind<LevelUpMessageManager>();

		// InterstitialManager
		Bind<InterstitialManager>();

		// NotificationManager
		Bind<NotificationManager>();

		// CameraTransitionManager
		Bind<CameraTransitionManager>();

		// StorePurchaseHelper
		Bind<StorePurchaseHelper>();
		// The mock purchase helper is bound next to the real one so either can be requested by
		// type.
		Bind<MockStorePurchaseHelper>();

		// StoreManager
		Bind<StoreManager>();

		// TransactionRecoveryHelper
		Bind<TransactionRecoveryHelper>();

		// PurchaseResultHelper
		Bind<PurchaseResultHelper>();
		
		// NewsFeedTelemetryHelper
		Bind<NewsFeedTelemetryHelper>();

		// NetworkRequestHelpers
		Bind<GetNexusMapHelper>();
		// Each network request helper is bound on its own with the default scope.
		Bind<GetRosterHelper>();
		Bind<GetGameEventHelper>();
		Bind<GetRunesHelper>();
		Bind<GetPVEStatusHelper>();
		Bind<GetAchievementsHelper>();
		Bind<GetStoreHelper>();

		// NexusTimeFormatHelper
		Bind<NexusTimeFormatHelper>();

		// NexusTimeoutHelper
		Bind<NexusTimeoutHelper>();

		// MapNodesFactory
		Bind<MapNodesFactory>();

		// RewardSmartElementPoolHelper
		Bind<RewardSmartElementPoolHelper>();

		// NodeInputHelper
		Bind<NodeInputHelper>();

		// DoBattleHelper
		Bind<DoBattleHelper>();

		// MissionsHelper
		Bind<MissionsHelper>();

		// ConsumeScreenHelper
		Bind<ConsumeScreenHelper>();

		// Create GeolocationHelper
		Bind<GeolocationHelper>();

		// ScreenContexts
		Bind<BattleMapScreenContext>();
		// Screen contexts for the battle map and nexus screens.
		Bind<NexusScreenContext>();

		// UserIdAssociationTracker
		Bind<UserIdAssociationTracker>();

		// SocialInviteTriggers
		Bind<SocialInviteTriggers>();

		// Guild Stuff
		Bind<GuildHelper>();
		// Guild helpers are bound beside the guild services in ServiceModule.
		Bind<GuildChatPollController>();
	}
}
