/// <summary>
/// Controller module. Contains all bindings specific to Client/Controller.
/// </summary>
public class ControllerModule : NimbleJect.Module
{
	/// <summary>
	/// Configure all bindings in this module.
	/// </summary>
	protected override void Configure()
	{
		// The controllers are bound with no scope and so keep the injector's default lifetime.
		Bind<StateController>();
		Bind<BusyOverlay.Manager>();
		Bind<UIController>();
		Bind<InputController>();
		Bind<GlobalUi>();
		Bind<ParticleManager>();
	}
}
