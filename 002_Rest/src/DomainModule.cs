using NimbleJect;

/// <summary>
/// Domain module. Contains all bindings needed to inject the domain.
/// </summary>
public class DomainModule : NimbleJect.Module
{
	/// <summary>
	/// Configure all bindings in this module.
	/// </summary>
	protected override void Configure()
	{
		// The domain is the only binding in this module.
		Bind<Domain>();
	}
}
