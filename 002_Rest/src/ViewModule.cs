/*
 * Registers the client's view classes, meaning the console, screens and popups including the guild
 * popups, with the NimbleJect injector; each is bound as its own concrete type with no interface
 * mapping or scope, and BootModule installs this module after StateModule.
 */
using NimbleJect;

/// <summary>
/// View module. Contains all bindings specific to Client/View.
/// </summary>
public class ViewModule : NimbleJect.Module
{
	/// <summary>
	/// Configure all bindings in this module.
	/// </summary>
	protected override void Configure()
	{
		// Console
		Bind<ConsoleView>();

		// Popups
		Bind<LoginPopupView>();
		Bind<AllyPopupView>();
		
		// Views pair with the states bound in StateModule by name, for example BattleScreenView
		// with BattleScreenState; some views here, such as BattleReplayScreenView, have no
		// matching state bound there.
		Bind<BattleMapScreenView>();
		Bind<BattleMatchmakingScreenView>();
		Bind<BattleReplayScreenView>();
		Bind<BattleScreenView>();
		Bind<DebugOptionsScreenView>();
		Bind<EditFormationScreenView>();
		Bind<GalleryScreenView>();
		Bind<GameOptionsPopupView>();
		Bind<LeaderboardPopupView>();
		Bind<LevelUpScreenView>();
		Bind<LoadingScreenView>();
		Bind<BattleResultsPopupView>();
		Bind<BusyOverlayView>();
		Bind<BuyEnergyPopupView>();
		Bind<BuySquadSlotPopupView>();
		Bind<BuyStaminaPopupView>();
		Bind<ChallengeNodeUnlockedPopupView>();
		Bind<EncyclopediaPopupView>();
		Bind<GalleryPopupView>();
		Bind<InterstitialPopupView>();
		Bind<MessageView>();
		Bind<PVPEventInfoPopupView>();
		Bind<PVPEventRewardsPopupView>();
		Bind<SelectCountryPopupView>();
		Bind<SelectLanguagePopupView>();
		Bind<StoreTabsPopupView>();
		
		Bind<MainScreenView>();
		Bind<PVENodeCompletionScreenView>();
		Bind<PackOpeningScreenView>();

		Bind<PlayerLevelUpPopupView>();

		Bind<RunesScreenView>();

		Bind<AddAllyIncentivePopupView>();
		Bind<IncentiveRecievedPopupView>();
		Bind<SocialIncentivePopupView>();

		Bind<ConsumeScreenView>();
		Bind<NewsFeedPopupView>();

		Bind<EnergyExceedsMaxPopupView>();

		Bind<NexusInfoPopupView>();

		// Guilds
		Bind<GuildFindPopupView>();
		// Guild popups complete the guild feature whose services are bound in ServiceModule and
		// whose helpers are bound in GameModule.
		Bind<GuildHomePopupView>();
		Bind<GuildCreatePopupView>();
		Bind<GuildApplicationPopupView>();
	}
}
