using NimbleJect;

/// @file IBinder.cs
/// @ingroup Framework
/// <summary>
/// Takes the bindings of the modules that configure it.
/// </summary>
public interface IBinder
{
	/// <summary>
	/// Starts a binding of T; without To, In or ObjectName it makes T itself as a singleton.
	/// </summary>
	BindingBuilder<T> Bind<T>();
}
