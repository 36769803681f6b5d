/// @file IModule.cs
/// @ingroup Framework
public interface IModule
{
	/// <summary>
	/// Modules register their bindings through the binder they are given rather than returning
	/// them.
	/// </summary>
	void Configure ( IBinder binder );
}
