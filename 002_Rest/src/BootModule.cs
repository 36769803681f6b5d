/// <summary>
/// Boot module. Collects all 'sub' modules and related definitions.
/// </summary>
public class BootModule : NimbleJect.Module
{
	/// <summary>
	/// Configure this module.
	/// </summary>
	protected override void Configure()
	{
		// Install all class modules
		Install(new SystemModule());
		// Modules are installed in this order, so systems come before assets and plugins come
		// last.
		Install(new AssetModule());
		Install(new DomainModule());
		Install(new ServiceModule());
		Install(new ControllerModule());
		Install(new StateModule());
		Install(new ViewModule());
		Install(new GameModule());
		Install(new PluginModule());
	}
}
