/// <summary>
/// State module. Contains all bindings specific to Client/State.
/// </summary>
public class StateModule : NimbleJect.Module
{
	/// <summary>
	/// Configure all bindings in this module.
	/// </summary>
	protected override void Configure()
	{
		// States
		
		// Startup
		Bind<BootupState>();
		// Startup states run boot, initial load, then login before the main init state.
		Bind<InitialLoadState>();
		Bind<LoginState>();

		// Main init state
		Bind<MainInitState>();

		// Screens
		Bind<BattleMapScreenState>();
		// Screen states come next, followed by popup states.
		Bind<BattleMatchmakingScreenState>();
		Bind<BattleScreenState>();
		Bind<DebugOptionsScreenState>();
		Bind<EditFormationScreenState>();
		Bind<GalleryScreenState>();
		Bind<LevelUpScreenState>();
		Bind<MainScreenState>();
		Bind<PVENodeCompletionScreenState>();
		Bind<PackOpeningScreenState>();
		Bind<RunesScreenState>();
		Bind<ConsumeSelectState>();
		
		// Popups
		Bind<BattleResultsPopupState>();
		// Popup states for buying energy, squad slots and stamina.
		Bind<BuyEnergyPopupState>();
		Bind<BuySquadSlotPopupState>();
		Bind<BuyStaminaPopupState>();


		// Bind Additional States
		Bind<EnergyExceedsMaxPopupState>();
	}
}
